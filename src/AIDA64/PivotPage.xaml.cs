/*
 * Builds the app's main pivot screen: each pivot item fills a list from an InfoPage_* helper when
 * it loads, and a one-second DispatcherTimer keeps the visible item current. On each tick,
 * UpdatePage rewrites live battery or uptime values and attaches network-change and sensor-reading
 * handlers only while their pivot item is selected and the window is visible. It detaches them
 * otherwise. Sensor handlers marshal readings to the UI thread and overwrite single list entries
 * by ID. Report sending sets a flag that pauses the timer's work, covers the pivot with a progress
 * block and detaches sensor handlers until the email step finishes.
 */
using AIDA64.Common;
using AIDA64.Data;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.ApplicationModel.Resources;
using Windows.Foundation;
using Windows.Networking.Connectivity;
using Windows.Phone.Devices.Power;
using Windows.Phone.System.Power;
using Windows.UI.Core;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Navigation;

namespace AIDA64
{
    public sealed partial class PivotPage : Page
    {
        /// <summary>
        /// These values are compared against pivot.SelectedIndex in UpdatePage and in every sensor
        /// handler, so they must match the order of the pivot items in the page markup; reordering
        /// the pivot without updating them makes the timer refresh the wrong list.
        /// </summary>
        public const int PAGE_SYSTEM = 0;
        public const int PAGE_CPU = 1;
        public const int PAGE_DISPLAY = 2;
        public const int PAGE_NETWORK = 3;
        public const int PAGE_BATTERY = 4;
        public const int PAGE_WINDOWS = 5;
        public const int PAGE_DEVICES = 6;
        public const int PAGE_SENSORS = 7;    

        private const String FirstGroupName = "FirstGroup";
        private const String SecondGroupName = "SecondGroup";

        /// <summary>
        /// Forwards navigation events to LoadState and SaveState; OnNavigatedTo and OnNavigatedFrom
        /// below must keep calling it for those events to fire.
        /// </summary>
        private readonly NavigationHelper navigationHelper;
        private readonly ObservableDictionary defaultViewModel = new ObservableDictionary();
        private readonly ResourceLoader resourceLoader = ResourceLoader.GetForCurrentView("Resources");

        /// <summary>
        /// True while NetworkStatusChanged is subscribed, so the timer can call
        /// RegisterNetworkEvent and UnregisterNetworkEvent every second without adding or removing
        /// the handler twice.
        /// </summary>
        private bool nscRegistered = false;
        /// <summary>
        /// Set by the network status handler and consumed by UpdatePage, which reloads the network
        /// list on the next tick while that pivot item is selected.
        /// </summary>
        private bool networkPageNeedsRefresh = false;

        /// <summary>
        /// Drives UpdatePage once a second; started on navigation and when the window becomes
        /// visible, and stopped when it is hidden.
        /// </summary>
        private DispatcherTimer _dispatcherTimer;
        /// <summary>
        /// Starts false and is set only by VisibilityChanged, so timer refreshes and sensor updates
        /// do nothing until the window reports that it is visible.
        /// </summary>
        private bool pageVisible = false;

        /// <summary>
        /// While true, UpdatePage returns at once, so no list is refreshed and no handler is
        /// re-registered during report creation.
        /// </summary>
        private bool reportCreationInProgress = false;

        /// <summary>
        /// Shared between Pivot_Sensors_Loaded, which stores the default sensor objects in it, and
        /// the register and unregister methods, which read its Initialized and RCERegistered flags
        /// for each sensor.
        /// </summary>
        private SensorRuntime sensorRuntime;

        public PivotPage()
        {
            // Created first so it exists before any pivot Loaded handler or timer tick reads its
            // fields.
            this.sensorRuntime = new SensorRuntime();

            this.InitializeComponent();
            // Required caching keeps this same page instance across back navigation, so the
            // fields, timer and loaded lists persist rather than being rebuilt.
            this.NavigationCacheMode = NavigationCacheMode.Required;

            this.navigationHelper = new NavigationHelper(this);
            // Only LoadState does work; it fills the System list, while the other pivot items fill
            // themselves from their own Loaded events.
            this.navigationHelper.LoadState += this.NavigationHelper_LoadState;
            this.navigationHelper.SaveState += this.NavigationHelper_SaveState;

            _dispatcherTimer = new DispatcherTimer();
            _dispatcherTimer.Tick += UpdatePage;
            // The five-argument TimeSpan is days, hours, minutes, seconds, milliseconds, so this
            // is 1000 ms, one tick per second.
            _dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 1000);
        }

        public NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        public ObservableDictionary DefaultViewModel
        {
            get { return this.defaultViewModel; }
        }

        private async void NavigationHelper_LoadState(object sender, LoadStateEventArgs e)
        {
            // The empty collection is bound before populatePage is awaited, so any items added to
            // it appear through ObservableCollection change notifications as they arrive.
            ObservableCollection<SampleDataItem> systemItems = new ObservableCollection<SampleDataItem>();
            ListView_System.ItemsSource = systemItems;
            InfoPage_System infoPage_System = new InfoPage_System(systemItems);
            await infoPage_System.populatePage();
        }

        private void NavigationHelper_SaveState(object sender, SaveStateEventArgs e)
        {
        }

        private async void AppBarButton_SendReport_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before anything else so a timer tick that runs during the await
            // skips UpdatePage and cannot re-register the sensor handlers that are detached next.
            this.reportCreationInProgress = true;
            showHideReportBlock(Border_Report, true);
            UnregisterSensorEvents();

            // Passes null as the recipient, whereas the send-to-author paths pass the
            // app_email_report resource; with a product name Name and version 1.2 the subject
            // reads "Name for WP v1.2 Report".
            await InfoPage.sendReportInEmail(null, SysInfo.getOwnProductName() + " for WP v" + SysInfo.getOwnProductVersion() + " Report", ProgressBar_Report);

            // Hides the block before clearing the flag, in the reverse order of setup, so ticks
            // stay paused until the pivot is usable again.
            showHideReportBlock(Border_Report, false);
            this.reportCreationInProgress = false;
        }

        private void CmdBarButton_Support_Click(object sender, RoutedEventArgs e)
        {
            SysInfo.openWebPage_ProductTechSupport();
        }

        private async void CmdBarButton_SendToAuthor_Click(object sender, RoutedEventArgs e)
        {
            // Same sequence as the Send Report button, but addressed to the app_email_report
            // resource.
            this.reportCreationInProgress = true;
            showHideReportBlock(Border_Report, true);
            UnregisterSensorEvents();

            await InfoPage.sendReportInEmail(App.Current.Resources["app_email_report"].ToString(), SysInfo.getOwnProductName() + " for WP v" + SysInfo.getOwnProductVersion() + " Report", ProgressBar_Report);

            showHideReportBlock(Border_Report, false);
            this.reportCreationInProgress = false;
        }

        private async void ListView_About_ItemClick(object sender, ItemClickEventArgs args)
        {
            // Dispatches on the clicked item's ID; an ID other than these three does nothing.
            switch (((SampleDataItem)args.ClickedItem).ID)
            {
                case InfoPage.IID_ABOUT_WEB:
                    SysInfo.openWebPage_ProductWebSite();
                    break;
                case InfoPage.IID_ABOUT_SUPPORT:
                    SysInfo.openWebPage_ProductTechSupport();
                    break;
                case InfoPage.IID_ABOUT_REPORT:
                    // Repeats the send-to-author sequence: pause ticks, block the UI, detach
                    // sensors, await the email, then restore in reverse order.
                    this.reportCreationInProgress = true;
                    showHideReportBlock(Border_Report, true);
                    UnregisterSensorEvents();

                    await InfoPage.sendReportInEmail(App.Current.Resources["app_email_report"].ToString(), SysInfo.getOwnProductName() + " for WP v" + SysInfo.getOwnProductVersion() + " Report", ProgressBar_Report);

                    showHideReportBlock(Border_Report, false);
                    this.reportCreationInProgress = false;
                    break;
            }
        }

        /// <summary>
        /// Toggles the report overlay by switching three controls together: the pivot is disabled
        /// and the command bar collapsed while Border_Report shows, and all three are restored on
        /// hide.
        /// </summary>
        private void showHideReportBlock(Border rep, bool show)
        {
            if (show)
            {
                // Disabling the pivot stops the user from changing the selected item while the
                // report is built, which would otherwise alter what UpdatePage refreshes once it
                // resumes.
                pivot.IsEnabled = false;
                Border_Report.Visibility = Visibility.Visible;
                cmdBar.Visibility = Visibility.Collapsed;
                return;
            }

            pivot.IsEnabled = true;
            Border_Report.Visibility = Visibility.Collapsed;
            cmdBar.Visibility = Visibility.Visible;
        }

        private async void Pivot_CPU_Loaded(object sender, RoutedEventArgs e)
        {
            // Each simple pivot loader follows one pattern: bind a new empty collection to the
            // list, hand it to the matching InfoPage_* helper and await its populatePage.
            ObservableCollection<SampleDataItem> cpuItems = new ObservableCollection<SampleDataItem>();
            ListView_CPU.ItemsSource = cpuItems;
            InfoPage_CPU infoPage_CPU = new InfoPage_CPU(cpuItems, null);
            await infoPage_CPU.populatePage();
        }

        private async void Pivot_Display_Loaded(object sender, RoutedEventArgs e)
        {
            ObservableCollection<SampleDataItem> displayItems = new ObservableCollection<SampleDataItem>();
            ListView_Display.ItemsSource = displayItems;
            InfoPage_Display infoPage_Display = new InfoPage_Display(displayItems);
            await infoPage_Display.populatePage();
        }

        private async void Pivot_Network_Loaded(object sender, RoutedEventArgs e)
        {
            // The prePopulatePage results go into the bound collection and stay on screen while
            // the full list is built in a separate unbound collection below.
            ObservableCollection<SampleDataItem> networkItems = new ObservableCollection<SampleDataItem>();
            ListView_Network.ItemsSource = networkItems;
            InfoPage_Network infoPage_Network = new InfoPage_Network(networkItems);
            infoPage_Network.prePopulatePage();

            // Rebinding the variable leaves the ListView on the pre-populated collection; the full
            // results appear only when ItemsSource is replaced after populatePage completes.
            networkItems = new ObservableCollection<SampleDataItem>();
            InfoPage_Network populatedInfoPage_Network = new InfoPage_Network(networkItems);
            await populatedInfoPage_Network.populatePage();

            // Only the first item's Group decides the layout: a non-null group switches the list
            // to a grouped view, and an empty list or a null first group binds the flat
            // collection.
            if (networkItems.Count > 0 && networkItems[0].Group != null)
            {
                // Items grouped by their Group value in order of first appearance; for groups
                // "Wi-Fi", "Wi-Fi", "Cellular" this yields two groups of two and one items.
                var groups = from item in networkItems group item by item.Group into grp select grp;
                CollectionViewSource groupedNetworkItems = new CollectionViewSource();
                groupedNetworkItems.IsSourceGrouped = true;
                // IsSourceGrouped tells the CollectionViewSource that each element of Source is
                // itself a group whose items the ListView shows under a header.
                groupedNetworkItems.Source = groups;
                ListView_Network.ItemsSource = groupedNetworkItems.View;
            }
            else
            {
                ListView_Network.ItemsSource = networkItems;
            }
        }

        private async void Pivot_Battery_Loaded(object sender, RoutedEventArgs e)
        {
            // Bound as a plain ObservableCollection, which UpdatePage relies on when it casts
            // ListView_Battery.ItemsSource back to that type.
            ObservableCollection<SampleDataItem> batteryItems = new ObservableCollection<SampleDataItem>();
            ListView_Battery.ItemsSource = batteryItems;
            InfoPage_Battery infoPage_Battery = new InfoPage_Battery(batteryItems);
            await infoPage_Battery.populatePage();
        }

        private async void Pivot_Windows_Loaded(object sender, RoutedEventArgs e)
        {
            ObservableCollection<SampleDataItem> windowsItems = new ObservableCollection<SampleDataItem>();
            // UpdatePage later updates the uptime entry of this collection each second while the
            // Windows item is selected.
            ListView_Windows.ItemsSource = windowsItems;
            InfoPage_Windows infoPage_Windows = new InfoPage_Windows(windowsItems);
            await infoPage_Windows.populatePage();
        }

        private async void Pivot_Devices_Loaded(object sender, RoutedEventArgs e)
        {
            ObservableCollection<SampleDataItem> devicesItems = new ObservableCollection<SampleDataItem>();
            ListView_Devices.ItemsSource = devicesItems;
            InfoPage_Devices infoPage_Devices = new InfoPage_Devices(devicesItems);
            // Same two-stage load as the network list: pre-populated items show first, then the
            // full list replaces them.
            infoPage_Devices.prePopulatePage();

            devicesItems = new ObservableCollection<SampleDataItem>();
            InfoPage_Devices populatedInfoPage_Devices = new InfoPage_Devices(devicesItems);
            await populatedInfoPage_Devices.populatePage();

            // Same grouping rule as the network list, decided by the first item's Group alone.
            if (devicesItems.Count > 0 && devicesItems[0].Group != null)
            {
                var groups = from item in devicesItems group item by item.Group into grp select grp;
                CollectionViewSource groupedDevicesItems = new CollectionViewSource();
                groupedDevicesItems.IsSourceGrouped = true;
                groupedDevicesItems.Source = groups;
                ListView_Devices.ItemsSource = groupedDevicesItems.View;
            }
            else
            {
                ListView_Devices.ItemsSource = devicesItems;
            }
        }

        private async void Pivot_Sensors_Loaded(object sender, RoutedEventArgs e)
        {
            // Bound as a plain ObservableCollection because every sensor handler casts
            // ListView_Sensors.ItemsSource back to that type before updating readings.
            ObservableCollection<SampleDataItem> sensorsItems = new ObservableCollection<SampleDataItem>();
            ListView_Sensors.ItemsSource = sensorsItems;
            // GetDefault returns null when the device has no such sensor, which is why the
            // register and unregister methods check each sensor for null.
            this.sensorRuntime.acceleroMeter = Windows.Devices.Sensors.Accelerometer.GetDefault();
            this.sensorRuntime.compass = Windows.Devices.Sensors.Compass.GetDefault();
            this.sensorRuntime.gyroMeter = Windows.Devices.Sensors.Gyrometer.GetDefault();
            this.sensorRuntime.inclinoMeter = Windows.Devices.Sensors.Inclinometer.GetDefault();
            this.sensorRuntime.lightSensor = Windows.Devices.Sensors.LightSensor.GetDefault();
            this.sensorRuntime.magnetoMeter = Windows.Devices.Sensors.Magnetometer.GetDefault();
            this.sensorRuntime.orientSensor = Windows.Devices.Sensors.OrientationSensor.GetDefault();
            // The helper receives the same sensorRuntime that the timer later reads when deciding
            // which ReadingChanged handlers to attach.
            InfoPage_Sensors infoPage_Sensors = new InfoPage_Sensors(sensorsItems, this.sensorRuntime);
            await infoPage_Sensors.populatePage();
        }

        private async void Pivot_About_Loaded(object sender, RoutedEventArgs e)
        {
            ObservableCollection<SampleDataItem> aboutItems = new ObservableCollection<SampleDataItem>();
            ListView_About.ItemsSource = aboutItems;
            InfoPage_About infoPage_About = new InfoPage_About(aboutItems);
            await infoPage_About.populatePage();
        }

        protected override void OnNavigatedTo(NavigationEventArgs args)
        {
            // Forwarding first lets NavigationHelper raise LoadState before the timer starts.
            this.navigationHelper.OnNavigatedTo(args);

            // Subscribed here and removed in OnNavigatedFrom, so hide and show events are handled
            // only while this page is the one navigated to.
            Window.Current.VisibilityChanged += VisibilityChanged;

            if (_dispatcherTimer != null)
            {
                // Starting the timer here means ticks begin on arrival; UpdatePage still does
                // nothing until pageVisible becomes true.
                _dispatcherTimer.Start();
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs args)
        {
            this.navigationHelper.OnNavigatedFrom(args);

            // Only the visibility subscription is removed here; the timer itself is stopped only
            // by VisibilityChanged when the window is hidden.
            Window.Current.VisibilityChanged -= VisibilityChanged;
        }

        /// <summary>
        /// Its single object parameter matches the NetworkStatusChanged event; it only sets a flag,
        /// so the list reload happens later on the timer tick, which a DispatcherTimer runs on the
        /// UI thread.
        /// </summary>
        public void NetworkStatusChanged(object sender)
        {
            networkPageNeedsRefresh = true;
        }

        /// <summary>
        /// Called on every tick while the Network item is selected and visible; the flag makes
        /// every call after the first do nothing.
        /// </summary>
        private void RegisterNetworkEvent()
        {
            if (!this.nscRegistered)
            {
                this.nscRegistered = true;
                NetworkInformation.NetworkStatusChanged += NetworkStatusChanged;
            }
        }

        /// <summary>
        /// Called on every tick while the Network item is not shown, and on hide; the flag keeps it
        /// from removing a handler that was never added.
        /// </summary>
        private void UnregisterNetworkEvent()
        {
            if (this.nscRegistered)
            {
                this.nscRegistered = false;
                NetworkInformation.NetworkStatusChanged -= NetworkStatusChanged;
            }
        }

        /// <summary>
        /// Attaches each sensor's ReadingChanged handler only if it is not yet attached, the sensor
        /// exists and its Initialized flag in sensorRuntime is set; sensors failing any check are
        /// left alone and retried on the next tick.
        /// </summary>
        private void RegisterSensorEvents()
        {
            if (!this.sensorRuntime.acceleroMeter_RCERegistered && this.sensorRuntime.acceleroMeter_Initialized && this.sensorRuntime.acceleroMeter != null)
            {
                // The flag is set before the handler is added so repeated one-second calls never
                // stack a second subscription on the same sensor.
                this.sensorRuntime.acceleroMeter_RCERegistered = true;
                this.sensorRuntime.acceleroMeter.ReadingChanged += _acceleroMeter_ReadingChanged;
            }
            if (!this.sensorRuntime.compass_RCERegistered && this.sensorRuntime.compass_Initialized && this.sensorRuntime.compass != null)
            {
                this.sensorRuntime.compass_RCERegistered = true;
                this.sensorRuntime.compass.ReadingChanged += _compass_ReadingChanged;
            }
            if (!this.sensorRuntime.gyroMeter_RCERegistered && this.sensorRuntime.gyroMeter_Initialized && this.sensorRuntime.gyroMeter != null)
            {
                this.sensorRuntime.gyroMeter_RCERegistered = true;
                this.sensorRuntime.gyroMeter.ReadingChanged += _gyroMeter_ReadingChanged;
            }
            if (!this.sensorRuntime.inclinoMeter_RCERegistered && this.sensorRuntime.inclinoMeter_Initialized && this.sensorRuntime.inclinoMeter != null)
            {
                this.sensorRuntime.inclinoMeter_RCERegistered = true;
                this.sensorRuntime.inclinoMeter.ReadingChanged += _inclinoMeter_ReadingChanged;
            }
            if (!this.sensorRuntime.lightSensor_RCERegistered && this.sensorRuntime.lightSensor_Initialized && this.sensorRuntime.lightSensor != null)
            {
                this.sensorRuntime.lightSensor_RCERegistered = true;
                this.sensorRuntime.lightSensor.ReadingChanged += _lightSensor_ReadingChanged;
            }
            if (!this.sensorRuntime.magnetoMeter_RCERegistered && this.sensorRuntime.magnetoMeter_Initialized && this.sensorRuntime.magnetoMeter != null)
            {
                this.sensorRuntime.magnetoMeter_RCERegistered = true;
                this.sensorRuntime.magnetoMeter.ReadingChanged += _magnetoMeter_ReadingChanged;
            }
            if (!this.sensorRuntime.orientSensor_RCERegistered && this.sensorRuntime.orientSensor_Initialized && this.sensorRuntime.orientSensor != null)
            {
                this.sensorRuntime.orientSensor_RCERegistered = true;
                this.sensorRuntime.orientSensor.ReadingChanged += _orientSensor_ReadingChanged;
            }
        }

        /// <summary>
        /// Detaches each handler whose RCERegistered flag is set, clearing the flag so the next
        /// RegisterSensorEvents can reattach it; unlike registration it does not check the
        /// Initialized flags.
        /// </summary>
        private void UnregisterSensorEvents()
        {
            if (this.sensorRuntime.acceleroMeter_RCERegistered && this.sensorRuntime.acceleroMeter != null)
            {
                this.sensorRuntime.acceleroMeter_RCERegistered = false;
                this.sensorRuntime.acceleroMeter.ReadingChanged -= _acceleroMeter_ReadingChanged;
            }
            if (this.sensorRuntime.compass_RCERegistered && this.sensorRuntime.compass != null)
            {
                this.sensorRuntime.compass_RCERegistered = false;
                this.sensorRuntime.compass.ReadingChanged -= _compass_ReadingChanged;
            }
            if (this.sensorRuntime.gyroMeter_RCERegistered && this.sensorRuntime.gyroMeter != null)
            {
                this.sensorRuntime.gyroMeter_RCERegistered = false;
                this.sensorRuntime.gyroMeter.ReadingChanged -= _gyroMeter_ReadingChanged;
            }
            if (this.sensorRuntime.inclinoMeter_RCERegistered && this.sensorRuntime.inclinoMeter != null)
            {
                this.sensorRuntime.inclinoMeter_RCERegistered = false;
                this.sensorRuntime.inclinoMeter.ReadingChanged -= _inclinoMeter_ReadingChanged;
            }
            if (this.sensorRuntime.lightSensor_RCERegistered && this.sensorRuntime.lightSensor != null)
            {
                this.sensorRuntime.lightSensor_RCERegistered = false;
                this.sensorRuntime.lightSensor.ReadingChanged -= _lightSensor_ReadingChanged;
            }
            if (this.sensorRuntime.magnetoMeter_RCERegistered && this.sensorRuntime.magnetoMeter != null)
            {
                this.sensorRuntime.magnetoMeter_RCERegistered = false;
                this.sensorRuntime.magnetoMeter.ReadingChanged -= _magnetoMeter_ReadingChanged;
            }
            if (this.sensorRuntime.orientSensor_RCERegistered && this.sensorRuntime.orientSensor != null)
            {
                this.sensorRuntime.orientSensor_RCERegistered = false;
                this.sensorRuntime.orientSensor.ReadingChanged -= _orientSensor_ReadingChanged;
            }
        }

        private void Pivot_SelectionChanged(object sender, SelectionChangedEventArgs args)
        {
        }

        /// <summary>
        /// The only writer of pageVisible; hiding stops the timer and detaches network and sensor
        /// handlers right away, while showing only restarts the timer and lets the next tick
        /// reattach whatever the selected item needs.
        /// </summary>
        private void VisibilityChanged(object sender, VisibilityChangedEventArgs args)
        {
            this.pageVisible = args.Visible;
            if (args.Visible)
            {
                if (_dispatcherTimer != null)
                {
                    _dispatcherTimer.Start();
                }
            }
            else
            {
                if (_dispatcherTimer != null)
                {
                    _dispatcherTimer.Stop();
                }
                // Detached here as well as by the timer because the stopped timer will not tick
                // again to do it while the window is hidden.
                UnregisterNetworkEvent();
                UnregisterSensorEvents();
            }
        }

        /// <summary>
        /// Runs once a second on the UI thread: refreshes the Battery or the Windows list,
        /// whichever is selected, then reconciles the network and sensor subscriptions with the
        /// current selection and visibility.
        /// </summary>
        private void UpdatePage(object sender, object args)
        {
            // Returning here also skips the register calls below, so the sensor handlers detached
            // by the report code stay detached until the report finishes.
            if (this.reportCreationInProgress) return;

            if (pivot.SelectedIndex == PAGE_BATTERY)
            {
                if (this.ListView_Battery != null && this.pageVisible)
                {
                    // The cast holds because Pivot_Battery_Loaded binds a plain
                    // ObservableCollection; it is null before that item has loaded, which the next
                    // check handles.
                    ObservableCollection<SampleDataItem> ItemsSource_Battery = (ObservableCollection<SampleDataItem>)this.ListView_Battery.ItemsSource;

                    if (ItemsSource_Battery != null)
                    {
                        // Charge and discharge time are read once per tick so the level, status
                        // and remaining-time entries agree with each other.
                        Battery mBattery = Battery.GetDefault();
                        if (mBattery != null)
                        {
                            int chargePercent = mBattery.RemainingChargePercent;
                            TimeSpan dischargeTimeSpan = mBattery.RemainingDischargeTime;

                            try
                            {
                                // SingleOrDefault returns null when no entry has the ID and throws
                                // InvalidOperationException when more than one does; the catch
                                // leaves the value unchanged in that duplicate case, as in every
                                // lookup below.
                                SampleDataItem batteryLevel = ItemsSource_Battery.SingleOrDefault(i => i.ID == InfoPage.IID_BATT_LEVEL);
                                if (batteryLevel != null)
                                {
                                    batteryLevel.Value = chargePercent.ToString() + " %";
                                }
                            }
                            catch (InvalidOperationException) { }

                            try
                            {
                                SampleDataItem batteryChargeState = ItemsSource_Battery.SingleOrDefault(i => i.ID == InfoPage.IID_BATT_STATUS);
                                if (batteryChargeState != null)
                                {
                                    // A discharge time of TimeSpan.MaxValue is treated as not
                                    // discharging: at exactly 100 percent the status is Full, and
                                    // at any other level, such as 57, it is Charging.
                                    if (dischargeTimeSpan.Equals(TimeSpan.MaxValue))
                                    {
                                        if (chargePercent == 100)
                                        {
                                            batteryChargeState.Value = "Full";
                                        }else 
                                        {
                                            batteryChargeState.Value = "Charging";
                                        }
                                    }
                                    else
                                    {
                                        batteryChargeState.Value = "Discharging";
                                    }
                                }
                            }
                            catch (InvalidOperationException) { }

                            try
                            {
                                SampleDataItem batteryEstimatedTime = ItemsSource_Battery.SingleOrDefault(i => i.ID == InfoPage.IID_BATT_REMTIME);
                                if (batteryEstimatedTime != null)
                                {
                                    // The same MaxValue case shows N/A; otherwise the seconds are
                                    // passed on, so a remaining time of 2 h 30 min becomes 9000
                                    // seconds before SysInfo.FormatBatteryTime formats them.
                                    if (dischargeTimeSpan.Equals(TimeSpan.MaxValue))
                                    {
                                        batteryEstimatedTime.Value = "N/A";
                                    }
                                    else
                                    {
                                        batteryEstimatedTime.Value = SysInfo.FormatBatteryTime(Convert.ToUInt64(dischargeTimeSpan.TotalSeconds));
                                    }
                                }
                            }
                            catch (InvalidOperationException) { }
                        }

                        // Updated even when Battery.GetDefault returns null, because the
                        // power-saving mode comes from PowerManager rather than the battery
                        // object.
                        try
                        {
                            SampleDataItem powerSaverState = ItemsSource_Battery.SingleOrDefault(i => i.ID == InfoPage.IID_BATT_PWRSAVE);
                            if (powerSaverState != null)
                            {
                                powerSaverState.Value = PowerManager.PowerSavingMode.ToString();
                            }
                        }
                        catch (InvalidOperationException) { }
                    }
                }
            }
            else if (pivot.SelectedIndex == PAGE_WINDOWS)
            {
                if (this.ListView_Windows != null && this.pageVisible)
                {
                    ObservableCollection<SampleDataItem> ItemsSource_Windows = (ObservableCollection<SampleDataItem>)this.ListView_Windows.ItemsSource;
                    if (ItemsSource_Windows != null)
                    {
                        try
                        {
                            SampleDataItem windowsUpTime = ItemsSource_Windows.SingleOrDefault(i => i.ID == InfoPage.IID_UPTIME);
                            if (windowsUpTime != null)
                            {
                                // The tick count is divided by 1000 before formatting, so a value
                                // of 3,600,000 reaches SysInfo.FormatUpTime as 3600.
                                windowsUpTime.Value = SysInfo.FormatUpTime(SysInfo.GetTickCount64() / 1000);
                            }
                        }
                        catch (InvalidOperationException) { }
                    }
                }
            }

            // Reconciled on every tick regardless of the branch above: the network handler is
            // attached only while the Network item is selected, loaded and visible, and detached
            // otherwise.
            if (pivot.SelectedIndex == PAGE_NETWORK && this.ListView_Network != null && this.pageVisible)
            {
                if (networkPageNeedsRefresh)
                {
                    networkPageNeedsRefresh = false;
                    // Reloads the network list by calling the Loaded handler directly; it ignores
                    // its event arguments, so null is passed. The flag is cleared first so a
                    // change arriving during the reload queues another one.
                    Pivot_Network_Loaded(sender, null);
                }

                RegisterNetworkEvent();
            }
            else
            {
               UnregisterNetworkEvent();
            }

            // Likewise keeps sensor handlers attached only while the Sensors item is selected,
            // loaded and visible, so sensors are not read in the background.
            if (pivot.SelectedIndex == PAGE_SENSORS && this.ListView_Sensors != null && this.pageVisible)
            {
                RegisterSensorEvents();
            }
            else
            {
                UnregisterSensorEvents();
            }
        }

        /// <summary>
        /// ReadingChanged may be raised off the UI thread, so the update is marshalled through the
        /// page's Dispatcher before touching the list.
        /// </summary>
        private async void _acceleroMeter_ReadingChanged(Windows.Devices.Sensors.Accelerometer sender, Windows.Devices.Sensors.AccelerometerReadingChangedEventArgs args)
        {
            await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                Windows.Devices.Sensors.AccelerometerReading reading = args.Reading;
                if (reading != null)
                {
                    // Ensure we don't read results at a time when there is no user interaction with the app.
                    if (pivot.SelectedIndex == PAGE_SENSORS && this.ListView_Sensors != null && this.pageVisible)
                    {
                        // The cast relies on Pivot_Sensors_Loaded having bound a plain
                        // ObservableCollection; the null check covers the time before it loads.
                        ObservableCollection<SampleDataItem> ItemsSource_Sensors = (ObservableCollection<SampleDataItem>)this.ListView_Sensors.ItemsSource;
                        if (ItemsSource_Sensors != null)
                        {
                            try
                            {
                                // Only the entry with the accelerometer ID is rewritten; a missing
                                // entry is skipped and a duplicated ID is caught below.
                                SampleDataItem accelerometerReadingValue = ItemsSource_Sensors.SingleOrDefault(i => i.ID == InfoPage.IID_SENSOR_ACCEL);
                                if (accelerometerReadingValue != null)
                                {
                                    accelerometerReadingValue.Value = SysInfo.FormatAccelerometerReading(reading);
                                }
                            }
                            catch (InvalidOperationException) { }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Same marshal, recheck and update-by-ID flow as the accelerometer handler, applied to the
        /// compass entry.
        /// </summary>
        private async void _compass_ReadingChanged(Windows.Devices.Sensors.Compass sender, Windows.Devices.Sensors.CompassReadingChangedEventArgs args)
        {
            await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                Windows.Devices.Sensors.CompassReading reading = args.Reading;
                if (reading != null)
                {
                    // Ensure we don't read results at a time when there is no user interaction with the app.
                    if (pivot.SelectedIndex == PAGE_SENSORS && this.ListView_Sensors != null && this.pageVisible)
                    {
                        ObservableCollection<SampleDataItem> ItemsSource_Sensors = (ObservableCollection<SampleDataItem>)this.ListView_Sensors.ItemsSource;
                        if (ItemsSource_Sensors != null)
                        {
                            try
                            {
                                // Looks up the compass entry by its ID; no match or duplicate
                                // matches leave the list as it is.
                                SampleDataItem compassReadingValue = ItemsSource_Sensors.SingleOrDefault(i => i.ID == InfoPage.IID_SENSOR_COMPAS);
                                if (compassReadingValue != null)
                                {
                                    compassReadingValue.Value = SysInfo.FormatCompassReading(reading);
                                }
                            }
                            catch (InvalidOperationException) { }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Same flow as the other sensor handlers, applied to the gyrometer entry.
        /// </summary>
        private async void _gyroMeter_ReadingChanged(Windows.Devices.Sensors.Gyrometer sender, Windows.Devices.Sensors.GyrometerReadingChangedEventArgs args)
        {
            await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                Windows.Devices.Sensors.GyrometerReading reading = args.Reading;
                if (reading != null)
                {
                    // Ensure we don't read results at a time when there is no user interaction with the app.
                    if (pivot.SelectedIndex == PAGE_SENSORS && this.ListView_Sensors != null && this.pageVisible)
                    {
                        ObservableCollection<SampleDataItem> ItemsSource_Sensors = (ObservableCollection<SampleDataItem>)this.ListView_Sensors.ItemsSource;
                        if (ItemsSource_Sensors != null)
                        {
                            try
                            {
                                // Only the gyrometer entry is rewritten on each reading.
                                SampleDataItem gyrometerReadingValue = ItemsSource_Sensors.SingleOrDefault(i => i.ID == InfoPage.IID_SENSOR_GYRO);
                                if (gyrometerReadingValue != null)
                                {
                                    gyrometerReadingValue.Value = SysInfo.FormatGyrometerReading(reading);
                                }
                            }
                            catch (InvalidOperationException) { }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Same flow as the other sensor handlers, applied to the inclinometer entry.
        /// </summary>
        private async void _inclinoMeter_ReadingChanged(Windows.Devices.Sensors.Inclinometer sender, Windows.Devices.Sensors.InclinometerReadingChangedEventArgs args)
        {
            await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                Windows.Devices.Sensors.InclinometerReading reading = args.Reading;
                if (reading != null)
                {
                    // Ensure we don't read results at a time when there is no user interaction with the app.
                    if (pivot.SelectedIndex == PAGE_SENSORS && this.ListView_Sensors != null && this.pageVisible)
                    {
                        ObservableCollection<SampleDataItem> ItemsSource_Sensors = (ObservableCollection<SampleDataItem>)this.ListView_Sensors.ItemsSource;
                        if (ItemsSource_Sensors != null)
                        {
                            try
                            {
                                // Only the inclinometer entry is rewritten on each reading.
                                SampleDataItem inclinometerReadingValue = ItemsSource_Sensors.SingleOrDefault(i => i.ID == InfoPage.IID_SENSOR_INCLI);
                                if (inclinometerReadingValue != null)
                                {
                                    inclinometerReadingValue.Value = SysInfo.FormatInclinometerReading(reading);
                                }
                            }
                            catch (InvalidOperationException) { }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Same flow as the other sensor handlers, applied to the light sensor entry.
        /// </summary>
        private async void _lightSensor_ReadingChanged(Windows.Devices.Sensors.LightSensor sender, Windows.Devices.Sensors.LightSensorReadingChangedEventArgs args)
        {
            await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                Windows.Devices.Sensors.LightSensorReading reading = args.Reading;
                if (reading != null)
                {
                    // Ensure we don't read results at a time when there is no user interaction with the app.
                    if (pivot.SelectedIndex == PAGE_SENSORS && this.ListView_Sensors != null && this.pageVisible)
                    {
                        ObservableCollection<SampleDataItem> ItemsSource_Sensors = (ObservableCollection<SampleDataItem>)this.ListView_Sensors.ItemsSource;
                        if (ItemsSource_Sensors != null)
                        {
                            try
                            {
                                // Only the light sensor entry is rewritten on each reading.
                                SampleDataItem lightSensorReadingValue = ItemsSource_Sensors.SingleOrDefault(i => i.ID == InfoPage.IID_SENSOR_LIGHT);
                                if (lightSensorReadingValue != null)
                                {
                                    lightSensorReadingValue.Value = SysInfo.FormatLightSensorReading(reading);
                                }
                            }
                            catch (InvalidOperationException) { }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Same flow as the other sensor handlers, applied to the magnetometer entry.
        /// </summary>
        private async void _magnetoMeter_ReadingChanged(Windows.Devices.Sensors.Magnetometer sender, Windows.Devices.Sensors.MagnetometerReadingChangedEventArgs args)
        {
            await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                Windows.Devices.Sensors.MagnetometerReading reading = args.Reading;
                if (reading != null)
                {
                    // Ensure we don't read results at a time when there is no user interaction with the app.
                    if (pivot.SelectedIndex == PAGE_SENSORS && this.ListView_Sensors != null && this.pageVisible)
                    {
                        ObservableCollection<SampleDataItem> ItemsSource_Sensors = (ObservableCollection<SampleDataItem>)this.ListView_Sensors.ItemsSource;
                        if (ItemsSource_Sensors != null)
                        {
                            try
                            {
                                // Only the magnetometer entry is rewritten on each reading.
                                SampleDataItem magnetometerReadingValue = ItemsSource_Sensors.SingleOrDefault(i => i.ID == InfoPage.IID_SENSOR_MAGNET);
                                if (magnetometerReadingValue != null)
                                {
                                    magnetometerReadingValue.Value = SysInfo.FormatMagnetometerReading(reading);
                                }
                            }
                            catch (InvalidOperationException) { }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Same flow as the other sensor handlers, applied to the orientation sensor entry.
        /// </summary>
        private async void _orientSensor_ReadingChanged(Windows.Devices.Sensors.OrientationSensor sender, Windows.Devices.Sensors.OrientationSensorReadingChangedEventArgs args)
        {
            await Dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                Windows.Devices.Sensors.OrientationSensorReading reading = args.Reading;
                if (reading != null)
                {
                    // Ensure we don't read results at a time when there is no user interaction with the app.
                    if (pivot.SelectedIndex == PAGE_SENSORS && this.ListView_Sensors != null && this.pageVisible)
                    {
                        ObservableCollection<SampleDataItem> ItemsSource_Sensors = (ObservableCollection<SampleDataItem>)this.ListView_Sensors.ItemsSource;
                        if (ItemsSource_Sensors != null)
                        {
                            try
                            {
                                // Only the orientation entry is rewritten; like every handler
                                // here, it changes the item's Value in place instead of replacing
                                // the item, so the list keeps its order.
                                SampleDataItem orientSensorReadingValue = ItemsSource_Sensors.SingleOrDefault(i => i.ID == InfoPage.IID_SENSOR_ORIENT);
                                if (orientSensorReadingValue != null)
                                {
                                    orientSensorReadingValue.Value = SysInfo.FormatOrientSensorReading(reading);
                                }
                            }
                            catch (InvalidOperationException) { }
                        }
                    }
                }
            });
        }
    }
}
