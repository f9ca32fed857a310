// Stand-in for the Windows registry (Microsoft.Win32.Registry; the framework's one does nothing on Linux):
// a case-insensitive tree of keys and values in memory. A host builds the phone's keys with
// CreateSubKey / SetValue (and clears them with DeleteSubKeyTree); the app reads them with OpenSubKey / GetValue.
using System;
using System.Collections.Generic;

namespace Microsoft.Win32
{
    public static class Registry
    {
        public static readonly RegistryKey LocalMachine = new RegistryKey();
    }

    public sealed class RegistryKey : IDisposable
    {
        private readonly Dictionary<string, RegistryKey> subKeys = new Dictionary<string, RegistryKey>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public RegistryKey OpenSubKey(string name)
        {
            RegistryKey key = this;
            foreach (string part in name.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                if (!key.subKeys.TryGetValue(part, out key)) return null;
            return key;
        }

        public RegistryKey CreateSubKey(string subkey)
        {
            RegistryKey key = this;
            foreach (string part in subkey.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                RegistryKey next;
                if (!key.subKeys.TryGetValue(part, out next)) key.subKeys[part] = next = new RegistryKey();
                key = next;
            }
            return key;
        }

        public void DeleteSubKeyTree(string subkey, bool throwOnMissingSubKey)
        {
            int last = subkey.LastIndexOf('\\');
            RegistryKey parent = last < 0 ? this : OpenSubKey(subkey.Substring(0, last));
            if ((parent == null || !parent.subKeys.Remove(subkey.Substring(last + 1))) && throwOnMissingSubKey)
                throw new ArgumentException("No such subkey: " + subkey);
        }

        /// <summary>The value of that name; null or "" names the key's default value.</summary>
        public object GetValue(string name)
        {
            object value;
            return values.TryGetValue(name ?? "", out value) ? value : null;
        }

        public void SetValue(string name, object value)
        {
            values[name ?? ""] = value;
        }

        public void Dispose()
        {
        }
    }
}
