using System;
using System.Windows.Forms;

namespace TLC59xx.Presentation
{
    /// <summary>
    /// ExternalFWUpdate is a Dialog that tells the user to update the firmware on the DSP board with the external flash programmer.
    /// </summary>
    public partial class ExternalFWUpdate : Form
    {
        /// <summary>
        /// Constructor for the ExternalFWUpdate Dialog
        /// </summary>
        public ExternalFWUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The COM port of the board, named in the message without "No Firmware".
        /// </summary>
        public string ComPortName
        {
            get { return _comPortName; }
            set
            {
                _comPortName = value;
                MessageText.Text = "Update the firmware with the external flash programmer on port " + value?.Replace("No Firmware", "") + ".";
            }
        }
        string _comPortName;

        /// <summary>
        /// Handler for the OKButton, closes the dialog.
        /// </summary>
        /// <param name="sender">The object throwing the event</param>
        /// <param name="e">Any arguments associated to the event</param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
