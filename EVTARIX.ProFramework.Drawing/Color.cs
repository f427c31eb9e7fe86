/*
 * Represents a color as integer red, green and blue channels at a ColorDepth whose numeric value
 * is the bit count per channel. Rescaling maps one depth's channel maximum, 2^bits − 1, onto
 * another's, and ToSystemColor maps it onto 255. Instances are immutable, so conversion returns a
 * new Color.
 */
using System;

namespace EVTARIX.ProFramework.Drawing
{
    public class Color
    {
        readonly int _red;
        readonly int _blue;
        readonly int _green;
        readonly ColorDepth _colorDepth;

        /// <summary>
        /// Parameters come in red, blue, green order, so callers must pass blue before green.
        /// </summary>
        public Color(int red, int blue, int green, ColorDepth colorDepth)
        {
            _blue = blue;
            _red = red;
            _green = green;
            _colorDepth = colorDepth;
        }

        /// <summary>
        /// Matches the exact, case-sensitive enum member name; any other string, including null,
        /// falls back to SixteenBit.
        /// </summary>
        public static ColorDepth GetColorDepth(string colorDepth)
        {
            if (colorDepth == ColorDepth.FourBit.ToString())
            {
                return ColorDepth.FourBit;
            }

            if (colorDepth == ColorDepth.SixBit.ToString())
            {
                return ColorDepth.SixBit;
            }

            if (colorDepth == ColorDepth.EightBit.ToString())
            {
                return ColorDepth.EightBit;
            }

            if (colorDepth == ColorDepth.TwelveBit.ToString())
            {
                return ColorDepth.TwelveBit;
            }

            if (colorDepth == ColorDepth.SixteenBit.ToString())
            {
                return ColorDepth.SixteenBit;
            }

            if (colorDepth == ColorDepth.TwentyBit.ToString())
            {
                return ColorDepth.TwentyBit;
            }

            if (colorDepth == ColorDepth.TwentyFour.ToString())
            {
                return ColorDepth.TwentyFour;
            }

            return ColorDepth.SixteenBit;
        }

        public Color ConvertToColorDepth(ColorDepth newDepth)
        {
            // The enum value is the bit count, so the maximum channel value is 2^bits − 1, for
            // example 15 for FourBit.
            var target = Math.Pow(2f, (int)newDepth) - 1;
            var source = Math.Pow(2f, (int)_colorDepth) - 1;
            // source and target are doubles, so the division keeps fractions: red 128 going from
            // EightBit to FourBit gives 128/255*15 ≈ 7.53, which Convert.ToInt32 rounds to 8.
            var newRed = _red / source * target;
            var newGreen = _green / source * target;
            var newBlue = _blue / source * target;
            return new Color(Convert.ToInt32(newRed), Convert.ToInt32(newBlue), Convert.ToInt32(newGreen), newDepth);
        }

        public int Red
        {
            get { return _red; }
        }

        public int Green
        {
            get { return _green; }
        }

        public int Blue
        {
            get { return _blue; }
        }

        public ColorDepth ColorDepth
        {
            get { return _colorDepth; }
        }

        public System.Drawing.Color ToSystemColor()
        {
            // Scales each channel from 0..2^bits−1 onto 0..255, with double division keeping the
            // fractional ratio.
            var target = Math.Pow(2f, (int)_colorDepth) - 1;
            return System.Drawing.Color.FromArgb(Convert.ToInt32((Red/target)*255), Convert.ToInt32((Green/target)*255),
                                                 Convert.ToInt32((Blue/target)*255));
        }
    }
}
