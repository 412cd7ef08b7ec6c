using System;
using System.Windows.Forms;
using MySecurity;

namespace AlbumBrowser
{
    /// <summary>
    /// Licence key entry. The e-mail address and key typed are checked as Program checks a stored
    /// key (the key of this e-mail address, machine and expiry); only a key that passes is stored
    /// and answered with OK. Program does not check the key again after this window.
    /// </summary>
    public partial class LicenseKey : Form
    {
        public LicenseKey()
        {
            InitializeComponent();
            Icon = Properties.Resources.muso_icon;
            machineId.Text = Encryption.GetMachineID();
            email.Text = Encryption.GetEmail();
        }

        /// <summary>
        /// True when key is the licence key of this e-mail address on this machine.
        /// </summary>
        public static bool KeyIsValid(string emailAddress, string key)
        {
            string machineID = Encryption.GetMachineID();
            string expiryString = Encryption.GetExpiryString();
            if (String.IsNullOrEmpty(machineID) || String.IsNullOrEmpty(expiryString) || String.IsNullOrEmpty(emailAddress) || String.IsNullOrEmpty(key))
            {
                return false;
            }
            return key == Encryption.Encrypt(emailAddress.ToLower() + machineID, "muso_" + expiryString);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            string emailAddress = email.Text.Trim();
            string key = licenceKey.Text.Trim();
            if (!KeyIsValid(emailAddress, key))
            {
                MessageBox.Show("This licence key is not valid for this e-mail address on this computer.", "muso - Licence Key", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }
            Encryption.RegisterEmail(emailAddress);
            Encryption.RegisterKey(key);
            // the licence takes the place of the trial from now on: the stored key is checked at
            // every start from here (a trial start does not check it)
            Encryption.RegisterExpiry(1, Encryption.GetExpiryString());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
