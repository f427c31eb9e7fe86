using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace TLC59xx.Tests
{
    /// <summary>
    /// Runs stubs/board_emulator.py in the working directory, where the driver looks for COM5 and
    /// the WMI stand-in for the announcement, and stops it on Dispose.
    /// </summary>
    sealed class BoardEmulator : IDisposable
    {
        readonly Process _process;

        public BoardEmulator(string options = "")
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "board_emulator.py");
            _process = Process.Start(new ProcessStartInfo("python3", script + " COM5 " + options) { UseShellExecute = false });
            for (int i = 0; i < 200 && !File.Exists("Win32_PnPentity.wmi"); i++)
            {
                Thread.Sleep(25);
            }
        }

        /// <summary>
        /// Sends a signal by name, e.g. STOP to make the board stop answering and CONT to resume.
        /// </summary>
        public void Signal(string name)
        {
            Process.Start("kill", "-" + name + " " + _process.Id).WaitForExit();
        }

        public void Dispose()
        {
            Signal("CONT");
            Signal("TERM");
            _process.WaitForExit();
        }
    }
}
