// Stand-in for Mono.Android's Android.Graphics (Typeface, PaintFlags), Android.Text (TextPaint,
// StaticLayout) and Android.Util (DisplayMetrics, TypedValue): text is measured with the served
// SkiaSharp and laid out by breaking lines at spaces (a word longer than the width is split).
using Android.Graphics;
using SkiaSharp;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        AntiAlias = 1,
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public sealed class Typeface : Java.Lang.Object
    {
        private Typeface(SKTypeface skia)
        {
            Skia = skia;
        }

        internal SKTypeface Skia { get; }

        public static Typeface Default { get; } = new(SKTypeface.Default);

        public static Typeface Create(string familyName, TypefaceStyle style) =>
            new(SKTypeface.FromFamilyName(familyName, ToSkia(style)) ?? SKTypeface.Default);

        public static Typeface Create(Typeface family, TypefaceStyle style) =>
            new(SKTypeface.FromFamilyName((family ?? Default).Skia.FamilyName, ToSkia(style)) ?? SKTypeface.Default);

        private static SKFontStyle ToSkia(TypefaceStyle style) => style switch
        {
            TypefaceStyle.Bold => SKFontStyle.Bold,
            TypefaceStyle.Italic => SKFontStyle.Italic,
            TypefaceStyle.BoldItalic => SKFontStyle.BoldItalic,
            _ => SKFontStyle.Normal,
        };
    }
}

namespace Android.Text
{
    public class TextPaint : Java.Lang.Object
    {
        private readonly SKFont _font = new();

        public TextPaint(PaintFlags flags)
        {
            _font.Edging = (flags & PaintFlags.AntiAlias) != 0 ? SKFontEdging.Antialias : SKFontEdging.Alias;
        }

        public float TextSize
        {
            get => _font.Size;
            set => _font.Size = value;
        }

        public void SetTypeface(Typeface typeface)
        {
            _font.Typeface = typeface?.Skia;
        }

        public float MeasureText(string text) => _font.MeasureText(text ?? "");

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _font.Dispose();
            base.Dispose(disposing);
        }
    }

    public abstract class Layout : Java.Lang.Object
    {
        public enum Alignment
        {
            AlignNormal,
            AlignOpposite,
            AlignCenter,
        }
    }

    public enum BreakStrategy
    {
        Simple = 0,
        HighQuality = 1,
        Balanced = 2,
    }

    public enum HyphenationFrequency
    {
        None = 0,
        Normal = 1,
        Full = 2,
    }

    public class StaticLayout : Layout
    {
        /// <summary>
        /// Alignment, spacing and padding are ignored here; only the line count is computed.
        /// </summary>
        public StaticLayout(Java.Lang.ICharSequence source, TextPaint paint, int width, Layout.Alignment align, float spacingmult, float spacingadd, bool includepad)
            : this(source?.ToString() ?? "", paint, width)
        {
        }

        private StaticLayout(string text, TextPaint paint, int width)
        {
            LineCount = CountLines(text, paint, width);
        }

        public int LineCount { get; }

        private static int CountLines(string text, TextPaint paint, int width)
        {
            int lines = 0;
            foreach (var paragraph in text.Split('\n'))
            {
                lines++;
                float used = 0;
                float space = paint.MeasureText(" ");
                foreach (var word in paragraph.Split(' '))
                {
                    float w = paint.MeasureText(word);
                    float needed = used == 0 ? w : used + space + w;
                    if (needed <= width)
                    {
                        used = needed;
                        continue;
                    }
                    if (used > 0)
                        lines++;
                    // A word wider than the line is split where the line is full.
                    used = 0;
                    foreach (var ch in word)
                    {
                        float cw = paint.MeasureText(ch.ToString());
                        if (used + cw > width && used > 0)
                        {
                            lines++;
                            used = 0;
                        }
                        used += cw;
                    }
                }
            }
            return Math.Max(1, lines);
        }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly string _text;
            private readonly TextPaint _paint;
            private readonly int _width;

            private Builder(string text, TextPaint paint, int width)
            {
                _text = text;
                _paint = paint;
                _width = width;
            }

            public static Builder Obtain(string source, int start, int end, TextPaint paint, int width) =>
                new(source[start..end], paint, width);

            public Builder SetAlignment(Layout.Alignment alignment) => this;

            public Builder SetIncludePad(bool includePad) => this;

            public Builder SetLineSpacing(float spacingAdd, float spacingMult) => this;

            /// <summary>
            /// Ignored here, though on Android the break strategy and hyphenation frequency can
            /// change the line count.
            /// </summary>
            public Builder SetBreakStrategy(BreakStrategy breakStrategy) => this;

            public Builder SetHyphenationFrequency(HyphenationFrequency hyphenationFrequency) => this;

            public StaticLayout Build() => new(_text, _paint, _width);
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    /// <summary>The text screen's display: the Android baseline density (160 dpi, 1 px per dp).</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 1f;

        public float ScaledDensity { get; set; } = 1f;
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => unit switch
        {
            ComplexUnitType.Dip => value * metrics.Density,
            ComplexUnitType.Sp => value * metrics.ScaledDensity,
            _ => value,
        };
    }
}
