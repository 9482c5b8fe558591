/*
 * Holds the account details of one user as plain strings. ReadFromRegistry and WriteToRegistry
 * move only the user name and password between this object and CatRegistry. GetUserRecord sends
 * that user name and password to the web service, which fills the other fields through ref
 * parameters. So the user name and password must be set, or read from the registry, before
 * GetUserRecord is called. FullAddress builds one display line from whatever address fields are
 * set at that moment.
 */
using System;

namespace CatCommon.CommonData
{
    /// <summary>
    /// The signed-in account: the fields are public because callers pass them by ref to
    /// WebServiceInterface.GetUserRecord; the properties wrap the same fields.
    /// </summary>
    public class User
    {
        #region Public Fields

        public string mszUserName;
        public string mszPassword;
        public string mszRealName;
        public string mszAccess;
        public string mszCompany;
        public string mszAddressLine1;
        public string mszAddressLine2;
        public string mszPostCode;
        public string mszCounty;
        public string mszCountry;
        public string mszTelephone;
        public string mszMobile;
        public string mszSmtpMailServer;
        public string mszEcertCount;
        public string mszAdvanced;
        public string mszNotification;
        public string mszMarketingNotification;

        #endregion

        #region Constructors

        /// <summary>
        /// Every field starts as an empty string, so a new User can go to the registry or the web
        /// service, or be read through FullAddress, without meeting a null.
        /// </summary>
        public User()
        {
            mszUserName = string.Empty;
            mszPassword = string.Empty;
            mszRealName = string.Empty;
            mszAccess = string.Empty;
            mszCompany = string.Empty;
            mszAddressLine1 = string.Empty;
            mszAddressLine2 = string.Empty;
            mszPostCode = string.Empty;
            mszCounty = string.Empty;
            mszCountry = string.Empty;
            mszTelephone = string.Empty;
            mszMobile = string.Empty;
            mszSmtpMailServer = string.Empty;
            mszEcertCount = string.Empty;
            mszAdvanced = string.Empty;
            mszNotification = string.Empty;
            mszMarketingNotification = string.Empty;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each property reads and writes the same field that the ref calls fill, so a value set by
        /// GetUserRecord shows through its property at once.
        /// </summary>
        public string UserName { get => mszUserName; set => mszUserName = value; }
        public string Password { get => mszPassword; set => mszPassword = value; }
        public string RealName { get => mszRealName; set => mszRealName = value; }
        public string Access { get => mszAccess; set => mszAccess = value; }
        public string Company { get => mszCompany; set => mszCompany = value; }
        public string AddressLine1 { get => mszAddressLine1; set => mszAddressLine1 = value; }
        public string AddressLine2 { get => mszAddressLine2; set => mszAddressLine2 = value; }
        public string PostCode { get => mszPostCode; set => mszPostCode = value; }
        public string County { get => mszCounty; set => mszCounty = value; }
        public string Country { get => mszCountry; set => mszCountry = value; }
        public string Telephone { get => mszTelephone; set => mszTelephone = value; }
        public string Mobile { get => mszMobile; set => mszMobile = value; }
        public string SmtpMailServer { get => mszSmtpMailServer; set => mszSmtpMailServer = value; }
        public string EcertCount { get => mszEcertCount; set => mszEcertCount = value; }
        public string Advanced { get => mszAdvanced; set => mszAdvanced = value; }
        public string Notification { get => mszNotification; set => mszNotification = value; }
        public string MarketingNotification { get => mszMarketingNotification; set => mszMarketingNotification = value; }

        /// <summary>
        /// The address lines, county, post code and country that are not empty, joined by commas.
        /// AddressLine1 is always included.
        /// </summary>
        public string FullAddress
        {
            get
            {
                string szString = mszAddressLine1;

                foreach (string szPart in new[] { mszAddressLine2, mszCounty, mszPostCode, mszCountry })
                {
                    // Null and empty parts are skipped, and the comma gets no following space.
                    if (!string.IsNullOrEmpty(szPart))
                    {
                        szString = szString + "," + szPart;
                    }
                }

                return szString;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The stored sign-in: user name and password (as its SHA-256 hash).
        /// </summary>
        public void ReadFromRegistry()
        {
            // Both values are written straight into the fields by ref, and they replace whatever
            // the object held.
            CatRegistry.CatRegistry.Instance.GetUsername(ref mszUserName);
            CatRegistry.CatRegistry.Instance.GetPassword(ref mszPassword);
        }

        public void WriteToRegistry()
        {
            // Only the user name and password are stored; the other fields stay in memory only.
            CatRegistry.CatRegistry.Instance.SetUsername(mszUserName);
            CatRegistry.CatRegistry.Instance.SetPassword(mszPassword);
        }

        /// <summary>
        /// Fills this user's fields from the web service record of its user name and password.
        /// </summary>
        public bool GetUserRecord()
        {
            // The service's error text lands here but is not returned or logged, so a failure
            // shows to the caller only as false.
            string szError = string.Empty;

            // The user name and password go by value and are not changed here, while the fifteen
            // other fields go by ref. Any result other than WS_ERROR counts as success.
            return WebServiceInterface.WebServiceInterface.Instance.GetUserRecord(mszUserName, mszPassword, ref mszRealName, ref mszAccess, ref mszCompany, ref mszAddressLine1, ref mszAddressLine2, ref mszPostCode, ref mszCounty, ref mszCountry, ref mszTelephone, ref mszMobile, ref mszSmtpMailServer, ref mszEcertCount, ref mszAdvanced, ref mszNotification, ref mszMarketingNotification, ref szError) != WebServiceInterface.WebServiceInterface.WS_ERROR;
        }

        #endregion
    }
}
