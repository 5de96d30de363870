// Stand-in for DevExpress.Utils (appearance, alignment and SVG icon types): plain holders of what the designer code sets; Windows Forms does the drawing.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Only False is defined here, while the DevExpress enum also has True and Default.
    /// </summary>
    public enum DefaultBoolean
    {
        False
    }

    /// <summary>
    /// Only Center is defined here, while DevExpress also has Default, Near and Far.
    /// </summary>
    public enum HorzAlignment
    {
        Center
    }

    /// <summary>
    /// Only Center is defined here, while DevExpress also has Default, Top and Bottom.
    /// </summary>
    public enum VertAlignment
    {
        Center
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>
    /// An SVG image, not drawn; a resource entry of this type is read from its text.
    /// </summary>
    [TypeConverter(typeof(SvgImageConverter))]
    public class SvgImage
    {
    }

    public class SvgImageConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return value is string ? new SvgImage() : base.ConvertFrom(context, culture, value);
        }
    }
}

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType
    {
        Bar,
        Line,
        Donut,
        Ball,
        Ring,
        Dots,
        Bounces,
        WinMaven
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }
}

namespace DevExpress.Data.Mask
{
    public class NumericMaskManager
    {
    }
}
