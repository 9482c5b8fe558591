/*
 * Holds process-wide access flags in a lazily created singleton. A caller passes an encrypted
 * token to AccessToken, which decrypts it and compares the result with three fixed strings. Each
 * call sets at most one flag, the one whose string matches.
 */
namespace CatCommon.AccessProtection
{
    public class AccessProtection
    {
        private static AccessProtection instance;
        private bool databaseManager;
        private bool softwareManager;
        private bool user;

        public static AccessProtection Instance => instance ?? (instance = new AccessProtection());

        public bool DatabaseManager => databaseManager;

        public bool SoftwareManager => softwareManager;

        public bool User => user;

        private AccessProtection()
        {
            databaseManager = false;
            softwareManager = false;
            user = false;
        }

        /// <summary>
        /// A call can only raise a flag and never clears one, so flags set by earlier tokens stay
        /// set. A token that matches none of the strings changes nothing.
        /// </summary>
        public void AccessToken(string encryptedToken)
        {
            var decryptedToken = string.Empty;

            Encryption.Encryption.Decrypt(encryptedToken, ref decryptedToken);

            if (decryptedToken == "C47D4748453M4N4G3R")
            {
                databaseManager = true;
            }
            else if (decryptedToken == "C47UPD473M4N4G3R")
            {
                softwareManager = true;
            }
            else if (decryptedToken == "C47U53R")
            {
                user = true;
            }
        }
    }
}
