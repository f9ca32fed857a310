// Stand-in for what the phone tells the app about itself: device identity (EasClientDeviceInformation),
// battery and power saving, app memory limit, display, user and device names, and the URI launcher
// (which keeps each launched URI where a host can read it). Every value is state that a host sets:
// X.Default for what the app gets by GetDefault() / GetForCurrentView() / new X(), static members for
// static values. What no host set is absent (null, 0).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Windows.Security.ExchangeActiveSyncProvisioning
{
    public sealed class EasClientDeviceInformation
    {
        /// <summary>The phone's identity; each new EasClientDeviceInformation reads it.</summary>
        public static EasClientDeviceInformation Default { get; set; }

        public EasClientDeviceInformation()
        {
            EasClientDeviceInformation phone = Default;
            if (phone == null) return;
            Id = phone.Id;
            FriendlyName = phone.FriendlyName;
            OperatingSystem = phone.OperatingSystem;
            SystemManufacturer = phone.SystemManufacturer;
            SystemProductName = phone.SystemProductName;
            SystemSku = phone.SystemSku;
            SystemHardwareVersion = phone.SystemHardwareVersion;
            SystemFirmwareVersion = phone.SystemFirmwareVersion;
        }

        public Guid Id { get; set; }
        public string FriendlyName { get; set; }
        public string OperatingSystem { get; set; }
        public string SystemManufacturer { get; set; }
        public string SystemProductName { get; set; }
        public string SystemSku { get; set; }
        public string SystemHardwareVersion { get; set; }
        public string SystemFirmwareVersion { get; set; }
    }
}

namespace Windows.Phone.Devices.Power
{
    public sealed class Battery
    {
        public static Battery Default { get; set; }

        public static Battery GetDefault()
        {
            return Default;
        }

        public int RemainingChargePercent { get; set; }

        /// <summary>TimeSpan.MaxValue while the phone is on its charger.</summary>
        public TimeSpan RemainingDischargeTime { get; set; }
    }
}

namespace Windows.Phone.System.Power
{
    public enum PowerSavingMode { Off = 0, On = 1 }

    public static class PowerManager
    {
        public static PowerSavingMode PowerSavingMode { get; set; }
    }
}

namespace Windows.System
{
    public static class MemoryManager
    {
        public static ulong AppMemoryUsageLimit { get; set; }
    }

    public static class Launcher
    {
        /// <summary>The URIs the app has launched, in order.</summary>
        public static List<Uri> LaunchedUris { get; } = new List<Uri>();

        public static Task<bool> LaunchUriAsync(Uri uri)
        {
            LaunchedUris.Add(uri);
            return Task.FromResult(true);
        }
    }
}

namespace Windows.System.UserProfile
{
    public static class UserInformation
    {
        public static string DisplayName { get; set; }

        public static Task<string> GetDisplayNameAsync()
        {
            return Task.FromResult(DisplayName ?? "");
        }
    }
}

namespace Windows.Networking.Proximity
{
    public static class PeerFinder
    {
        public static string DisplayName { get; set; }
    }
}

namespace Windows.Graphics.Display
{
    [Flags]
    public enum DisplayOrientations { None = 0, Landscape = 1, Portrait = 2, LandscapeFlipped = 4, PortraitFlipped = 8 }

    public sealed class DisplayInformation
    {
        public static DisplayInformation Default { get; set; }

        public static DisplayInformation GetForCurrentView()
        {
            return Default;
        }

        public double RawPixelsPerViewPixel { get; set; }
        public float RawDpiX { get; set; }
        public float RawDpiY { get; set; }
        public float LogicalDpi { get; set; }
        public DisplayOrientations NativeOrientation { get; set; }
    }
}

namespace D3DDetect
{
    /// <summary>Stand-in for the app's native Direct3D adapter query: the phone's GPU as a host describes it.</summary>
    public sealed class DetectD3DInfo
    {
        /// <summary>The phone's GPU; each new DetectD3DInfo reads it. Null: no adapter, DetectOK is false.</summary>
        public static DetectD3DInfo Default { get; set; }

        public DetectD3DInfo()
        {
            DetectD3DInfo gpu = Default;
            if (gpu == null) return;
            DetectOK = true;
            DeviceDesc = gpu.DeviceDesc;
            VendorID = gpu.VendorID;
            DeviceID = gpu.DeviceID;
            DedicatedVidMem = gpu.DedicatedVidMem;
            DedicatedSysMem = gpu.DedicatedSysMem;
            SharedSysMem = gpu.SharedSysMem;
        }

        public bool DetectOK { get; private set; }
        public string DeviceDesc { get; set; }
        public uint VendorID { get; set; }
        public uint DeviceID { get; set; }
        public long DedicatedVidMem { get; set; }
        public long DedicatedSysMem { get; set; }
        public long SharedSysMem { get; set; }
    }
}
