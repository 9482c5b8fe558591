using System;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace Rentadex.Bellelor.Configuration
{
    /// <summary>
    /// Extension helpers over ApplicationSettingsBase; every method works on the instance in memory
    /// and only some of them save it.
    /// </summary>
    public static class SettingsExtensions
    {
        /// <summary>
        /// A string with no all-digit comma parts is read as a colour name, and exactly three digit
        /// parts are read as red, green and blue, so "255, 128, 0" gives an RGB colour.
        /// </summary>
        public static Color DeserializeColorSettingsString(string colorSettingsString)
        {
            // Parts that hold any non-digit character are dropped rather than rejected, so "12, x,
            // 34, 56" still counts three components.
            int[] colorComponents;
            if (colorSettingsString != null)
                colorComponents = (from componentWithPrecedingSpace in colorSettingsString.Split(',')
                                   let component = componentWithPrecedingSpace.TrimStart(' ')
                                   where component.All(character => char.IsNumber(character))
                                   select int.Parse(component)).ToArray();
            else
                throw new ArgumentNullException("colorSettingsString");
            
            // Mixed input such as "Red, 10" yields one component and lands in the default branch,
            // not the colour-name branch.
            switch (colorComponents.Length)
            {
                case 0:
                    //Unary color string entries are a color name.
                    return Color.FromName(colorSettingsString);

                case 3:
                    return Color.FromArgb(colorComponents[0], colorComponents[1], colorComponents[2]);

                default:
                    throw new NotSupportedException($"Found {colorComponents.Length} {nameof(Color)} components.  Only 3 {nameof(Color)} are currently supported (RGB).");
            }
        }

        private static readonly Type stringType = typeof(string);

        private static readonly Type colorType = typeof(Color);
        
        /// <summary>
        /// Strings pass through unchanged and colours go through the colour parser; every other
        /// type relies on Convert.ChangeType, so it must be IConvertible.
        /// </summary>
        private static object DeserializeSettingValue(string serializedSettingValue, Type propertyType) =>
            stringType.IsAssignableFrom(propertyType) ? serializedSettingValue :
            colorType.IsAssignableFrom(propertyType) ? DeserializeColorSettingsString(serializedSettingValue) :
            Convert.ChangeType(serializedSettingValue, propertyType);

        /// <summary>
        /// A DefaultValue held as a string is deserialized; a default stored as any other type
        /// is returned as it is.
        /// </summary>
        private static object GetDefaultSettingsValue(SettingsProperty settingsProperty) =>
            settingsProperty.DefaultValue is string serializedDefaultValue
                ? DeserializeSettingValue(serializedDefaultValue, settingsProperty.PropertyType)
                : settingsProperty.DefaultValue;

        /// <summary>
        /// Only values that differ from their defaults are rewritten, and nothing is saved, so the
        /// stored file keeps its old values until Save is called.
        /// </summary>
        public static void InMemoryReset(this ApplicationSettingsBase settings)
        {
            foreach (SettingsProperty property in from settingPropertyValue in settings.PropertyValues.Cast<SettingsPropertyValue>()
                                                  where !settingPropertyValue.UsingDefaultValue
                                                  select settingPropertyValue.Property)
                settings[property.Name] = GetDefaultSettingsValue(property);
        }

        /// <summary>
        /// The value passed in becomes the default, so a fresh store reads it back after Reload,
        /// and Save then writes it to the file.
        /// </summary>
        public static void AddRuntimeSetting<TValue>(this ApplicationSettingsBase settings, string settingName, SettingUserScope settingUserScope, TValue value)
        {
            // The provider lookup uses a fixed name, so settings whose provider is registered
            // under another name get a null provider here.
            var settingsProvider = settings.Providers["LocalFileSettingsProvider"];
            var settingsProperty = new SettingsProperty(
                //name
                settingName,
                //type
                typeof(TValue),
                //SettingsProvider
                settingsProvider,
                //isReadOnly
                false,
                //defaultValue
                value,
                //SettingsSerializeAs
                SettingsSerializeAs.Xml, 
                //attributes
                new SettingsAttributeDictionary
                {
                    {typeof(UserScopedSettingAttribute), new UserScopedSettingAttribute()},
                    {typeof(SettingsMigrationAttribute), new SettingsMigrationAttribute()},
                },
                //throwOnErrorDeserializing
                true,
                //throwOnErrorSerializing
                true);

            // Without this attribute the setting stays in the per-machine local user file.
            if (settingUserScope == SettingUserScope.Roaming)
                settingsProperty.Attributes.Add(typeof(SettingsManageabilityAttribute), new SettingsManageabilityAttribute(SettingsManageability.Roaming));

            // Reload must come before Save so the new property picks up any value already stored
            // under its name.
            AddPropertyAndReload(settings, settingsProperty);
            settings.Save();
        }

        /// <summary>
        /// The setting is described as AddRuntimeSetting stored it (its type, the local file
        /// provider and its scope), so Reload reads its stored value.
        /// </summary>
        public static void LoadRuntimeSetting<TValue>(this ApplicationSettingsBase settings, string settingName, SettingUserScope settingUserScope = SettingUserScope.Local)
        {
            var settingsProperty = new SettingsProperty(settingName, typeof(TValue), settings.Providers["LocalFileSettingsProvider"], false, default(TValue), SettingsSerializeAs.Xml,
                new SettingsAttributeDictionary { { typeof(UserScopedSettingAttribute), new UserScopedSettingAttribute() } }, true, true);
            if (settingUserScope == SettingUserScope.Roaming)
                settingsProperty.Attributes.Add(typeof(SettingsManageabilityAttribute), new SettingsManageabilityAttribute(SettingsManageability.Roaming));

            AddPropertyAndReload(settings, settingsProperty);
        }

        /// <summary>
        /// Adds the property and reloads the stored values. Reload drops the values changed in
        /// memory, so they are set again after it.
        /// </summary>
        private static void AddPropertyAndReload(ApplicationSettingsBase settings, SettingsProperty settingsProperty)
        {
            var unsavedValues = settings.PropertyValues.Cast<SettingsPropertyValue>().Where(propertyValue => propertyValue.IsDirty).Select(propertyValue => new { propertyValue.Name, propertyValue.PropertyValue }).ToList();
            settings.Properties.Add(settingsProperty);
            settings.Reload();
            unsavedValues.ForEach(unsavedValue => settings[unsavedValue.Name] = unsavedValue.PropertyValue);
        }

        /// <summary>
        /// Returns true only on the run that performs the upgrade; the flag is then saved as false
        /// so later runs skip it.
        /// </summary>
        public static bool MigratePreviousSettings(this ApplicationSettingsBase settings, string isMigrationRequiredSettingKey = "IsMigrationRequired")
        {
            var settingsProperties = settings.Properties;
            // An existing flag must be a bool, because the cast further down would otherwise
            // throw.
            if (settingsProperties.Cast<SettingsProperty>().Any(settingsProperty => settingsProperty.Name == isMigrationRequiredSettingKey))
            {
                if (settingsProperties[isMigrationRequiredSettingKey].PropertyType != typeof(bool))
                    throw new ArgumentException($"\"{isMigrationRequiredSettingKey}\" is not of expected type: {typeof(bool).Name}.", nameof(isMigrationRequiredSettingKey));
            }
            else
                //No directive specified to indicate if a certain "ApplicationSettingsBase" instance should be migrated to a new version - defaulting to true to indicate migration is required.
                settings.AddRuntimeSetting(isMigrationRequiredSettingKey, SettingUserScope.Local, true);

            if ((bool)settings[isMigrationRequiredSettingKey])
            {
                //Merge any setting values from previous installations into the new setting version of the project.
                settings.Upgrade();
                //Reset the "migration requirement" setting back to false in order to prevent the setting from being migrated on subsequent startups.
                settings[isMigrationRequiredSettingKey] = false;
                settings.Save();

                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Each settings object keeps its own flag, so the array holds one result per object, in
        /// argument order.
        /// </summary>
        public static bool[] MigratePreviousSettings(string isMigrationRequiredSettingKey = "IsMigrationRequired", params ApplicationSettingsBase[] settingsObjects) =>
            settingsObjects.Select(settingObject => MigratePreviousSettings(settingObject, isMigrationRequiredSettingKey)).ToArray();
    }
}
