// Stands in for Silverlight's System.Windows.Input, with the host's keyboard and its queue of focus events.
namespace System.Windows.Input
{
    using System.Collections.Generic;
    using System.Windows.Controls;

    public enum Key
    {
        Back, Tab, End, Home, Left, Right, Delete,
        D0, D1, D2, D3, D4, D5, D6, D7, D8, D9, A,
        NumPad0, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9,
        Decimal, Unknown
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        internal KeyEventArgs(Key key)
        {
            Key = key;
        }

        public Key Key { get; }

        public bool Handled { get; set; }
    }

    public static class FocusManager
    {
        internal static readonly Queue<Action> Queued = new Queue<Action>();
        internal static Control Focused;

        public static object GetFocusedElement()
        {
            return Focused;
        }

        public static void RaiseQueuedEvents()
        {
            while (Queued.Count > 0)
            {
                Queued.Dequeue()();
            }
        }
    }

    public static class Keyboard
    {
        /// <summary>
        /// Silverlight's Keyboard only reports modifiers; this sends a key straight to the focused
        /// control and then raises the queued focus events.
        /// </summary>
        public static void Press(Key key, char character)
        {
            FocusManager.Focused?.Press(new KeyEventArgs(key), character);
            FocusManager.RaiseQueuedEvents();
        }
    }
}
