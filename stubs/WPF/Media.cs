// Stand-in for WPF (PresentationCore), which Mono lacks: a solid brush and its colour, as AutoCAD's ribbon
// panels take them; System.Windows.Controls is only imported (one internal marker class).
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
        public static Color FromRgb(byte r, byte g, byte b) => new Color { A = 255, R = r, G = g, B = b };
    }
    public class SolidColorBrush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}
namespace System.Windows.Controls { internal static class Namespace { } }
