/*
 * Tests a LedFrame of four Leds in the ways a user or a caller drives it: clicks, the frame's
 * check box, colour and status setting, rotating and shifting, layout after a size or count
 * change, painting, and the repeat box's key handling. The constructor shows the form and pumps
 * its messages before each test, and Dispose disposes the form. Raise and the other reflection
 * calls run protected or private handlers directly in place of real input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVTARIX.ProFramework.Drawing;
using EVTARIX.ProFramework.Forms.UI.Controls.Led;
using EVTARIX.ProFramework.Forms.UI.Controls.Led.Enumerations;
using Xunit;
using ColorDepth = EVTARIX.ProFramework.Drawing.ColorDepth;

namespace TLC59xx.Tests
{
    /// <summary>
    /// A LedFrame of four Leds on a form shown under Xvfb, as a caller holds it.
    /// </summary>
    public class LedFrameTests : IDisposable
    {
        readonly Form _form = new Form();
        readonly LedFrame _frame = new LedFrame { LedsPerFrame = 4 };

        public LedFrameTests()
        {
            _form.Controls.Add(_frame);
            _form.Show();
            // DoEvents lets the newly shown form handle its pending messages before any test
            // touches the frame.
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// Returns a new full-scale eight-bit red on each read.
        /// </summary>
        static Color Red
        {
            get { return new Color(255, 0, 0, ColorDepth.EightBit); }
        }

        /// <summary>
        /// Raises a protected event method (OnClick, OnMouseDown...) as a user's input does.
        /// </summary>
        internal static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control but invoked on the given control, so virtual
            // dispatch runs that control's own override.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        [Fact]
        public void ClickOnALedRaisesBeforeLedClickedThenSelectsIt()
        {
            var events = new List<string>();
            Led led = _frame[2];
            // The handler sees the clicked Led still unselected, which shows that BeforeLedClicked
            // is raised before the toggle.
            _frame.LedFrameBeforeLedClicked += (sender, clicked, e) => events.Add("before " + (clicked == led) + " " + clicked.Selected);
            led.LedSelectionChanged += (sender, e) => events.Add("changed " + led.Selected);

            Raise(led, "OnClick", EventArgs.Empty);

            Assert.Equal(new[] { "before True False", "changed True" }, events);
            Assert.Equal(new[] { led }, _frame.SelectedLeds);
            // A second click toggles the same Led off again.
            Raise(led, "OnClick", EventArgs.Empty);
            Assert.Empty(_frame.SelectedLeds);
        }

        [Fact]
        public void LedColorColoursOnlyTheSelectedLedsAndSetColorAllColoursEvery()
        {
            _frame[1].Selected = true;

            // Only Led 1 is selected, so only its red becomes 255.
            _frame.LedColor = Red;

            Assert.Equal(new[] { 0, 255, 0, 0 }, _frame.Leds.Select(l => l.LedColor.Red));
            // SetColorAll ignores the selection and colours every Led.
            _frame.SetColorAll(Red);
            Assert.All(_frame.Leds, l => Assert.Equal(255, l.LedColor.Red));
        }

        [Fact]
        public void FrameBoxSelectsAndClearsAllAndFollowsTheLeds()
        {
            int changes = 0;
            _frame.LedFrameSelectionChanged += (sender, e) => changes++;

            _frame.Selected = true;
            Assert.All(_frame.Leds, l => Assert.True(l.Selected));
            Assert.Equal(_frame.Leds, _frame.SelectedLeds);

            // Clearing one Led unticks the box but keeps the others selected.
            _frame[0].Selected = false;
            Assert.False(_frame.Selected);
            Assert.Equal(3, _frame.SelectedLeds.Length);
            // Selecting the last one ticks it again.
            _frame[0].Selected = true;
            Assert.True(_frame.Selected);

            _frame.Selected = false;
            Assert.Empty(_frame.SelectedLeds);
            Assert.All(_frame.Leds, l => Assert.False(l.Selected));
            // Across the two box changes and the two single-Led changes, LedFrameSelectionChanged
            // is raised twice.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void RotateAndShiftMoveLedsAndKeepStatusWithTheSlot()
        {
            Led[] before = _frame.Leds;
            before[3].LedColor = Red;
            _frame.SetLedStatus(0, new LedStatus(Status.FAULT, Status.GOOD, Status.GOOD));

            // RotateRight moves the last Led to the front and places it just after the check box.
            Led[] rotated = _frame.RotateRight();
            Assert.Equal(new[] { before[3], before[0], before[1], before[2] }, rotated);
            Assert.Equal(_frame.chkBoxSelectFrame.Width, rotated[0].Left);
            // The FAULT status set on slot 0 stays with slot 0, so it is now on the Led that moved
            // there.
            Assert.Equal(new[] { Status.FAULT, Status.GOOD }, new[] { rotated[0].Status.Red, rotated[1].Status.Red });

            // The red Led leaves at the left and comes back black at the right.
            Led[] shifted = _frame.ShiftLeft();
            // The same four Led objects end in their starting order, so the Led that leaves is
            // reused at the other end rather than replaced by a new one.
            Assert.Equal(before, shifted);
            Assert.Equal(0, shifted[3].LedColor.Red);
            Assert.Equal(ColorDepth.EightBit, shifted[3].LedColor.ColorDepth);
            Assert.Equal(Status.FAULT, shifted[0].Status.Red);
        }

        [Fact]
        public void LedsPerFrameAndLedSizeLayTheLedsOutAfterTheCheckBox()
        {
            _frame.LedSize = LedSize.Large;
            _frame.LedsPerFrame = 6;

            Assert.Equal(6, _frame.Leds.Length);
            // Worked numbers: Large Leds are 20 pixels wide, so Led i starts at the check box's
            // width plus 20 × i; for example, Led 2 starts 40 pixels after the box.
            Assert.Equal(Enumerable.Range(0, 6).Select(i => _frame.chkBoxSelectFrame.Width + i * 20), _frame.Leds.Select(l => l.Left));
            Assert.All(_frame.Leds, l => Assert.Equal(20, l.Height));
            Assert.Equal(20, _frame.Height);

            _frame[5].Selected = true;
            // Shrinking to two Leds removes Led 5, and its selection goes with it.
            _frame.LedsPerFrame = 2;
            Assert.Equal(2, _frame.Leds.Length);
            Assert.Empty(_frame.SelectedLeds);
            Assert.Equal(4, _frame.Controls.Count);
        }

        /// <summary>
        /// Renders the Led to a bitmap and samples the centre pixel, which lies inside the filled
        /// circle and away from the ring.
        /// </summary>
        static System.Drawing.Color Centre(Led led)
        {
            using (var bitmap = new System.Drawing.Bitmap(led.Width, led.Height))
            {
                led.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, led.Width, led.Height));
                return bitmap.GetPixel(led.Width / 2, led.Height / 2);
            }
        }

        [Fact]
        public void LedsPaintTheirColourOrInStatusModeGreenWhenAllGoodAndRedOtherwise()
        {
            _frame[0].LedColor = Red;
            _frame.SetLedStatus(1, new LedStatus(Status.GOOD, Status.FAULT, Status.GOOD));
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Centre(_frame[0]).ToArgb());

            // In Status mode Led 0, with all channels GOOD, paints Lime, while Led 1, with a FAULT
            // channel, paints Red, whatever their colours are.
            _frame.DisplayMode = DisplayMode.Status;

            Assert.Equal(System.Drawing.Color.Lime.ToArgb(), Centre(_frame[0]).ToArgb());
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Centre(_frame[1]).ToArgb());
        }

        [Fact]
        public void RepeatInRangeRaisesRepeatChangedAndEnterRaisesEnterKeyPressed()
        {
            var events = new List<string>();
            _frame.LedFrameRepeatChanged += (sender, e) => events.Add("changed");
            _frame.LedFrame_Repeat_EnterKeyPressed += (sender, e) => events.Add("enter");
            _frame.MinRepeatValue = 1;
            _frame.MaxRepeatValue = 10;

            _frame.Repeat = 7;
            // The KeyUp handler is private, so it is called by name with Return, as an Enter press
            // would call it.
            typeof(LedFrame).GetMethod("txtRepeat_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(_frame, new object[] { _frame.txtRepeat, new KeyEventArgs(Keys.Return) });

            Assert.Equal(new[] { "changed", "enter" }, events);
            // The frame passes its maximum on to the repeat box.
            Assert.Equal(10, _frame.txtRepeat.MaxRepeatValue);
            var letter = new KeyPressEventArgs('x');
            // A letter comes back marked handled, so the box drops it.
            typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_frame.txtRepeat, new object[] { letter });
            Assert.True(letter.Handled);
        }

        [Fact]
        public void RepeatAboveTheMaximumShowsAMessageAndRestoresTheLastValue()
        {
            _frame.MinRepeatValue = 0;
            _frame.MaxRepeatValue = 100;
            _frame.Repeat = 15;
            // A key down before the text changes and a key up after it, as typing 0 after 15 would
            // produce.
            Raise(_frame.txtRepeat, "OnKeyDown", new KeyEventArgs(Keys.D0));
            _frame.txtRepeat.Text = "150";
            string caption = null;
            // The message box blocks inside the key up call. This WinForms timer still ticks in
            // the box's message loop, finds the extra visible form, records its caption and closes
            // it.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != _form && f.Visible);
                if (message != null)
                {
                    timer.Stop();
                    caption = message.Text;
                    message.Close();
                }
            };
            timer.Start();

            Raise(_frame.txtRepeat, "OnKeyUp", new KeyEventArgs(Keys.D0));

            timer.Dispose();
            Assert.Equal("Led Panel", caption);
            // Once the message is closed, the box shows the last accepted value, 15, again instead
            // of 150.
            Assert.Equal("15", _frame.txtRepeat.Text);
        }
    }
}
