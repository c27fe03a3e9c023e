/*
 * Sets an address on an IPAddressBox, types a string into its first box key by key, moves focus
 * away, and prints the address and the count of IPAddressChanged events.
 */
namespace IPAddressBoxExample
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Input;
    using NationalInstruments.WIF.Utils;

    public static class Program
    {
        public static void Main(string[] args)
        {
            IPAddressBox box = new IPAddressBox();
            int changes = 0;
            box.IPAddressChanged += (sender, e) => changes++;
            box.Address = "192.168.0.1";
            Console.WriteLine("Shown:   " + box.Address);
            ((TextBox)box.FindName("Byte1")).Focus();
            FocusManager.RaiseQueuedEvents();
            foreach (char character in args.Length > 0 ? args[0] : "10.0.0.254")
            {
                // Digits map to D0 to D9 by offset, so '7' gives D7; '.' sends Key.Unknown and any
                // other character sends Key.A.
                Key key = char.IsAsciiDigit(character) ? Key.D0 + (character - '0') : character == '.' ? Key.Unknown : Key.A;
                Keyboard.Press(key, character);
            }

            // Moving focus out of the IPAddressBox gives the focused Byte box its LostFocus at the
            // next RaiseQueuedEvents, before Address is read.
            new TextBox().Focus();
            FocusManager.RaiseQueuedEvents();
            Console.WriteLine("Typed:   " + box.Address);
            Console.WriteLine("Changes: " + changes);
        }
    }
}
