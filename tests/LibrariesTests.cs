/*
 * These xUnit tests check exception extension methods and settings extension methods. The
 * exception tests cover the formatting of nested and aggregate exception messages and the argument
 * guard helpers, each of which returns its value when the check passes. The settings tests use a
 * private ApplicationSettingsBase subclass to check a migration flag, runtime settings that a
 * second settings object reads back after saving, and the parsing of colour strings. Setting names
 * get a new GUID suffix on each run, so values saved by an earlier run are not seen.
 */
using System;
using System.Configuration;
using Rentadex.Bellelor.Configuration;
using Rentadex.Bellelor.ExceptionManagement;
using Xunit;

namespace CatSuite.Tests
{
    public class ExceptionManagementTests
    {
        [Fact]
        public void FullMessageIndentsNestedAndAggregateCauses()
        {
            var nested = new Exception("outer", new InvalidOperationException("inner"));
            // Each inner cause goes on its own line after a tab, and the text ends with a newline;
            // the second assert shows that omitting the argument gives the same result as passing
            // false.
            Assert.Equal("outer" + Environment.NewLine + "\tinner" + Environment.NewLine, nested.GetFullExceptionMessage());
            Assert.Equal(nested.GetFullExceptionMessage(), nested.GetFullExceptionMessage(false));

            var aggregate = new AggregateException("all", new Exception("a"), new Exception("b\nc"));
            var text = aggregate.GetFullExceptionMessage();
            Assert.StartsWith("all", text);
            Assert.Contains(Environment.NewLine + "\ta" + Environment.NewLine, text);
            // A multi-line message gets a tab after each "\n", so "b\nc" becomes "\tb\n\tc".
            Assert.Contains(Environment.NewLine + "\tb\n\tc" + Environment.NewLine, text);
            // A null exception yields null, not an empty string.
            Assert.Null(((Exception)null).GetFullExceptionMessage());
        }

        [Fact]
        public void ThrowerRejectsNullTrueAndOutOfRangeArguments()
        {
            Assert.Equal("x", "x".ThrowArgumentNullExceptionIfNull("p"));
            Assert.Equal("p", Assert.Throws<ArgumentNullException>(() => ((string)null).ThrowArgumentNullExceptionIfNull("p")).ParamName);

            // With a null message the default text names both the value and the parameter; the
            // predicate 5 > 3 is true, so it throws.
            var error = Assert.Throws<ArgumentException>(() => 5.ThrowArgumentExceptionIfTrue("n", value => value > 3, (string)null));
            Assert.Contains("Argument of \"5\" for \"n\" is invalid.", error.Message);
            Assert.Contains("custom", Assert.Throws<ArgumentException>(() => 5.ThrowArgumentExceptionIfTrue("n", true, "custom")).Message);
            // A false condition returns the value unchanged.
            Assert.Equal(2, 2.ThrowArgumentExceptionIfTrue("n", false, "unused"));
            Assert.Throws<ArgumentNullException>(() => 5.ThrowArgumentExceptionIfTrue("n", (Predicate<int>)null, (string)null));

            // The bounds are inclusive: 3 within 1..3 is returned, while 0 throws.
            Assert.Equal(3, 3.ThrowArgumentOutOfRangeExceptionIfOutOfRange("n", 1, 3));
            Assert.Throws<ArgumentOutOfRangeException>(() => 0.ThrowArgumentOutOfRangeExceptionIfOutOfRange("n", 1, 3));
        }
    }

    public class ConfigurationTests
    {
        private sealed class TestSettings : ApplicationSettingsBase
        {
            [UserScopedSetting, DefaultSettingValue("blue")]
            public string Colour { get { return (string)this["Colour"]; } set { this["Colour"] = value; } }
        }

        [Fact]
        public void MigrationRunsOnceThenItsFlagIsSavedFalse()
        {
            var key = "IsMigrationRequired" + Guid.NewGuid().ToString("N");
            var settings = new TestSettings();
            // The first call reports that migration is needed and stores false under the key, so
            // the second call returns false.
            Assert.True(settings.MigratePreviousSettings(key));
            Assert.False((bool)settings[key]);
            Assert.False(settings.MigratePreviousSettings(key));

            settings.Properties.Add(new SettingsProperty("NotABool") { PropertyType = typeof(string) });
            // A flag whose property type is not bool is rejected.
            Assert.Throws<ArgumentException>(() => settings.MigratePreviousSettings("NotABool"));
        }

        [Fact]
        public void RuntimeSettingTakesItsValueAndColourStringsParse()
        {
            var settings = new TestSettings();
            var name = "Runtime" + Guid.NewGuid().ToString("N");
            // A value changed in memory and not yet saved is kept.
            settings.Colour = "green";
            settings.AddRuntimeSetting(name, SettingUserScope.Local, 42);
            Assert.Equal(42, settings[name]);
            Assert.Equal("green", settings.Colour);

            // A stored runtime setting is read back by another settings object.
            settings[name] = 43;
            settings.Save();
            var reloaded = new TestSettings();
            // A fresh settings object does not know the name until this call registers it with its
            // type and loads the saved 43.
            reloaded.LoadRuntimeSetting<int>(name);
            Assert.Equal(43, reloaded[name]);

            // Three comma-separated numbers are read as RGB and a name as a known colour, while
            // two numbers are rejected.
            Assert.Equal(System.Drawing.Color.FromArgb(255, 128, 0), SettingsExtensions.DeserializeColorSettingsString("255, 128, 0"));
            Assert.Equal(System.Drawing.Color.Red, SettingsExtensions.DeserializeColorSettingsString("Red"));
            Assert.Throws<NotSupportedException>(() => SettingsExtensions.DeserializeColorSettingsString("1, 2"));
        }
    }
}
