/*
 * Checks the web service interface against an in-process server started once for the test class.
 * The fixture picks a free loopback port, points the service URL setting at it, disposes the
 * current interface instance so the next one connects there, and grants the default role. Each
 * test then goes through WebServiceInterface.Instance, adds, edits or reads user, system and
 * configuration records, and compares them with values the server returns. The fixture stops the
 * server after the class's last test.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CatCommon.AccessProtection;
using CatCommon.CommonData;
using CatCommon.Encryption;
using CatCommon.Properties;
using CatCommon.WebServiceInterface;
using CatrosServer;
using Xunit;

namespace CatSuite.Tests
{
    /// <summary>The server stand-in on a free loopback port, the setting pointed at it, the User role granted.</summary>
    public sealed class CatrosServerFixture : IDisposable
    {
        private readonly Server mServer = new Server();

        public CatrosServerFixture()
        {
            // Binding to port 0 lets the operating system choose a free port. The listener is
            // stopped at once so that the server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            mServer.Start(port);
            Settings.Default.CatCommon_CatrosService_CatrosService = "http://127.0.0.1:" + port + "/CatrosService.asmx";
            WebServiceInterface.Instance.Dispose(); // the next Instance connects to the setting's URL
            // Granted after the URL change, so the first test's calls run under this role.
            Grant("C47U53R");
        }

        /// <summary>As a program's start grants its role.</summary>
        public static void Grant(string role)
        {
            string token = string.Empty;
            Encryption.Encrypt(role, ref token);
            AccessProtection.Instance.AccessToken(token);
        }

        /// <summary>
        /// xUnit disposes a class fixture once, after every test in the class has run.
        /// </summary>
        public void Dispose() => mServer.Stop();
    }

    public class WebServiceTests : IClassFixture<CatrosServerFixture>
    {
        /// <summary>
        /// Read on every use, so it picks up the instance created after the fixture disposed the
        /// old one.
        /// </summary>
        private static WebServiceInterface Wsi => WebServiceInterface.Instance;

        [Fact]
        public void AddedUserIsFoundWithEveryFieldAndCanBeEdited()
        {
            string error = string.Empty;
            bool exists = true;
            // A result of 0 with exists set to false means the call worked but no such account
            // exists; GetUserRecord then returns -1 for it.
            Assert.Equal(0, Wsi.UserExists("nobody@company.example", "Pass1234", ref exists, ref error));
            Assert.False(exists);
            var nobody = new User();
            Assert.Equal(-1, Get("nobody@company.example", "Pass1234", nobody));

            Assert.NotEqual(-1, Wsi.AddUserRecord("new@company.example", "Pass1234", "", "STANDARD", "Acme", "1 Road", "Flat 2", "AB1 2CD",
                "Shire", "UK", "0123", "0777", "smtp.company.example", "3", "ENABLED", "YES", "NO", ref error));
            Wsi.UserExists("new@company.example", "Pass1234", ref exists, ref error);
            Assert.True(exists);
            // A wrong password reports the account as absent.
            Wsi.UserExists("new@company.example", "Wrong1234", ref exists, ref error);
            Assert.False(exists);

            var user = new User();
            Assert.NotEqual(-1, Get("new@company.example", "Pass1234", user));
            // Compared as one array, so a mismatch shows every field side by side.
            Assert.Equal(new[] { "STANDARD", "Acme", "1 Road", "Flat 2", "AB1 2CD", "Shire", "UK", "0123", "0777", "smtp.company.example", "3", "ENABLED", "YES", "NO" },
                new[] { user.Access, user.Company, user.AddressLine1, user.AddressLine2, user.PostCode, user.County, user.Country, user.Telephone, user.Mobile, user.SmtpMailServer, user.EcertCount, user.Advanced, user.Notification, user.MarketingNotification });

            // The account moves to a new e-mail with one credit less; the old sign-in is gone.
            Assert.NotEqual(-1, Wsi.EditUserRecord("new@company.example", "Pass1234", "moved@company.example", "Pass1234", "", user.Access, user.Company, user.AddressLine1,
                user.AddressLine2, user.PostCode, user.County, user.Country, user.Telephone, user.Mobile, user.SmtpMailServer, "2", user.Advanced, "NO", "NO", ref error));
            // -1 for the old address shows that the edit moved the record rather than copying it.
            Assert.Equal(-1, Get("new@company.example", "Pass1234", new User()));
            Assert.NotEqual(-1, Get("moved@company.example", "Pass1234", user));
            Assert.Equal("2", user.EcertCount);
            Assert.Equal("NO", user.Notification);
        }

        [Fact]
        public void SystemAndConfigurationRecordsAreReadByKey()
        {
            string value = string.Empty, error = string.Empty;
            // The value is filled through ref, and an unknown key returns -1.
            Assert.NotEqual(-1, Wsi.GetSystemRecord("ABSOLUTE_LOW_ECERT_LIMIT", ref value, ref error));
            Assert.Equal("0.005", value);
            Assert.Equal(-1, Wsi.GetSystemRecord("NO_SUCH_RECORD", ref value, ref error));

            int frequency = 0;
            string logging = "", strike = "", units = "", calSafe = "", swing = "";
            // Joined with spaces so that all six outputs are checked in one comparison; 9 as the
            // first argument returns -1.
            Assert.NotEqual(-1, Wsi.GetConfigurationRecord(2, "CAT4LOGGING", ref frequency, ref logging, ref strike, ref units, ref calSafe, ref swing, ref error));
            Assert.Equal("60 ENABLED DISABLED IMPERIAL DISABLED ENABLED", string.Join(" ", frequency, logging, strike, units, calSafe, swing));
            Assert.Equal(-1, Wsi.GetConfigurationRecord(9, "CAT4LOGGING", ref frequency, ref logging, ref strike, ref units, ref calSafe, ref swing, ref error));
        }

        [Fact]
        public void DatabaseManagerStoresAndListsASystemRecord()
        {
            // Switches the granted role before adding a system record.
            CatrosServerFixture.Grant("C47D4748453M4N4G3R");
            string error = string.Empty;
            Assert.NotEqual(-1, Wsi.AddSystemRecord("TEST_LIMIT", "1.5", ref error));
            // The table is filled through ref, and rows are matched by their Name and Value
            // columns.
            var table = new DataTable("T_SYSTEM");
            Assert.NotEqual(-1, Wsi.GetAllSystemRecords(ref table, ref error));
            Assert.Contains(table.Rows.Cast<DataRow>(), row => (string)row["Name"] == "TEST_LIMIT" && (string)row["Value"] == "1.5");
        }

        [Fact]
        public void UserSignInIsKeptInTheRegistryAndFetchesTheRecord()
        {
            var signIn = new User { UserName = "super@company.example", Password = "Super1234" };
            // Written to the registry and then read back into a new User.
            signIn.WriteToRegistry();

            var user = new User();
            user.ReadFromRegistry();
            Assert.Equal("super@company.example", user.UserName);
            Assert.Equal(64, user.Password.Length); // kept as its hash
            // The record is fetched using the name and password value read back from the registry.
            Assert.True(user.GetUserRecord());
            Assert.Equal("25", user.EcertCount);
            Assert.Equal("SUPER", user.Advanced);
            // FullAddress is expected to join the first address line, county, post code and
            // country with commas, leaving out the empty second line.
            Assert.Equal("2 Station Road,Shire,EF3 4GH,United Kingdom", user.FullAddress);
        }

        /// <summary>
        /// Fills the User's m-prefixed fields in place through ref and returns the call's result
        /// code, which is -1 when the account or password does not match.
        /// </summary>
        private static int Get(string email, string password, User user)
        {
            string error = string.Empty;
            return Wsi.GetUserRecord(email, password, ref user.mszRealName, ref user.mszAccess, ref user.mszCompany, ref user.mszAddressLine1, ref user.mszAddressLine2,
                ref user.mszPostCode, ref user.mszCounty, ref user.mszCountry, ref user.mszTelephone, ref user.mszMobile, ref user.mszSmtpMailServer,
                ref user.mszEcertCount, ref user.mszAdvanced, ref user.mszNotification, ref user.mszMarketingNotification, ref error);
        }
    }
}
