/*
 * Wraps an ITLC59xxDriver and turns each board operation into command frames, built by
 * TLC59xxCommand and sent through the driver. Setters write frames and read nothing back. Getters
 * send a request and then call ReadData, which pairs the reply with that request, so a request
 * must come before its read. The driver's status and progress events are raised again with the
 * manager as sender. GetBoardName records the detected board, and ChangeLEDColor later uses it to
 * scale colour values.
 */
using System;

namespace TLC59xx.Core
{
	/// <summary>
	/// Summary description for TLC59xxManager.
	/// </summary>
  public class TLC59xxManager
  {
    #region Fields
    /// <summary>
    /// Set only by the constructor. Every operation goes through it, and the manager subscribes to
    /// its events, so the driver holds delegates back to this manager.
    /// </summary>
    private ITLC59xxDriver _Device;

    #endregion // Fields

    #region Enumaration
    /// <summary>
    /// Only PreThermalWarning is used in this class, cast to a byte and passed to each of the three
    /// RequestChipStatus calls in GetChipStatus.
    /// </summary>
    public enum ChipTemperatureFlag
    {
      ThermalErrorFlag = 1,
      PreThermalWarning = 2
    }
    #endregion // Enumaration

    #region Events

    /// <summary>
    /// Raised whenever the driver raises its own StatusChanged; the event args pass through
    /// unchanged, but the sender becomes this manager.
    /// </summary>
    public event EventHandler<StatusChangedEventArgs> StatusChanged;

    /// <summary>
    /// Virtual, so a subclass can observe or replace the forwarding; with no subscribers the event
    /// is dropped.
    /// </summary>
    virtual protected void OnRaiseStatusChangedEvent(StatusChangedEventArgs e)
    {
      // Copy to a temporary variable to be thread-safe.
      EventHandler<StatusChangedEventArgs> statusChanged = StatusChanged;
      if (statusChanged != null)
        statusChanged(this, e);
    }

    /// <summary>
    /// Forwarded from the driver's ProgressChanged in the same way; the serial driver raises it
    /// while it tests a port during InitializeDriver.
    /// </summary>
    public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

    virtual protected void OnRaiseProgressChangedEvent(ProgressChangedEventArgs e)
    {
      // Copy to a temporary variable to be thread-safe.
      EventHandler<ProgressChangedEventArgs> progressChanged = ProgressChanged;
      if (progressChanged != null)
        progressChanged(this, e);
    }


    #endregion // Events

    #region Constructors
    /// <summary>
    /// Initialises a new insance of the <see cref="TLC59xxManager"/> class.
    /// </summary>
    public TLC59xxManager(ITLC59xxDriver device)
    {
      // A null device makes the next line throw NullReferenceException, and every later method
      // dereferences it.
      this._Device = device;
			this._Device.StatusChanged += new EventHandler<StatusChangedEventArgs>(HandleStatusChanged);
			this._Device.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(HandleProgressChanged);
    }
    #endregion // Constructors

		#region Destructor
		/// <summary>
		/// Runs on the finalizer thread at a time chosen by the garbage collector; CloseConnection
		/// closes the port at a point the caller controls.
		/// </summary>
		~TLC59xxManager()
		{
			this._Device.CloseConnection();
		}
		#endregion //Destructor

    #region Public  Methods
    /// <summary>
    /// Returns the driver's last status text; for the serial driver it is empty until
    /// InitializeDriver runs, and a successful command does not refresh it.
    /// </summary>
    public string GetDriverStatus()
    {
      return this._Device.GetStatus();
    }

		private void HandleStatusChanged(Object sender, StatusChangedEventArgs e)
		{
			OnRaiseStatusChangedEvent(e);
		}

		private void HandleProgressChanged(Object sender, ProgressChangedEventArgs e)
		{
			OnRaiseProgressChangedEvent(e);
		}

    #endregion // Public  Methods

    #region Properties

    /// <summary>
    /// Gets Device
    /// </summary>
    /// <value></value>
    public ITLC59xxDriver Device
    {
      // Exposes the driver itself, so callers can send commands past the manager; the driver's
      // events still reach the manager's subscribers through the forwarding set up in the
      // constructor.
      get { return _Device; }
    }

		/// <summary>
		/// Gets PortName - return available port name, if available (TLC59xx com port), "port not found" otherwise
		/// </summary>
		public string PortName
		{
			get { return _PortName; }
			set { _PortName = value; }
		}
		/// <summary>
		/// Starts as "Port Not Found" and is overwritten by InitializeConnection with whatever the
		/// driver returns.
		/// </summary>
		String _PortName = "Port Not Found";
    #endregion // Properties
    #region Public Methods 

		/// <summary>
		/// InitializeConnection method"connects" USBDriver device to the driver and updates 
		/// PortName public member.
		/// </summary>
		/// <returns>return com port name</returns>
		public string InitializeConnection(String ComPortName)
		{
			// The one port name is wrapped into the driver's argument array. With the serial
			// driver the stored name comes from its own device search, so it can be "Port Not
			// Found" or a name ending in "No Firmware".
			_PortName = this._Device.InitializeDriver(new string[] {ComPortName});
			return _PortName;
		}

    public void OpenConnection()
    {
      _Device.OpenConnection();
    }
    public void CloseConnection()
    {
      _Device.CloseConnection();
    }
		public void TogleDSPLED()
		{
			_Device.ExecuteCommand(TLC59xxCommand.ToggleDSPLED());
		}
    public void SetPatternNumber(byte PatternNumber)
    {
      // Both serial buffers are discarded first, so stale replies from earlier requests cannot be
      // paired with later reads.
      _Device.ResetConnection();
      _Device.ExecuteCommand(TLC59xxCommand.SetPresetPattern(PatternNumber));
    }
    public void SetNumberOfFrames(byte totalNumberOfFrames)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetNumberOfFrames(totalNumberOfFrames));
    }
    public void SetFrameRepeatValue(byte FrameNumber, ushort NumberOfRepeats)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetFrameRepeatValue(FrameNumber, NumberOfRepeats));
    }
    public void SetClockFrequency(byte FrequencyEnum)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetClockFrequency(FrequencyEnum));
    }
    /// <summary>
    /// Set only by GetBoardName. ChangeLEDColor reads it to pick its multiplier, so the scaling
    /// matches the board only after GetBoardName has run.
    /// </summary>
    TLCBoard _boardName;
    public void ChangeLEDColor(byte FrameNumber, byte LEDNumber, ushort RedColor, ushort GreenColor, ushort BlueColor)
		{
			ushort multiplier = 1;
			// On TLC5944 and TLC5946 each colour is scaled by 16, e.g. a 12-bit 4095 becomes
			// 65520. The product is computed as int and cast back, so inputs above 4095 wrap: 4096
			// * 16 = 65536 becomes 0.
			if (_boardName == TLCBoard.TLC5944 || _boardName == TLCBoard.TLC5946)
				multiplier = 16;
      // SetLEDColor yields an array of frames, so ExecuteCommands is used; the serial driver
      // writes them back to back and does not log them.
      _Device.ExecuteCommands(TLC59xxCommand.SetLEDColor(FrameNumber, LEDNumber, (ushort)(RedColor * multiplier), (ushort)(GreenColor * multiplier), (ushort)(BlueColor * multiplier)));
    }

		public void SetRowBLedColor(byte LEDNumber, ushort BlueColor12Bit)
		{
			// Always scales the 12-bit value by 16, whatever board was detected: 0x0FFF becomes
			// 0xFFF0, and larger values wrap when cast.
			_Device.ExecuteCommands(TLC59xxCommand.SetRowBIntensity(LEDNumber, (ushort)(BlueColor12Bit * 16)));
		}

		public void AntiGhosting(bool enabled)
		{
			// Sends the frame array from TLC59xxCommand.AntiGhosting; SetAntiGhostingMode below
			// sends a single frame from a different builder.
			_Device.ExecuteCommands(TLC59xxCommand.AntiGhosting(enabled));
		}

    public UInt16[] GetLEDColor(byte FrameNumber, byte LEDNumber)
    {
      // Each channel is requested and read before the next is sent, so ReadData can match each
      // reply to its own request. The ReadData result is ignored, so a channel whose reply never
      // matches stays 0.
      UInt16[] returnValue = new UInt16[3];
      TLC59xxCommandStruct commandStruct;
      commandStruct = TLC59xxCommand.RequestLEDColor(FrameNumber, LEDNumber, 0);
      _Device.ExecuteCommand(commandStruct);
      _Device.ReadData(ref returnValue[0], commandStruct);
      commandStruct = TLC59xxCommand.RequestLEDColor(FrameNumber, LEDNumber, 1);
      _Device.ExecuteCommand(commandStruct);
      _Device.ReadData(ref returnValue[1], commandStruct);
      commandStruct = TLC59xxCommand.RequestLEDColor(FrameNumber, LEDNumber, 2);
      _Device.ExecuteCommand(commandStruct);
      _Device.ReadData(ref returnValue[2], commandStruct);
      return returnValue;
    }

		public void RequestLEDColor(byte FrameNumber, byte LEDNumber)
		{
			// Sends all three requests and reads nothing. The replies stay in the driver's input
			// buffer until read, drained by ClearSerialPort, or discarded by a reset.
			_Device.ExecuteCommand(TLC59xxCommand.RequestLEDColor(FrameNumber, LEDNumber, 0));
			_Device.ExecuteCommand(TLC59xxCommand.RequestLEDColor(FrameNumber, LEDNumber, 1));
			_Device.ExecuteCommand(TLC59xxCommand.RequestLEDColor(FrameNumber, LEDNumber, 2));
		}

    public UInt16 GetFrameCount()
    {
      UInt16 result = 0;
      TLC59xxCommandStruct commandStruct;
      // Discarding the buffers first makes the read see the reply to this request rather than
      // leftovers.
      _Device.ResetConnection();
      commandStruct = TLC59xxCommand.RequestFrameNumber();
      _Device.ExecuteCommand(commandStruct);
      _Device.ReadData(ref result, commandStruct);
      // A count of 0, which is also what a missing reply yields, is reported as 1 after another
      // buffer reset, so callers never get 0.
      if (result == 0)
      {
        _Device.ResetConnection();
        result = 1;
      }
      return result;
    }
    /// <summary>
    /// returns LEDsStatus[0] = RED, LEDsStatus[1] = Green, LEDsStatus[2] = Blue
    /// </summary>
    /// <returns></returns>
    public UInt16[] GetLEDsStatus()
    {
      UInt16[] returnValue = new UInt16[3];
      TLC59xxCommandStruct commandStruct;
      commandStruct = TLC59xxCommand.RequestLEDStatus(0, 0);
      _Device.ExecuteCommand(commandStruct);
      // A failed read forces the channel to 0. Indices 0, 1 and 2 are each requested with 0 as the
      // second argument.
      if (_Device.ReadData(ref returnValue[0], commandStruct) == false)
      {
        returnValue[0] = 0;
      }
      commandStruct = TLC59xxCommand.RequestLEDStatus(1, 0);
      _Device.ExecuteCommand(commandStruct);
      if (_Device.ReadData(ref returnValue[1], commandStruct) == false)
      {
        returnValue[1] = 0;
      }
      commandStruct = TLC59xxCommand.RequestLEDStatus(2, 0);
      _Device.ExecuteCommand(commandStruct);
      if (_Device.ReadData(ref returnValue[2], commandStruct) == false)
      {
        returnValue[2] = 0;
      }
      return returnValue;
    }

    /// <summary>
    /// Drains unread input bytes, such as replies left by RequestLEDColor; the serial driver does
    /// nothing while disconnected and swallows read errors.
    /// </summary>
    public void ClearSerialPort()
    {
      
      _Device.ClearSerialPort();
    }

    public TemparatureErrorFlags GetChipStatus()
    {
      UInt16[] value = new UInt16[3];
      TLC59xxCommandStruct commandStruct;
      // All three requests are sent before any reply is read. All three reads pass the last
      // request, so a reply is accepted only if its command byte matches that request's.
      commandStruct = TLC59xxCommand.RequestChipStatus(0, (byte)ChipTemperatureFlag.PreThermalWarning);
      _Device.ExecuteCommand(commandStruct);
      commandStruct = TLC59xxCommand.RequestChipStatus(1, (byte)ChipTemperatureFlag.PreThermalWarning);
      _Device.ExecuteCommand(commandStruct);
      commandStruct = TLC59xxCommand.RequestChipStatus(2, (byte)ChipTemperatureFlag.PreThermalWarning);
      _Device.ExecuteCommand(commandStruct);
      _Device.ReadData(ref value[0], commandStruct);
      _Device.ReadData(ref value[1], commandStruct);
      _Device.ReadData(ref value[2], commandStruct);
      UInt16 blueLed = value[2];
      UInt16 greenLed = value[1];
      UInt16 redLed = value[0];
      
      bool blueThermalWarning;
      bool greenThermalWarning;
      bool redThermalWarning;

      bool blueErrorFlag;
      bool greenErrorFlag;
      bool redErrorFlag;

      // Bit 0 of each reply sets that colour's warning and bit 1 sets its error flag. For example,
      // a reply of 0x03 sets both, and 0x02 sets only the error flag.
      if ((blueLed & 0x01) == 1)
        blueThermalWarning = true;
      else
        blueThermalWarning = false;

      if ((greenLed & 0x01) == 1)
        greenThermalWarning = true;
      else
        greenThermalWarning = false;

      if ((redLed & 0x01) == 1)
        redThermalWarning = true;
      else
        redThermalWarning = false;

      if ((blueLed & 0x02) == 0x02)
        blueErrorFlag = true;
      else
        blueErrorFlag = false;

      if ((greenLed & 0x02) == 0x02)
        greenErrorFlag = true;
      else
        greenErrorFlag = false;

      if ((redLed & 0x02) == 0x02)
        redErrorFlag = true;
      else
        redErrorFlag = false;

      // The argument order is red, green, blue warnings, then red, green, blue error flags.
      return new TemparatureErrorFlags(redThermalWarning, greenThermalWarning, blueThermalWarning, redErrorFlag, greenErrorFlag, blueErrorFlag);
    }

    /// <summary>
    /// GetFrameRepeatValue(int FrameNumber) - gets number of repeats for frame designated by FrameNumber
    /// </summary>
    /// <param name="FrameNumber"></param>
    /// <returns></returns>
    public UInt16 GetFrameRepeatValue(int FrameNumber)
    {
      TLC59xxCommandStruct commandStruct;
      // A reply that never arrives or carries another command byte yields 0 repeats.
      commandStruct = TLC59xxCommand.RequestFrameRepeatValue(FrameNumber);
      _Device.ExecuteCommand(commandStruct);
      UInt16 result = 0;
      _Device.ReadData(ref result, commandStruct);
      return result;
    }

    /// <summary>
    /// Like the other setters here, this sends one frame and ignores the driver's bool result. A
    /// failed or disconnected write is reported only through the driver's StatusChanged.
    /// </summary>
    public void SetPulseWidth(UInt16 PulseWidth)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetPulseWidth(PulseWidth));
    }

    public void SetXLATPulseWidth(UInt16 XLATPulseWidth)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetXLATPulseWidth(XLATPulseWidth));
    }

    public void SetXLATLocation(UInt16 XLATLocation)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetXLATLocation(XLATLocation));
    }

    public void SetGlobalBrighness(int ColorCode, UInt16 BrightnessValue)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetGlobalBrighness(ColorCode, BrightnessValue));
    }

    public void RunPause(bool Run)
    {
      _Device.ExecuteCommand(TLC59xxCommand.RunPause(Run));
    }

    public void SetDirection(bool ForwardDirection)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetDirection(ForwardDirection));
    }
    public void StepFrame()
    {
      _Device.ExecuteCommand(TLC59xxCommand.StepFrame());
    }

    public UInt16 GetFirmwareVersion()
    {
      TLC59xxCommandStruct commandStruct;
      commandStruct = TLC59xxCommand.RequestFirmwareVersion();
      _Device.ExecuteCommand(commandStruct);
      UInt16 result = 0;
      _Device.ReadData(ref result, commandStruct);
      return result;
    }

    public TLCBoard GetBoardName()
    {
      TLC59xxCommandStruct commandStruct;
      // The IC code is read first; the firmware version and build are then read in two more round
      // trips.
      commandStruct = TLC59xxCommand.RequestIC();
      _Device.ExecuteCommand(commandStruct);
      UInt16 result = 0;
      _Device.ReadData(ref result, commandStruct);
      String boardName;
      // With firmware 1 build 9, a reply of 1 means TLC5943 and any other reply means Unknown.
      // Other firmware reports the digits after TLC59, e.g. 44 gives "TLC5944".
      if ((GetFirmwareVersion() == 1) && (GetFirmwareBuildVersion() == 9))
      {
        if (result == 1)
        {
          boardName = "TLC5943";
        }
        else
        {
          boardName = "Unknown";
        }
      }
      else
      {
        boardName = "TLC59" + result.ToString();
      }
			_boardName = TLCBoard.Unknown;
      // Only 5941, 5943, 5944 and 5946 are recognised. Any other string, including "TLC590" from a
      // missing reply, becomes Unknown, and the result is stored for ChangeLEDColor.
      switch (boardName.ToUpper())
      {
        case "TLC5944":
          _boardName = TLCBoard.TLC5944;
          break;
        case "TLC5943":
          _boardName = TLCBoard.TLC5943;
          break;
        case "TLC5941":
          _boardName = TLCBoard.TLC5941;
          break;
				case "TLC5946":
					_boardName = TLCBoard.TLC5946;
					break;
				default:
          _boardName = TLCBoard.Unknown;
          break;
      }
      return _boardName;
    }

    public UInt16 GetFirmwareBuildVersion()
    {
      TLC59xxCommandStruct commandStruct;
      commandStruct = TLC59xxCommand.RequestFirmwareBuild();
      _Device.ExecuteCommand(commandStruct);
      UInt16 result = 0;
      _Device.ReadData(ref result, commandStruct);
      return result;
    }

    public bool IsForwardDirection()
    {
      TLC59xxCommandStruct commandStruct;
      commandStruct = TLC59xxCommand.RequestDirection();
      _Device.ExecuteCommand(commandStruct);
      UInt16 result = 0;
      _Device.ReadData(ref result, commandStruct);
      // Any nonzero reply means forward; a missing reply reads as 0 and so as reverse.
      if(result>0)
        return true;
      else
        return false;
    }
    
    public bool IsRunMode()
    {
      TLC59xxCommandStruct commandStruct;
      commandStruct = TLC59xxCommand.RequestRunPauseMode();
      _Device.ExecuteCommand(commandStruct);
      UInt16 result = 0;
      _Device.ReadData(ref result, commandStruct);
      // The sense is the opposite of IsForwardDirection: a nonzero reply means paused, and 0,
      // including a missing reply, means running.
      if (result > 0)
        return false;
      else
        return true;
    }

    public void SetAutoRepeatMode(bool AutoRepeat)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetAutoRepeatMode(AutoRepeat));
    }

    public void ReserDSP()
    {
      _Device.ExecuteCommand(TLC59xxCommand.ReserDSP());
    }

    public void SetDSPRowSwitchingMode(TLC5944RowSwitchingMode _RowSwitchingMode)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetDSPRowSwitchingMode(_RowSwitchingMode));
    }

    public void SetAntiGhostingMode(bool isAntiGhostingOn)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetAntiGhostingMode(isAntiGhostingOn));
    }

    public void RowSwitchingPulseLocation(UInt16 pulseLocation)
    {
      _Device.ExecuteCommand(TLC59xxCommand.RowSwitchingPulseLocation(pulseLocation));
    }

    public void SetDotErrorCorrection(byte DotErrorCorrectionValue, byte LEDNumber, ColorCode _colorCode)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetDotErrorCorrection(DotErrorCorrectionValue, LEDNumber, _colorCode));
    }

    /// <summary>
    /// Returns 0 when no matching reply arrives, which cannot be told apart from a stored value of
    /// 0.
    /// </summary>
    public UInt16 RequestDotErrorCorrection(byte LEDNumber, int ColorCode)
    {
      TLC59xxCommandStruct commandStruct;
      commandStruct = TLC59xxCommand.RequestDotErrorCorrection(LEDNumber, ColorCode);
      _Device.ExecuteCommand(commandStruct);
      UInt16 result = 0;
      _Device.ReadData(ref result, commandStruct);
      return result;
    }

    public void SetLEDIntensitiesForRedRow(UInt16 LEDIntensitiesForRedRowValue, byte LEDNumber, int ColorCode)
    {
      _Device.ExecuteCommand(TLC59xxCommand.SetLEDIntensitiesForRedRow(LEDIntensitiesForRedRowValue, LEDNumber, ColorCode));
    }

    public UInt16 RequestLEDIntensitiesForRedRow(byte LEDNumber, int ColorCode)
    {
      TLC59xxCommandStruct commandStruct;
      commandStruct = TLC59xxCommand.RequestLEDIntensitiesForRedRow(LEDNumber, ColorCode);
      _Device.ExecuteCommand(commandStruct);
      UInt16 result = 0;
      _Device.ReadData(ref result, commandStruct);
      return result;
    }

    #endregion // Public Methods
  }
}
