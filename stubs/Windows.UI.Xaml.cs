// Stand-in for the Windows Runtime's XAML framework (Windows.UI.Xaml): Application (Start, Current,
// Resources, LoadComponent), Window, the element base classes, DispatcherTimer. Only what the app and
// its two .xaml files use, plus what a host needs to act as the phone.
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.UI.Core;
using Windows.UI.Xaml.Markup;

namespace Windows.UI.Xaml
{
    public enum Visibility { Visible = 0, Collapsed = 1 }

    public enum VerticalAlignment { Top = 0, Center = 1, Bottom = 2, Stretch = 3 }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public delegate void WindowVisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

    public delegate void ApplicationInitializationCallback(ApplicationInitializationCallbackParams p);

    public sealed class ApplicationInitializationCallbackParams { }

    public class ResourceDictionary : Dictionary<object, object> { }

    public class DependencyObject
    {
        public CoreDispatcher Dispatcher
        {
            // Every object reports the one dispatcher of Window.Current, whatever thread made it.
            // In the Windows Runtime, it is the dispatcher of the object's own thread.
            get { return Window.Current.Dispatcher; }
        }
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> NameScope;

        public string Name { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object element = null;
            if (NameScope != null) NameScope.TryGetValue(name, out element);
            return element;
        }

        /// <summary>The element is shown: raises Loaded on it and on the children that are shown with it.</summary>
        internal void Load()
        {
            if (Loaded != null) Loaded(this, new RoutedEventArgs());
            foreach (FrameworkElement child in ShownChildren().OfType<FrameworkElement>()) child.Load();
        }

        internal virtual IEnumerable<object> ShownChildren()
        {
            return Enumerable.Empty<object>();
        }
    }

    public sealed class Window
    {
        public static Window Current { get; } = new Window();

        public UIElement Content { get; set; }
        public Rect Bounds { get; set; }
        public bool Visible { get; private set; }
        public CoreDispatcher Dispatcher { get; private set; }

        public event WindowVisibilityChangedEventHandler VisibilityChanged;

        public void Activate()
        {
            SetVisible(true);
        }

        /// <summary>Host: the user leaves the app (the window is no longer visible).</summary>
        public void Hide()
        {
            Dispatcher.Run(() => SetVisible(false));
        }

        internal void Open(CoreDispatcher dispatcher)
        {
            Dispatcher = dispatcher;
            Content = null;
            Visible = false;
            VisibilityChanged = null;
        }

        private void SetVisible(bool visible)
        {
            if (Visible == visible) return;
            Visible = visible;
            if (VisibilityChanged != null) VisibilityChanged(this, new VisibilityChangedEventArgs { Visible = visible });
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; set; } = new ResourceDictionary();

        /// <summary>Starts the app as the phone does: creates it on a new UI thread, then launches it.</summary>
        public static void Start(ApplicationInitializationCallback callback)
        {
            var dispatcher = new CoreDispatcher();
            Window.Current.Open(dispatcher);
            DispatcherTimer.Started.Clear();
            // This returns to the host once the launch work has finished, whereas the Windows
            // Runtime Application.Start blocks for the app's lifetime.
            dispatcher.Run(() =>
            {
                callback(new ApplicationInitializationCallbackParams());
                Current.OnLaunched(new LaunchActivatedEventArgs());
            });
        }

        protected virtual void OnLaunched(LaunchActivatedEventArgs args)
        {
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }
    }

    public class DispatcherTimer
    {
        internal static readonly List<DispatcherTimer> Started = new List<DispatcherTimer>();

        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get; private set; }

        public event EventHandler<object> Tick;

        public void Start()
        {
            // A started timer never ticks by itself here and its Interval is not read; it ticks
            // only when the host calls Elapse, unlike the Windows Runtime, which ticks once per
            // Interval.
            if (!IsEnabled) Started.Add(this);
            IsEnabled = true;
        }

        public void Stop()
        {
            Started.Remove(this);
            IsEnabled = false;
        }

        /// <summary>Host: one interval passes; every started timer ticks on the UI thread.</summary>
        public static void Elapse()
        {
            Window.Current.Dispatcher.Run(() =>
            {
                foreach (DispatcherTimer timer in Started.ToList())
                    if (timer.IsEnabled && timer.Tick != null) timer.Tick(timer, null);
            });
        }
    }
}
