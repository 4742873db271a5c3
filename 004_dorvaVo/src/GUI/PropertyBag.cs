/*
 * Persists named property values for WinForms controls through one shared ApplicationSettingsBase
 * subclass. A PropertyBag built with a control registers itself in the static Bags map until that
 * control is disposed, and its reads and writes go to Settings. Settings keys each value by the
 * control's name chain plus the property name. It creates unknown settings on demand, reloads the
 * store on first access and saves after each write that raised a change. PropertyChanged writes a
 * null value under the named property through the bag registered for a control.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace dorvaVo.GUI
{
    public class PropertyBag
    {

        private Control _control;
        /// <summary>
        /// The parameterless constructor sets this to a single zero byte, and the control
        /// constructor leaves it null; nothing else here writes it.
        /// </summary>
        private byte[] _Contents;

        /// <summary>
        /// A bag made this way has no control, so its reads and writes are keyed by the property
        /// name alone.
        /// </summary>
        public PropertyBag()
        {
            _Contents = new byte[1] { 0 };
        }

        /// <summary>
        /// Registers only the first bag for a control; a later bag for the same control reads and
        /// writes the same keys but is not reached through PropertyChanged. The Disposed handler
        /// removes the entry.
        /// </summary>
        public PropertyBag(Control control)
        {
            lock(this)
            {
                _control = control;
                if (!Bags.ContainsKey(control))
                {
                    Bags.Add(control, this);
                    control.Disposed += (s, e) => Bags.Remove(control);
                }
            }
        }

        public byte[] Contents
        {
            get { return _Contents; }
        }

        /// <summary>
        /// A stored null and a setting that was never written both return defaultValue.
        /// </summary>
        public object ReadProperty(string Name, object defaultValue)
        {
            object retVal = Settings.ReadProperty(_control, Name);
            if (retVal == null) return defaultValue;
            return retVal;
        }

        public object ReadProperty(string Name)
        {
            return ReadProperty(Name, null);
        }

        /// <summary>
        /// A null Value stores defaultValue instead, and the settings are saved if the write raised
        /// a change.
        /// </summary>
        public void WriteProperty(string Name, object Value, object defaultValue)
        {
            Settings.WriteProperty(_control, Name, Value ?? defaultValue);
        }

        public void WriteProperty(string Name, object Value)
        {
            WriteProperty(Name, Value, null);
        }

        internal void WriteProperty(string Name)
        {
            WriteProperty(Name, null, null);
        }

        /// <summary>
        /// Static and keyed by control reference, so it is shared by every bag.
        /// </summary>
        private static Dictionary<object, PropertyBag>  Bags = new Dictionary<object,PropertyBag>();

        /// <summary>
        /// A control without a registered bag is ignored.
        /// </summary>
        public static void PropertyChanged(object control, string propertyName)
        {
            if (Bags.ContainsKey(control))
            {
                Bags[control].WriteProperty(propertyName);
            }
        }

    }

    [Serializable]
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public Settings()
        {
        }
        /// <summary>
        /// A synchronized wrapper; the static ReadProperty and WriteProperty also lock it.
        /// </summary>
        private static Settings defaultInstance = System.Configuration.ApplicationSettingsBase.Synchronized(new Settings()) as Settings;
        private static SettingsAttributeDictionary SettingsAttributeDictionary = new SettingsAttributeDictionary();
        /// <summary>
        /// One provider for every setting created here, named after the entry assembly, or
        /// "Application" when there is none.
        /// </summary>
        private static SettingsProvider SettingsProvider = new LocalFileSettingsProvider()
        {
            ApplicationName = (System.Reflection.Assembly.GetEntryAssembly()?.FullName) ?? "Application"
        };

        static Settings()
        {
            // Every dynamic setting is marked application-scoped through this shared attribute
            // dictionary.
            SettingsAttributeDictionary.Add(typeof(ApplicationScopedSettingAttribute), new ApplicationScopedSettingAttribute());
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The new setting gets its value with it, so the base does not reload every value to find
        /// it, which would drop the values written before.
        /// </summary>
        private SettingsProperty GetNewSettings(string name)
        {
            // Typed as object and serialized as XML, with no default value.
            var property = new SettingsProperty(name, typeof(object), SettingsProvider, false, null, SettingsSerializeAs.Xml, SettingsAttributeDictionary, false, false);
            PropertyValues.Add(new SettingsPropertyValue(property));
            return property;
        }
        /// <summary>
        /// An unknown name is created when read and reads as null; on write it is created first so
        /// the base setter can find it.
        /// </summary>
        public override object this[string propertyName]
        {
            get
            {
                lock(this)
                {
                    SettingsProperty p = this.Properties[propertyName];
                    if(p == null)
                    {
                        this.Properties.Add(GetNewSettings(propertyName));
                        return null;
                    }

                    return base[propertyName];
                }
            }
            set
            {
                lock (this)
                {
                    SettingsProperty p = this.Properties[propertyName];
                    if (p == null)
                    {
                        this.Properties.Add(GetNewSettings(propertyName));
                    }

                    base[propertyName] = value;

                }
            }
        }

        /// <summary>
        /// Instance fields, but the static helpers only ever use them on Settings.Default.
        /// </summary>
        bool _loaded = false;
        bool _isdirty = false;
        protected override void OnSettingChanging(object sender, SettingChangingEventArgs e)
        {
            lock(this)
            {
                base.OnSettingChanging(sender, e);
                this._isdirty = true;
            }
        }

        /// <summary>
        /// Built from the root parent down to the property name: "Value" on num1 in panel1 on
        /// MainForm gives "MainForm.panel1.num1.Value". Controls with the same name chain share one
        /// key, and a bag without a control keys by the name alone.
        /// </summary>
        private static string GetName(Control control, string name)
        {
            List<string> parts = new List<string>();
            parts.Add(name);
            if (control != null)
                parts.Add(control.Name);
            for (Control p = control?.Parent; p != null; p = p.Parent)
            {
                parts.Add(p.Name);
            }
            parts.Reverse();
            return String.Join(".", parts.ToArray());
        }

        /// <summary>
        /// Reloads the stored values once, on the first read or write.
        /// </summary>
        private void EnsureLoaded()
        {
            lock(this)
            {
                if (_loaded) return;
                Settings.Default.Reload();
                _loaded = true;
            }
        }
        /// <summary>
        /// Saves only when OnSettingChanging has flagged a change since the last save.
        /// </summary>
        private void EnsureSaved()
        {
            lock(this)
            {
                if (!this._isdirty) {
                    return;
                }
                Settings.Default.Save();
                _isdirty = false;
            }
        }

        /// <summary>
        /// Locking Settings.Default serializes the load, the key lookup and any on-demand creation
        /// across threads.
        /// </summary>
        public static object ReadProperty(Control control, string name)
        {
            lock (Settings.Default)
            {

                Settings.Default.EnsureLoaded();
                string fullName = GetName(control, name);
                return Settings.Default[fullName];
            }
        }
        /// <summary>
        /// Each write loads if needed, sets the value and saves immediately.
        /// </summary>
        public static void WriteProperty(Control control, string name, object value)
        {
            lock (Settings.Default)
            {
                Settings.Default.EnsureLoaded();
                string fullName = GetName(control, name);
                Settings.Default[fullName] = value;
                Settings.Default.EnsureSaved();
            }
        }

    }

}
