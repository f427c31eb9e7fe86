using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace TLC59xx.Presentation
{
    [RunInstaller(true)]
    public partial class TLC59xxInstaller : Installer
    {
        public TLC59xxInstaller()
        {
            InitializeComponent();
        }
        
        public override void Install(IDictionary stateSaver)
        {
            // Runs the default install first; the setup programs below are only started after it
            // returns.
            base.Install(stateSaver);

            // The USB-serial driver counts as installed when this folder under the Windows
            // directory exists; no version inside it is checked.
            DirectoryInfo productDir = new System.IO.DirectoryInfo(System.Environment.GetEnvironmentVariable("windir") + @"\tiinst\TUSB3410");
            if (!productDir.Exists)
            {
                string setupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\TUSBDriver.exe";
                // Waits for the driver setup to end before the Java setup or the rest of this
                // install goes on.
                System.Diagnostics.Process.Start(setupPath).WaitForExit();
            }

            // Reuses the same variable for the Java runtime check. Only this exact runtime folder
            // under the 32-bit program files folder counts; any other Java install is treated as
            // missing.
            productDir = new System.IO.DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Java\\jre1.6.0_07\\"));
            if (!productDir.Exists)
            {
                string setupPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\jre-6u7-windows-i586-p-s.exe";
                System.Diagnostics.Process.Start(setupPath).WaitForExit();
            }
        }
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }
 
    }
}
