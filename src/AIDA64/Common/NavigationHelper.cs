using System;
using System.Collections.Generic;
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
        private Page Page { get; set; }

        public NavigationHelper(Page page)
        {
            this.Page = page;
        }

        public event LoadStateEventHandler LoadState;
        public event SaveStateEventHandler SaveState;

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (this.LoadState != null)
            {
                this.LoadState(this, new LoadStateEventArgs(e.Parameter, null));
            }
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            if (this.SaveState != null)
            {
                this.SaveState(this, new SaveStateEventArgs(new Dictionary<String, Object>()));
            }
        }
    }

    public delegate void LoadStateEventHandler(object sender, LoadStateEventArgs e);

    public delegate void SaveStateEventHandler(object sender, SaveStateEventArgs e);

    public class LoadStateEventArgs : EventArgs
    {
        public LoadStateEventArgs(Object navigationParameter, Dictionary<string, Object> pageState)
        {
            this.NavigationParameter = navigationParameter;
            this.PageState = pageState;
        }

        public Object NavigationParameter { get; private set; }
        public Dictionary<string, Object> PageState { get; private set; }
    }

    public class SaveStateEventArgs : EventArgs
    {
        public SaveStateEventArgs(Dictionary<string, Object> pageState)
        {
            this.PageState = pageState;
        }

        public Dictionary<string, Object> PageState { get; private set; }
    }
}
