/*
 * Drives the firmware-update wizard, its external-update dialog, the help dialog and the installer
 * as a user would. Each test presses buttons by control name and checks texts, visibility,
 * disposal and the log files the launched programs leave. Logs are deleted before each run, so a
 * log's presence or content reflects only that run.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TLC59xx.Presentation;
using Xunit;
using Help = TLC59xx.Presentation.Help;

namespace TLC59xx.Tests
{
    /// <summary>
    /// The dialogs shown under Xvfb and the installer, with the stand-ins of stubs/ beside
    /// TLC59xx.Presentation.dll; each stand-in writes its log in the working directory.
    /// </summary>
    public class PresentationTests
    {
        /// <summary>
        /// Finds the first control with that name anywhere in the form's tree and presses it. It
        /// then pumps pending messages so that effects such as hiding or closing have happened
        /// before the caller asserts.
        /// </summary>
        static void Click(Control form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void WizardStepsThroughItsMessagesAndFlashesThePortWithoutNoFirmware()
        {
            File.Delete("toFlash.log");
            // The port name carries a trailing 'No Firmware'; the log below shows that only 'COM5'
            // reaches the flash step.
            var wizard = new DSPFirmwareUpdate { ComPortName = "COM5No Firmware", InitialMessage = "No firmware found." };
            wizard.Show();
            Control message = wizard.Controls["MessageText"];
            Assert.StartsWith("No firmware found.\nThis wizard will update flash", message.Text);
            Assert.True(wizard.Controls["FirstPanel"].Visible);
            Click(wizard, "UpdateButton");
            Assert.False(wizard.Controls["FirstPanel"].Visible);

            Click(wizard, "NextStepButton");
            Assert.StartsWith("Set Jumper JP1: 1-2.", message.Text);
            // Together with the next click, this flashes the port and moves on to the JP1 2-3
            // step.
            Click(wizard, "NextStepButton");
            Click(wizard, "NextStepButton");

            Assert.Equal("COM5\n", File.ReadAllText("toFlash.log"));
            Assert.StartsWith("Set Jumper JP1: 2-3.", message.Text);
            Click(wizard, "NextStepButton");
            Assert.EndsWith("Click 'Finish'", message.Text);
            Assert.Equal("Finish", wizard.Controls["NextStepButton"].Text);
            // Pressing Finish closes and disposes the wizard.
            Click(wizard, "NextStepButton");
            Assert.True(wizard.IsDisposed);
        }

        [Fact]
        public void FirstPanelsExternalUpdateOpensTheDialogForThePortAndClosesTheWizard()
        {
            var wizard = new DSPFirmwareUpdate { ComPortName = "COM5No Firmware" };
            wizard.Show();
            string shown = null;
            // Polls every 100 ms for a visible ExternalFWUpdate, records its message and presses
            // OK. The timer is stopped first so later ticks cannot click again.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                ExternalFWUpdate dialog = Application.OpenForms.OfType<ExternalFWUpdate>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    shown = dialog.Controls["MessageText"].Text;
                    Click(dialog, "OKButton");
                }
            };
            timer.Start();

            Click(wizard, "ExternalFWUpdate");

            // The dialog names the port without the 'No Firmware' suffix, and opening it closes
            // the wizard.
            Assert.Contains("port COM5.", shown);
            Assert.DoesNotContain("No Firmware", shown);
            Assert.True(wizard.IsDisposed);
        }

        [Fact]
        public void HelpShowsTheBoardLabelAndOkHidesIt()
        {
            var help = new Help();
            help.lblBoardHelp.Text = "TLC5944";
            help.Show();
            Assert.True(help.Visible);

            // OK only hides the help form, so the test disposes it itself.
            Click(help, "OKButton");

            Assert.False(help.Visible);
            Assert.False(help.IsDisposed);
            help.Dispose();
        }

        [Fact]
        public void InstallStartsTheDriverSetupOnlyWithoutItsFolderAndTheJavaSetupAlways()
        {
            // Setting windir to a unique folder under the temp path ensures tiinst\TUSB3410 is
            // absent on the first install.
            string windir = Path.Combine(Path.GetTempPath(), "windir-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("windir", windir);
            File.Delete("TUSBDriver.log");
            File.Delete("jre-setup.log");

            new TLC59xxInstaller().Install(new Hashtable());

            // Both setups have ended when Install returns.
            Assert.StartsWith("TUSBDriver.exe ran", File.ReadAllText("TUSBDriver.log"));
            Assert.StartsWith("jre-6u7-windows-i586-p-s.exe ran", File.ReadAllText("jre-setup.log"));

            // With the driver folder present, only the Java setup runs and no driver log appears.
            Directory.CreateDirectory(Path.Combine(windir, "tiinst", "TUSB3410"));
            File.Delete("TUSBDriver.log");
            File.Delete("jre-setup.log");

            new TLC59xxInstaller().Install(new Hashtable());

            Assert.StartsWith("jre-6u7-windows-i586-p-s.exe ran", File.ReadAllText("jre-setup.log"));
            Assert.False(File.Exists("TUSBDriver.log"));
            Directory.Delete(windir, true);
        }
    }
}
