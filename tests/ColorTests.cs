/*
 * Checks how the colour type converts between depths, how it converts to a System.Drawing colour,
 * and how it matches depth names.
 */
using EVTARIX.ProFramework.Drawing;
using Xunit;

namespace TLC59xx.Tests
{
    public class ColorTests
    {
        [Fact]
        public void ConvertToColorDepthRescalesFullScaleToFullScaleAndRounds()
        {
            // Constructor order is red, blue, green.
            Color up = new Color(15, 0, 8, ColorDepth.FourBit).ConvertToColorDepth(ColorDepth.EightBit);
            // Worked numbers: green 8 of 15 becomes 8 × 255 / 15 = 136, and full-scale 15 becomes
            // 255.
            Assert.Equal(new[] { 255, 136, 0 }, new[] { up.Red, up.Green, up.Blue });
            Assert.Equal(ColorDepth.EightBit, up.ColorDepth);

            Color down = new Color(128, 255, 0, ColorDepth.EightBit).ConvertToColorDepth(ColorDepth.FourBit);
            // Red 128 × 15 / 255 is about 7.53, and it comes out as 8, so the result is rounded,
            // not truncated.
            Assert.Equal(new[] { 8, 0, 15 }, new[] { down.Red, down.Green, down.Blue });
        }

        [Fact]
        public void ToSystemColorScalesEachChannelToEightBits()
        {
            System.Drawing.Color color = new Color(4095, 0, 2048, ColorDepth.TwelveBit).ToSystemColor();

            // Green 2048 × 255 / 4095 is about 127.5 and comes out as 128, while full-scale red
            // gives 255.
            Assert.Equal(new[] { 255, 128, 0 }, new int[] { color.R, color.G, color.B });
        }

        [Fact]
        public void GetColorDepthMatchesMemberNamesAndFallsBackToSixteenBit()
        {
            Assert.Equal(ColorDepth.TwelveBit, Color.GetColorDepth("TwelveBit"));
            // Matching is case-sensitive, so a lower-case name falls back to SixteenBit, as null
            // does.
            Assert.Equal(ColorDepth.SixteenBit, Color.GetColorDepth("twelvebit"));
            Assert.Equal(ColorDepth.SixteenBit, Color.GetColorDepth(null));
        }
    }
}
