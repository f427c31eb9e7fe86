/*
 * Checks how TLC59xxManager turns the replies of a RecordingDriver into chip status, board name
 * and frame count, and what it sends back. Each test queues replies in the order the manager reads
 * them, calls one manager method and then inspects the commands in Sent or the reset counter.
 */
using System.Linq;
using TLC59xx.Core;
using Xunit;

namespace TLC59xx.Tests
{
    public class ManagerRuleTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so replies and sent commands never carry over
        /// between tests.
        /// </summary>
        readonly RecordingDriver _driver = new RecordingDriver();
        readonly TLC59xxManager _manager;

        public ManagerRuleTests()
        {
            _manager = new TLC59xxManager(_driver);
        }

        [Fact]
        public void GetChipStatusMapsBitZeroToTheWarningAndBitOneToTheError()
        {
            // Red, green, blue replies: warning only, error only, both.
            _driver.Replies.Enqueue(1);
            _driver.Replies.Enqueue(2);
            _driver.Replies.Enqueue(3);

            TemparatureErrorFlags flags = _manager.GetChipStatus();

            Assert.Equal(new[] { true, false, true }, new[] { flags.IsRedPTWSet, flags.IsGreenPTWSet, flags.IsBluePTWSet });
            Assert.Equal(new[] { false, true, true }, new[] { flags.IsRedTEFSet, flags.IsGreenTEFSet, flags.IsBlueTEFSet });
            // The three status reads go out with Data1 2, 5 and 8 in that order. ReadData ignores
            // the command, so only this list shows which read was asked for.
            Assert.Equal(new ushort[] { 2, 5, 8 }, _driver.Sent.Select(m => m.Data1));
        }

        /// <summary>
        /// Firmware 1 build 9 answers 1 for a TLC5943; other firmware answers the part's suffix.
        /// </summary>
        [Theory]
        [InlineData(new ushort[] { 1, 1, 9 }, TLCBoard.TLC5943, new ushort[] { 1, 3, 2 })]
        [InlineData(new ushort[] { 46, 2, 3 }, TLCBoard.TLC5946, new ushort[] { 16, 48, 32 })]
        public void GetBoardNameSetsTheColourScalingOfTLC5944AndTLC5946(ushort[] replies, TLCBoard board, ushort[] levelsSent)
        {
            foreach (ushort reply in replies)
            {
                _driver.Replies.Enqueue(reply);
            }
            Assert.Equal(board, _manager.GetBoardName());
            // Drops the board-detection commands so only the three colour commands are compared.
            _driver.Sent.Clear();

            _manager.ChangeLEDColor(0, 0, 1, 2, 3);

            // Levels 1, 2, 3 arrive as 1, 3, 2 for a TLC5943 and as 16, 48, 32 for a TLC5946,
            // sixteen times as much.
            Assert.Equal(levelsSent, _driver.Sent.Select(m => m.Data2));
        }

        [Fact]
        public void GetFrameCountReportsAMissingOrZeroCountAsOneFrame()
        {
            // No replies are queued, so every read returns 0; the manager still reports one frame
            // and resets the connection twice.
            Assert.Equal(1, _manager.GetFrameCount());
            Assert.Equal(2, _driver.Resets);
        }
    }
}
