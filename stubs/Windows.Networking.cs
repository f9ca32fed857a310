// Stand-in for the Windows Runtime's network information (Windows.Networking, .Connectivity): the
// phone's connection profiles and host names are lists a host fills; a host raises a network status
// change with ChangeNetworkStatus (on the UI thread). The Get...() methods return the profile's
// host-set values of the same name.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Networking.Connectivity;
using Windows.UI.Xaml;

namespace Windows.Networking
{
    public enum HostNameType { DomainName = 0, Ipv4 = 1, Ipv6 = 2, Bluetooth = 3 }

    public sealed class HostName
    {
        public string DisplayName { get; set; }
        public HostNameType Type { get; set; }
        public IPInformation IPInformation { get; set; }
    }
}

namespace Windows.Networking.Connectivity
{
    public enum NetworkConnectivityLevel { None = 0, LocalAccess = 1, ConstrainedInternetAccess = 2, InternetAccess = 3 }

    public enum DomainConnectivityLevel { None = 0, Unauthenticated = 1, Authenticated = 2 }

    public enum NetworkAuthenticationType { None = 0, Unknown = 1, Open80211 = 2, SharedKey80211 = 3, Wpa = 4, WpaPsk = 5, WpaNone = 6, Rsna = 7, RsnaPsk = 8, Ihv = 9 }

    public enum NetworkEncryptionType { None = 0, Unknown = 1, Wep = 2, Wep40 = 3, Wep104 = 4, Tkip = 5, Ccmp = 6, WpaUseGroup = 7, RsnUseGroup = 8, Ihv = 9 }

    public enum WwanNetworkRegistrationState { None = 0, Deregistered = 1, Searching = 2, Home = 3, Roaming = 4, Partner = 5, Denied = 6 }

    [Flags]
    public enum WwanDataClass : uint
    {
        None = 0, Gprs = 1, Edge = 2, Umts = 4, Hsdpa = 8, Hsupa = 16, LteAdvanced = 32,
        Cdma1xRtt = 65536, Cdma1xEvdo = 131072, Cdma1xEvdoRevA = 262144, Cdma1xEvdv = 524288,
        Cdma3xRtt = 1048576, Cdma1xEvdoRevB = 2097152, CdmaUmb = 4194304, Custom = 2147483648
    }

    public delegate void NetworkStatusChangedEventHandler(object sender);

    public static class NetworkInformation
    {
        public static List<ConnectionProfile> ConnectionProfiles { get; } = new List<ConnectionProfile>();
        public static List<HostName> HostNames { get; } = new List<HostName>();

        public static event NetworkStatusChangedEventHandler NetworkStatusChanged;

        /// <summary>
        /// The filter is ignored and every profile a host added is returned. In Windows the
        /// ConnectionProfileFilter's criteria select the profiles.
        /// </summary>
        public static Task<IReadOnlyList<ConnectionProfile>> FindConnectionProfilesAsync(ConnectionProfileFilter pProfileFilter)
        {
            return Task.FromResult<IReadOnlyList<ConnectionProfile>>(ConnectionProfiles.ToArray());
        }

        public static IReadOnlyList<HostName> GetHostNames()
        {
            return HostNames.ToArray();
        }

        /// <summary>Host: the phone's network status changes (a connection comes or goes).</summary>
        public static void ChangeNetworkStatus()
        {
            // The event is raised on the UI thread here, while Windows raises NetworkStatusChanged
            // on a background thread.
            Window.Current.Dispatcher.Run(() =>
            {
                if (NetworkStatusChanged != null) NetworkStatusChanged(null);
            });
        }
    }

    public sealed class ConnectionProfileFilter { }

    public sealed class ConnectionProfile
    {
        public string ProfileName { get; set; }
        public bool IsWlanConnectionProfile { get; set; }
        public bool IsWwanConnectionProfile { get; set; }
        public NetworkAdapter NetworkAdapter { get; set; }
        public NetworkSecuritySettings NetworkSecuritySettings { get; set; }
        public WlanConnectionProfileDetails WlanConnectionProfileDetails { get; set; }
        public WwanConnectionProfileDetails WwanConnectionProfileDetails { get; set; }
        public NetworkConnectivityLevel NetworkConnectivityLevel { get; set; }
        public DomainConnectivityLevel DomainConnectivityLevel { get; set; }
        public byte? SignalBars { get; set; }
        public List<string> NetworkNames { get; } = new List<string>();

        public NetworkConnectivityLevel GetNetworkConnectivityLevel() { return NetworkConnectivityLevel; }

        public DomainConnectivityLevel GetDomainConnectivityLevel() { return DomainConnectivityLevel; }

        public byte? GetSignalBars() { return SignalBars; }

        public IReadOnlyList<string> GetNetworkNames() { return NetworkNames.ToArray(); }
    }

    public sealed class NetworkAdapter
    {
        public Guid NetworkAdapterId { get; set; }
        public uint IanaInterfaceType { get; set; }
        public ulong InboundMaxBitsPerSecond { get; set; }
        public ulong OutboundMaxBitsPerSecond { get; set; }
    }

    public sealed class IPInformation
    {
        public NetworkAdapter NetworkAdapter { get; set; }
    }

    public sealed class NetworkSecuritySettings
    {
        public NetworkAuthenticationType NetworkAuthenticationType { get; set; }
        public NetworkEncryptionType NetworkEncryptionType { get; set; }
    }

    public sealed class WlanConnectionProfileDetails
    {
        public string ConnectedSsid { get; set; }

        public string GetConnectedSsid() { return ConnectedSsid; }
    }

    public sealed class WwanConnectionProfileDetails
    {
        public string HomeProviderId { get; set; }
        public string AccessPointName { get; set; }
        public WwanNetworkRegistrationState NetworkRegistrationState { get; set; }
        public WwanDataClass CurrentDataClass { get; set; }

        public WwanNetworkRegistrationState GetNetworkRegistrationState() { return NetworkRegistrationState; }

        public WwanDataClass GetCurrentDataClass() { return CurrentDataClass; }
    }
}
