// Stands in for Silverlight's System.Windows.Media: brushes and colours, never drawn.
namespace System.Windows.Media
{
    public class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        /// <summary>
        /// Read-only here, unlike Silverlight's settable SolidColorBrush.Color.
        /// </summary>
        public Color Color { get; }
    }

    public record struct Color(byte A, byte R, byte G, byte B)
    {
        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color(a, r, g, b);
        }
    }

    public static class Colors
    {
        public static readonly Color Black = Color.FromArgb(255, 0, 0, 0);
        public static readonly Color Transparent = Color.FromArgb(0, 255, 255, 255);
    }
}
