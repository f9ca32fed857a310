/*
 * Reads the device's back and front cameras and the enabled storage, optical and USB device
 * interfaces, and turns what it finds into label/value rows through the inherited addListItem.
 * populatePage runs four sections in a fixed order, and each sets the page rows for its own
 * hardware: cameras first, then storage devices, optical drives and USB devices. Each section sits
 * in its own try/catch, so an exception ends only that section and the rows it already added stay.
 * Three local flags record whether cameras, storage devices or USB devices were seen. A final
 * message row is added only when none of them was set. reportPage calls populatePage before
 * building the base report.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using AIDA64.Data;
using Windows.Devices.Enumeration;
using Windows.Devices.Enumeration.Pnp;
using Windows.Media.Capture;
using Windows.Media.Devices;
using Windows.Media.MediaProperties;

namespace AIDA64
{
    /// <summary>
    /// Page that lists camera capabilities and attached devices; all rows go into the item list
    /// handed to the base InfoPage.
    /// </summary>
    class InfoPage_Devices : InfoPage
    {
        /// <summary>
        /// Passes the shared item list straight to InfoPage; this page keeps no state of its own.
        /// </summary>
        public InfoPage_Devices(ObservableCollection<SampleDataItem> _MyItemList)
            : base(_MyItemList)
        {
            // Nothing to do here ...
        }

        /// <summary>
        /// Adds a single placeholder row that can be shown before populatePage, which awaits camera
        /// initialisation and device queries and may take a while.
        /// </summary>
        public void prePopulatePage()
        {
            addListItem("Detecting Devices", "Please wait...", 0);
        }

        /// <summary>
        /// Turns a capability flag into the text shown in the value column; every "Supported"/"Not
        /// Supported" row on this page goes through here.
        /// </summary>
        private string supportedToStr(bool sup)
        {
            if (sup)
                return("Supported");      // NO-LOCALIZE
            else
                return("Not Supported");   // NO-LOCALIZE
        }

        /// <summary>
        /// Fills the page in order: back camera, front camera, storage devices, optical drives, USB
        /// devices, and last the fallback message. Rows are added as each value is found, so a
        /// section that fails halfway keeps its earlier rows.
        /// </summary>
        public async Task populatePage()
        {
            // These flags only decide whether the fallback row at the end is added. A camera
            // counts as found once a MediaCapture object exists, even if its initialisation later
            // throws.
            bool anyCameraFound = false;
            bool anyAVDeviceFound = false;
            bool anyUSBDeviceFound = false;
            // Holds the group name for the current device section and is reset to null after each
            // section.
            string deviceType;

            // List all back and front cameras
            for (int camIndex = 0; camIndex <= 1; camIndex++)
            {
                deviceType = null;
                string camPosName;
                Panel camPos;
                // Declared outside the try so the catch at the bottom can dispose a recorder whose
                // initialisation or queries threw.
                MediaCapture videoRecorder = null;

                // Walk through all cameras on every system
                try
                {
                    // Index 0 maps to the back panel and index 1 to the front panel, so the loop
                    // runs exactly twice.
                    if (camIndex == 0)
                    {
                        camPos = Panel.Back;
                        camPosName = "Back Camera";
                    }
                    else
                    {
                        camPos = Panel.Front;
                        camPosName = "Front Camera";
                    }

                    // Find the selected camera
                    var camera = await SysInfo.GetCameraID(camPos);
                    // When SysInfo finds no camera on this panel, no rows are added for it and the
                    // loop moves on.
                    if (camera != null)
                    {
                        // Initialize the camera
                        videoRecorder = new MediaCapture();

                        // Each capability is read from this recorder's VideoDeviceController after
                        // InitializeAsync. If InitializeAsync throws, control jumps to the outer
                        // catch, and no rows are added for this camera.
                        if (videoRecorder != null)
                        {
                            // We found at least one camera
                            anyCameraFound = true;

                            // Initialize the recorder
                            await videoRecorder.InitializeAsync(new MediaCaptureInitializationSettings
                            {
                                StreamingCaptureMode = StreamingCaptureMode.Video,
                                PhotoCaptureSource = PhotoCaptureSource.Photo,
                                AudioDeviceId = string.Empty,
                                VideoDeviceId = camera.Id
                            });

                            // The `as` cast turns stream properties that are not
                            // VideoEncodingProperties into null entries, and the loop below skips
                            // them.
                            var photoProperties = (from x in videoRecorder.VideoDeviceController.GetAvailableMediaStreamProperties(MediaStreamType.Photo)
                                                   let properties = x as VideoEncodingProperties
                                                   select properties).ToList();
                            if (photoProperties != null)
                            {
                                // Width and height are tracked separately, so the reported pair
                                // can combine values from different entries. For example, entries
                                // 4000x2250 and 3264x2448 yield 4000 x 2448.
                                uint maxWidth = 0, maxHeight = 0;

                                foreach (var res in photoProperties)
                                {
                                    if (res != null)
                                    {
                                        if (res.Width > maxWidth)
                                            maxWidth = res.Width;
                                        if (res.Height > maxHeight)
                                            maxHeight = res.Height;
                                    }
                                }

                                // Display max. photo camera resolution
                                if (maxWidth > 0 && maxHeight > 0)
                                {
                                    // Megapixels are width times height divided by one million,
                                    // shown with one decimal in the current culture. For example,
                                    // 4000 x 3000 gives 12,000,000 / 1,000,000 = "12.0 MP (4000 x
                                    // 3000)".
                                    addListItem("Resolution", string.Format("{0,0:0.0} MP ({1} x {2})",
                                        (((float)(maxWidth * maxHeight)) / 1000000.0F),
                                        maxWidth,
                                        maxHeight), 0, camPosName);
                                }
                            }

                            // Get the MediaStreamProperties
                            var videoProperties = (from x in videoRecorder.VideoDeviceController.GetAvailableMediaStreamProperties(MediaStreamType.VideoRecord)
                                                   let properties = x as VideoEncodingProperties
                                                   select properties).ToList();

                            // Find the highest supported video resolution and speed
                            if (videoProperties != null)
                            {
                                // Same separate-maximum scan as for photos, this time over the
                                // video record streams, and it also tracks the highest frame rate.
                                uint maxWidth = 0, maxHeight = 0;
                                float maxSpeed = 0.0F;

                                foreach (var res in videoProperties)
                                {
                                    if (res != null)
                                    {
                                        if (res.Width > maxWidth)
                                            maxWidth = res.Width;
                                        if (res.Height > maxHeight)
                                            maxHeight = res.Height;

                                        // Calculate fps value
                                        if (res.FrameRate.Denominator > 0)
                                        {
                                            // A zero denominator is skipped above so the division
                                            // is defined. For example, 30000 / 1001 gives about
                                            // 29.97, and 30 / 1 gives 30.
                                            var frameRate = ((float)res.FrameRate.Numerator / res.FrameRate.Denominator);
                                            if (frameRate > maxSpeed)
                                                maxSpeed = frameRate;
                                        }
                                    }
                                }

                                // Display max. recording camera resolution
                                if (maxWidth > 0 && maxHeight > 0)
                                {
                                    // Manually adjust values for selected devices
                                    if (camPos == Panel.Back)
                                    {
                                        // For the back camera only, when either SysInfo model
                                        // check matches, the reported video resolution is replaced
                                        // with fixed values regardless of what the stream list
                                        // gave.
                                        if (SysInfo.isNokiaLumia930() || SysInfo.isNokiaLumia1520())
                                        {
                                            maxWidth = 3840;
                                            maxHeight = 2160;
                                        }
                                    }

                                    // Uses the same megapixel formula as the photo row. For
                                    // example, the fixed 3840 x 2160 gives 8,294,400 / 1,000,000,
                                    // which shows as "8.3 MP (3840 x 2160)".
                                    addListItem("Video Resolution", string.Format("{0,0:0.0} MP ({1} x {2})",
                                        (((float)(maxWidth * maxHeight)) / 1000000.0F),
                                        maxWidth,
                                        maxHeight), 0, camPosName);
                                }

                                // Display max. recording speed
                                if (maxSpeed > 0.0)
                                {
                                    // The float is formatted with no explicit format, so a rate
                                    // like 30000/1001 prints with several decimals, while 30
                                    // prints as "30 fps".
                                    addListItem("Video Speed", string.Format("{0} fps", maxSpeed), 0, camPosName);
                                }
                            }

                            // Check for available features
                            bool isSupported;

                            // Each simple capability uses the same pattern: read the flag, treat
                            // any exception as not supported, and still add the row. This way
                            // every such row always appears for an initialised camera.
                            try
                            {
                                isSupported = videoRecorder.VideoDeviceController.ZoomControl.Supported;
                            }
                            catch { isSupported = false; }
                            addListItem("Zoom", supportedToStr(isSupported), 0, camPosName);

                            // When focus control is supported, the focus modes, manual distances,
                            // auto ranges and min/max values are listed; otherwise a single "Not
                            // Supported" row is added. An exception here drops the remaining focus
                            // rows without adding a replacement.
                            try
                            {
                                if (videoRecorder.VideoDeviceController.FocusControl.Supported)
                                {
                                    // The mode names are joined by prefixing each one with ", "
                                    // and stripping the leading separator afterwards. For example,
                                    // Auto and Macro become ", Auto, Macro" and then "Auto,
                                    // Macro".
                                    List<FocusMode> supportedFocusModes = (from x in videoRecorder.VideoDeviceController.FocusControl.SupportedFocusModes select x).ToList();
                                    if (supportedFocusModes != null)
                                    {
                                        string focusModes = "";

                                        foreach (var mode in supportedFocusModes)
                                        {
                                            focusModes += ", " + mode.ToString(); // NO-LOCALIZE
                                        }

                                        // Trimming the comma first and then the space removes
                                        // exactly the leading ", ". An empty list leaves "", so no
                                        // row is added.
                                        focusModes = focusModes.TrimStart(',').TrimStart(' ');

                                        if (focusModes.Length > 0)
                                            addListItem("Focus Modes", focusModes, 0, camPosName);
                                    }

                                    List<ManualFocusDistance> supportedDistances = (from x in videoRecorder.VideoDeviceController.FocusControl.SupportedFocusDistances select x).ToList();
                                    if (supportedDistances != null)
                                    {
                                        string focusDistances = "";

                                        foreach (var distance in supportedDistances)
                                        {
                                            focusDistances += ", " + distance.ToString(); // NO-LOCALIZE
                                        }

                                        focusDistances = focusDistances.TrimStart(',').TrimStart(' ');

                                        if (focusDistances.Length > 0)
                                            addListItem("Manual Focus Distances", focusDistances, 0, camPosName);
                                    }

                                    List<AutoFocusRange> supportedRanges = (from x in videoRecorder.VideoDeviceController.FocusControl.SupportedFocusRanges select x).ToList();
                                    if (supportedRanges != null)
                                    {
                                        string focusRanges = "";

                                        foreach (var range in supportedRanges)
                                        {
                                            focusRanges += ", " + range.ToString(); // NO-LOCALIZE
                                        }

                                        focusRanges = focusRanges.TrimStart(',').TrimStart(' ');

                                        if (focusRanges.Length > 0)
                                            addListItem("Auto Focus Ranges", focusRanges, 0, camPosName);
                                    }

                                    // The raw Min and Max values of the focus control are shown
                                    // with an "mm" suffix and no conversion.
                                    addListItem("Min / Max Focus Length", videoRecorder.VideoDeviceController.FocusControl.Min + " / " + videoRecorder.VideoDeviceController.FocusControl.Max + " mm", 0, camPosName); // NO-LOCALIZE
                                }
                                else
                                {
                                    // Reached only when FocusControl.Supported is false.
                                    addListItem("Focus Control", supportedToStr(false), 0, camPosName);
                                }
                            }
                            catch { }

                            try
                            {
                                // The isSupported value from the zoom check is reused; each block
                                // assigns it on both the success and the exception path before the
                                // row is added.
                                isSupported = videoRecorder.VideoDeviceController.FocusControl.WaitForFocusSupported;
                            }
                            catch { isSupported = false; }
                            addListItem("Wait For Focus", supportedToStr(isSupported), 0, camPosName);

                            try
                            {
                                isSupported = videoRecorder.VideoDeviceController.WhiteBalanceControl.Supported;
                            }
                            catch { isSupported = false; }
                            addListItem("White Balance Control", supportedToStr(isSupported), 0, camPosName);

                            try
                            {
                                isSupported = videoRecorder.VideoDeviceController.FlashControl.Supported;
                            }
                            catch { isSupported = false; }
                            addListItem("Flash", supportedToStr(isSupported), 0, camPosName);

                            try
                            {
                                isSupported = videoRecorder.VideoDeviceController.FlashControl.RedEyeReductionSupported;
                            }
                            catch { isSupported = false; }
                            addListItem("Red Eye Reduction", supportedToStr(isSupported), 0, camPosName);

                            try
                            {
                                isSupported = videoRecorder.VideoDeviceController.TorchControl.Supported;
                            }
                            catch { isSupported = false; }
                            addListItem("Torch LED", supportedToStr(isSupported), 0, camPosName);

                            try
                            {
                                isSupported = videoRecorder.VideoDeviceController.PhotoConfirmationControl.Supported;
                            }
                            catch { isSupported = false; }
                            addListItem("Photo Confirmation", supportedToStr(isSupported), 0, camPosName);

                            try
                            {
                                // Scene modes use the same join-and-trim pattern. No row is added
                                // when the list is empty or the read throws.
                                List<CaptureSceneMode> supportedSceneModes = (from x in videoRecorder.VideoDeviceController.SceneModeControl.SupportedModes select x).ToList();
                                if (supportedSceneModes != null)
                                {
                                    string sceneModes = "";

                                    foreach (var mode in supportedSceneModes)
                                    {
                                        sceneModes += ", " + mode.ToString(); // NO-LOCALIZE
                                    }

                                    sceneModes = sceneModes.TrimStart(',').TrimStart(' ');

                                    if (sceneModes.Length > 0)
                                        addListItem("Scene Modes", sceneModes, 0, camPosName);
                                }
                            }
                            catch { }

                            try
                            {
                                string isoSettings = "";

                                // The preset list is read only when ISO speed control is
                                // supported. If it is unsupported or the list is empty,
                                // isoSettings stays "" and the "ISO Control" "Not Supported" row
                                // is added instead.
                                if (videoRecorder.VideoDeviceController.IsoSpeedControl.Supported)
                                {
                                    List<IsoSpeedPreset> supportedIsoPresets = (from x in videoRecorder.VideoDeviceController.IsoSpeedControl.SupportedPresets select x).ToList();
                                    if (supportedIsoPresets != null)
                                    {
                                        foreach (var iso in supportedIsoPresets)
                                        {
                                            isoSettings += ", " + iso.ToString(); // NO-LOCALIZE
                                        }

                                        isoSettings = isoSettings.TrimStart(',').TrimStart(' ');
                                    }
                                }

                                if (isoSettings.Length > 0)
                                    addListItem("ISO Settings", isoSettings, 0, camPosName);
                                else
                                    addListItem("ISO Control", supportedToStr(false), 0, camPosName);
                            }
                            catch { }

                            try
                            {
                                if (videoRecorder.VideoDeviceController.ExposureControl.Supported)
                                {
                                    // TotalSeconds is printed with ten fixed decimals in invariant
                                    // culture, then trailing zeros and a bare dot are removed. For
                                    // example, 0.0001 gives "0.0001000000" and then "0.0001"; 2
                                    // gives "2.0000000000", then "2." and then "2". The dot stops
                                    // the zero trim, so 10 stays "10".
                                    string minExp = (videoRecorder.VideoDeviceController.ExposureControl.Min.TotalSeconds).ToString("F10", CultureInfo.InvariantCulture).TrimEnd('0').TrimEnd('.'); // NO-LOCALIZE
                                    string maxExp = (videoRecorder.VideoDeviceController.ExposureControl.Max.TotalSeconds).ToString("F10", CultureInfo.InvariantCulture).TrimEnd('0').TrimEnd('.'); // NO-LOCALIZE

                                    addListItem("Min / Max Exposure Time", string.Format("{0} / {1} sec", minExp, maxExp), 0, camPosName);
                                }
                                else
                                {
                                    addListItem("Exposure Control", supportedToStr(false), 0, camPosName);
                                }
                            }
                            catch { }

                            try
                            {
                                string regionsOfInterest = "";

                                // The region count sets the wording: 0 gives "Not Supported", 1
                                // gives "1 region", and 4 gives "4 regions".
                                if (videoRecorder.VideoDeviceController.RegionsOfInterestControl.MaxRegions > 0)
                                {
                                    if (videoRecorder.VideoDeviceController.RegionsOfInterestControl.MaxRegions == 1)
                                        regionsOfInterest = "1 region"; // NO-LOCALIZE
                                    else
                                        regionsOfInterest = videoRecorder.VideoDeviceController.RegionsOfInterestControl.MaxRegions + " regions"; // NO-LOCALIZE
                                }
                                else
                                    regionsOfInterest = supportedToStr(false);

                                addListItem("Regions of Interest", regionsOfInterest, 0, camPosName);
                            }
                            catch { }

                            try
                            {
                                PowerlineFrequency plfq;

                                // When the frequency cannot be read, no row is added. The switch
                                // maps only the three listed values.
                                if (videoRecorder.VideoDeviceController.TryGetPowerlineFrequency(out plfq))
                                {
                                    string pwrline = null;

                                    switch (plfq)
                                    {
                                        case PowerlineFrequency.Disabled:
                                            pwrline = "Disabled";
                                            break;
                                        case PowerlineFrequency.Frequency50Hz:
                                            pwrline = "50 Hz";
                                            break;
                                        case PowerlineFrequency.Frequency60Hz:
                                            pwrline = "60 Hz";
                                            break;
                                        // Any other enum value leaves pwrline null, so no row is
                                        // added.
                                        default:
                                            break;
                                    }

                                    if (pwrline != null)
                                        addListItem("Power Line Frequency", pwrline, 0, camPosName);
                                }
                            }
                            catch { }

                            // Cleanup
                            videoRecorder.Dispose();
                            // The recorder is released once all capability rows for this camera
                            // are added and before the next panel is examined.
                            videoRecorder = null;
                        }

                        // Cleanup
                        videoRecorder = null;
                    }

                    // Cleanup
                    camPosName = null;
                }
                catch
                {
                    // Disposes a recorder created before the exception; the loop then continues
                    // with the next panel.
                    if (videoRecorder != null) videoRecorder.Dispose();
                }
            }

            // List all storage devices
            try
            {
                // The query selects device interfaces of the given interface class GUID that are
                // currently enabled; the second argument passes no extra properties.
                var allDevices = await DeviceInformation.FindAllAsync("System.Devices.InterfaceClassGuid:=\"{53F56307-B6BF-11D0-94F2-00A0C91EFB8B}\" AND System.Devices.InterfaceEnabled:=System.StructuredQueryType.Boolean#True", null); // NO-LOCALIZE
                if (allDevices != null)
                {
                    deviceType = "Storage Devices"; // NO-LOCALIZE

                    foreach (var devInfo in allDevices)
                    {
                        if (devInfo != null)
                        {
                            // Each interface's DeviceInstanceId is used to look up the PnP device
                            // object it belongs to, which carries the display name and hardware
                            // IDs.
                            var devInst = devInfo.Properties["System.Devices.DeviceInstanceId"].ToString(); // NO-LOCALIZE
                            if (devInst != null)
                            {
                                // Requests only the display name and hardware ID properties for
                                // the device whose instance ID matches exactly.
                                var pnpDevices = await PnpObject.FindAllAsync(PnpObjectType.Device, new string[] { "System.ItemNameDisplay", "System.Devices.HardwareIds" }, "System.Devices.DeviceInstanceId:=\"" + devInst + "\""); // NO-LOCALIZE
                                // Devices with no returned properties are dropped, so the indexing
                                // below runs only on objects that have a property set.
                                var foundDevices = from d in pnpDevices
                                                   where d.Properties != null &&
                                                   d.Properties.Any()
                                                   select d;

                                foreach (var device in foundDevices)
                                {
                                    string devName = device.Properties["System.ItemNameDisplay"].ToString().Trim(); // NO-LOCALIZE
                                    // HardwareIds comes back as a string array; only its first
                                    // entry is shown.
                                    object[] hardwareID = (string[])(device.Properties["System.Devices.HardwareIds"]); // NO-LOCALIZE

                                    if (devName != null && hardwareID != null && hardwareID.Length > 0)
                                    {
                                        anyAVDeviceFound = true;
                                        // The display name is the label and the first hardware ID
                                        // is the value; deviceType is passed as the last argument
                                        // for every storage row.
                                        addListItem(devName, (string)hardwareID[0], 0, deviceType);
                                    }
                                }
                            }
                        }
                    }
                    // Cleared so the next section starts without a leftover group name.
                    deviceType = null;
                }
                allDevices = null;
            }
            catch { }

            // List all optical drives
            try
            {
                // Same lookup as for storage devices, using a different interface class GUID; the
                // rows are grouped under "Optical Drives".
                var allDevices = await DeviceInformation.FindAllAsync("System.Devices.InterfaceClassGuid:=\"{53F56308-B6BF-11D0-94F2-00A0C91EFB8B}\" AND System.Devices.InterfaceEnabled:=System.StructuredQueryType.Boolean#True", null); // NO-LOCALIZE
                if (allDevices != null)
                {
                    deviceType = "Optical Drives"; // NO-LOCALIZE

                    foreach (var devInfo in allDevices)
                    {
                        if (devInfo != null)
                        {
                            var devInst = devInfo.Properties["System.Devices.DeviceInstanceId"].ToString(); // NO-LOCALIZE
                            if (devInst != null)
                            {
                                var pnpDevices = await PnpObject.FindAllAsync(PnpObjectType.Device, new string[] { "System.ItemNameDisplay", "System.Devices.HardwareIds" }, "System.Devices.DeviceInstanceId:=\"" + devInst + "\""); // NO-LOCALIZE
                                var foundDevices = from d in pnpDevices
                                                   where d.Properties != null &&
                                                   d.Properties.Any()
                                                   select d;

                                foreach (var device in foundDevices)
                                {
                                    string devName = device.Properties["System.ItemNameDisplay"].ToString().Trim(); // NO-LOCALIZE
                                    object[] hardwareID = (string[])(device.Properties["System.Devices.HardwareIds"]); // NO-LOCALIZE

                                    if (devName != null && hardwareID != null && hardwareID.Length > 0)
                                    {
                                        // Optical drive rows set none of the found flags, so on
                                        // their own they do not stop the fallback row at the end.
                                        addListItem(devName, (string)hardwareID[0], 0, deviceType);
                                    }
                                }
                            }
                        }
                    }
                    deviceType = null;
                }
                allDevices = null;
            }
            catch { }

            // List all USB drivers
            try
            {
                // Same enabled-interface query as above, with the USB device interface class GUID.
                var allDevices = await DeviceInformation.FindAllAsync("System.Devices.InterfaceClassGuid:=\"{A5DCBF10-6530-11D2-901F-00C04FB951ED}\" AND System.Devices.InterfaceEnabled:=System.StructuredQueryType.Boolean#True", null); // NO-LOCALIZE
                if (allDevices != null)
                {
                    deviceType = "USB Devices"; // NO-LOCALIZE

                    foreach (var devInfo in allDevices)
                    {
                        // Interfaces without a Name are skipped, because the interface Name, not
                        // the PnP display name, labels each USB row.
                        if (devInfo != null && devInfo.Name != null)
                        {
                            var devInst = devInfo.Properties["System.Devices.DeviceInstanceId"].ToString(); // NO-LOCALIZE
                            if (devInst != null)
                            {
                                // Only hardware IDs are requested here, since the label comes from
                                // devInfo.Name.
                                var pnpDevices = await PnpObject.FindAllAsync(PnpObjectType.Device, new string[] { "System.Devices.HardwareIds" }, "System.Devices.DeviceInstanceId:=\"" + devInst + "\""); // NO-LOCALIZE
                                var foundDevices = from d in pnpDevices
                                                   where d.Properties != null &&
                                                   d.Properties.Any()
                                                   select d;

                                foreach (var device in foundDevices)
                                {
                                    object[] hardwareID = (string[])(device.Properties["System.Devices.HardwareIds"]); // NO-LOCALIZE

                                    if (hardwareID != null && hardwareID.Length > 0)
                                    {
                                        anyUSBDeviceFound = true;
                                        // A device instance with several matching PnP objects adds
                                        // one row for each, all with the same trimmed interface
                                        // name.
                                        addListItem(devInfo.Name.Trim(), (string)hardwareID[0], 0, deviceType);
                                    }
                                }
                            }
                        }
                    }
                    deviceType = null;
                }
                allDevices = null;
            }
            catch { }

            // Nothing found at all
            if (!anyCameraFound && !anyAVDeviceFound && !anyUSBDeviceFound && !anyCameraFound)
            {
                // Added only when no camera, storage device or USB device was flagged above.
                addListItem("No cameras found.", "", 0); // NO-LOCALIZE
            }
        }

        /// <summary>
        /// Builds the text report by filling the page first and then delegating to the base report
        /// with the same hidePrivate flag.
        /// </summary>
        public async Task<string> reportPage(bool hidePrivate)
        {
            // Awaited before the base call so that all device rows exist when the report is
            // produced.
            await populatePage();

            // The base InfoPage produces the report string.
            return await base.reportPage(hidePrivate);
        }
    }
}
