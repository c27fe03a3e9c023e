// Stands in for Silverlight's System.Windows.Controls: the controls, their events and their focus.
namespace System.Windows.Controls
{
    using System.Windows.Input;
    using System.Windows.Media;

    public class Control : FrameworkElement
    {
        private bool isEnabled = true;

        public event EventHandler<KeyEventArgs> KeyDown;

        public event EventHandler<RoutedEventArgs> GotFocus;

        public event EventHandler<RoutedEventArgs> LostFocus;

        public event EventHandler<DependencyPropertyChangedEventArgs> IsEnabledChanged;

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    IsEnabledChanged?.Invoke(this, new DependencyPropertyChangedEventArgs(value));
                }

                base.Enable(value);
            }
        }

        /// <summary>
        /// Always returns true and takes focus even when IsEnabled is false, unlike Silverlight,
        /// which returns false when the control cannot take focus, for instance when it is
        /// disabled.
        /// </summary>
        public bool Focus()
        {
            Control old = FocusManager.Focused;
            if (old != this)
            {
                FocusManager.Focused = this;
                if (old != null)
                {
                    FocusManager.Queued.Enqueue(() => old.LostFocus?.Invoke(old, new RoutedEventArgs()));
                }

                FocusManager.Queued.Enqueue(() => GotFocus?.Invoke(this, new RoutedEventArgs()));
            }

            return true;
        }

        internal override void Enable(bool value)
        {
            IsEnabled = value;
        }

        internal virtual void Press(KeyEventArgs e, char character)
        {
            KeyDown?.Invoke(this, e);
        }
    }

    public class UserControl : Control
    {
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public class TextBox : Control
    {
        private string text = string.Empty;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public int SelectionStart { get; set; }

        public int SelectionLength { get; set; }

        public int MaxLength { get; set; }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                if (text != value)
                {
                    text = value;
                    TextChanged?.Invoke(this, new TextChangedEventArgs());
                }
            }
        }

        /// <summary>
        /// Inserts the given character whatever the key unless a KeyDown handler set Handled, so
        /// Back or Delete type a character here instead of erasing text as in Silverlight.
        /// </summary>
        internal override void Press(KeyEventArgs e, char character)
        {
            base.Press(e, character);
            int start = Math.Min(SelectionStart, text.Length);
            int length = Math.Min(SelectionLength, text.Length - start);
            if (!e.Handled && (MaxLength == 0 || text.Length - length < MaxLength))
            {
                SelectionStart = start + 1;
                SelectionLength = 0;
                Text = text.Substring(0, start) + character + text.Substring(start + length);
            }
        }
    }

    public class Border : FrameworkElement
    {
        public Brush BorderBrush { get; set; }

        public Brush Background { get; set; }
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}
