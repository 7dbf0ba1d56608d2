using System;
using System.Collections.Generic;
using System.Configuration;
using BELBERIA.Properties;
using Common.Communication;

namespace BELBERIA.Tests
{
    /// <summary>
    /// The settings a window test starts from, whatever the profile holds: every setting at its
    /// default, with a start that neither asks for an interface nor connects by itself (SMBus last
    /// used, no auto connect); a test that wants more sets it. Dispose puts every
    /// setting back as it was, in memory and in the settings file.
    /// </summary>
    public sealed class StartSettings : IDisposable
    {
        private readonly Dictionary<string, object> _before = new Dictionary<string, object>();

        public StartSettings()
        {
            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                _before[property.Name] = Settings.Default[property.Name];
                Settings.Default[property.Name] = new SettingsPropertyValue(property).PropertyValue;
            }
            Settings.Default.LastUsedInterface = (int)ChannelType.SMBUS;
            Settings.Default.Autoconnect = false;
        }

        public void Dispose()
        {
            foreach (var setting in _before)
                Settings.Default[setting.Key] = setting.Value;
            Settings.Default.Save();
        }
    }
}
