using System;
using System.Configuration;
using Rentadex.Bellelor.Configuration;
using Rentadex.Bellelor.ExceptionManagement;

namespace LibraryExample
{
    /// <summary>
    /// Calls SettingsExtensions (005) and ExceptionMessageExtracter (006) and prints what they return.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The settings class is user-scoped, so Colour reads "Navy" until a user value has been
        /// saved.
        /// </summary>
        private sealed class ExampleSettings : ApplicationSettingsBase
        {
            [UserScopedSetting, DefaultSettingValue("Navy")]
            public string Colour { get { return (string)this["Colour"]; } }
        }

        private static void Main()
        {
            Console.WriteLine("Colour \"255, 128, 0\": " + SettingsExtensions.DeserializeColorSettingsString("255, 128, 0"));
            Console.WriteLine("Colour \"Navy\": " + SettingsExtensions.DeserializeColorSettingsString("Navy"));

            var settings = new ExampleSettings();
            Console.WriteLine("Setting Colour as a colour: " + SettingsExtensions.DeserializeColorSettingsString(settings.Colour));
            Console.WriteLine("Migration performed: " + settings.MigratePreviousSettings());
            Console.WriteLine("Migration performed again: " + settings.MigratePreviousSettings());
            // Back to the defaults, so that the next run starts as this one did.
            settings.Reset();

            // One inner exception nests two deep and the other has no inner exception, so the
            // printed message covers both a chain and a sibling.
            var exception = new AggregateException("Transfer failed",
                new InvalidOperationException("Unit not answering", new TimeoutException("No reply in 5 s")),
                new System.IO.IOException("Log file locked"));
            Console.WriteLine("Full exception message:");
            Console.WriteLine(exception.GetFullExceptionMessage());
        }
    }
}
