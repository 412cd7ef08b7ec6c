using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlbumBrowser
{
    /// <summary>
    /// The licence screen. Program reads its result: Retry = buy a licence, Yes = enter a licence
    /// key, OK = quit (on the expiry reminder OK carries on); closing the window answers Cancel.
    /// </summary>
    public partial class NagScreen : Form
    {
        public NagScreen(bool blacklisted, string message)
        {
            InitializeComponent();
            Icon = Properties.Resources.muso_icon;
            this.message.Text = message;
            if (blacklisted)
            {
                // a blacklisted e-mail address needs a new licence: say so beside the message
                Text = "muso - blacklisted e-mail address";
                this.message.ForeColor = Color.LightCoral;
                this.message.Text += "\n\nPlease buy a licence, or enter a licence key registered to another e-mail address.";
            }
        }
    }
}
