using System;
using System.Windows.Forms;
using EVTARIX.ProFramework.Forms.UI.Controls.Led;
using TLC59xx.Core;
using TLC59xx.Presentation;
using Color = EVTARIX.ProFramework.Drawing.Color;
using ColorDepth = EVTARIX.ProFramework.Drawing.ColorDepth;
using Help = TLC59xx.Presentation.Help;

namespace TLC59xx.Example
{
    /// <summary>
    /// A short caller of the four parts: it connects to the board, then either runs the firmware
    /// update wizard or writes Led colours, reads them back and shows them in a LedFrame.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Twelve-bit red, green and blue levels for the Leds of frame 0.
        /// </summary>
        static readonly ushort[][] Colours =
        {
            new ushort[] { 4095, 0, 0 },
            new ushort[] { 0, 4095, 0 },
            new ushort[] { 0, 0, 4095 },
            new ushort[] { 4095, 2048, 0 }
        };

        [STAThread]
        static void Main()
        {
            var manager = new TLC59xxManager(new TLC59xxSerialPortDriver());
            string portName = manager.InitializeConnection("");
            Console.WriteLine("Port: " + portName);
            Console.WriteLine("Status: " + manager.GetDriverStatus());
            if (portName.Contains("No Firmware"))
            {
                Application.Run(new DSPFirmwareUpdate { ComPortName = portName, InitialMessage = manager.GetDriverStatus() });
                return;
            }

            TLCBoard board = manager.GetBoardName();
            Console.WriteLine("Board: " + board + ", firmware version " + manager.GetFirmwareVersion());
            // The TLC5944 and TLC5946 take the levels scaled by 16, so they read back 16-bit levels.
            ColorDepth depth = board == TLCBoard.TLC5944 || board == TLCBoard.TLC5946 ? ColorDepth.SixteenBit : ColorDepth.TwelveBit;

            var frame = new LedFrame { LedsPerFrame = Colours.Length, FrameTitle = "Frame 0", Location = new System.Drawing.Point(10, 10) };
            for (byte led = 0; led < Colours.Length; led++)
            {
                manager.ChangeLEDColor(0, led, Colours[led][0], Colours[led][1], Colours[led][2]);
                ushort[] level = manager.GetLEDColor(0, led);
                Console.WriteLine("Led " + led + ": red " + level[0] + ", green " + level[1] + ", blue " + level[2]);
                // The constructor takes red, blue, green.
                frame[led].LedColor = new Color(level[0], level[2], level[1], depth);
            }

            var help = new Help();
            help.lblBoardHelp.Text = board.ToString();
            var helpButton = new Button { Text = "Help", Location = new System.Drawing.Point(10, 50) };
            helpButton.Click += (sender, e) => help.Show();
            var form = new Form { Text = "TLC59xx example on " + portName };
            form.Controls.Add(frame);
            form.Controls.Add(helpButton);
            Application.Run(form);
            manager.CloseConnection();
        }
    }
}
