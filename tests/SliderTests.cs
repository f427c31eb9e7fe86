/*
 * Checks the colour-picker Slider by reading its private bar and pointer controls and feeding
 * mouse events to the bar. Pointer positions and Value follow from the widths at run time, so the
 * expected values are computed from those widths rather than fixed.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using EVTARIX.ProFramework.Forms.UI.Controls.ColorPicker;
using Xunit;

namespace TLC59xx.Tests
{
    public class SliderTests
    {
        static Control Part(Slider slider, string name)
        {
            // Reads a non-public instance field by name; if the field is renamed, GetField returns
            // null and the call fails.
            return (Control)typeof(Slider).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(slider);
        }

        [Fact]
        public void PressAndDragOnTheBarSetThePercentageAndRaiseSliderChanged()
        {
            var slider = new Slider();
            Control bar = Part(slider, "slideBar");
            Control pointer = Part(slider, "slidePointer");
            // The pointer travels from one pixel past the bar's left edge to its width short of
            // the right edge (sizes scale with the screen's font).
            int leftEnd = bar.Left + 1;
            int travel = bar.Width - pointer.Width - 2;
            int changes = 0;
            slider.SliderChanged += (sender, e) => changes++;

            LedFrameTests.Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30, 4, 0));
            Assert.Equal(bar.Left + 30, pointer.Left);
            // A press at x = 30 gives (bar.Left + 30 − leftEnd) × 100 / travel, which is 29 × 100
            // / travel, rounded to one decimal. With a travel of 200 that is 14.5.
            Assert.Equal(Math.Round((bar.Left + 30 - leftEnd) * 100.0 / travel, 1), slider.Value);
            Assert.Equal(1, changes);

            // Moving to the same x leaves the value unchanged, so no second event is raised.
            LedFrameTests.Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 4, 0));
            Assert.Equal(1, changes);
            // x = 500 lies past the right end, so the pointer is clamped and Value reads 100.
            LedFrameTests.Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 500, 4, 0));
            Assert.Equal(100, slider.Value);
            Assert.Equal(2, changes);

            LedFrameTests.Raise(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 500, 4, 0));
            // After the button is released, moves no longer change the value.
            LedFrameTests.Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 0, 4, 0));
            Assert.Equal(100, slider.Value);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void SettingValueMovesThePointerWithoutRaisingSliderChanged()
        {
            var slider = new Slider();
            int changes = 0;
            slider.SliderChanged += (sender, e) => changes++;

            slider.Value = 50;

            Control bar = Part(slider, "slideBar");
            int travel = bar.Width - Part(slider, "slidePointer").Width - 2;
            // At 50 percent the pointer sits half the travel past the left end, rounded down by
            // integer division. Setting Value in code raises no SliderChanged.
            Assert.Equal(bar.Left + 1 + travel / 2, Part(slider, "slidePointer").Left);
            Assert.Equal(50, slider.Value);
            Assert.Equal(0, changes);
        }
    }
}
