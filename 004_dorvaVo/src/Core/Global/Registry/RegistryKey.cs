/*
 * Wraps a Win32 registry key together with the RegistryService that performs every operation on
 * it. Each member forwards to one of the service's delegates instead of touching the key, so
 * replacing those delegates changes how every key behaves.
 */
using Microsoft.Win32;

namespace dorvaVo.Core.Global.Registry
{
    public class RegistryKey
    {
        private global::Microsoft.Win32.RegistryKey key;

        public global::Microsoft.Win32.RegistryKey Key
        {
            get { return key; }
        }

        public RegistryService RegistryService { get; internal set; }

        public string KeyName
        {
            get { return keyName; }
        }

        private string keyName = "";

        /// <summary>
        /// Leaves Key null. The service's default delegates all use Key, so keys made this way need
        /// delegates that work from KeyName.
        /// </summary>
        internal RegistryKey(RegistryService service, string key)
        {
            keyName = key;
            this.RegistryService = service;
        }

        internal RegistryKey(RegistryService service, global::Microsoft.Win32.RegistryKey key)
        {
            this.key = key;
            this.RegistryService = service;
        }

        public string Name
        {
            get
            {
                // Falls back to the stored name when no Win32 key is wrapped. keyName stays "" for
                // keys built from a Win32 key.
                return Key != null ? Key.Name : keyName;
            }
        }

        public int ValueCount
        {
            get { return this.RegistryService.GetValueCount(this); }
        }

        public RegistryKey OpenSubKey(string name)
        {
            // The one-argument overload opens the subkey writable.
            return this.RegistryService.OpenSubKey(this, name, true);
        }

        public RegistryKey OpenSubKey(string subkey, bool writable)
        {
            return this.RegistryService.OpenSubKey(this, subkey, writable);
        }

        public object GetValue(string key, string @default = "")
        {
            // With the default of "" and the default delegate, a missing value comes back as an
            // empty string, not null.
            return this.RegistryService.GetValue(this, key, @default);
        }

        public void Close()
        {
            this.RegistryService.Close(this);
        }

        public void SetValue(string key, string setting)
        {
            this.RegistryService.SetValue(this, key, setting);
        }

        public void DeleteSubKeyTree(string subkey)
        {
            this.RegistryService.DeleteSubKeyTree(this, subkey);
        }

        public void DeleteValue(string key)
        {
            this.RegistryService.DeleteValue(this, key);
        }

        internal string[] GetValueNames()
        {
            return this.RegistryService.GetValueNames(this);
        }
    }
}
