/*
 * Builds the command records that the driver interface sends. Each method fills a new
 * TLC59xxCommandStruct with a command code and two data words, and packs frame, LED and color
 * numbers into Data1 where one command needs several of them. Codes from 0x80 up ask for data
 * back; the lower codes set state or trigger an action. The methods that return arrays hold three
 * records for a full RGB write or read, or one record otherwise, and suit ExecuteCommands; the
 * single-record methods suit ExecuteCommand or ReadData. Each call puts a fresh instance in the
 * shared static fields before returning it, so a later call replaces them rather than altering an
 * earlier result.
 */
using System.Management;
using System.IO.Ports;

namespace TLC59xx.Core
{
    public static class TLC59xxCommand
    {
        /// <summary>
        /// Holds the record most recently built by any method. Each method assigns a new instance
        /// to it first, so no state carries over from one call to the next.
        /// </summary>
        private static TLC59xxCommandStruct _TLC59xxCommandStruct;
        /// <summary>
        /// Holds the array most recently returned by SetLEDColor, SetRowBIntensity, AntiGhosting or
        /// ReadLEDColor; each of these allocates a new array.
        /// </summary>
        private static TLC59xxCommandStruct[] _TLC59xxCommandStructArray;

        /// <summary>
        /// Command 0 drives the DSP LED, and Data1 chooses the action: 2 here, 1 in TurnDSPLEDOn
        /// and 0 in TurnDSPLEDOff.
        /// </summary>
        public static TLC59xxCommandStruct ToggleDSPLED()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0;
            _TLC59xxCommandStruct.Data1 = 0x02;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }


        /// <summary>
        /// Command 0x01 with fixed values in both data words; the method takes no input.
        /// </summary>
        public static TLC59xxCommandStruct LoopBack()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x01;
            _TLC59xxCommandStruct.Data1 = 0xFF34;
            _TLC59xxCommandStruct.Data2 = 0x5678;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct TurnDSPLEDOn()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0;
            _TLC59xxCommandStruct.Data1 = 0x01;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct TurnDSPLEDOff()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0;
            _TLC59xxCommandStruct.Data1 = 0x00;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// The byte frame number is widened into Data1, so only 0 to 255 can be sent;
        /// SetNumberOfFrames works the same way.
        /// </summary>
        public static TLC59xxCommandStruct ClearFrame(byte FrameNumber)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x0A;
            _TLC59xxCommandStruct.Data1 = FrameNumber;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetNumberOfFrames(byte FrameNumber)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x07;
            _TLC59xxCommandStruct.Data1 = FrameNumber;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetPresetPattern(byte PatternNumber)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x05;
            _TLC59xxCommandStruct.Data1 = PatternNumber;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// Forward is sent as 0 and reverse as 1, the same polarity RunPause uses for run and
        /// pause.
        /// </summary>
        public static TLC59xxCommandStruct SetDirection(bool ForwardDirection)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x0B;
            _TLC59xxCommandStruct.Data1 = (ushort)(ForwardDirection ? 0 : 1);
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// This is the only setter here that fills both data words: the frame goes in Data1 and the
        /// full 16-bit repeat count in Data2.
        /// </summary>
        public static TLC59xxCommandStruct SetFrameRepeatValue(byte FrameNumber, ushort NumberOfRepeats)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x09;
            _TLC59xxCommandStruct.Data1 = FrameNumber;
            _TLC59xxCommandStruct.Data2 = NumberOfRepeats;

            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// Produces three 0x08 records that share the frame and LED bits and differ only in the
        /// color field at bit 12 and in Data2.
        /// </summary>
        public static TLC59xxCommandStruct[] SetLEDColor(byte FrameNumber, byte LEDNumber, ushort RedColorNumber, ushort GreenColorNumber, ushort BlueColorNumber)
        {
            _TLC59xxCommandStructArray = new TLC59xxCommandStruct[3];

            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x08;
            // Data1 holds the frame in bits 0 to 6, the LED in bits 7 to 11 and the color code
            // from bit 12. For example, frame 3, LED 5, green gives 3 | 640 | 4096 = 0x1283. A
            // frame above 127 or an LED above 31 would spill into the next field, so callers must
            // stay within those ranges.
            _TLC59xxCommandStruct.Data1 = (ushort)(FrameNumber | (LEDNumber << 7));
            _TLC59xxCommandStruct.Data2 = RedColorNumber;
            _TLC59xxCommandStructArray[0] = _TLC59xxCommandStruct;

            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x08;
            _TLC59xxCommandStruct.Data1 = (ushort)(FrameNumber | (LEDNumber << 7) | (1 << 12));
            _TLC59xxCommandStruct.Data2 = GreenColorNumber;
            // Green (code 1) is stored at index 2 and blue (code 2) at index 1, so the array runs
            // red, blue, green. Sending it in index order sends blue before green.
            _TLC59xxCommandStructArray[2] = _TLC59xxCommandStruct;

            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x08;
            _TLC59xxCommandStruct.Data1 = (ushort)(FrameNumber | (LEDNumber << 7) | (2 << 12));
            _TLC59xxCommandStruct.Data2 = BlueColorNumber;
            _TLC59xxCommandStructArray[1] = _TLC59xxCommandStruct;


            return _TLC59xxCommandStructArray;
        }

        /// <summary>
        /// Command 0x16 carries only the blue value for one LED, wrapped in a one-record array.
        /// </summary>
        public static TLC59xxCommandStruct[] SetRowBIntensity(byte LEDNumber, ushort BlueColor16Bit)
        {
            _TLC59xxCommandStructArray = new TLC59xxCommandStruct[1];

            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x16;
            // LED times 4 plus 2 puts the color code in the low two bits and the LED from bit 2,
            // the same layout SetDotErrorCorrection uses; for example, LED 3 gives 14.
            _TLC59xxCommandStruct.Data1 = (ushort)((LEDNumber * 4) + (int)ColorCode.Blue);
            _TLC59xxCommandStruct.Data2 = BlueColor16Bit;
            _TLC59xxCommandStructArray[0] = _TLC59xxCommandStruct;

            return _TLC59xxCommandStructArray;
        }

        /// <summary>
        /// Wraps the 0x14 record in a one-element array for batch sending; SetAntiGhostingMode
        /// returns the same record on its own.
        /// </summary>
        public static TLC59xxCommandStruct[] AntiGhosting(bool enabled)
        {
            _TLC59xxCommandStructArray = new TLC59xxCommandStruct[1];

            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x14;

            if (enabled)
                _TLC59xxCommandStruct.Data1 = 0;

            else
                _TLC59xxCommandStruct.Data1 = 1;

            _TLC59xxCommandStruct.Data2 = 0;
            _TLC59xxCommandStructArray[0] = _TLC59xxCommandStruct;

            return _TLC59xxCommandStructArray;
        }

        /// <summary>
        /// Command 0x0D with Data1 fixed at 1; the method takes no step count.
        /// </summary>
        public static TLC59xxCommandStruct StepFrame()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x0D;
            _TLC59xxCommandStruct.Data1 = 1;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RunPause(bool Run)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x0C;
            // Run is sent as 0 and pause as 1.
            _TLC59xxCommandStruct.Data1 = (Run) ? (ushort)(0) : (ushort)(1);
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// The byte is passed through unchanged with no range check here, so the caller must supply
        /// a value the device accepts.
        /// </summary>
        public static TLC59xxCommandStruct SetClockFrequency(byte FrequencyEnum)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x0E;
            _TLC59xxCommandStruct.Data1 = FrequencyEnum;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// Builds three 0x80 reads with the same Data1 packing and the same index order as
        /// SetLEDColor (red, blue, green), leaving Data2 zero. RequestLEDColor builds any one of
        /// them on its own.
        /// </summary>
        public static TLC59xxCommandStruct[] ReadLEDColor(byte FrameNumber, byte LEDNumber)
        {
            _TLC59xxCommandStructArray = new TLC59xxCommandStruct[3];

            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x80;
            _TLC59xxCommandStruct.Data1 = (ushort)(FrameNumber | (LEDNumber << 7));
            _TLC59xxCommandStruct.Data2 = 0;
            _TLC59xxCommandStructArray[0] = _TLC59xxCommandStruct;

            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x80;
            _TLC59xxCommandStruct.Data1 = (ushort)(FrameNumber | (LEDNumber << 7) | (1 << 12));
            _TLC59xxCommandStruct.Data2 = 0;
            _TLC59xxCommandStructArray[2] = _TLC59xxCommandStruct;

            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x80;
            _TLC59xxCommandStruct.Data1 = (ushort)(FrameNumber | (LEDNumber << 7) | (2 << 12));
            _TLC59xxCommandStruct.Data2 = 0;
            _TLC59xxCommandStructArray[1] = _TLC59xxCommandStruct;

            return _TLC59xxCommandStructArray;
        }

        public static TLC59xxCommandStruct RequestLEDColor(byte FrameNumber, byte LEDNumber, int ColorCode)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x80;
            // ColorCode should be a ColorCode value (0 to 2) cast to int. The ushort cast drops
            // any bits above bit 15. For example, color 1 for frame 0, LED 0 gives 0x1000.
            _TLC59xxCommandStruct.Data1 = (ushort)(FrameNumber | (LEDNumber << 7) | (ColorCode << 12));
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// The requests that take no parameter (0x82, 0x84, 0x85, 0x87, 0x88 and 0x89) send zero in
        /// both data words; only their command codes differ.
        /// </summary>
        public static TLC59xxCommandStruct RequestFrameNumber()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x82;
            _TLC59xxCommandStruct.Data1 = 0x00;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RequestLEDStatus(int ColorCode, int StatusType)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x86;
            // StatusType plus three times the color gives a distinct value for each pair only if
            // StatusType is 0, 1 or 2. For example, blue (2) with status 1 gives 7.
            _TLC59xxCommandStruct.Data1 = (ushort)((StatusType) + (ColorCode * 3));
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }


        /// <summary>
        /// Builds the same 0x86 record as RequestLEDStatus for the same arguments.
        /// </summary>
        public static TLC59xxCommandStruct RequestChipStatus(int ColorCode, int StatusType)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x86;
            _TLC59xxCommandStruct.Data1 = (ushort)((StatusType) + (ColorCode * 3));
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RequestFirmwareVersion()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x85;
            _TLC59xxCommandStruct.Data1 = 0x00;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RequestFirmwareBuild()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x89;
            _TLC59xxCommandStruct.Data1 = 0x00;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RequestFrameRepeatValue(int FrameNumber)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x83;
            // The int frame number is cast to ushort, so values outside 0 to 65535 wrap.
            _TLC59xxCommandStruct.Data1 = (ushort)(FrameNumber);
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// Command 0x0F passes one 16-bit value through Data1; SetXLATPulseWidth (0x10) and
        /// SetXLATLocation (0x11) have the same shape.
        /// </summary>
        public static TLC59xxCommandStruct SetPulseWidth(ushort PulseWidth)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x0F;
            _TLC59xxCommandStruct.Data1 = PulseWidth;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetXLATPulseWidth(ushort XLATPulseWidth)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x10;
            _TLC59xxCommandStruct.Data1 = XLATPulseWidth;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetXLATLocation(ushort XLATLocation)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x11;
            _TLC59xxCommandStruct.Data1 = XLATLocation;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetGlobalBrighness(int ColorCode, ushort BrightnessValue)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x06;
            // The color code goes into Data1 on its own, without the shift the LED commands use,
            // and the brightness goes into Data2.
            _TLC59xxCommandStruct.Data1 = (ushort)(ColorCode);
            _TLC59xxCommandStruct.Data2 = BrightnessValue;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RequestIC()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x84;
            _TLC59xxCommandStruct.Data1 = 0x00;
            _TLC59xxCommandStruct.Data2 = 0;

            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RequestDirection()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x87;
            _TLC59xxCommandStruct.Data1 = 0x00;
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RequestRunPauseMode()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x88;
            _TLC59xxCommandStruct.Data1 = 0x00;
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetAutoRepeatMode(bool AutoRepeat)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x12;
            // Unlike the direction, run and anti-ghosting flags, true is sent as 1 here.
            _TLC59xxCommandStruct.Data1 = (ushort)(AutoRepeat ? 1 : 0);
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// Command 0x03 with both data words zero.
        /// </summary>
        public static TLC59xxCommandStruct ReserDSP()
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x03;
            _TLC59xxCommandStruct.Data1 = 0;
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetDSPRowSwitchingMode(TLC5944RowSwitchingMode _RowSwitchingMode)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x13;
            // The enum value (0 to 4) becomes Data1 directly, so renumbering
            // TLC5944RowSwitchingMode changes what is sent.
            _TLC59xxCommandStruct.Data1 = (ushort)_RowSwitchingMode;
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetAntiGhostingMode(bool isAntiGhostingOn)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            // Sends 0 for on and 1 for off in the anti-ghosting command, as AntiGhosting does.
            _TLC59xxCommandStruct.Command = 0x14;
            _TLC59xxCommandStruct.Data1 = (isAntiGhostingOn ? (ushort)0x00 : (ushort)0x01);
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct RowSwitchingPulseLocation(ushort value)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x17;
            // Command 0x17 passes the value through Data1 unchanged.
            _TLC59xxCommandStruct.Data1 = value;
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }

        public static TLC59xxCommandStruct SetDotErrorCorrection(byte DotErrorCorrectionValue, byte LEDNumber, ColorCode _color)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x15;
            // The color sits in bits 0 and 1 and the LED starts at bit 2. For example, LED 10,
            // green gives 1 | 40 = 41. The byte value fills Data2, which keeps it within 0 to 255.
            _TLC59xxCommandStruct.Data1 = (ushort)(0x00 | (ushort)_color | (LEDNumber << 2));
            _TLC59xxCommandStruct.Data2 = DotErrorCorrectionValue;
            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// Read counterpart of SetDotErrorCorrection, using code 0x8A and the same Data1 packing.
        /// </summary>
        public static TLC59xxCommandStruct RequestDotErrorCorrection(byte LEDNumber, int ColorCode)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x8A;
            _TLC59xxCommandStruct.Data1 = (ushort)(ColorCode | (LEDNumber << 2));
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// Emits the same command 0x15 and Data1 packing as SetDotErrorCorrection, but takes the
        /// color as an int and a full 16-bit value for Data2.
        /// </summary>
        public static TLC59xxCommandStruct SetLEDIntensitiesForRedRow(ushort LEDIntensitiesForRedRowValue, byte LEDNumber, int ColorCode)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x15;
            _TLC59xxCommandStruct.Data1 = (ushort)(ColorCode | (LEDNumber << 2));
            _TLC59xxCommandStruct.Data2 = LEDIntensitiesForRedRowValue;
            return _TLC59xxCommandStruct;
        }

        /// <summary>
        /// Read command 0x8A, as for the dot correction that shares 0x15's Data1 layout.
        /// </summary>
        public static TLC59xxCommandStruct RequestLEDIntensitiesForRedRow(byte LEDNumber, int ColorCode)
        {
            _TLC59xxCommandStruct = new TLC59xxCommandStruct();
            _TLC59xxCommandStruct.Command = 0x8A;
            _TLC59xxCommandStruct.Data1 = (ushort)(ColorCode | (LEDNumber << 2));
            _TLC59xxCommandStruct.Data2 = 0;
            return _TLC59xxCommandStruct;
        }
    }

    /// <summary>
    /// Red is 0, green 1 and blue 2, so each code fits in two bits. The LED-packed commands depend
    /// on this when they shift the LED left by 2 or the color left by 12.
    /// </summary>
    public enum ColorCode
    {
        Red = 0,
        Blue = 0x02,
        Green = 0x01
    }
}
