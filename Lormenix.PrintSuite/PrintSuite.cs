/*
 * Provides the notice and About dialogs and the licensing pieces used when components are created.
 * At design time PrintSuiteLP shows LicenseDialog at most once per provider instance, and only
 * while the product's registry key under the current user is missing. It creates that key when the
 * user ticks the do-not-show box, so later sessions stay quiet. Every request, at design time or
 * run time, ends with a PrintSuiteLicense holding a fixed granted string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Drawing;

namespace Lormenix.PrintSuite
{
    #region License

    /// <summary>
    /// Print Suite .Net license notice dialog
    /// </summary>
    partial class LicenseDialog : Form
    {
        public LicenseDialog()
        {
            InitializeComponent();
        }

        private void License_Load(object sender, EventArgs e)
        {
            // Applies the system message box font once the form loads, after InitializeComponent
            // has laid out the controls.
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;
        }

        /// <summary>
        /// Read after ShowDialog returns; it reflects the check box state at the moment the dialog
        /// closed.
        /// </summary>
        internal bool DoNotShowAgain
        {
            get
            {
                return checkBoxDoNotShow.Checked;
            }
        }
        private void buttonLicenseAgreements_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/dotnet/printsuite/license.html");
        }

        private void buttonOrder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/dotnet/printsuite/order.html");
        }
    }

    partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }

        private void About_Load(object sender, EventArgs e)
        {
            this.Font = System.Drawing.SystemFonts.MessageBoxFont;
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each link label's own Text is the address opened through the shell, so all three
            // labels share this handler and changing a label's text changes where it leads.
            System.Diagnostics.Process.Start((sender as LinkLabel).Text);
        }

        /// <summary>
        /// Write-only: the value goes straight into the version label, so set it before ShowDialog.
        /// </summary>
        public string Version
        {
            set
            {
                labelVersion.Text = value;
            }
        }
    }




    /// <summary>
    /// PrintSuite license
    /// </summary>
    class PrintSuiteLicense: License
    {
        private string licenseStr;
        public PrintSuiteLicense(string license)
        {
            licenseStr = license;
        }
        public override string LicenseKey
        {
            get { return licenseStr; }
        }
        public override void Dispose()
        {
        }

    }
    /// <summary>
    /// PrintSuite licence provider
    /// </summary>
    class PrintSuiteLP : LicenseProvider
    {
        #region Field
        /// <summary>
        /// Kept per provider instance, so the notice appears at most once for each PrintSuiteLP
        /// object, however many components request a license.
        /// </summary>
        private bool Shown = false;
        #endregion
        #region Constructor
        public PrintSuiteLP()
        {}
        #endregion //Constructor
        #region private Methods
        private const int cMaxStr = 200;
        private const string RegistryPath = @"Software\Lormenix\Print Suite .Net";
        private const string FirstNameStr = "FirstName";
        private const string LastNameStr = "LastName";
        private const string RegistryStr = "RegKey";
        /// <summary>
        /// Reads the two name values and the encrypted bytes from the product key, then decrypts
        /// with RC2 using a key and IV rebuilt from the names exactly as StoreRegKey builds them.
        /// It expects the key and all three values to exist.
        /// </summary>
        private bool GetRegKeyFromRegistry(out string regKey, out string fn, out string ln, out byte[] enc)
        {
            RegistryKey rk = Registry.CurrentUser;
            regKey = "";
            RegistryKey subKey = rk.OpenSubKey(RegistryPath);
            string firstname = (string)subKey.GetValue(FirstNameStr);
            string lastname = (string)subKey.GetValue(LastNameStr);
            byte[] encrypted = (byte[])subKey.GetValue(RegistryStr);
            fn = firstname;
            ln = lastname;
            enc = encrypted;
            RC2CryptoServiceProvider rc2CSP = new RC2CryptoServiceProvider();
            ASCIIEncoding ascEnc = new ASCIIEncoding();
            // A key and IV are generated only to get arrays of the provider's default lengths;
            // their contents are overwritten below.
            rc2CSP.GenerateKey();
            rc2CSP.GenerateIV();
            byte[] key = rc2CSP.Key;
            byte[] IV = rc2CSP.IV;

            byte[] bChkSum = ascEnc.GetBytes(lastname);
            // The IV takes the ASCII bytes of the last name and the key takes those of the first
            // name, each cut or zero-padded to length, so the same names always give the same key
            // and IV.
            for (int i = 0; i < IV.Length; i++)
            {
                IV[i] = (i < bChkSum.Length) ? bChkSum[i] : (byte)0;
            }
            bChkSum = ascEnc.GetBytes(firstname);
            for (int i = 0; i < key.Length; i++)
            {
                key[i] = (i < bChkSum.Length) ? bChkSum[i] : (byte)0;
            }
            ICryptoTransform desDecrypt = rc2CSP.CreateDecryptor(key, IV);
            MemoryStream msDecrypt = new MemoryStream(encrypted);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, desDecrypt, CryptoStreamMode.Read);
            // The buffer is as long as the ciphertext, which is never shorter than the plain text,
            // and the unused trailing NUL characters are trimmed off.
            byte[] fromEncrypt = new byte[encrypted.Length];
            csDecrypt.Read(fromEncrypt, 0, fromEncrypt.Length);
            regKey = ascEnc.GetString(fromEncrypt).Trim(new char[] { (char)0 });

            return true;
        }
        /// <summary>
        /// Stores the registration key in registry
        /// </summary>
        private void StoreRegKey(string regStr, string firstName, string lastName)
        {
            // Mirrors GetRegKeyFromRegistry: builds the same name-derived key and IV and encrypts
            // the ASCII bytes of regStr. FlushFinalBlock writes the padded last block before the
            // bytes are saved beside both names.
            RC2CryptoServiceProvider rc2CSP = new RC2CryptoServiceProvider();
            ASCIIEncoding ascEnc = new ASCIIEncoding();
            rc2CSP.GenerateKey();
            rc2CSP.GenerateIV();
            byte[] key = rc2CSP.Key;
            byte[] IV = rc2CSP.IV;

            byte[] bChkSum = ascEnc.GetBytes(lastName);
            for (int i = 0; i < IV.Length; i++)
            {
                IV[i] = (i < bChkSum.Length) ? bChkSum[i] : (byte)0;
            }
            bChkSum = ascEnc.GetBytes(firstName);
            for (int i = 0; i < key.Length; i++)
            {
                key[i] = (i < bChkSum.Length) ? bChkSum[i] : (byte)0;
            }
            ICryptoTransform desEncrypt = rc2CSP.CreateEncryptor(key, IV);
            MemoryStream msEncrypt = new MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, desEncrypt, CryptoStreamMode.Write);
            byte[] bOut = ascEnc.GetBytes(regStr);
            csEncrypt.Write(bOut, 0, bOut.Length);
            csEncrypt.FlushFinalBlock();
            RegistryKey rk = Registry.CurrentUser;
            RegistryKey subKey = rk.CreateSubKey(RegistryPath);
            subKey.SetValue(FirstNameStr, firstName);
            subKey.SetValue(LastNameStr, lastName);
            subKey.SetValue(RegistryStr, msEncrypt.ToArray());
        }
        #endregion // private Methods


        #region LicenseProvider members
        /// <summary>
        /// This method is used to obtain License for this control
        /// </summary>
        /// <param name="context">Context in which licensing is done</param>
        /// <param name="type">Type requiring licensing</param>
        /// <param name="instance">instance of the type</param>
        /// <param name="allowExceptions">allow exceptions to be throen</param>
        /// <returns>an instance of PrintSuiteLicense</returns>
        public override  System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // Only design-time requests can show the notice; run-time requests fall straight
            // through to the granted license.
            if (context.UsageMode == LicenseUsageMode.Designtime)
            {
                if (!Shown)
                {
                    Shown = true;
                    RegistryKey rk = Registry.CurrentUser;
                    // Any existing product key suppresses the notice, whatever values it holds.
                    // Ticking the box creates the key and stores the current time under a 'Hide
                    // License' value.
                    if (rk.OpenSubKey(RegistryPath) ==null)
                    {
                        LicenseDialog dlg = new LicenseDialog();
                        dlg.ShowDialog();
                        if (dlg.DoNotShowAgain)
                        {
                            RegistryKey subKey = rk.CreateSubKey(RegistryPath);
                            subKey.SetValue("Hide License", System.DateTime.Now);
                        }
                    }
                }
            }
            return new PrintSuiteLicense( "granted");
        }
        #endregion // LicenseProvider members

    }

    #endregion
}
