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
            DirectoryInfo ProdirTUSB = new System.IO.DirectoryInfo(System.Environment.GetEnvironmentVariable("windir") + @"\tiinst\TUSB3410");
            if (!ProdirTUSB.Exists)
            {
                string AssyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\TUSBDriver.exe";
                // Process.Start does not wait, so the driver setup runs alongside the rest of this
                // install.
                System.Diagnostics.Process.Start(AssyPath);
            }

            // Reuses the same variable for the Java runtime check. Only this exact runtime folder
            // counts; any other Java install is treated as missing.
            ProdirTUSB = new System.IO.DirectoryInfo("C:\\Program Files\\Java\\jre1.6.0_07\\");
            if (!ProdirTUSB.Exists)
            {
                string AssyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\jre-6u7-windows-i586-p-s.exe";
                System.Diagnostics.Process.Start(AssyPath);
            }
        }
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }
 
    }
}
