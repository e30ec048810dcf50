/*
 * Registers a renderer for the custom entry element on Android that keeps the soft keyboard hidden
 * while the field still takes clicks and focus. On each click or focus change of the native
 * control, a hide request is posted to the current thread's message queue, so it runs after the
 * ongoing event handling instead of inside it.
 */
using System;  
using Android.Content;  
using Android.Runtime;  
using Android.Views.InputMethods;  
using LecturaApp.Droid;  
using Xamarin.Forms;  
using Xamarin.Forms.Platform.Android;  

[assembly: ExportRenderer(typeof(LecturaApp.Controls.EntryKeybord.SoftkeyboardDisabledEntry), typeof(SoftkeyboardDisabledEntryRenderer))]

namespace LecturaApp.Droid
{
    class SoftkeyboardDisabledEntryRenderer : EntryRenderer
    {
        public SoftkeyboardDisabledEntryRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.Click += (sender, evt) =>
                {
                    // Posting defers the hide until this click handler has returned.
                    new Android.OS.Handler().Post(() =>
                   {
                       try
                       {
                           // Logs the boolean result of the hide call; if the control was disposed
                           // before the posted callback ran, the exception is swallowed and
                           // nothing happens.
                           System.Console.WriteLine(((InputMethodManager)Control.Context.GetSystemService(Context.InputMethodService)).HideSoftInputFromWindow(Control.WindowToken, HideSoftInputFlags.None));
                       }
                       catch(ObjectDisposedException)
                       {

                       }
                   });
                };

                // Runs the same deferred hide on both gaining and losing focus.
                Control.FocusChange += (sender, evt) =>
                {
                    new Android.OS.Handler().Post(() =>
                    {
                        try
                        {
                            System.Console.WriteLine(((InputMethodManager)Control.Context.GetSystemService(Context.InputMethodService)).HideSoftInputFromWindow(Control.WindowToken, HideSoftInputFlags.None));
                        }
                        catch(ObjectDisposedException)
                        {

                        }
                    });
                };
            }
        }
    }
}
