/*
 * Checks IPAddressBox through its four Byte text boxes: how Address fills them, how typed keys
 * move between them, when edits commit to Address and raise IPAddressChanged, and how IsEnabled
 * changes the border colours. The helpers drive focus and keys through FocusManager and Keyboard
 * and drain the queued focus events, so focus handlers run before the next step.
 */
namespace NationalInstruments.WIF.Utils.Tests
{
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Xunit;

    public class IPAddressBoxTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts from a fresh box.
        /// </summary>
        private readonly IPAddressBox box = new IPAddressBox();

        [Fact]
        public void AddressFillsTheBoxesOnlyWithFourParts()
        {
            box.Address = "192.168.1.20";
            Assert.Equal("192 168 1 20", Texts());
            IPAddressBox.SetAddress(box, "10.0.0.1");
            // A three-part address is kept as Address but leaves the boxes showing the last
            // four-part one, and null below does the same.
            box.Address = "10.0.0";
            Assert.Equal("10.0.0", IPAddressBox.GetAddress(box));
            Assert.Equal("10 0 0 1", Texts());
            box.Address = null;
            Assert.Equal("10 0 0 1", Texts());
        }

        [Fact]
        public void KeysFillTheBoxesAndMoveOnAtDotsAndThirdDigits()
        {
            Enter("Byte1");
            // Each character pairs with the key at its index. The 'a' is expected to be refused
            // and both '.' keys to move on, so the skipped Byte2 shows 0. The third digit of 255
            // should jump to Byte4, and the last '.' should keep focus there.
            Press("1a2..2557.", Key.D1, Key.A, Key.NumPad2, Key.Unknown, Key.Decimal, Key.D2, Key.D5, Key.D5, Key.D7, Key.Unknown);
            Assert.Equal("12 0 255 7", Texts());
            Assert.Same(Box("Byte4"), FocusManager.GetFocusedElement());
        }

        [Fact]
        public void LeavingABoxCommitsTheTrimmedBoxesAndTextChangesAreNoticed()
        {
            int changes = 0;
            box.IPAddressChanged += (sender, e) => changes++;
            Box("Byte1").Text = " 7";
            Enter("Byte4");
            Press("9", Key.D9);
            // One change comes from setting Byte1's text and one from typing 9.
            Assert.Equal(2, changes);
            Enter("Byte1");
            Assert.Equal("7.0.0.9", box.Address);
        }

        [Fact]
        public void DisablingGreysTheBordersAndEnablingRestoresThem()
        {
            box.IsEnabled = false;
            AssertBorders(Color.FromArgb(255, 165, 162, 165), Color.FromArgb(255, 255, 251, 255));
            box.IsEnabled = true;
            AssertBorders(Colors.Black, Colors.Transparent);
        }

        private TextBox Box(string name)
        {
            return (TextBox)box.FindName(name);
        }

        private string Texts()
        {
            return string.Join(" ", new[] { "Byte1", "Byte2", "Byte3", "Byte4" }.Select(name => Box(name).Text));
        }

        private void Enter(string name)
        {
            Box(name).Focus();
            FocusManager.RaiseQueuedEvents();
        }

        private static void Press(string characters, params Key[] keys)
        {
            for (int i = 0; i < keys.Length; i++)
            {
                Keyboard.Press(keys[i], characters[i]);
            }
        }

        private void AssertBorders(Color border, Color background)
        {
            foreach (string name in new[] { "Border1", "Border2", "Border3" })
            {
                Border element = (Border)box.FindName(name);
                Assert.Equal(border, ((SolidColorBrush)element.BorderBrush).Color);
                Assert.Equal(background, ((SolidColorBrush)element.Background).Color);
            }
        }
    }
}
