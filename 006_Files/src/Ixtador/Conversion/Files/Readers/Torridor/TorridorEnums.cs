namespace Ixtador.Conversion.Files.Readers.Torridor
{
    /// <summary>
    /// The explicit values 0 to 4 pin the integer form, and AlignDirection repeats the same
    /// numbering.
    /// </summary>
    public enum TextAlignDirection
    {
        ToLeft = 0,
        ToRight = 1,
        ToTop = 2,
        ToBottom = 3,
        ToCenter = 4
    }

    /// <summary>
    /// Values are explicit, so they hold their integer meaning if members are reordered.
    /// </summary>
    public enum LogoIncludeType
    {
        Logo = 0,
        RealLogo = 1,
        BigLogo = 2,
    }

    /// <summary>
    /// Implicit values: Logo is 0 and Font is 1, so order matters for anything that persists the
    /// integer.
    /// </summary>
    public enum IncludeType
    {
        Logo,
        Font,
    }

    /// <summary>
    /// Declared in the same order as TorridorTextType, so Ttf, Standard and the alternate kind share
    /// ordinals 0, 1 and 2 in both enums.
    /// </summary>
    public enum FontIncludeType
    {
        Ttf,
        Standard,
        Alternate,
    }

    public enum TorridorTextType
    {
        Ttf,
        Standard,
        Alt,
    }

    /// <summary>
    /// Normal sits at ordinal 2, not 0, so a default-initialised field of this type reads as
    /// XMirror rather than Normal.
    /// </summary>
    public enum TorridorTextMode
    {
        /// <summary>
        /// Bu mod üzerindeki metnin sağa ve sola doğru aynama durumunu ifade eder.
        /// </summary>
        /// <remarks>Bu moddaki metin yazıldıktan sonra X doğrultusunda aynalanmaktadır.</remarks>
        XMirror,
        /// <summary>
        /// Bu mod üzerindeki metnin yukarı ve aşağı doğru aynama durumunu ifade eder.
        /// </summary>
        /// <remarks>Bu moddaki metin yazıldıktan sonra Y doğrultusunda aynalanmaktadır.</remarks>
        YMirror,
        /// <summary>
        /// Bu mod üzerindeki metnin normal modda olup hiçbr aynalamaya sahip olmadığını belirtir. 
        /// </summary>
        Normal,
        /// <summary>
        /// Bu mod üzerindeki metnin yarım daire halinde ve sağ ve sol aynalanmış halini ifade eder.
        /// </summary>
        XRingMirror,
        /// <summary>
        /// Bu mod üzerindeki metnin yarım daire halinde ve yukarı ve aşağı aynalanmış halini ifade eder.
        /// </summary>
        YRingMirror,
        /// <summary>
        /// Bu mod üzerindeki metnin yarım daire halinde ve yukarı aşağı ve sağa sola aynalanmaz halini ifade eder.
        /// </summary>
        /// <remarks><see cref="RingTextAlignment"/> üyelerindende hat direkt olarak etkilenmektedir.</remarks>
        RingText,
    }

    /// <summary>
    /// Center is 0, so an unset alignment defaults to centring the text on the half circle.
    /// </summary>
    public enum RingTextAlignment
    {
        /// <summary>
        /// Yarım daire üzerindeki yazının hattı ortalanmış bir biçimde
        /// yarım dairenin ortasına denk getiriliyor.
        /// </summary>
        Center = 0,
        /// <summary>
        /// Yarım daire üzerindeki yazının hattı en sola göre hizalanarak
        /// yarım dairenin en soluna denk getiriliyor.
        /// </summary>
        Left = 1,
        /// <summary>
        /// Yarım daire üzerindeki yazının hattı en sağa göre hizalanarak
        /// yarım dairenin en sağına denk getiriliyor.
        /// </summary>
        Right = 2
    }

    /// <summary>
    /// Explicit values 0 to 3; the two serpentine styles differ only in whether intersections are
    /// joined.
    /// </summary>
    public enum HatchStyle
    {
        /// <summary>
        /// Sadece birinci verilen açının dikeyine göre çizim yapar.
        /// </summary>
        Unidirectional = 0,
        /// <summary>
        /// Birinci verilen açının dikeyine ve ilave olarak 90 derece fazlasına göre çizim yapar.
        /// </summary>
        DoubleFill = 1,
        /// <summary>
        /// Sadece birinci verilen açının dikeyine göre çizim yapar ama kesişimlerin birleştirilmediği haldir.
        /// </summary>
        Serpentine = 2,
        /// <summary>
        /// Sadece birinci verilen açının dikeyine göre çizim yapar ama kesişimlerin birleştirildiği haldir.
        /// </summary>
        SerpentineConnected = 3
    }


    /// <summary>
    /// Same numbering as TextAlignDirection, which keeps integer values interchangeable between the
    /// two.
    /// </summary>
    public enum AlignDirection
    {
        ToLeft = 0,
        ToRight = 1,
        ToTop = 2,
        ToBottom = 3,
        ToCenter = 4
    }

    /// <summary>
    /// SmoothWithLines with a corner radius of 0 gives the same result as a plain polygon, per the
    /// member remark.
    /// </summary>
    public enum OffsetCornerStyle
    {
        /// <summary>
        /// Köşelerin birbirleriyle sivri bir bağlantı yapacakları şeklidir.
        /// </summary>
        Sharp = 0,
        /// <summary>
        /// Köşelerin birbirleriyle pürüzsüz bir biçimde eğrilerle bağlantı yapacakları şeklidir.
        /// </summary>
        /// <remarks>Verilen corner radius değeri 0 olması durumunda çokgenle aynı olacaktır. </remarks>
        SmoothWithLines = 1,
        /// <summary>
        /// Köşelerin birbirleriyle pürüzsüz bir biçimde yay elemanlarlarıyla bağlantı yapacakları şeklidir. 
        /// </summary>
        SmoothWithArcs = 2
    }


    /// <summary>
    /// Inward is 0, so an unset value offsets walls toward the inside.
    /// </summary>
    public enum BorderGapDirection
    {
        /// <summary>
        /// Duvarların içeriye doğru ofsetlenmesini ifade eder.
        /// </summary>
        Inward = 0,
        /// <summary>
        /// Duvarların dışarıya doğru ofsetlenmesini ifade eder.
        /// </summary>
        Outward = 1
    }

    /// <summary>
    /// An enum rather than a bool, but False is still 0, so the default is not to include the
    /// border.
    /// </summary>
    public enum IncludeOffsetBorder
    {
        False = 0,
        True = 1
    }
}
