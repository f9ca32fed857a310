using System;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace AIDA64.Common
{
    /// <summary>
    /// Hands a page's navigation on to its state: LoadState when the page is navigated to,
    /// SaveState when it is navigated away from.
    /// </summary>
    public class NavigationHelper
    {
        public NavigationHelper(Page page)
        {
        }

        public event LoadStateEventHandler LoadState;
        public event SaveStateEventHandler SaveState;

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (this.LoadState != null)
            {
                this.LoadState(this, new LoadStateEventArgs());
            }
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            if (this.SaveState != null)
            {
                this.SaveState(this, new SaveStateEventArgs());
            }
        }
    }

    public delegate void LoadStateEventHandler(object sender, LoadStateEventArgs e);

    public delegate void SaveStateEventHandler(object sender, SaveStateEventArgs e);

    public class LoadStateEventArgs : EventArgs
    {
    }

    public class SaveStateEventArgs : EventArgs
    {
    }
}
