using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Management;

namespace TLC59xx.Core
{
	/// <summary>
	/// Summary description for TLC59xxSerialPortDriver.
	/// </summary>
 	[Serializable()]
  public class TLC59xxSerialPortDriver : ITLC59xxDriver
	{
    #region Configuration
    /// <summary>
    /// Text returned by GetStatus. It is set on each connect or failure path and is not cleared on
    /// success.
    /// </summary>
    String _status = "";
    /// <summary>
    /// Base poll interval. GetData waits this long per poll and TestPort waits five times this per
    /// retry, so changing it rescales every timeout.
    /// </summary>
    int _threadSleepTime = 2;//in milliseconds
    String _PortName = "Port Not Found";
    
    int  _PortBaudRate = 57600;
    int  _PortDataBits = 8;
    /// <summary>
    /// Static, so every driver instance appends to the same temp.txt in the working directory. The
    /// path is opened when the type is first used, shared with other processes that log there.
    /// </summary>
    [NonSerialized()] static StreamWriter writer = new StreamWriter(new FileStream("temp.txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
    #endregion //Configuration

    private bool _IsConnected;
    private SerialPort _SerialPort;

		#region Constructor
    public TLC59xxSerialPortDriver()
		{
		}
    #endregion //Constructor

    #region Events

    public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
    public event EventHandler<StatusChangedEventArgs> StatusChanged;
    #endregion //Events

    #region Public members
    /// <summary>
    /// Serial port have 64 bytes buffer, therefore if 64 bytes are written 
    /// packets may be lost and unexpected results may occur. To prevent this from happening 
    /// buffer should be cleared dut to GetStatus request.
    /// </summary>
    public void ClearSerialPort()
    {
      // Drains whatever bytes are waiting so that the next reply read starts on a frame boundary.
      // Read errors are swallowed.
      try
      {
        if (_IsConnected == true)
        {
          while (_SerialPort.BytesToRead > 0)
          {
            if(_IsConnected==false)
              break;
            
            _SerialPort.ReadByte();
          }
        }
      }
      catch
      {
        //Do not do anything
      }
      
    }

    /// <summary>
    /// Reads reply frames until one carries the same command byte as the request, for at most 15
    /// polls in all. A reply is 6 bytes: command, source ID, target ID, data MSB, data LSB, one
    /// trailing byte. On any read error the driver is marked disconnected and false is returned;
    /// returnValue is 0 whenever no matching frame was read.
    /// </summary>
    private bool GetData(ref ushort returnValue, TLC59xxCommandStruct commandStruct)
    {
      bool commandReceived = false;

      returnValue = 0;
      if (_IsConnected == true)
      {
        int i = 0;
        try
        {
          // Exits early once 6 bytes are waiting.
          for (; i < 15 && _SerialPort.BytesToRead < 6; i++)
          {
            Thread.Sleep(_threadSleepTime);
            if (this._SerialPort.BytesToRead >= 6)//TLC5941 sends data of length 6
              break;
          }
          // The reply is only read if 6 bytes arrived within the first five polls, about 10 ms at
          // the default interval. Otherwise false is returned with returnValue 0.
          if(i<5)
          {          
            do
            {
              if (this._SerialPort.BytesToRead >= 6)
              {
                int receivedCommand, data2LSB, data2MSB;
                receivedCommand = this._SerialPort.ReadByte();
                this._SerialPort.ReadByte(); //Source device ID
                this._SerialPort.ReadByte(); //target device ID
                data2MSB = this._SerialPort.ReadByte();
                data2LSB = this._SerialPort.ReadByte();
                // Big-endian data word, e.g. MSB 0x01 and LSB 0x2C give 0x012C = 300.
                returnValue = (ushort)((data2MSB << 8) | (data2LSB));
                this._SerialPort.ReadByte();

                // Frames with another command byte are consumed and dropped, so stale replies to
                // earlier requests are skipped.
                if (receivedCommand == commandStruct.Command)
                  commandReceived = true;
                else
                  returnValue = 0;
              }
              else
              {
                // A partial frame or none yet: wait one poll, up to the same 15 polls in all.
                Thread.Sleep(_threadSleepTime);
                i++;
              }
            } while (!commandReceived && i < 15);
          }
        }
        catch (Exception ex)
        {
          this._IsConnected = false;
          OnRaiseStatusChanged(new StatusChangedEventArgs(_IsConnected, "Cannot read from the board. " + ex.Message));
          return false; 
        }
      }
      
      return commandReceived;
    }

    /// <summary>
    /// Outgoing frame: command, Data1 MSB, Data1 LSB, Data2 MSB, Data2 LSB, then the command byte
    /// again. For example, Command 0x84 with Data1 = Data2 = 0 gives 84 00 00 00 00 84.
    /// </summary>
    private byte[] ConvertToByteArray(TLC59xxCommandStruct command)
    {
      byte[] commandByteArray = new byte[6];
      
      commandByteArray[0] = command.Command;
			
      commandByteArray[1] = (byte)((command.Data1 >> 8) & 0xFF);
      commandByteArray[2] = (byte)(command.Data1 & 0xFF);

      commandByteArray[3] = (byte)((command.Data2 >> 8) & 0xFF);
      commandByteArray[4] = (byte)(command.Data2 & 0xFF);

      commandByteArray[5] = command.Command;


      return commandByteArray;
    }
    /// <summary>
    /// Function return true if port tested is a TLC59xx demo port. Returns false otherwise.
    /// </summary>
    /// <param name="portName"></param>
    /// <returns>true if port tested is TLC59xx demo port.</returns>
    private bool TestPort(String portName)
    {
      OnRaiseProgressChanged(new ProgressChangedEventArgs(10, "Testing the board"));
			bool portOpenStatus = false;
      bool isTLC59xx = false;
      SerialPort serialPort = new SerialPort(portName, _PortBaudRate, Parity.None, _PortDataBits, StopBits.One);
			
			// Waits 2.5 s before the first open attempt. Callers of InitializeDriver block for at
			// least this long.
			Thread.Sleep(2500);
			OnRaiseProgressChanged(new ProgressChangedEventArgs(20, "Testing the board"));

			// Up to 151 attempts, each preceded by a 10 ms wait at the default interval. It
			// retries only after an open or read failure, or after a reply whose firmware byte is
			// not accepted.
			for (int i = 150; i >= 0; i--)
			{
				Thread.Sleep(_threadSleepTime * 5);

				Console.WriteLine("j=" + i.ToString());
				
				//Port can be already open
				try
				{
					if (serialPort.IsOpen == true)
					{
						serialPort.Close();
					}
					
					OnRaiseProgressChanged(new ProgressChangedEventArgs(50, "Oppening the COM Port"));
					serialPort.Open();
					OnRaiseProgressChanged(new ProgressChangedEventArgs(70, "COM Port is openned"));					
					serialPort.DiscardInBuffer();
					serialPort.DiscardOutBuffer();
					portOpenStatus = true;
				}
				catch(Exception ex)
				{
					Console.WriteLine("Exception!!! j=" + i.ToString() + " ex:" + ex.Message);
					portOpenStatus = false;
				}
				if(portOpenStatus == true)
				{
					try
					{
						OnRaiseProgressChanged(new ProgressChangedEventArgs(80, "Writing test command to the port"));					
					
						byte[] TxBuffer = new byte[6];
						// Test command 0x84 (132) with zero data, framed the same way as
						// ConvertToByteArray.
						TxBuffer[0] = 132;
						TxBuffer[5] = 132;
						serialPort.Write(TxBuffer, 0, 6);

						int i2 = 0;
						for(i2 = 0; (serialPort.BytesToRead < 6) && (i2 < 10); i2++)
						{
							System.Threading.Thread.Sleep(_threadSleepTime);
						}

						// If no reply arrives within 10 polls, the loop ends at once with
						// isTLC59xx still false.
						if (serialPort.BytesToRead >= 6)
						{
							int receivedCommand;
							receivedCommand = serialPort.ReadByte();

							serialPort.ReadByte();
							serialPort.ReadByte();
							
							// The reply's fourth byte is skipped. The fifth byte is the firmware
							// version.
							serialPort.ReadByte();
							//Get Firmware Version
							int firmwareVersion = serialPort.ReadByte();
							//Get Firmware Build
							serialPort.ReadByte();

							if (receivedCommand == 0x84)
							{
								switch (firmwareVersion)
								{
									// Only these firmware version bytes mark the port as a TLC59xx
									// board.
									case 0x01://FirmwareVersion 1 is ok for build 9
									case 0x29://41
									case 0x2b://43 
									case 0x2c://44
									case 0x2e://46
										isTLC59xx = true;
										break;
									default:
										isTLC59xx = false;
										break;
								}
								if(isTLC59xx == true)
									break;
							}
						}
						else
							break;
															
					}catch( Exception){
						
						portOpenStatus = false;
					}
				}
			}

			// The probe port is closed again because InitializeDriver opens its own SerialPort on
			// the same name.
			if (serialPort.IsOpen == true)
			{
				try
				{
					serialPort.DiscardInBuffer();
					serialPort.DiscardOutBuffer();
					serialPort.Close();
				}catch{
					isTLC59xx = false;
				}
			}
      // Reported as 100 whatever the probe outcome.
      OnRaiseProgressChanged(new ProgressChangedEventArgs(100, "The board is connected"));					
			return isTLC59xx;
    }

    /// <summary>
    /// Function looks up the TUSB3410 device among the Plug and Play entities and takes the
    /// port name from its caption. If no such device is found it returns "Port Not Found".
    /// If the port does not answer as a TLC59xx demo port, "No Firmware" is appended to the name.
    /// </summary>
    /// <returns>returns found port name, "Port Not Found" or the port name followed by "No Firmware".</returns>
    private string FindPortName()
    {
			String foundPort = "";
			ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPentity");
			ManagementObjectCollection found = searcher.Get();

			foreach (ManagementObject queryObj in found)
			{
				// The first Plug and Play entity whose caption contains TUSB3410 wins. Its port
				// name is the text inside the parentheses, e.g. "TUSB3410 UART EVM (COM5)" gives
				// "COM5".
				if (Convert.ToString(queryObj["Caption"]).Contains("TUSB3410"))
				{
					foundPort = queryObj["Caption"].ToString().Replace("TUSB3410 UART EVM (", "").Replace(")", "");
					foundPort = queryObj["Caption"].ToString().Substring(queryObj["Caption"].ToString().IndexOf("("));
					foundPort = foundPort.Replace("(", "").Replace(")", "");
					break;
				}
			}
			found.Dispose();
			searcher.Dispose();

			if (foundPort == "")
			{
				foundPort = "Port Not Found";
			}
			else if (TestPort(foundPort) == false)
			{
				// Gives for example "COM5No Firmware", which InitializeDriver detects with
				// Contains.
				foundPort += "No Firmware";
			}

      return foundPort;
    }
	#endregion //Public members

    virtual protected void OnRaiseStatusChanged(StatusChangedEventArgs e)
    {
      // Copy to a temporary variable to be thread-safe.
      EventHandler<StatusChangedEventArgs> statusChanged = StatusChanged;
      if (statusChanged != null)
        statusChanged(this, e);
    }
    virtual protected void OnRaiseProgressChanged(ProgressChangedEventArgs e)
    {
      // Copy to a temporary variable to be thread-safe.
      EventHandler<ProgressChangedEventArgs> progressChanged = ProgressChanged;
      if (progressChanged != null)
        progressChanged(this, e);
    }
    #region Interface Implementation


    public string GetStatus()
    {
      return _status;
    }
    public string InitializeDriver(string[] args)
    {
			// Releases any port from a previous call, since Windows lets only one handle hold a
			// COM port and the probe in TestPort must open it.
			if(_SerialPort != null)
			{
				if(_SerialPort.IsOpen == true)
				{
					try
					{
						_SerialPort.Close();
					}
					catch{
					}
				}
			}
      _PortName = FindPortName();
      //if port is not found
      
      if (_PortName == "Port Not Found")
      {

        this._IsConnected = false;
        this._status = "Port Not Found. Device emulation mode";
        return String.Copy(_PortName);

        
      }
      if(_PortName.Contains("No Firmware") == true)
      {
        
        this._IsConnected = false;
        this._status = "No firmware found on the board. Please update firmware.";
        return String.Copy(_PortName);
      }
      _SerialPort = new SerialPort(_PortName, _PortBaudRate, Parity.None, _PortDataBits, StopBits.One);
      this._status = "TLC5943 is connected to " + _PortName;
      this._IsConnected = true;
      OnRaiseStatusChanged(new StatusChangedEventArgs(_IsConnected, _status));
      OpenConnection();
      return String.Copy(_PortName);
    }
    public void OpenConnection()
    {
      //if the port is found, open the port
      try
      {
        
        _SerialPort.Open();
        _SerialPort.DiscardInBuffer();
        _SerialPort.DiscardOutBuffer();
        this._IsConnected = true;
      }
      catch (Exception)
      {
        _status = "Cannot open the port.";
        this._IsConnected = false;
        OnRaiseStatusChanged(new StatusChangedEventArgs(_IsConnected, _status));
      }
    }
    public void ResetConnection()
    {
      try
      {
        _SerialPort.DiscardInBuffer();
        _SerialPort.DiscardOutBuffer();
        // Marks the driver connected again even after an earlier failure cleared the flag.
        this._IsConnected = true;
      }
      catch (Exception)
      {
        _status = "Cannot reset the port.";
        this._IsConnected = false;
        OnRaiseStatusChanged(new StatusChangedEventArgs(_IsConnected, _status));
      }
    }
    public bool IsConnectionOpened()
    {
      bool status = false;
      if (_IsConnected == true && _SerialPort != null && _SerialPort.IsOpen==true)
        status = true;
      return status;
    }
    public bool ExecuteCommand(TLC59xxCommandStruct command)
    {
      if (this._IsConnected == false)
        return false;

      bool result = true;
      try
      {
        _SerialPort.Write(ConvertToByteArray(command), 0, 6);

        // Commands with code 0x86 are sent but not logged. The log is flushed on every call, each
        // line at the file's current end, past what other processes wrote.
        if (command.Command != 0x86)
        {
          writer.BaseStream.Seek(0, SeekOrigin.End);
          writer.WriteLine("Command: " + command.ToString());
        }
          writer.Flush();
      }
      catch (Exception ex)
      {
        _status = "Cannot execute command. " + ex.Message;
        this._IsConnected = false;
        OnRaiseStatusChanged(new StatusChangedEventArgs(_IsConnected, _status));
        result = false;
      }
      return result;
    }
    /// <summary>
    /// Frames are written in array order. A failing write stops the batch, but frames before it
    /// have already been sent. An empty array returns true.
    /// </summary>
    public bool ExecuteCommands(TLC59xxCommandStruct[] commands)
    {
      if (this._IsConnected == false)
        return false;
      bool result = true;
      try
      {
        foreach(TLC59xxCommandStruct command in commands)
        {
          _SerialPort.Write(ConvertToByteArray(command),0, 6);
        }
      }
      catch (Exception ex)
      {
        _status = "Cannot execute commands. " + ex.Message;
        this._IsConnected = false;
        OnRaiseStatusChanged(new StatusChangedEventArgs(_IsConnected, _status));
        result = false;
      }
      return result;

    }
    public void CloseConnection()
    {
      try
      {
        if (_SerialPort != null && _SerialPort.IsOpen)
          _SerialPort.Close();
      }
      catch{
      }
    }
    public bool ReadData(ref ushort returnValue, TLC59xxCommandStruct commandStruct)
    {      
      return GetData(ref returnValue, commandStruct);
    }
    #endregion // Interface Implementation

  }

}
