// Stand-in for Xamarin.Android (Mono.Android), headless: only the host types and members the Droid project calls.
using System;
using Android.Content;
using Android.OS;
using Android.Views.InputMethods;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

        /// <summary>What the system calls to create the activity.</summary>
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual void OnBackPressed() => Finish();

        public void Finish() => IsFinishing = true;

        public void FinishAffinity() => Finish();
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string InputMethodService = "input_method";
        readonly InputMethodManager inputMethodManager = new InputMethodManager();

        /// <summary>
        /// Only the input method service is known here, and any other name gives null, unlike
        /// Android, which returns its system services.
        /// </summary>
        public object GetSystemService(string name) => name == InputMethodService ? inputMethodManager : null;
    }
}

namespace Android.OS
{
    public class Bundle { }

    public interface IBinder { }

    public class Handler
    {
        public bool Post(Action action)
        {
            // Runs the action at once on the caller's thread and returns true, unlike Android,
            // which queues it on the handler's looper thread.
            action();
            return true;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute { }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags { None }

    public class InputMethodManager
    {
        /// <summary>True while the soft keyboard is shown.</summary>
        public bool IsAcceptingText { get; internal set; }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = IsAcceptingText;
            IsAcceptingText = false;
            return wasShown;
        }
    }
}

namespace Android.Widget
{
    public class EditText
    {
        public EditText(Context context) => Context = context;

        public Context Context { get; }

        /// <summary>Headless: there is no window, so no token.</summary>
        public IBinder WindowToken => null;

        public event EventHandler Click;
        public event EventHandler FocusChange;

        /// <summary>A tap: Android shows the soft keyboard, then raises Click.</summary>
        public bool PerformClick()
        {
            ShowSoftInput();
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool RequestFocus()
        {
            ShowSoftInput();
            FocusChange?.Invoke(this, EventArgs.Empty);
            return true;
        }

        void ShowSoftInput() => ((InputMethodManager)Context.GetSystemService(Context.InputMethodService)).IsAcceptingText = true;
    }
}
