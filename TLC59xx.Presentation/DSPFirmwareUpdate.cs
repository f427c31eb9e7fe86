using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TLC59xx.Presentation
{
    /// <summary>
    /// DSPFirmwareUpdate is a Dialog that guides the user step by step through updating the firmware on the DSP board.
    /// </summary>
    public partial class DSPFirmwareUpdate : Form
    {
        string[] Messages = { 
            "This wizard will update flash on the DSP board. \r\nClick 'Next Step'",
            "Set Jumper JP1: 1-2. \r\nClick 'Next Step'",
            "Please power the board OFF, then ON. \r\nClick 'Next Step'",
            "Updating flash. Please wait...",
            "Set Jumper JP1: 2-3. \r\nClick 'Next Step'",
            "Please power the board OFF, then ON.\r\nClick 'Finish'"
        };

        /// <summary>
        /// The currently selected COM port
        /// </summary>
        public string ComPortName
        {
            get;
            set;
        }

        /// <summary>
        /// The message that is shown initially when the DSPFirmwareUpdate form is shown.
        /// </summary>
        public string InitialMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor for the DSPFirmwareUpdate Dialog
        /// </summary>
        public DSPFirmwareUpdate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handler to setup some initial variables when the form loads
        /// </summary>
        /// <param name="sender">The object throwing the event</param>
        /// <param name="e">Any arguments associated to the event</param>
        private void DSPFirmwareUpdate_Load(object sender, EventArgs e)
        {
            CurrentStep = 0;
            MessageText.Text = InitialMessage + "\n" + Messages[0];
        }

        /// <summary>
        /// Handler for the NextStepButton, this handler implements the logic required to guide the user through the firmware update process.
        /// </summary>
        /// <param name="sender">The object throwing the event</param>
        /// <param name="e">Any arguments associated to the event</param>
        private void NextStepButton_Click(object sender, EventArgs e)
        {
            string startupPath;
            Process DSPProc;
            CurrentStep++;

            // One click past the last message waits 6 × 1.2 s = 7.2 s while the bar fills to 100,
            // then closes the wizard.
            if (CurrentStep == Messages.Length)
            {
                //------Wait for user to set jumper and power-off/on--------
                NextStepButton.Enabled = false;
                // Reset because the flash step leaves the bar at 100.
                progressBar1.Value = 0;
                progressBar1.Visible = true;
                // Thread.Sleep blocks the UI thread, so DoEvents is needed for the bar and label
                // to repaint.
                Application.DoEvents();

                for (int i = 0; i <= 5; i++)
                {
                    Thread.Sleep(1200);
                    progressBar1.Value = i * 20;
                    Application.DoEvents();
                }

                progressBar1.Visible = false;
                NextStepButton.Enabled = true;
                Close();
            }
            else
            {
                MessageText.Text = Messages[CurrentStep];
                Application.DoEvents();
            }

            // Step 3 runs straight after its "Please wait" text is drawn, then advances itself to
            // step 4, so the user never clicks through step 3.
            if (CurrentStep == 3)
            { //------FLASH UPDATE--------
                NextStepButton.Enabled = false;
                progressBar1.Visible = true;

                // get application location 
                startupPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                // Eight 1 s pauses fill the bar to 70 before the script starts. WaitForExit then
                // freezes the UI until the script ends.
                for (int i = 0; i <= 7; i++)
                {
                    Thread.Sleep(1000);
                    progressBar1.Value = i * 10;
                    Application.DoEvents();
                }
                try
                {
                    // Removes "No Firmware", then every character except letters, digits and
                    // spaces. For example, "COM3 (No Firmware)" becomes "COM3 ".
                    string portArgument = Regex.Replace(ComPortName.Replace("No Firmware", ""), "[^A-Za-z0-9 ]", "");
                    DSPProc = Process.Start(startupPath + "\\toFlash.bat", portArgument);
                    DSPProc.WaitForExit();
                    DSPProc.Dispose();
                }
                catch (Exception Ex)
                {
                    // A failure, including a null ComPortName, is only reported. The wizard still
                    // moves on to the next jumper step.
                    MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                progressBar1.Value = 100;
                NextStepButton.Enabled = true;
                Application.DoEvents();

                progressBar1.Visible = false;
                CurrentStep++;
                MessageText.Text = Messages[CurrentStep];
            }

            // Index 5 is the last message, so the next click takes the closing branch.
            if (CurrentStep == Messages.Length - 1)
            {
                NextStepButton.Text = "Finish";
            }
        }

        /// <summary>
        /// Handler for the UpdateButton, hides the first panel in the dialog when the user selects this option to update the firmware
        /// </summary>
        /// <param name="sender">The object throwing the event</param>
        /// <param name="e">Any arguments associated to the event</param>
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // FirstPanel covers the whole client area, so hiding it reveals the wizard controls.
            FirstPanel.Visible = false;
        }

        /// <summary>
        /// ExternalFWUpdate Click Event - Called after a user selects to update the firmware outside the application.  This
        /// method shows a new instance of the ExternalFWUpdate dialog.
        /// </summary>
        /// <param name="sender">The object throwing the event</param>
        /// <param name="e">Any arguments associated to the event</param>
        private void ExternalFWUpdate_Click(object sender, EventArgs e)
        {
            ExternalFWUpdate updateForm = new ExternalFWUpdate();
            updateForm.ComPortName = ComPortName;
            updateForm.ShowDialog();
            updateForm.Dispose();
            // Runs after the modal external dialog is dismissed, so this wizard closes with it.
            Close();
        }

    }//end public partial class DSPFirmwareUpdate : Form
}//end namespace TLC59xx.Presentation
