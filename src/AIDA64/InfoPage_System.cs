/*
 * Gathers hardware, identity, memory and storage details about the running device and turns them
 * into labelled rows for an info page. populatePage reads five sources in sequence: the device
 * database entry from SysInfo, EasClientDeviceInformation, properties of the PnP device container,
 * the app memory limit, and storage properties of the local app folder and the first
 * removable-devices folder. The DevDBInfo entry read at the start is reused further down, to
 * correct the manufacturer, to supply a fallback RAM size and to append a RAM type. reportPage
 * awaits populatePage before handing off to the base report.
 */
using AIDA64.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Windows.Devices.Enumeration.Pnp;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.Storage.AccessCache;
using Windows.Storage.Pickers;
using Windows.System;
using Windows.Foundation.Collections;
using Windows.ApplicationModel;
using Windows.Networking.Connectivity;
using Windows.Foundation;
using Windows.Graphics.Display;

namespace AIDA64
{
    /// <summary>
    /// Has no fields of its own; every value it shows goes into the collection held by the base
    /// class, through addListItem.
    /// </summary>
    class InfoPage_System : InfoPage
    {
        public InfoPage_System(ObservableCollection<SampleDataItem> _MyItemList) : base(_MyItemList)
        {
        }

        /// <summary>
        /// Retrieve the specified extended property for the root device object on PC for this environment: [or NULL if the property does not exist on this device]
        /// "Root" is the 'device' (not generic host computer), i.e. a phone or tablet
        /// </summary>
        /// <param name="propertyKey">The property key to access</param>
        /// <returns>Extended property value of the specified property key (string)</returns>
        private static async Task<string> GetRootDeviceInfoAsync(string propertyKey)
        {
            // Only the single requested key is asked for, and the same key string is then used to
            // read the value back out of Properties.
            PnpObject rootDevice = await PnpObject.CreateFromIdAsync(
                PnpObjectType.DeviceContainer,
                "{00000000-0000-0000-FFFF-FFFFFFFFFFFF}",
                new string[] { propertyKey });

            // The value is cast directly to string, so each caller gets the raw text stored under
            // its key with no formatting applied.
            return (string)rootDevice.Properties[propertyKey];
        }

        public static async Task<string> GetRootDeviceManufacturerAsync()
        {
            return await GetRootDeviceInfoAsync("System.Devices.Manufacturer");
        }

        public static async Task<string> GetRootDeviceModelAsync()
        {
            return await GetRootDeviceInfoAsync("System.Devices.ModelName");
        }

        public static async Task<string> GetRootDeviceCategoryAsync()
        {
            // This key uses the "{GUID},id" form rather than a named property; it is passed
            // through unchanged like the two named keys above.
            return await GetRootDeviceInfoAsync("{78C34FC8-104A-4ACA-9EA4-524D52996E57},97");
        }

        /// <summary>
        /// Gets the free space, in bytes, of a drive or folder
        /// </summary>
        /// <param name="sf">Drive or folder</param>
        /// <returns>Free space, in bytes</returns>
        public static async Task<UInt64> GetStorageFreeSpace(IStorageItem sf)
        {
            // Any exception is swallowed and the method returns 0, so callers see the same 0 for a
            // failed lookup as for a drive that reports no free space.
            try
            {
                var fs = await sf.GetBasicPropertiesAsync();
                IDictionary<string, Object> propsfs = await fs.RetrievePropertiesAsync(new string[] { "System.FreeSpace" });
                // The boxed value must be exactly UInt64 to unbox; any other stored type throws
                // InvalidCastException, which the catch turns into 0.
                return (UInt64)propsfs["System.FreeSpace"];
            }
            catch
            { }

            return 0;
        }

        /// <summary>
        /// Gets the capacity, in bytes, of a drive or folder
        /// </summary>
        /// <param name="sf">Drive or folder</param>
        /// <returns>Capacity, in bytes</returns>
        public static async Task<UInt64> GetStorageCapacity(IStorageItem sf)
        {
            try
            {
                var fs = await sf.GetBasicPropertiesAsync();
                IDictionary<string, Object> propsfs = await fs.RetrievePropertiesAsync(new string[] { "System.Capacity" });
                // Same pattern as GetStorageFreeSpace, but reads System.Capacity; a failure
                // likewise yields 0.
                return (UInt64)propsfs["System.Capacity"];
            }
            catch
            { }

            return 0;
        }

        /// <summary>
        /// Sections are added in a fixed order: device DB, EAS client info, root device, RAM,
        /// internal storage, then external storage. Most sections skip their rows when a value is
        /// missing rather than adding empty ones.
        /// </summary>
        public async Task populatePage()
        {
            /* Custom Device DB */
            DevDBInfo DevInf = SysInfo.getDevDBInfo();
            // When no database entry exists, the model and type rows are skipped here, and the
            // manufacturer correction, RAM fallback and RAM type suffix below are all skipped too.
            if (DevInf != null)
            {
                if (DevInf.Model != null)
                {
                    String szModel = DevInf.Model;
                    String szManuf = SysInfo.decodeDeviceManufacturer(DevInf.Manuf);
                    // A null decode leaves the model on its own; otherwise the manufacturer is
                    // prefixed, e.g. manufacturer "X" and model "Y" give "X Y".
                    if (szManuf != null)
                    {
                        szModel = szManuf + " " + szModel;
                    }
                    this.addListItem("Device Model", szModel);
                }

                String szDevType = SysInfo.decodeDeviceType(DevInf.DevTyp);
                if (szDevType != null)
                {
                    this.addListItem("Device Type", szDevType);
                }
            }

            /* Current Device Info */
            EasClientDeviceInformation devInfo = new EasClientDeviceInformation();
            if (devInfo != null)
            {
                // Each property read has its own try block, so one failing read does not stop the
                // remaining rows from being added.
                try
                {
                    if (devInfo.SystemManufacturer != null)
                    {
                        String szManufacturer = devInfo.SystemManufacturer;

                        // Microsoft RM-996 (Lumia 930) is reported to be manufactured by NOKIA
                        if ((DevInf != null) && (DevInf.Manuf == SysInfo.DEVMANUF_MS) && (szManufacturer.ToUpperInvariant().Equals("NOKIA")))
                        {
                            szManufacturer = "Microsoft";
                        }

                        this.addListItem("Manufacturer", szManufacturer);
                    }
                }
                catch
                { }

                // HTC 8X: Reported as "Windows Phone 8X by HTC"
                try
                {
                    if (devInfo.SystemProductName != null)
                    {
                        this.addListItem("Product Name", devInfo.SystemProductName);
                    }
                }
                catch
                { }

                // LG L90: Reported as "LG-D410.ATT"
                try
                {
                    if (devInfo.SystemSku != null)
                    {
                        this.addListItem("SKU", devInfo.SystemSku);
                    }
                }
                catch
                { }

                try
                {
                    if (devInfo.FriendlyName != null)
                    {
                        this.addListItem("Device Name", devInfo.FriendlyName);
                    }
                }
                catch
                { }

                try
                {
                    // Added whenever ToString succeeds, with no null or empty check, unlike the
                    // neighbouring rows.
                    this.addListItem("Device ID", devInfo.Id.ToString());
                }
                catch
                { }

                try
                {
                    // Empty strings are skipped here as well as null, while the earlier properties
                    // are checked only for null.
                    if ((devInfo.SystemHardwareVersion != null) && (devInfo.SystemHardwareVersion.Length > 0))
                    {
                        this.addListItem("Hardware Version", devInfo.SystemHardwareVersion);
                    }
                }
                catch
                { }

                try
                {
                    if ((devInfo.SystemFirmwareVersion != null) && (devInfo.SystemFirmwareVersion.Length > 0))
                    {
                        this.addListItem("Firmware Version", devInfo.SystemFirmwareVersion);
                    }
                }
                catch
                { }
            }

            /* Root Device Info */
            string strRootDeviceManufacturer = await GetRootDeviceManufacturerAsync();
            // These three awaits are not wrapped in try blocks, so an exception from any of them
            // ends populatePage and propagates to reportPage. A null result is still added as a
            // row.
            this.addListItem("Root Device Manufacturer", strRootDeviceManufacturer);

            string strRootDeviceModel = await GetRootDeviceModelAsync();
            this.addListItem("Root Device Model", strRootDeviceModel);

            string strRootDeviceCategory = await GetRootDeviceCategoryAsync();
            this.addListItem("Root Device Category", strRootDeviceCategory);

            /* RAM */
            string szRAM = null;
            try
            {
                // The limit in bytes is divided by 1024*1024 and rounded to whole megabytes, e.g.
                // a 390 MB limit gives 390, which maps to "1 GB". Any value outside the listed
                // cases leaves szRAM null so the database fallback can apply.
                switch ((int)Math.Round(MemoryManager.AppMemoryUsageLimit / (1024.0f * 1024.0f)))
                {
                    case 185: szRAM = "512 MB"; break;
                    case 390: szRAM = "1 GB"; break;
                    case 825: 
                    case 900: szRAM = "2 GB"; break;
                    case 1536: szRAM = "3 GB"; break;
                }
            }
            catch
            { }

            // RAMSize is treated as megabytes: whole multiples of 1024 become gigabytes, e.g. 2048
            // gives "2 GB", while 1536 goes through FormatMB instead.
            if ((szRAM == null) && (DevInf != null) && (DevInf.RAMSize > 0))
            {
                if ((DevInf.RAMSize % 1024) == 0)
                {
                    szRAM = (DevInf.RAMSize / 1024) + " GB";
                }
                else
                {
                    szRAM = SysInfo.FormatMB(DevInf.RAMSize);
                }
            }

            // The RAM type is appended whichever source supplied the size, e.g. "2 GB" plus a
            // space and the decoded type.
            if ((szRAM != null) && (DevInf != null))
            {
                String szRAMType = SysInfo.decodeRAMType(DevInf.RAMTyp);
                if (szRAMType != null)
                {
                    szRAM += " " + szRAMType;
                }
            }

            // With neither a matching memory limit nor a positive database size, no RAM row
            // appears at all.
            if (szRAM != null)
            {
                this.addListItem("Installed RAM", szRAM);
            }

            /* Internal Storage */
            {
                // The app's local folder stands in for internal storage. Byte counts are converted
                // to rounded megabytes before FormatMB, e.g. 17179869184 bytes gives 16384. If the
                // helper returns 0, a row is still added.
                UInt64 uiStorageCapacityBytes = await GetStorageCapacity(ApplicationData.Current.LocalFolder);
                String szStorageCapacity = SysInfo.FormatMB((long)Math.Round(uiStorageCapacityBytes / (1024.0f * 1024.0f)));
                this.addListItem("Internal Storage Capacity", szStorageCapacity);

                UInt64 uiStorageFreeBytes = await GetStorageFreeSpace(ApplicationData.Current.LocalFolder);
                String szStorageFree = SysInfo.FormatMB((long)Math.Round(uiStorageFreeBytes / (1024.0f * 1024.0f)));
                this.addListItem("Internal Storage Free Space", szStorageFree);
            }

            /* External (SD) Storage */
            StorageFolder externalFolder = null;

            try
            {
                // Removable Devices are what is surfaced to the app when you plug in a device which can provide files to the phone such as USB, or when you pair with a phone.
                // As a result KnownFolders.RemovableDevices will return a list of those devices however SD Cards are returned as well as the physical phone.
                IEnumerable<StorageFolder> results = await KnownFolders.RemovableDevices.GetFoldersAsync();
                // Only the first folder returned is used. When the list is empty, FirstOrDefault
                // gives null, and the external storage rows are skipped.
                externalFolder = results.FirstOrDefault();
            }
            catch
            { }

            if (externalFolder != null)
            {
                UInt64 uiStorageCapacityBytes = await GetStorageCapacity(externalFolder);
                String szStorageCapacity = SysInfo.FormatMB((long)Math.Round(uiStorageCapacityBytes / (1024.0f * 1024.0f)));
                this.addListItem("External Storage Capacity", szStorageCapacity);

                UInt64 uiStorageFreeBytes = await GetStorageFreeSpace(externalFolder);
                String szStorageFree = SysInfo.FormatMB((long)Math.Round(uiStorageFreeBytes / (1024.0f * 1024.0f)));
                this.addListItem("External Storage Free Space", szStorageFree);
            }
        }

        /// <summary>
        /// populatePage is awaited first so the rows it adds are in the collection before
        /// base.reportPage runs with the hidePrivate flag.
        /// </summary>
        public async Task<string> reportPage(Boolean hidePrivate)
        {
            await populatePage();
            return await base.reportPage(hidePrivate);
        }
    }
}
