/*
 * Each member's numeric value is the per-channel bit count that Color scales by.
 */
namespace EVTARIX.ProFramework.Drawing
{
    public enum ColorDepth
    {
        FourBit = 4,
        SixBit = 6,
        EightBit = 8,
        TwelveBit = 12,
        SixteenBit = 16,
        TwentyBit = 20,
        TwentyFour = 24
    }
}
