/*
 * Declares the contract a TLC59xx driver exposes. A driver is set up from string arguments and can
 * open and close a connection. It sends the records built by TLC59xxCommand one at a time, in
 * batches, or as a read that fills a ushort through a ref parameter, and raises events for status
 * and progress. The enums beside it name the boards, the command kinds and the row switching
 * modes.
 */
using System;
using System.IO.Ports;

namespace TLC59xx.Core
{
    public interface ITLC59xxDriver
    {
        /// <summary>
        /// Initializes the driver
        /// </summary>
        /// <param name="args">String[0] = Port Name, String[1] = Chip Type</param>
        string InitializeDriver(string[] args);
        /// <summary>
        /// Opens the serial port in the specified port number.
        /// </summary>
        void OpenConnection();

        bool IsConnectionOpened();
        bool ExecuteCommand(TLC59xxCommandStruct command);
        bool ExecuteCommands(TLC59xxCommandStruct[] command);
        bool ReadData(ref ushort returnValue, TLC59xxCommandStruct commandStruct);
        event EventHandler<StatusChangedEventArgs> StatusChanged;
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        string GetStatus();
        void CloseConnection();
        void ResetConnection();
        void ClearSerialPort();
    }
    public enum TLC5944RowSwitchingMode
    {
        SwitchingOFFRowAON = 0x00,
        SwitchingOFFRowBON = 0x01,
        SwitchingONDataShared = 0x02,
        SwitchingONRowBMovingRedDot = 0x03,
        SwitchingONRowBProgrammableDefaultToZERO = 0x04
    }

    public enum TLC59CommandType
    {
        FrameCount = 0,
        LEDColor = 1
    }

    public enum TLCBoard
    {
        TLC5943 = 1,
        TLC5944 = 2,
        TLC5941 = 3,
        TLC5946 = 4,
        /// <summary>
        /// Because this member is zero, Unknown is the default value of any TLCBoard that has not
        /// been set.
        /// </summary>
        Unknown = 0
    }
}
