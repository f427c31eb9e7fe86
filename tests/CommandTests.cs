/*
 * Checks that each command builder produces the expected command byte and two data words, and that
 * the command struct compares and prints by all three fields.
 */
using TLC59xx.Core;
using Xunit;

namespace TLC59xx.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Builds the struct the builders are expected to return, so equality covers all three
        /// fields at once.
        /// </summary>
        static TLC59xxCommandStruct Message(byte command, ushort data1, ushort data2)
        {
            return new TLC59xxCommandStruct { Command = command, Data1 = data1, Data2 = data2 };
        }

        [Fact]
        public void BuildersEncodeTheirFlagsAndValues()
        {
            Assert.Equal(Message(0x09, 3, 500), TLC59xxCommand.SetFrameRepeatValue(3, 500));
            // Forward, run and anti-ghosting on are sent as 0; auto repeat on as 1.
            Assert.Equal(Message(0x0B, 0, 0), TLC59xxCommand.SetDirection(true));
            Assert.Equal(Message(0x0C, 1, 0), TLC59xxCommand.RunPause(false));
            Assert.Equal(Message(0x14, 1, 0), TLC59xxCommand.AntiGhosting(false)[0]);
            Assert.Equal(Message(0x14, 0, 0), TLC59xxCommand.SetAntiGhostingMode(true));
            Assert.Equal(Message(0x12, 1, 0), TLC59xxCommand.SetAutoRepeatMode(true));
            Assert.Equal(Message(0x86, 7, 0), TLC59xxCommand.RequestLEDStatus(2, 1));
            Assert.Equal(Message(0x15, 22, 9), TLC59xxCommand.SetDotErrorCorrection(9, 5, ColorCode.Blue));
            Assert.Equal(Message(0x16, 14, 0xFFF0), TLC59xxCommand.SetRowBIntensity(3, 0xFFF0)[0]);
        }

        [Fact]
        public void SetLEDColorPacksFrameLedAndColourAndSendsColourCodesZeroTwoOne()
        {
            TLC59xxCommandStruct[] messages = TLC59xxCommand.SetLEDColor(3, 5, 100, 200, 300);

            // Worked numbers: 643 is frame 3 plus 5 × 128. Each message then adds its colour code
            // × 4096, so blue (code 2, value 300) gives 8835 and green (code 1, value 200) gives
            // 4739. The messages go out red, blue, green.
            Assert.Equal(new[] { Message(0x08, 643, 100), Message(0x08, 8835, 300), Message(0x08, 4739, 200) }, messages);
            // ReadLEDColor's second message reads the blue channel, using the same packed word
            // with a zero second data word.
            Assert.Equal(Message(0x80, 8835, 0), TLC59xxCommand.ReadLEDColor(3, 5)[1]);
        }

        [Fact]
        public void StructsAreEqualOnlyWhenCommandAndBothDataWordsMatch()
        {
            Assert.True(Message(1, 2, 3) == Message(1, 2, 3));
            Assert.True(Message(1, 2, 3) != Message(1, 2, 4));
            Assert.False(Message(1, 2, 3).Equals(Message(1, 3, 3)));
            // A struct is not equal to a string, even one that matches its ToString text.
            Assert.False(Message(1, 2, 3).Equals("Command=1 Data1=2 Data2=3"));
            Assert.Equal("Command=1 Data1=2 Data2=3", Message(1, 2, 3).ToString());
        }
    }
}
