/*
 * Runs TLC59xxManager and its serial driver end to end against the board emulator process. xUnit
 * builds a new instance, and so a new manager, for each test. Connect starts the emulator and
 * requires the driver to settle on COM5. Dispose closes the connection before it stops the
 * emulator. The tests cover the connection's progress and status events, reading back what was
 * written, the command log in temp.txt, reads that get no matching reply, and how a port with no
 * device or no firmware is reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using TLC59xx.Core;
using Xunit;

namespace TLC59xx.Tests
{
    /// <summary>
    /// TLC59xxManager driving TLC59xxSerialPortDriver against the board emulator.
    /// </summary>
    public class BoardTests : IDisposable
    {
        readonly TLC59xxManager _manager = new TLC59xxManager(new TLC59xxSerialPortDriver());
        BoardEmulator _board;

        /// <summary>
        /// Closes the manager's connection before ending the emulator. _board stays null in the
        /// test that never starts one, hence the check.
        /// </summary>
        public void Dispose()
        {
            _manager.CloseConnection();
            if (_board != null)
            {
                _board.Dispose();
            }
        }

        /// <summary>
        /// The emulator is always started on COM5, so the driver's search must name that port.
        /// </summary>
        void Connect(string options = "")
        {
            _board = new BoardEmulator(options);
            Assert.Equal("COM5", _manager.InitializeConnection(""));
        }

        [Fact]
        public void InitializeConnectionFindsProbesAndOpensTheBoardsPort()
        {
            var events = new List<string>();
            // Events are recorded in the order they arrive so the first one, the last two and one
            // in between can be checked.
            _manager.StatusChanged += (sender, e) => events.Add("status " + e.isOperational + " " + e.StatusMessage);
            _manager.ProgressChanged += (sender, e) => events.Add("progress " + e.Progress);

            Connect();

            // Progress starts at 10, passes 80, and ends at 100 just before the final status,
            // which names the board and the port.
            Assert.Equal("progress 10", events[0]);
            Assert.Contains("progress 80", events);
            Assert.Equal(new[] { "progress 100", "status True TLC5943 is connected to COM5" }, events.GetRange(events.Count - 2, 2));
            Assert.True(_manager.Device.IsConnectionOpened());
            Assert.Equal("COM5", _manager.PortName);
        }

        [Fact]
        public void WritesAreReadBackAndLogged()
        {
            Connect();
            // The emulator answers as a TLC5944 with firmware version 2, and the values read back
            // below are the written ones scaled by 16.
            Assert.Equal(TLCBoard.TLC5944, _manager.GetBoardName());
            Assert.Equal(2, _manager.GetFirmwareVersion());

            _manager.ChangeLEDColor(0, 1, 10, 20, 30);
            _manager.ChangeLEDColor(0, 2, 4095, 0, 1);
            _manager.SetFrameRepeatValue(2, 7);
            _manager.SetNumberOfFrames(3);
            _manager.SetDirection(false);
            _manager.RunPause(false);

            // Worked example: 10, 20, 30 come back as 160, 320, 480, and 4095 as 65520, which is
            // 4095 × 16.
            Assert.Equal(new ushort[] { 160, 320, 480 }, _manager.GetLEDColor(0, 1));
            Assert.Equal(new ushort[] { 65520, 0, 16 }, _manager.GetLEDColor(0, 2));
            Assert.Equal(7, _manager.GetFrameRepeatValue(2));
            Assert.Equal(3, _manager.GetFrameCount());
            Assert.False(_manager.IsForwardDirection());
            Assert.False(_manager.IsRunMode());
            _manager.SetDirection(true);
            _manager.RunPause(true);
            Assert.True(_manager.IsForwardDirection());
            Assert.True(_manager.IsRunMode());
            Assert.False(_manager.GetChipStatus().IsRedTEFSet);
            // SetFrameRepeatValue(2, 7) is logged as command 9 with 2 and 7 as its data words, in
            // the struct's ToString form.
            Assert.Contains("Command: Command=9 Data1=2 Data2=7", File.ReadAllText("temp.txt"));
        }

        [Fact]
        public void RedRowIntensityIsReadBackWithItsReadCommand()
        {
            Connect();

            // The value written for the red row at 5, 2 must be readable by both the red-row
            // request and the dot error correction request.
            _manager.SetLEDIntensitiesForRedRow(300, 5, 2);

            Assert.Equal(300, _manager.RequestLEDIntensitiesForRedRow(5, 2));
            Assert.Equal(300, _manager.RequestDotErrorCorrection(5, 2));
        }

        [Fact]
        public async Task ReadFromABoardThatStoppedAnsweringOrAnsweredAnotherRequestReturnsFalseWithZero()
        {
            Connect();
            // SIGSTOP freezes the emulator, so the request sent below gets no reply.
            _board.Signal("STOP");

            // value starts at 5 rather than 0, so the last assert shows that a failed read sets it
            // to zero.
            ushort value = 5;
            Task<bool> read = Task.Run(() =>
            {
                _manager.Device.ExecuteCommand(TLC59xxCommand.RequestIC());
                return _manager.Device.ReadData(ref value, TLC59xxCommand.RequestIC());
            });

            // Racing the read against a 2-second delay shows that ReadData gives up on its own
            // instead of hanging.
            Assert.Same(read, await Task.WhenAny(read, Task.Delay(2000)));
            Assert.False(await read);
            Assert.Equal(0, value);

            // The late reply to that request is all that waits when the firmware version is read.
            _board.Signal("CONT");
            // The half-second pause gives the resumed board time to send its late RequestIC reply.
            await Task.Delay(500);
            value = 5;
            // That waiting reply answers RequestIC, not RequestFirmwareVersion, so this read must
            // also give false and zero.
            read = Task.Run(() => _manager.Device.ReadData(ref value, TLC59xxCommand.RequestFirmwareVersion()));

            Assert.Same(read, await Task.WhenAny(read, Task.Delay(2000)));
            Assert.False(await read);
            Assert.Equal(0, value);
        }

        [Fact]
        public void ASecondUserOfTheDriverLogsItsCommandsBesideTheFirstOnes()
        {
            // Only log text written after this point is compared, so entries left in temp.txt by
            // earlier tests don't matter.
            long start = File.Exists("temp.txt") ? new FileInfo("temp.txt").Length : 0;
            Connect();
            _manager.SetNumberOfFrames(5);
            _manager.CloseConnection();

            // A second AppDomain opens temp.txt again while this one holds it, as a second process does.
            AppDomain second = AppDomain.CreateDomain("second user", null, AppDomain.CurrentDomain.SetupInformation);
            second.DoCallBack(SetSixFrames);
            AppDomain.Unload(second);
            Assert.Equal("COM5", _manager.InitializeConnection(""));
            _manager.SetNumberOfFrames(7);

            string log = File.ReadAllText("temp.txt").Substring((int)start);
            // The three users' commands for 5, 6 and 7 frames appear one per line, in the order
            // they ran.
            Assert.Equal(new[] { "Command: Command=7 Data1=5 Data2=0", "Command: Command=7 Data1=6 Data2=0", "Command: Command=7 Data1=7 Data2=0" },
                         log.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Runs inside the second AppDomain. It is static, so the callback takes no test instance
        /// across the domain boundary, and it builds its own manager and driver there.
        /// </summary>
        static void SetSixFrames()
        {
            var manager = new TLC59xxManager(new TLC59xxSerialPortDriver());
            manager.InitializeConnection("");
            manager.SetNumberOfFrames(6);
            manager.CloseConnection();
        }

        [Fact]
        public void WithoutAnAnnouncedDeviceThePortIsNotFound()
        {
            // The one Plug and Play entity there has no caption.
            File.WriteAllText("Win32_PnPentity.wmi", "\n");
            try
            {
                Assert.Equal("Port Not Found", _manager.InitializeConnection(""));
            }
            finally
            {
                // The file is deleted even when the assert fails, so later tests never see the
                // captionless entity.
                File.Delete("Win32_PnPentity.wmi");
            }
            // After the failed search the driver reports emulation mode, and a command sent then
            // returns false.
            Assert.Equal("Port Not Found. Device emulation mode", _manager.GetDriverStatus());
            Assert.False(_manager.Device.ExecuteCommand(TLC59xxCommand.StepFrame()));
        }

        [Fact]
        public void BoardWithoutFirmwareIsReportedAsNoFirmware()
        {
            // With --no-firmware the emulated board reports no firmware, and the driver appends
            // "No Firmware" to the port name. The example program checks for that text before it
            // opens the update wizard.
            _board = new BoardEmulator("--no-firmware");

            Assert.Equal("COM5No Firmware", _manager.InitializeConnection(""));
            Assert.Equal("No firmware found on the board. Please update firmware.", _manager.GetDriverStatus());
        }
    }
}
