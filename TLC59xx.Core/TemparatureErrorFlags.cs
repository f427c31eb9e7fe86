using System;

namespace TLC59xx.Core
{
    /// <summary>
    /// TEF indicates that 10-bit thermal flag (TEF) indicates an over-temperature condition.  
    /// The first eight bits in the temperature reference register form the threshold temperature, TTEF. 
    /// This bit is asserted high when the junction temperature exceeds the value of the measured temperature reference. 
    /// Control is possible after eight PWM periods have elapsed or when/if the temperature drops below threshold. 
    /// The TEF bit is also sent out on the SDTO pin during read-back and error detection mode. Resetting the chip, initiating an IREF; setting the grayscale bits to 4095 or writing just the last bit of the temperature reference register to ‘0’ clears the TEF bit.
    /// 
    /// PTW indicates that the 10-bit thermal flag (PTW) indicates that a precautionary warning temperature has been reached. 
    /// The last two bits in the temperature reference register form the threshold temperature. Control is possible when the junction 
    /// temperature drops below threshold. 
    /// The PTW bit is also sent out on the SDTO pin during read-back and error detection mode. Resetting the chip, initiating an IREF; 
    /// setting the grayscale bits to 4095 or writing just the last bit of the temperature reference register to ‘0’ clears the PTWbit.
    /// </summary>
    public class TemparatureErrorFlags
    {
        /// <summary>
        /// Warning flags, one per color channel; fixed at construction, since the class exposes
        /// only getters.
        /// </summary>
        private bool _RedPTW, _GreenPTW, _BluePTW;
        /// <summary>
        /// Error flags, one per color channel; also read-only after construction.
        /// </summary>
        private bool _RedTEF, _GreenTEF, _BlueTEF;
        /// <summary>
        /// Argument order is red, green, blue warnings and then red, green, blue errors, so
        /// swapping positional arguments silently moves a flag to another channel.
        /// </summary>
        public TemparatureErrorFlags(bool RedPTW, bool GreenPTW, bool BluePTW, bool RedTEF, bool GreenTEF, bool BlueTEF)
        {
            
            _RedPTW = RedPTW;
            // Assigned blue before green; the order has no effect, because each field takes only
            // its own parameter.
            _BluePTW = BluePTW;
            _GreenPTW = GreenPTW;
            _RedTEF = RedTEF;
            _GreenTEF = GreenTEF;
            _BlueTEF = BlueTEF;
        }
        /// <summary>
        /// True if Temp error flag for RED is set
        /// </summary>
        public Boolean IsRedTEFSet { get { return _RedTEF; } }
        /// <summary>
        /// True if Temp error flag for Green is set
        /// </summary>
        public Boolean IsGreenTEFSet { get { return _GreenTEF; } }
        /// <summary>
        /// True if Temp error flag for Blue is set
        /// </summary>
        public Boolean IsBlueTEFSet { get { return _BlueTEF; } }
        /// <summary>
        ///  True if Temp Warning error flag for RED is set
        /// </summary>
        public Boolean IsRedPTWSet { get { return _RedPTW; } }
        /// <summary>
        /// True if Temp Warning error flag for Green is set
        /// </summary>
        public Boolean IsGreenPTWSet { get { return _GreenPTW; } }
        /// <summary>
        /// True if Temp Warning error flag for Blue is set
        /// </summary>
        public Boolean IsBluePTWSet { get { return _BluePTW; } }
    }
}
