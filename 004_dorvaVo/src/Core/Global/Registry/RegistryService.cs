/*
 * Holds each registry operation as a settable delegate whose default calls the matching
 * Microsoft.Win32 member on the key's wrapped Key, so any operation can be replaced at run time.
 */
using Microsoft.Win32;
using System;

namespace dorvaVo.Core.Global.Registry
{
    public class RegistryService
    {
        public RegistryKey CurrentUser
        {
            // Each read returns a new wrapper around the same current-user root key.
            get { return new RegistryKey(this, global::Microsoft.Win32.Registry.CurrentUser); }
        }

        /// <summary>
        /// Win32 returns null for a missing subkey; this default still wraps it, so callers get a
        /// RegistryKey whose Key is null rather than null itself.
        /// </summary>
        public Func<RegistryKey, string, bool, RegistryKey> OpenSubKey { get; set; } = (k, n, w) => { return new RegistryKey(k.RegistryService, k.Key.OpenSubKey(n, w)); };
        public Action<RegistryKey> Close { get; set; } = (k) => { k.Key.Close(); };
        public Func<RegistryKey, string, string, object> GetValue { get; set; } = (k, n, def) => { return k.Key.GetValue(n, def); };
        public Action<RegistryKey, string, string> SetValue { get; set; } = (k, n, value) => { k.Key.SetValue(n, value); };
        public Action<RegistryKey, string> DeleteSubKeyTree { get; set; } = (k, subkey) => { k.Key.DeleteSubKeyTree(subkey); };
        public Action<RegistryKey, string> DeleteValue { get; set; } = (k, key) => { k.Key.DeleteValue(key); };

        public Func<RegistryKey, string[]> GetValueNames { get; set; } = (k) => { return k.Key.GetValueNames(); };
        public Func<RegistryKey, int> GetValueCount  { get; set; } = (k) => { return k.Key.ValueCount; };
    }


}
