/*
 * A signed-in notice whose button asks the add-in to open its panel.
 */
using System;
using System.Windows.Forms;

namespace cyvenor
{
    public partial class welcome : UserControl
    {
        public welcome()
        {
            InitializeComponent();
        }

        private void continueButton_Click(object sender, EventArgs e)
        {
            Globals.ThisAddIn.OpenPanel();
        }
    }
}
