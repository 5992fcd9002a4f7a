/*
 * Signs the user in: the button handler refuses empty boxes, asks the add-in for an API key with
 * the entered email and password, and hands the returned key to the add-in to store.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace cyvenor
{
    public partial class loginWindow : UserControl
    {
        public loginWindow()
        {
            InitializeComponent();
        }

        private void signInButton_Click(object sender, EventArgs e)
        {
            if (emailBox.Text == "" || passwordBox.Text == "")
            {
                messageLabel.Text = "Please enter your email and password.";
                return;
            }

            string apiKey;
            // Only a WebException is shown as a failed sign-in, and the key is saved only if
            // GetAPIKey returns.
            try
            {
                apiKey = Globals.ThisAddIn.GetAPIKey(emailBox.Text, passwordBox.Text);
            }
            catch (WebException)
            {
                messageLabel.Text = "Sign in failed. Check your email and password.";
                return;
            }

            Globals.ThisAddIn.SaveAPIKey(apiKey);
        }
    }
}
