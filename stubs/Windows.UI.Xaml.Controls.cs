// Stand-in for the Windows Runtime's XAML controls (Windows.UI.Xaml.Controls, .Navigation, .Data): the
// controls that PivotPage.xaml uses, Frame and Page navigation, CollectionViewSource grouping. Beside
// what the app uses, each control has what a host needs to act like a finger: Pivot.Select, ListView.Tap,
// AppBarButton.Tap (each runs on the UI thread and returns when the work it started has finished).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Navigation;

namespace Windows.UI.Xaml.Controls
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class ItemClickEventArgs : RoutedEventArgs
    {
        public object ClickedItem { get; internal set; }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs { }

    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    [ContentProperty(Name = "Content")]
    public class ContentControl : Control
    {
        public object Content { get; set; }

        internal override IEnumerable<object> ShownChildren()
        {
            return new[] { Content };
        }
    }

    [ContentProperty(Name = "Content")]
    public class UserControl : Control
    {
        public UIElement Content { get; set; }

        internal override IEnumerable<object> ShownChildren()
        {
            return new[] { Content };
        }
    }

    public class Page : UserControl
    {
        public AppBar BottomAppBar { get; set; }
        public NavigationCacheMode NavigationCacheMode { get; set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }

        internal void NavigatedTo(NavigationEventArgs e) { OnNavigatedTo(e); }
    }

    public class Frame : ContentControl
    {
        public bool Navigate(Type sourcePageType, object parameter)
        {
            // Each navigation makes a new page and ignores NavigationCacheMode. It keeps no back
            // stack and never calls OnNavigatedFrom on the page it replaces, unlike the Windows
            // Runtime Frame, and Loaded follows at once.
            var page = (Page)Activator.CreateInstance(sourcePageType);
            Content = page;
            page.NavigatedTo(new NavigationEventArgs { Parameter = parameter });
            page.Load();
            return true;
        }
    }

    [ContentProperty(Name = "Children")]
    public class Panel : FrameworkElement
    {
        public IList<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<object> ShownChildren()
        {
            return Children;
        }
    }

    public class Grid : Panel { }

    [ContentProperty(Name = "Child")]
    public class Border : FrameworkElement
    {
        public UIElement Child { get; set; }

        internal override IEnumerable<object> ShownChildren()
        {
            return new[] { Child };
        }
    }

    public class ProgressBar : Control
    {
        public double Value { get; set; }
    }

    [ContentProperty(Name = "Items")]
    public class ItemsControl : Control
    {
        public IList<object> Items { get; } = new List<object>();
        /// <summary>
        /// Setting ItemsSource does nothing here, since Items is never filled from it. In the
        /// Windows Runtime, Items then reflects the source.
        /// </summary>
        public object ItemsSource { get; set; }
    }

    public sealed class Pivot : ItemsControl
    {
        private readonly HashSet<object> shown = new HashSet<object>();
        private int selectedIndex;

        public object Title { get; set; }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                // SelectionChanged is raised on every set, even of the index already selected, and
                // its arguments carry no added or removed items, unlike the Windows Runtime Pivot.
                if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
                foreach (FrameworkElement item in ShownChildren().OfType<FrameworkElement>()) item.Load();
            }
        }

        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>Host: the user swipes to the pivot item of that index.</summary>
        public void Select(int index)
        {
            Dispatcher.Run(() => SelectedIndex = index);
        }

        // An item's content is loaded the first time the item is shown.
        internal override IEnumerable<object> ShownChildren()
        {
            object item = Items[selectedIndex];
            return shown.Add(item) ? new[] { item } : new object[0];
        }
    }

    public sealed class PivotItem : ContentControl
    {
        public object Header { get; set; }
    }

    public class ListView : ItemsControl
    {
        public bool IsItemClickEnabled { get; set; }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Host: the user taps an item; ItemClick is raised only when IsItemClickEnabled.</summary>
        public void Tap(object item)
        {
            Dispatcher.Run(() =>
            {
                if (IsItemClickEnabled && ItemClick != null) ItemClick(this, new ItemClickEventArgs { ClickedItem = item });
            });
        }
    }

    public interface ICommandBarElement { }

    public class AppBar : ContentControl { }

    [ContentProperty(Name = "PrimaryCommands")]
    public sealed class CommandBar : AppBar
    {
        public IList<ICommandBarElement> PrimaryCommands { get; } = new List<ICommandBarElement>();
        public IList<ICommandBarElement> SecondaryCommands { get; } = new List<ICommandBarElement>();
    }

    public sealed class AppBarButton : Control, ICommandBarElement
    {
        public string Label { get; set; }
        public object Icon { get; set; }

        public event RoutedEventHandler Click;

        /// <summary>Host: the user taps the button.</summary>
        public void Tap()
        {
            Dispatcher.Run(() =>
            {
                if (Click != null) Click(this, new RoutedEventArgs());
            });
        }
    }
}

namespace Windows.UI.Xaml.Navigation
{
    public enum NavigationCacheMode { Disabled = 0, Required = 1, Enabled = 2 }

    public sealed class NavigationEventArgs
    {
        public object Parameter { get; internal set; }
    }
}

namespace Windows.UI.Xaml.Data
{
    public interface ICollectionView : IList<object> { }

    /// <summary>A list's view of a grouped source (IsSourceGrouped: Source is a sequence of groups): the items, group after group.</summary>
    public class CollectionViewSource : DependencyObject
    {
        public object Source { get; set; }
        public bool IsSourceGrouped { get; set; }

        public ICollectionView View
        {
            get
            {
                var view = new CollectionView();
                // IsSourceGrouped is not read, so Source must be a sequence of sequences, and each
                // get builds a new flat copy. The Windows Runtime keeps one live view.
                foreach (IEnumerable group in (IEnumerable)Source) view.AddRange(group.Cast<object>());
                return view;
            }
        }

        private sealed class CollectionView : List<object>, ICollectionView { }
    }
}
