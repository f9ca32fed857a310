// Stand-in for the Windows Runtime's device enumeration (Windows.Devices.Enumeration, .Pnp): the
// phone's device interfaces (DeviceInformation.Devices) and PnP objects (PnpObject.Objects) are lists a
// host fills. Look-ups really apply the AQS filters the app passes: Key:="value" terms joined by AND,
// System.StructuredQueryType.Boolean#True / #False, case-insensitive values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Windows.Devices.Enumeration
{
    public enum Panel { Unknown = 0, Front = 1, Back = 2, Top = 3, Bottom = 4, Left = 5, Right = 6 }

    public enum DeviceClass { VideoCapture = 4 }

    public sealed class EnclosureLocation
    {
        public Panel Panel { get; set; }
    }

    public sealed class DeviceInformation
    {
        // DeviceClass.VideoCapture: the video camera interface class (KSCATEGORY_VIDEO_CAMERA)
        private const string VideoCaptureFilter = "System.Devices.InterfaceClassGuid:=\"{E5323777-F976-4F5B-9B55-B94699C46E44}\" AND System.Devices.InterfaceEnabled:=System.StructuredQueryType.Boolean#True";

        public static List<DeviceInformation> Devices { get; } = new List<DeviceInformation>();

        public string Id { get; set; }
        public string Name { get; set; }
        public EnclosureLocation EnclosureLocation { get; set; }
        public IReadOnlyDictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();

        /// <summary>
        /// additionalProperties is ignored in this stub, so each device comes back with every
        /// property a host gave it. Windows fills Properties only with a default set and the
        /// requested keys.
        /// </summary>
        public static Task<IReadOnlyList<DeviceInformation>> FindAllAsync(string aqsFilter, IEnumerable<string> additionalProperties)
        {
            return Task.FromResult<IReadOnlyList<DeviceInformation>>(Devices.Where(d => Aqs.Matches(aqsFilter, d.Properties)).ToArray());
        }

        /// <summary>
        /// The device class is ignored and the video camera filter is always applied, unlike
        /// Windows, where the given class selects the devices.
        /// </summary>
        public static Task<IReadOnlyList<DeviceInformation>> FindAllAsync(DeviceClass deviceClass)
        {
            return FindAllAsync(VideoCaptureFilter, null);
        }
    }

    internal static class Aqs
    {
        /// <summary>
        /// Only Key:=value terms joined by AND are understood here. The AQS that Windows parses
        /// also takes OR, NOT, other operators and parentheses.
        /// </summary>
        public static bool Matches(string filter, IReadOnlyDictionary<string, object> properties)
        {
            if (string.IsNullOrEmpty(filter)) return true;
            foreach (string term in filter.Split(new[] { " AND " }, StringSplitOptions.RemoveEmptyEntries))
            {
                int op = term.IndexOf(":=", StringComparison.Ordinal);
                string wanted = term.Substring(op + 2).Trim();
                object value;
                properties.TryGetValue(term.Substring(0, op).Trim(), out value);
                if (wanted.StartsWith("System.StructuredQueryType.Boolean#", StringComparison.Ordinal))
                {
                    if (!(value is bool) || (bool)value != wanted.EndsWith("#True", StringComparison.Ordinal)) return false;
                }
                else if (value == null || !string.Equals(value.ToString(), wanted.Trim('"'), StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

namespace Windows.Devices.Enumeration.Pnp
{
    public enum PnpObjectType { Unknown = 0, DeviceInterface = 1, DeviceContainer = 2, Device = 3, DeviceInterfaceClass = 4 }

    public sealed class PnpObject
    {
        public static List<PnpObject> Objects { get; } = new List<PnpObject>();

        public PnpObjectType Type { get; set; }
        public string Id { get; set; }

        /// <summary>Set by a host: all the object's properties. Returned by a look-up: the requested ones (null where the object has none).</summary>
        public IReadOnlyDictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();

        public static Task<PnpObject> CreateFromIdAsync(PnpObjectType type, string id, IEnumerable<string> requestedProperties)
        {
            PnpObject found = Objects.FirstOrDefault(o => o.Type == type && string.Equals(o.Id, id, StringComparison.OrdinalIgnoreCase));
            if (found == null) throw new ArgumentException("Element not found: " + id);
            return Task.FromResult(found.With(requestedProperties));
        }

        public static Task<IReadOnlyList<PnpObject>> FindAllAsync(PnpObjectType type, IEnumerable<string> requestedProperties)
        {
            return FindAllAsync(type, requestedProperties, null);
        }

        public static Task<IReadOnlyList<PnpObject>> FindAllAsync(PnpObjectType type, IEnumerable<string> requestedProperties, string aqsFilter)
        {
            return Task.FromResult<IReadOnlyList<PnpObject>>(Objects
                .Where(o => o.Type == type && Aqs.Matches(aqsFilter, o.Properties))
                .Select(o => o.With(requestedProperties)).ToArray());
        }

        private PnpObject With(IEnumerable<string> requestedProperties)
        {
            var properties = new Dictionary<string, object>();
            foreach (string key in requestedProperties)
            {
                object value;
                Properties.TryGetValue(key, out value);
                properties[key] = value;
            }
            return new PnpObject { Type = Type, Id = Id, Properties = properties };
        }
    }
}
