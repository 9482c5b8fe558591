namespace CatCommon
{
    using CatCommon.Exceptions;
    using CatCommon.LanguageData;
    using CatCommon.Properties;
    using Rentadex.Bellelor.Desktop.WinForms.AgreementPrompter;
    using AgreementPrompter = Rentadex.Bellelor.Desktop.WinForms.AgreementPrompter;
    using System.IO;

    /// <summary>
    /// Provides means for managing agreements.
    /// </summary>
    public static class AgreementManager
    {
        /// <summary>Prompts for the specified agreement and checks to see if it has been accepted.</summary>
        private static bool IsAgreementAccepted(string richTextFileName, string currentVersionSettingsName,
            string versionLastAgreedToSettingsName, Settings settings, string dialogTitle)
        {
            // The agreement file is looked up per language, under a "Languages" folder inside the
            // other program data folder, so each language needs its own copy of the rich text
            // file.
            LanguageData.LanguageData languageData = LanguageData.LanguageData.Instance;

            // The settings property names are passed as strings, so the prompter reads and writes
            // the version values by name; renaming a settings property without updating these
            // names breaks the lookup.
            return
                AgreementPrompter.AgreementManager.IsAgreementAccepted(
                    new AgreementPromptDialog
                    {
                        Text = dialogTitle,
                        AcceptButtonText = "Accept",
                        DeclineButtonText = "Decline",
                        AgreementFilePath = Path.Combine(
                            FileManagement.GetFolderPath(FileManagement.FolderType.OtherProgramData),
                            "Languages", languageData.CurrentLanguage,
                            richTextFileName)
                    }, settings, currentVersionSettingsName, versionLastAgreedToSettingsName);
        }

        /// <summary>Provides the different agreement types.</summary>
        public enum AgreementType
        {
            /// <summary>Indicates the end user license agreement.</summary>
            EndUserLicenseAgreement,

            /// <summary>Indicates the privacy policy.</summary>
            PrivacyPolicy
        }

        /// <summary>Checks to see if the latest version of the specified agreement type has been accepted as indicated by the settings.</summary>
        public static bool IsAgreementAccepted(AgreementType agreementType)
        {
            Settings settings = Settings.Default;
            LanguageData.LanguageData languageData = LanguageData.LanguageData.Instance;

            // Each agreement type pairs a settings property holding the current version with one
            // holding the version last agreed to; an unknown enum value throws rather than
            // reporting acceptance.
            return agreementType switch
            {
                AgreementType.EndUserLicenseAgreement => IsAgreementAccepted(
                    settings.EndUserLicenseAgreementRichTextFileName,
                    $"{nameof(settings.CurrentEulaVersion)}",
                    $"{nameof(settings.EulaVersionLastAgreedTo)}",
                    settings,
                    "End User License Agreement"),

                AgreementType.PrivacyPolicy => IsAgreementAccepted(
                    settings.PrivacyPolicyRichTextFileName,
                    $"{nameof(settings.CurrentPrivacyAgreementVersion)}",
                    $"{nameof(settings.PrivacyVersionLastAgreedTo)}",
                    settings,
                    "Privacy Policy"),

                _ => throw new EnumValueNotSupportedException(agreementType)
            };
        }
    }
}
