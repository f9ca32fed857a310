/*
 * Lists each connection profile the system returns as its own group of rows: connectivity, signal
 * strength, adapter speeds and type, matching IP addresses, security, and Wi-Fi or mobile details.
 * Names, SSIDs and addresses on Wi-Fi profiles are flagged IID_PRIVATE. Enumeration errors are
 * swallowed, and a finally block adds a "No networks found." row whenever nothing was listed.
 * prePopulatePage adds a waiting row for use before the asynchronous lookup, and reportPage awaits
 * populatePage before taking the base report.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using AIDA64.Data;
using Windows.Networking.Connectivity;
using Windows.Networking;

namespace AIDA64
{
    class InfoPage_Network : InfoPage
    {
        public InfoPage_Network(ObservableCollection<SampleDataItem> _MyItemList)
            : base(_MyItemList)
        {
        }

        /// <summary>
        /// Exact multiples of a unit print as whole numbers, and other values print with one
        /// decimal in the largest unit they reach. The order matters: 2,000,000,000 gives "2 Gbps",
        /// 1,500,000,000 is a whole number of Mbps and gives "1500 Mbps", 72,200,000 gives "72.2
        /// Mbps", and 54,500 truncates to "54 Kbps".
        /// </summary>
        private string bpsToStr(UInt64 bps)
        {
            if (bps % (1000UL * 1000UL * 1000UL) == 0)
            {
                return (bps / (1000UL * 1000UL * 1000UL)) + " Gbps";
            }
            if (bps % (1000UL * 1000UL) == 0)
            {
                return (bps / (1000UL * 1000UL)) + " Mbps";
            }
            if (bps >= (1000UL * 1000UL * 1000UL))
            {
                // The alignment of 0 adds no padding, and "0.0" fixes one decimal place using the
                // current culture's separator.
                return string.Format("{0,0:0.0} Gbps", ((double)bps / (1000UL * 1000UL * 1000UL)));
            }
            if (bps >= (1000UL * 1000UL))
            {
                return string.Format("{0,0:0.0} Mbps", ((double)bps / (1000UL * 1000UL)));
            }
            return (bps / 1000UL) + " Kbps";
        }

        public void prePopulatePage()
        {
            addListItem("Detecting Networks", "Please wait...", 0, null);
        }

        public async Task populatePage()
        {
            try
            {
                // Set once any profile produces rows; the finally block reads it, so it must be
                // declared outside the inner try.
                bool someProfile = false;
                // Any exception inside this block is discarded. Rows already added stay, and the
                // finally block still runs the empty check.
                try
                {
                    var profiles = await NetworkInformation.FindConnectionProfilesAsync(new ConnectionProfileFilter());
                    var hostNames = NetworkInformation.GetHostNames();
                    int i = 0;
                    // Counted up front so that WWAN groups are numbered only when there are
                    // several: one WWAN profile gives "WWAN", and two give "WWAN1" and "WWAN2".
                    int wwanCount = profiles.Where(x => x.IsWwanConnectionProfile).Count();

                    foreach (var profile in profiles)
                    {
                        string pageGroup;
                        if (profile.IsWlanConnectionProfile)
                        {
                            pageGroup = "Wi-Fi";
                        }
                        else if (profile.IsWwanConnectionProfile)
                        {
                            pageGroup = "WWAN";
                            if (wwanCount > 1)
                            {
                                i++;
                                pageGroup = pageGroup + i;
                            }
                        }
                        else
                        {
                            // Profiles that are neither Wi-Fi nor WWAN are grouped under their own
                            // profile name. All Wi-Fi profiles share the single "Wi-Fi" group.
                            pageGroup = profile.ProfileName;
                        }

                        NetworkConnectivityLevel ConnectivityLevel = profile.GetNetworkConnectivityLevel();
                        // Only Wi-Fi profiles with connectivity level None are skipped; profiles
                        // of other kinds are listed even at None.
                        if (!(profile.IsWlanConnectionProfile && (ConnectivityLevel == NetworkConnectivityLevel.None)))
                        {
                            someProfile = true;
                            addListItem("Profile Name", profile.ProfileName, profile.IsWlanConnectionProfile ? IID_PRIVATE : 0, pageGroup);
                            addListItem("Connectivity Level", ConnectivityLevel.ToString(), 0, pageGroup);
                            addListItem("Domain Connectivity Level", profile.GetDomainConnectivityLevel().ToString(), 0, pageGroup);

                            byte? signalBars = profile.GetSignalBars();
                            if (signalBars != null)
                            {
                                // Each signal bar counts as 20 %, so 3 bars shows "60 %". A null
                                // value omits the row.
                                addListItem("Signal Strength", (signalBars * 20) + " %", 0, pageGroup);
                            }

                            if (profile.NetworkAdapter != null)
                            {
                                // Zero rates are omitted, which also keeps bpsToStr from being
                                // called with 0.
                                if (profile.NetworkAdapter.InboundMaxBitsPerSecond > 0)
                                {
                                    addListItem("Max Inbound Data Transfer Rate", bpsToStr(profile.NetworkAdapter.InboundMaxBitsPerSecond), 0, pageGroup);
                                }
                                if (profile.NetworkAdapter.OutboundMaxBitsPerSecond > 0)
                                {
                                    addListItem("Max Outbound Data Transfer Rate", bpsToStr(profile.NetworkAdapter.OutboundMaxBitsPerSecond), 0, pageGroup);
                                }
                                string NetworkAdapterTypeName = SysInfo.decodeIANAInterfaceType(profile.NetworkAdapter.IanaInterfaceType);
                                if (NetworkAdapterTypeName == null)
                                {
                                    // When the IANA type has no decoded name, the raw number
                                    // follows "Type ".
                                    NetworkAdapterTypeName = "Type " + profile.NetworkAdapter.IanaInterfaceType;
                                }
                                addListItem("IANA Interface Type", NetworkAdapterTypeName, 0, pageGroup);

                                // Host names are matched to this profile by adapter ID, and
                                // entries without IP information or an adapter are excluded. Only
                                // IPv4 and IPv6 names are listed; every other host-name type is
                                // ignored.
                                foreach (var hostName in hostNames.Where(x => x.IPInformation != null && x.IPInformation.NetworkAdapter != null && x.IPInformation.NetworkAdapter.NetworkAdapterId == profile.NetworkAdapter.NetworkAdapterId))
                                {
                                    switch (hostName.Type)
                                    {
                                        case HostNameType.Ipv4:
                                            addListItem("IPv4 Address", hostName.DisplayName, IID_PRIVATE, pageGroup);
                                            break;
                                        case HostNameType.Ipv6:
                                            addListItem("IPv6 Address", hostName.DisplayName, IID_PRIVATE, pageGroup);
                                            break;
                                    }
                                }
                            }

                            if (profile.NetworkSecuritySettings != null)
                            {
                                // Unknown authentication or encryption types are omitted, not
                                // printed as "Unknown".
                                if (profile.NetworkSecuritySettings.NetworkAuthenticationType != NetworkAuthenticationType.Unknown)
                                {
                                    addListItem("Network Authentication Type", profile.NetworkSecuritySettings.NetworkAuthenticationType.ToString(), 0, pageGroup);
                                }
                                if (profile.NetworkSecuritySettings.NetworkEncryptionType != NetworkEncryptionType.Unknown)
                                {
                                    addListItem("Network Encryption Type", profile.NetworkSecuritySettings.NetworkEncryptionType.ToString(), 0, pageGroup);
                                }
                            }

                            if (profile.WlanConnectionProfileDetails != null)
                            {
                                addListItem("SSID", (profile.WlanConnectionProfileDetails.GetConnectedSsid()).ToString(), IID_PRIVATE, pageGroup);
                            }

                            if (profile.WwanConnectionProfileDetails != null)
                            {
                                addListItem("Home Network Provider ID", profile.WwanConnectionProfileDetails.HomeProviderId, 0, pageGroup);
                                addListItem("Access Point Name", profile.WwanConnectionProfileDetails.AccessPointName, 0, pageGroup);
                                addListItem("Network Registration State", profile.WwanConnectionProfileDetails.GetNetworkRegistrationState().ToString(), 0, pageGroup);
                                addListItem("Current Data Class", profile.WwanConnectionProfileDetails.GetCurrentDataClass().ToString(), 0, pageGroup);
                            }

                            foreach (var name in profile.GetNetworkNames())
                            {
                                addListItem("Network Name", name, profile.IsWlanConnectionProfile ? IID_PRIVATE : 0, pageGroup);
                            }
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // This also covers the case where an exception ended enumeration before any
                    // profile was listed.
                    if (!someProfile)
                    {
                        addListItem("No networks found.", "", 0, null);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<string> reportPage(bool hidePrivate)
        {
            try
            {
                // populatePage must add the rows before the base report is taken; hidePrivate is
                // forwarded unchanged.
                await populatePage();
                return await base.reportPage(hidePrivate);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
