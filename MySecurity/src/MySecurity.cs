/*
 * Implements a simple licensing scheme backed by the Windows registry. On install, InstallMe
 * records an encrypted hardware fingerprint and an encrypted trial expiry under one fixed registry
 * key. Later calls read these back through the Get methods, which decrypt with the same fixed key
 * that the Register methods used to encrypt. MachineInfo builds the fingerprint by querying WMI
 * hardware classes and packing the result into eight digits. Encryption also offers a one-way MD5
 * code formatter and helpers for converting hex.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;

using System.Management;
using Microsoft.Win32;

using System.Security.Cryptography;
using System.Text;
using System.Globalization;

namespace MySecurity
{
    #region Licence
    /// <summary>
    /// Process-wide static state for the current licence; Licenced starts false, and nothing in
    /// this class changes it.
    /// </summary>
    public static class Licence
    {
        public static string LicenceKey;
        public static string Email;
        public static bool Licenced = false;
    }
    #endregion Licence
    #region InstallMe
    /// <summary>
    /// This is the CUSTOM INSTALLER class
    /// </summary>
    /// <remarks>
    /// This is the CUSTOM INSTALLER class
    /// </remarks>
    [RunInstaller(true)]
    public class InstallMe : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Designer-style container; it stays null unless InitializeComponent runs, and Dispose
        /// checks for that before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public InstallMe()
            : base()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The machine ID is written first so that a later failure in RegisterExpiry still leaves a
        /// fingerprint stored; base.Install runs only when both registry writes succeed.
        /// </summary>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            try
            {
                Encryption.RegisterMachineID();//create this key even if its not needed
                // Trial type 0 with an expiry one month and one day from now, written as two-digit
                // day, month and year (ddMMyy) to match what GetExpiry parses; RegisterExpiry
                // ignores it when an Exp value already exists, so reinstalling does not extend the
                // trial.
                Encryption.RegisterExpiry(0, DateTime.Now.AddMonths(1).AddDays(1).ToString("ddMMyy"));
            }
            catch (Exception ex)
            {
                // Wrapping in a plain Exception keeps only the message text, so callers lose the
                // original exception type and stack trace.
                throw new Exception("Sorry, the installation failed: " + ex.Message);
            }

            base.Install(stateSaver);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);
        }

    }
    #endregion InstallMe

    #region Encryption
    /// <summary>
    /// This is the ENCRYPTION class
    /// </summary>
    /// <remarks>
    /// This is the ENCRYPTION class
    /// </remarks>
    public class Encryption
    {
        #region methods

        #region ENCRYPTION

        /// <summary>
        /// One-way code: MD5 over the UTF-16 bytes of the input and key, wrapped in fixed text on
        /// each side, then formatted as four dash-separated groups of five uppercase hex digits;
        /// the same inputs always give the same code.
        /// </summary>
        public static string Encrypt(string cleanString, string key)
        {
            if (string.IsNullOrEmpty(cleanString))
            {
                return "";
            }

            byte[] clearBytes = new System.Text.UnicodeEncoding().GetBytes("Ilona" + cleanString + key + "Tomas");
            byte[] hashedBytes = ((System.Security.Cryptography.HashAlgorithm)System.Security.Cryptography.CryptoConfig.CreateFromName("MD5")).ComputeHash(clearBytes);
            // BitConverter yields pairs separated by dashes, such as "A1-B2-C3-…", so byte k
            // starts at offset 3k; the offsets below therefore pick only the hex digits of the
            // first ten bytes and skip the separators.
            string uhcEncrypted = BitConverter.ToString(hashedBytes);

            // Takes bytes 0 and 1 plus the first digit of byte 2, then the second digit of byte 2
            // plus bytes 3 and 4, and so on; the result is 20 digits shaped like
            // "XXXXX-XXXXX-XXXXX-XXXXX", 23 characters in all.
            string output = uhcEncrypted.Substring(0, 2) + uhcEncrypted.Substring(3, 2) + uhcEncrypted.Substring(6, 1) + "-" + uhcEncrypted.Substring(7, 1) + uhcEncrypted.Substring(9, 2) + uhcEncrypted.Substring(12, 2) + "-" + uhcEncrypted.Substring(15, 2) + uhcEncrypted.Substring(18, 2) + uhcEncrypted.Substring(21, 1) + "-" + uhcEncrypted.Substring(22, 1) + uhcEncrypted.Substring(24, 2) + uhcEncrypted.Substring(27, 2);

            return output;
        }

        #endregion ENCRYPTION

        #region TWO WAY ENCRYPTION

        /// <summary>
        /// Reversible TripleDES encryption in ECB mode with PKCS7 padding, returned as Base64;
        /// TwoWayDecrypt must be given the same key to recover the text.
        /// </summary>
        public static string TwoWayEncrypt(string input, string key)
        {
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }

            byte[] inputArray = UTF8Encoding.UTF8.GetBytes(input);
            TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
            // The key is the raw UTF-8 bytes of the string, so it has to come to a size TripleDES
            // accepts (16 or 24 bytes); the fixed 24-character ASCII key used in this class gives
            // 24 bytes.
            tripleDES.Key = UTF8Encoding.UTF8.GetBytes(key);
            tripleDES.Mode = CipherMode.ECB;
            tripleDES.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tripleDES.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            tripleDES.Clear();
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// Inverse of TwoWayEncrypt; an empty input returns "" without decrypting, and input that
        /// is not valid Base64 makes FromBase64String throw FormatException.
        /// </summary>
        public static string TwoWayDecrypt(string input, string key)
        {
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }

            byte[] inputArray = Convert.FromBase64String(input);
            TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
            tripleDES.Key = UTF8Encoding.UTF8.GetBytes(key);
            tripleDES.Mode = CipherMode.ECB;
            tripleDES.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tripleDES.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
            tripleDES.Clear();
            return UTF8Encoding.UTF8.GetString(resultArray);
        }

        #endregion TWO WAY ENCRYPTION

        #region HEX SUPPORT

        /// <summary>
        /// Parses hex digits with no "0x" prefix allowed, so "FF" gives 255.
        /// </summary>
        private static long hextolong(string hex1)
        {
            return long.Parse(hex1, System.Globalization.NumberStyles.AllowHexSpecifier);
        }

        private static Int32 hextoint(string hex1)
        {
            return Int32.Parse(hex1, System.Globalization.NumberStyles.AllowHexSpecifier);
        }

        /// <summary>
        /// Formats as uppercase hex with no leading zeros, so 10 gives "A".
        /// </summary>
        private static string inttohex(Int32 intval)
        {
            return intval.ToString("X");
        }
        private static string longtohex(Int64 longval)
        {
            return longval.ToString("X");
        }

        #endregion HEX SUPPORT

        #region REGISTRY METHODS

        /// <summary>
        /// Every registry read and write in this class goes through this single key; values are
        /// stored as strings, and all except ICount and Ttype are encrypted.
        /// </summary>
        private static string pos = @"HKEY_CLASSES_ROOT\OleExtension\.netReg\abg6tghK";

        /// <summary>
        /// Captures the fingerprint only once: if MacID already holds a value, the method returns
        /// early, so later hardware changes do not overwrite it.
        /// </summary>
        public static void RegisterMachineID()
        {
            Registry.SetValue(pos, "ICount", "0");
            string mid = Registry.GetValue(pos, "MacID", "").ToString();

            if (mid != null && mid != "")
            {
                return;
            }

            string j = MachineInfo.FullFingerPrint();
            string t = TwoWayEncrypt(j, "24characterString7052321");

            Registry.SetValue(pos, "MacID", t);

        }

        /// <summary>
        /// Type 0 (trial) writes only when no Exp value exists yet. Types 1 and 2 store expDate as
        /// given, and other positive types store a fixed value instead. A negative type, or type 0
        /// when Exp already exists, changes nothing but ICount.
        /// </summary>
        public static void RegisterExpiry(int expType, string expDate)
        {
            Registry.SetValue(pos, "ICount", "1");
            string ed = Registry.GetValue(pos, "Exp", "").ToString();

            if (expType == 0 && (ed == null || ed == ""))
            {
                //trial mode
                string t = TwoWayEncrypt(expDate, "24characterString7052321");

                Registry.SetValue(pos, "Exp", t);
                Registry.SetValue(pos, "Ttype", "0");
                return;
            }


            if (expType > 0)
            {
                string etl;
                if (expType == 1)
                {
                    etl = expDate;
                }
                else if (expType == 2)
                {
                    etl = expDate;
                }
                else
                {
                    etl = "311299";
                }

                // Ttype is stored in plain text beside the encrypted expiry; GetTrialMode reads it
                // to tell trial from licensed mode.
                string t = TwoWayEncrypt(etl, "24characterString7052321");

                Registry.SetValue(pos, "Exp", t);
                Registry.SetValue(pos, "Ttype", expType.ToString());
                return;
            }



        }

        public static void RegisterKey(string LicKey)
        {
            Registry.SetValue(pos, "ICount", "0");
            string t = TwoWayEncrypt(LicKey, "24characterString7052321");

            Registry.SetValue(pos, "Key", t);
        }

        public static void RegisterEmail(string email)
        {
            Registry.SetValue(pos, "ICount", "0");
            string t = TwoWayEncrypt(email, "24characterString7052321");

            Registry.SetValue(pos, "Em", t);
        }

        /// <summary>
        /// An empty stored value is returned as "" before any decryption is tried, so "" means no
        /// key has been registered.
        /// </summary>
        public static string GetKey()
        {
            string t = Registry.GetValue(pos, "Key", "").ToString();

            if (t == "")
            {
                return "";
            }

            t = TwoWayDecrypt(t, "24characterString7052321");

            return t;
        }

        public static string GetEmail()
        {
            string t = Registry.GetValue(pos, "Em", "").ToString();

            if (t == "")
            {
                return "";
            }

            t = TwoWayDecrypt(t, "24characterString7052321");

            return t;
        }

        /// <summary>
        /// There is no empty check here, but TwoWayDecrypt returns "" for empty input, so a missing
        /// MacID also gives "".
        /// </summary>
        public static string GetMachineID()
        {
            string t = Registry.GetValue(pos, "MacID", "").ToString();

            t = TwoWayDecrypt(t, "24characterString7052321");

            return t;
        }

        /// <summary>
        /// Any failure, whether a missing value or a failed decryption, becomes "", so callers
        /// cannot tell a corrupt entry from an absent one.
        /// </summary>
        public static string GetExpiryString()
        {
            try
            {
                string t = Registry.GetValue(pos, "Exp", "").ToString();

                if (t == "")
                {
                    throw new Exception("no expiry!");
                }

                t = TwoWayDecrypt(t, "24characterString7052321");

                return t;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Decrypts the ddMMyy text from RegisterExpiry. Characters 0–1 are the day, 2–3 the month
        /// and 4–5 the two-digit year, which is added to 2000, so only years 2000–2099 can be
        /// stored. Any failure, including an invalid day or month, returns DateTime.MinValue.
        /// </summary>
        public static DateTime GetExpiry()
        {
            try
            {
                string t = Registry.GetValue(pos, "Exp", "").ToString();

                if (t == "")
                {
                    throw new Exception("no expiry!");
                }

                t = TwoWayDecrypt(t, "24characterString7052321");

                string day = t.Substring(0, 2);
                string mon = t.Substring(2, 2);
                string year = t.Substring(4, 2);

                DateTime expDate = new DateTime(2000 + int.Parse(year), int.Parse(mon), int.Parse(day));

                return expDate;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Only the stored text "0" counts as trial, so a missing Ttype ("") reports false; only an
        /// exception while reading reports true.
        /// </summary>
        public static bool GetTrialMode()
        {
            try
            {
                string t = Registry.GetValue(pos, "Ttype", "").ToString();

                if (t == "0")
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return true;
            }
        }

        #endregion REGISTRY METHODS

        #region MD5
        /// <summary>
        /// does a md5 hash of the value passed in
        /// </summary>
        /// <param name="password">the value to hash</param>
        /// <returns>the result</returns>
        public static string MD5(string password)
        {
            // ASCIIEncoding.Default is the inherited Encoding.Default, so the bytes, and the hash
            // of non-ASCII text, depend on the system's default code page.
            byte[] mybytes = ASCIIEncoding.Default.GetBytes(password);
            MD5CryptoServiceProvider MD5X;

            try
            {
                MD5X = new MD5CryptoServiceProvider();

                byte[] hashedDataBytes;

                //hash the bytes
                hashedDataBytes = MD5X.ComputeHash(mybytes);

                //turn the byte stream into a string
                string hex = "";
                foreach (byte oneb in hashedDataBytes)
                {
                    // Pads single-digit bytes so that every byte contributes two characters,
                    // giving a fixed 32-character lowercase hash; without it, a byte of 10 would
                    // give "a" instead of "0a".
                    if (oneb < 16)
                    {//this is required 
                        hex += "0" + oneb.ToString("x");
                    }
                    else
                    {
                        hex += oneb.ToString("x");
                    }
                }
                return hex;
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace, so this catch
                // passes every error to the caller unchanged.
                throw;
            }

        }
        #endregion MD5


        #endregion
    }
    #endregion Encrytption

    #region MachineInfo
    /// <summary>
    /// This is the MACHINE_INFO class
    /// </summary>
    /// <remarks>
    /// This is the MACHINE_INFO class
    /// </remarks>
    public class MachineInfo
    {
        #region methods
        #region instance level methods
        #region Full FingerPrint
        //exposed function to the end user
        public static string FullFingerPrint()
        {
            // Concatenates every available hardware ID instead of taking the first one found, then
            // packs the result to eight digits; RegisterMachineID stores this value.
            string FingerPrint;
            try
            {

                FingerPrint = macId()
                                + motherboardId()
                                + biosId()
                                + cpuId()
                                + diskId();

                FingerPrint = FingerPrint.Trim();


                // The video controller is used only when all five main sources return nothing, and
                // the fixed text after that, so the method never packs an empty string.
                if (FingerPrint == "")
                {
                    FingerPrint = videoId();
                }
                if (FingerPrint == "")
                {
                    FingerPrint = "GENERIC FINGERPRINT normal";
                }

                FingerPrint = pack(FingerPrint);

                return FingerPrint;
            }
            catch
            {

                // A WMI failure still produces a stable value, because the same fixed text always
                // packs to the same eight digits.
                return pack("GENERIC FINGERPRINT exception");

            }
        }
        #endregion Full FingerPrint

        #region FingerPrint
        //exposed function
        public static string FingerPrint()
        {
            string code;
            code = motherboardId();
            if (code == "")
            {
                code = macId();
            }
            if (code == "")
            {
                code = biosId();
            }
            if (code == "")
            {
                code = cpuId();
            }
            if (code == "")
            {
                code = diskId();
            }
            if (code == "")
            {
                code = videoId();
            }
            if (code == "")
            {
                code = "GENERIC FINGERPRINT";
            }
            return "9" + pack(code);
        }
        #endregion FingerPrint
        #endregion instance level methods

        #region pierce level methods

        #region identifiers

        /// <summary>
        /// Returns the requested property of the first instance whose flag property reads "True",
        /// for example the MAC of the first IP-enabled adapter. A property that throws leaves
        /// result empty, so the loop moves on to the next matching instance.
        /// </summary>
        private static string identifier(string wmiClass, string wmiProperty, string wmiMustBeTrue)
        {
            string result = "";

            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();

            foreach (ManagementObject mo in moc)
            {
                if (mo[wmiMustBeTrue].ToString() == "True")
                {
                    //Only get the first one
                    if (result == "")
                    {
                        try
                        {
                            result = mo[wmiProperty].ToString();
                            break;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return result.Trim();
        }
        /// <summary>
        /// Same as the overload above without the filter: the first instance whose property can be
        /// read wins, and "" is returned when none can.
        /// </summary>
        private static string identifier(string wmiClass, string wmiProperty)
        {
            string result = "";

            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();

            foreach (ManagementObject mo in moc)
            {
                //Only get the first one
                if (result == "")
                {
                    try
                    {
                        result = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }

            }
            return result.Trim();
        }

        /// <summary>
        /// Falls back from UniqueId to ProcessorId, then to Name (or Manufacturer when Name is
        /// empty). MaxClockSpeed is appended only on this last fallback, to make the descriptive
        /// text more specific.
        /// </summary>
        private static string cpuId()
        {
            string retVal = identifier("Win32_Processor", "UniqueId");

            if (retVal == "")
            {
                retVal = identifier("Win32_Processor", "ProcessorId");
                if (retVal == "")
                {
                    retVal = identifier("Win32_Processor", "Name");

                    if (retVal == "")
                    {
                        retVal = identifier("Win32_Processor", "Manufacturer");
                    }

                    retVal += identifier("Win32_Processor", "MaxClockSpeed");
                }
            }

            return retVal.Trim();
        }
        private static string biosId()
        {


            string bios = identifier("Win32_BIOS", "IdentificationCode");

            string sn = identifier("Win32_BIOS", "SerialNumber");

            return bios + sn;
        }
        /// <summary>
        /// Each property is read separately, so the three parts may come from different drives when
        /// the first drive lacks one of them.
        /// </summary>
        private static string diskId()
        {
            return identifier("Win32_DiskDrive", "Model")
            + identifier("Win32_DiskDrive", "Manufacturer")
            + identifier("Win32_DiskDrive", "Signature");
        }
        private static string motherboardId()
        {
            return identifier("Win32_BaseBoard", "Model")
            + identifier("Win32_BaseBoard", "Manufacturer")
                + identifier("Win32_BaseBoard", "Name")
                 ;
        }
        private static string videoId()
        {
            return identifier("Win32_VideoController", "DriverVersion")
            + identifier("Win32_VideoController", "Name").Trim();
        }
        private static string macId()
        {
            return identifier("Win32_NetworkAdapterConfiguration", "MACAddress", "IPEnabled").Trim();
        }
        #endregion identifiers

        #region shortner    
        /// <summary>
        /// Packs text into eight digits using a weighted character sum: the first character has
        /// weight 2, and the weight rises by one per character. For "AB", 65×2 + 66×3 = 328, giving
        /// "00000328".
        /// </summary>
        private static String pack(string text)
        {

            char ch;
            int sub = 0;
            int rr = 1;

            string a = text;
            for (int i = 0; i < a.Length; i++)
            {
                ch = a[i];
                rr = rr + 1;
                sub = sub + ch * rr;
            }
            string ss = "";
            // The format pads short sums to eight digits, and Substring keeps the leading eight
            // when the sum is longer, so 123456789 becomes "12345678".
            ss = (sub.ToString("00000000")).Substring(0, 8);
            return ss;
        }



        #endregion shortner

        #endregion pierce level methods
        #endregion methods

    }
    #endregion MachineInfo
}
