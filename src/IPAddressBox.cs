/*
 * Edits a dotted four-part address in a WPF user control made of four text boxes, one per part.
 * The Address dependency property holds the value. Setting it splits the string on dots into the
 * boxes, and leaving any box joins the trimmed box texts back into Address. Key handlers let only
 * digits and navigation keys through. In the first three boxes a Decimal or Unknown key, or
 * reaching three characters, moves focus to the next box, and every text change in any box raises
 * IPAddressChanged.
 */
namespace NationalInstruments.WIF.Utils
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Text.RegularExpressions;

    public partial class IPAddressBox : UserControl
    {


        public static readonly DependencyProperty AddressProperty =
            DependencyProperty.RegisterAttached
            (
            "Address", 
            typeof(string), 
            typeof(IPAddressBox), 
            new PropertyMetadata("0.0.0.0", OnAddressChanged)
            );

        public static void SetAddress(UIElement element, string value)
        {
            element.SetValue(AddressProperty, value);
        }

        public static string GetAddress(UIElement element)
        {
            return (string)element.GetValue(AddressProperty);
        }

        private static void OnAddressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IPAddressBox addressBox = d as IPAddressBox;
            // Attached values set on elements other than an IPAddressBox are stored but have no
            // effect here.
            if (addressBox != null)
            {
                addressBox.PadIPAddress((string)e.NewValue);
            }
        }

        public delegate void IPAddressChangedHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Raised after each TextChanged of any box, including text written by PadIPAddress, with
        /// this control as sender and the TextChangedEventArgs passed through.
        /// </summary>
        public event IPAddressChangedHandler IPAddressChanged;

        public string Address
        {
            get 
            {
                return (string)GetValue(AddressProperty); 
            }
            set 
            {
                SetValue(AddressProperty, value); 
            }
        }

        Key[] navigationKeyCodes = 
        {
            Key.Tab,    // Tab
            Key.Back,   // Backspace
            Key.Delete, // Delete
            Key.Home,   // Home
            Key.End,    // End
            Key.Left,   // Left
            Key.Right   // Right
        };

        Key[] contentKeyCodes =
        {
            Key.D0,
            Key.D1,
            Key.D2,
            Key.D3,
            Key.D4,
            Key.D5,
            Key.D6,
            Key.D7,
            Key.D8,
            Key.D9,
            Key.NumPad0,
            Key.NumPad1,
            Key.NumPad2,
            Key.NumPad3,
            Key.NumPad4,
            Key.NumPad5,
            Key.NumPad6,
            Key.NumPad7,
            Key.NumPad8,
            Key.NumPad9
        };

        /// <summary>
        /// Navigation keys followed by digit keys, filled in the constructor, and the whitelist
        /// HandleKey checks.
        /// </summary>
        Key[] allowedKeyCodes;

        public IPAddressBox()
        {
            // Required to initialize variables
            InitializeComponent();
            allowedKeyCodes = new Key[navigationKeyCodes.Length + contentKeyCodes.Length];
            navigationKeyCodes.CopyTo(allowedKeyCodes, 0);
            contentKeyCodes.CopyTo(allowedKeyCodes, navigationKeyCodes.Length);
        }

        private void HandleKey(TextBox sender, KeyEventArgs e)
        {
            // A key not in the whitelist is marked handled, so the TextBox never gets it. This
            // also blocks the main-keyboard period, because OemPeriod is not listed.
            if (!allowedKeyCodes.Contains(e.Key))
            {
                e.Handled = true;
            }
        }

        private void Byte1_KeyDown(object sender, KeyEventArgs e)
        {
            // Decimal and Unknown act as part separators. They are consumed rather than typed, so
            // no dot appears in the box.
            if (e.Key.Equals(Key.Decimal) || e.Key.Equals(Key.Unknown))
            {
                e.Handled = true;
                Byte2.Focus();
            }
            else
            {
                HandleKey(sender as TextBox, e);
            }
        }

        private void Byte2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Decimal) || e.Key.Equals(Key.Unknown))
            {
                e.Handled = true;
                Byte3.Focus();
            }
            else
            {
                HandleKey(sender as TextBox, e);
            }
        }

        private void Byte3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Decimal) || e.Key.Equals(Key.Unknown))
            {
                e.Handled = true;
                Byte4.Focus();
            }
            else
            {
                HandleKey(sender as TextBox, e);
            }
        }

        private void Byte4_KeyDown(object sender, KeyEventArgs e)
        {
            HandleKey(sender as TextBox, e);
        }

        private void Byte1_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A third character in the box moves focus on. Byte_GotFocus then selects the next
            // box's text so typing overwrites it, e.g. typing 1,9,2 lands the cursor in Byte2.
            if (Byte1.Text.Length == 3)
            {
               Byte2.Focus();
            }

            RaiseIPAddressChanged(e);
        }

        private void Byte2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Byte2.Text.Length == 3)
            {
                Byte3.Focus();
            }

            RaiseIPAddressChanged(e);
        }

        private void Byte3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Byte3.Text.Length == 3)
            {
                Byte4.Focus();
            }

            RaiseIPAddressChanged(e);
        }

        private void Byte4_TextChanged(object sender, TextChangedEventArgs e)
        {
            RaiseIPAddressChanged(e);
        }

        private void RaiseIPAddressChanged(EventArgs e)
        {
            // With no subscribers the event field is null.
            if (IPAddressChanged != null)
            {
                this.IPAddressChanged(this, e);
            }
        }

        private void PadIPAddress(string address)
        {
            string[] bytes = Regex.Split(address ?? string.Empty, Regex.Escape(@"."));
            if (bytes.Length == 4)
            {
                Byte1.Text = bytes[0];
                Byte2.Text = bytes[1];
                Byte3.Text = bytes[2];
                Byte4.Text = bytes[3];
            }
        }

        private string UnpadIPAddress()
        {
            // An empty box gives an empty part, e.g. "10..0.1".
            return Byte1.Text.Trim() + "." +
                   Byte2.Text.Trim() + "." +
                   Byte3.Text.Trim() + "." +
                   Byte4.Text.Trim();
        }

        private void Byte1_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only Byte1's enabled state is watched. It drives the brushes of all three borders,
            // which switch between fixed ARGB colors when disabled and black on transparent when
            // enabled.
            if (!Byte1.IsEnabled)
            {
                Border1.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 165, 162, 165));
                Border2.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 165, 162, 165));
                Border3.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 165, 162, 165));
                Border1.Background = new SolidColorBrush(Color.FromArgb(255, 255, 251, 255));
                Border2.Background = new SolidColorBrush(Color.FromArgb(255, 255, 251, 255));
                Border3.Background = new SolidColorBrush(Color.FromArgb(255, 255, 251, 255));
            }
            else
            {
                Border1.BorderBrush = new SolidColorBrush(Colors.Black);
                Border2.BorderBrush = new SolidColorBrush(Colors.Black);
                Border3.BorderBrush = new SolidColorBrush(Colors.Black);
                Border1.Background = new SolidColorBrush(Colors.Transparent);
                Border2.Background = new SolidColorBrush(Colors.Transparent);
                Border3.Background = new SolidColorBrush(Colors.Transparent);
            }
        }

        private void Byte_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (box != null)
            {
                box.SelectionStart = 0;
                // Selects the whole part so the next digit replaces it.
                box.SelectionLength = box.Text.Length;
            }
        }

        private void Byte_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (box != null)
            {
                box.SelectionStart = 0;
                box.SelectionLength = 0;
                // Commits the edit. Assigning Address runs OnAddressChanged when the joined string
                // differs from the stored one, which writes the parts back into the boxes through
                // PadIPAddress.
                this.Address = UnpadIPAddress();
            }
        }
    }
}
