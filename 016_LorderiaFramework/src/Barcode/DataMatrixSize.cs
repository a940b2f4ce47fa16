namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Encapsule the DataMatrix sizes.
    /// </summary>
    public enum DataMatrixSize
    {
        /// <summary>
        /// 10X10
        /// </summary>
        S10x10 = 10 | 10 << 8,
        /// <summary>
        /// 12X12
        /// </summary>
        S12x12 = 12 | 12 << 8,
        /// <summary>
        /// 12X26
        /// </summary>
        S12x26 = 26 | 12 << 8,
        /// <summary>
        /// 12X36
        /// </summary>
        S12x36 = 36 | 12 << 8,
        /// <summary>
        /// 14X14
        /// </summary>
        S14x14 = 14 | 14 << 8,
        /// <summary>
        /// 16X16
        /// </summary>
        S16x16 = 16 | 16 << 8,
        /// <summary>
        /// 16X36
        /// </summary>
        S16x36 = 36 | 16 << 8,
        /// <summary>
        /// 16X48
        /// </summary>
        S16x48 = 48 | 16 << 8,
        /// <summary>
        /// 18X18
        /// </summary>
        S18x18 = 18 | 18 << 8,
        /// <summary>
        /// 20X20
        /// </summary>
        S20x20 = 20 | 20 << 8,
        /// <summary>
        /// 22X22
        /// </summary>
        S22x22 = 22 | 22 << 8,
        /// <summary>
        /// 24X24
        /// </summary>
        S24x24 = 24 | 24 << 8,
        /// <summary>
        /// 26X26
        /// </summary>
        S26x26 = 26 | 26 << 8,
        /// <summary>
        /// 32X32
        /// </summary>
        S32x32 = 32 | 32 << 8,
        /// <summary>
        /// 36X36
        /// </summary>
        S36x36 = 36 | 36 << 8,
        /// <summary>
        /// 40X40
        /// </summary>
        S40x40 = 40 | 40 << 8,
        /// <summary>
        /// 44X44
        /// </summary>
        S44x44 = 44 | 44 << 8,
        /// <summary>
        /// 48X48
        /// </summary>
        S48x48 = 48 | 48 << 8,
        /// <summary>
        /// 52X52
        /// </summary>
        S52x52 = 52 | 52 << 8,
        /// <summary>
        /// 64X64
        /// </summary>
        S64x64 = 64 | 64 << 8,
        /// <summary>
        /// 72X72
        /// </summary>
        S72x72 = 72 | 72 << 8,
        /// <summary>
        /// 80X80
        /// </summary>
        S80x80 = 80 | 80 << 8,
        /// <summary>
        /// 88X88
        /// </summary>
        S88x88 = 88 | 88 << 8,
        /// <summary>
        /// 96X96
        /// </summary>
        S96x96 = 96 | 96 << 8,
        /// <summary>
        /// 104X104
        /// </summary>
        S104x104 = 104 | 104 << 8,
        /// <summary>
        /// 120X120
        /// </summary>
        S120x120 = 120 | 120 << 8,
        /// <summary>
        /// 132X132
        /// </summary>
        S132x132 = 132 | 132 << 8,
        /// <summary>
        /// 144X144
        /// </summary>
        S144x144 = 144 | 144 << 8,
        /// <summary>
        /// 8X18
        /// </summary>
        S8x18 = 18 | 8 << 8,
        /// <summary>
        /// 8X32
        /// </summary>
        S8x32 = 32 | 8 << 8,
        /// <summary>
        /// Zero can never clash with a real size, because every size sets a nonzero row count in
        /// the upper byte.
        /// </summary>
        None = 0
    }
}
