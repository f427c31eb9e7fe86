/*
 * Shows a fixed dialog of version labels for the application and its tools.
 */
using System;
using System.Windows.Forms;

namespace TLC59xx.Presentation
{
    public partial class Help : Form
    {
        public Help()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps this instance undisposed, so it can be shown again.
            this.Hide();
        }
    }
}
