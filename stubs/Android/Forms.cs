// Stand-in for Xamarin.Forms.Platform.Android, headless: Xamarin.Forms without a screen; the platform's part for the app.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new HeadlessPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, HeadlessResources>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        class HeadlessResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class HeadlessPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
            public string RuntimePlatform => Device.Android;

            /// <summary>Headless: runs the action at once on the caller's thread, one at a time as on a main thread.</summary>
            public void BeginInvokeOnMainThread(Action action) { lock (this) action(); }
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            /// <summary>
            /// Every named size is 14 here, unlike Xamarin.Forms on Android, which gives a
            /// different size for each NamedSize.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
            public Color GetNamedColor(string name) => Color.Default;
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
            public void QuitApplication() { }
            /// <summary>
            /// Timers, tickers, hashing, streams, storage and opening links all throw
            /// NotSupportedException here, while Xamarin.Forms on Android implements them.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException();
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        protected void LoadApplication(Application application)
        {
            // Pages and alerts are written to the console instead of drawn on screen.
            application.PageAppearing += (sender, page) => Console.WriteLine("page shown: " + page.GetType().Name);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName,
                (page, alert) => Console.WriteLine($"alert: {alert.Title}: {alert.Message}"));
            application.DescendantAdded += (sender, e) => Attach(e.Element);
            Attach(application.MainPage);
            if (application.MainPage is Shell shell)
            {
                shell.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(Shell.CurrentState)) ShowCurrentContent(shell); };
                ShowCurrentContent(shell);
            }
        }

        /// <summary>Sends the back button to the page; finishes when the page does not handle it.</summary>
        public override void OnBackPressed()
        {
            if (!Application.Current.MainPage.SendBackButtonPressed())
            {
                Finish();
            }
        }

        static void ShowCurrentContent(Shell shell) => ((IShellContentController)shell.CurrentItem?.CurrentItem?.CurrentItem)?.GetOrCreateContent();

        void Attach(Element element)
        {
            if (!(element is VisualElement visual))
            {
                return;
            }
            visual.IsPlatformEnabled = true;
            visual.FocusChangeRequested += (sender, e) =>
            {
                visual.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, e.Focus);
                if (e.Focus)
                {
                    Platform.GetRenderer(visual)?.Control.RequestFocus();
                }
                e.Result = true;
            };
            var rendererType = Registrar.Registered.GetHandlerType(visual.GetType());
            if (rendererType != null)
            {
                // Only element types with a registered renderer get one, and it is assumed to be
                // an EntryRenderer over an Entry. The real platform creates a renderer for every
                // visual element.
                var renderer = (EntryRenderer)Activator.CreateInstance(rendererType, (Context)this);
                Platform.Renderers.Add(visual, renderer);
                renderer.SetElement((Entry)visual);
            }
        }
    }

    public static class Platform
    {
        internal static readonly ConditionalWeakTable<VisualElement, EntryRenderer> Renderers = new ConditionalWeakTable<VisualElement, EntryRenderer>();

        public static EntryRenderer GetRenderer(VisualElement element) => Renderers.TryGetValue(element, out var renderer) ? renderer : null;
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element { }

    public class EntryRenderer
    {
        readonly Context context;

        public EntryRenderer(Context context) => this.context = context;

        public EditText Control { get; private set; }
        public Entry Element { get; private set; }

        public void SetElement(Entry element)
        {
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<Entry>());
        }

        /// <summary>Creates the native control the first time.</summary>
        protected virtual void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            if (Control == null)
            {
                Control = new EditText(context);
            }
        }
    }
}
