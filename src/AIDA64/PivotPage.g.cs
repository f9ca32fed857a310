// What the XAML compiler generates for PivotPage.xaml: the x:Name fields (set by LoadComponent) and InitializeComponent.
#pragma warning disable 0649
namespace AIDA64
{
    partial class PivotPage : global::Windows.UI.Xaml.Controls.Page
    {
        private global::Windows.UI.Xaml.Controls.Pivot pivot;
        private global::Windows.UI.Xaml.Controls.ListView ListView_System;
        private global::Windows.UI.Xaml.Controls.ListView ListView_CPU;
        private global::Windows.UI.Xaml.Controls.ListView ListView_Display;
        private global::Windows.UI.Xaml.Controls.ListView ListView_Network;
        private global::Windows.UI.Xaml.Controls.ListView ListView_Battery;
        private global::Windows.UI.Xaml.Controls.ListView ListView_Windows;
        private global::Windows.UI.Xaml.Controls.ListView ListView_Devices;
        private global::Windows.UI.Xaml.Controls.ListView ListView_Sensors;
        private global::Windows.UI.Xaml.Controls.ListView ListView_About;
        private global::Windows.UI.Xaml.Controls.Border Border_Report;
        private global::Windows.UI.Xaml.Controls.ProgressBar ProgressBar_Report;
        private global::Windows.UI.Xaml.Controls.CommandBar cmdBar;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;
            global::Windows.UI.Xaml.Application.LoadComponent(this, new global::System.Uri("ms-appx:///PivotPage.xaml"));
        }
    }
}
