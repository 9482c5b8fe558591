using System.ComponentModel;
using System.Configuration;

namespace CatCommon.Properties
{
    /// <summary>
    /// The settings' own events (Settings.Designer.cs holds the settings).
    /// </summary>
    public sealed partial class Settings
    {
        public Settings()
        {
            SettingsSaving += SettingsSavingEventHandler;
        }

        /// <summary>
        /// Mono's settings provider writes a user-scoped setting that still holds its default as an
        /// empty value, which the next start then reads instead of the default (an agreement accepted
        /// once would leave the web service URL empty). Each such value is given its default
        /// explicitly, so that the default is what is written.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e)
        {
            foreach (SettingsPropertyValue value in PropertyValues)
            {
                if (value.UsingDefaultValue && value.Property.Attributes[typeof(UserScopedSettingAttribute)] != null)
                {
                    value.PropertyValue = value.PropertyValue;
                }
            }
        }
    }
}
