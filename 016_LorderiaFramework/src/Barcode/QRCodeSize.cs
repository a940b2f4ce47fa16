namespace Lorderia.Framework.Barcode
{
    /// <summary>
    /// Encapsule the QRCode sizes.
    /// </summary>
    public enum QRCodeSize
    {
        /// <summary>
        /// 21X21
        /// </summary>
        S21x21 = 1,
        /// <summary>
        /// 25X25
        /// </summary>
        S25x25,
        /// <summary>
        /// 29X29
        /// </summary>
        S29x29,
        /// <summary>
        /// 33X33
        /// </summary>
        S33x33,
        /// <summary>
        /// 37X37
        /// </summary>
        S37x37,
        /// <summary>
        /// 41X41
        /// </summary>
        S41x41,
        /// <summary>
        /// 45X45
        /// </summary>
        S45x45,
        /// <summary>
        /// 49X49
        /// </summary>
        S49x49,
        /// <summary>
        /// 53X53
        /// </summary>
        S53x53,
        /// <summary>
        /// 57X57
        /// </summary>
        S57x57,
        /// <summary>
        /// 61X61
        /// </summary>
        S61x61,
        /// <summary>
        /// 65X65
        /// </summary>
        S65x65,
        /// <summary>
        /// 69X69
        /// </summary>
        S69x69,
        /// <summary>
        /// 73X73
        /// </summary>
        S73x73,
        /// <summary>
        /// 77X77
        /// </summary>
        S77x77,
        /// <summary>
        /// 81X81
        /// </summary>
        S81x81,
        /// <summary>
        /// 85X85
        /// </summary>
        S85x85,
        /// <summary>
        /// 89X89
        /// </summary>
        S89x89,
        /// <summary>
        /// 93X93
        /// </summary>
        S93x93,
        /// <summary>
        /// 97X97
        /// </summary>
        S97x97,
        /// <summary>
        /// 101X101
        /// </summary>
        S101x101,
        /// <summary>
        /// 105X105
        /// </summary>
        S105x105,
        /// <summary>
        /// 109X109
        /// </summary>
        S109x109,
        /// <summary>
        /// 113X113
        /// </summary>
        S113x113,
        /// <summary>
        /// 117X117
        /// </summary>
        S117x117,
        /// <summary>
        /// 121X121
        /// </summary>
        S121x121,
        /// <summary>
        /// 125X125
        /// </summary>
        S125x125,
        /// <summary>
        /// 129X129
        /// </summary>
        S129x129,
        /// <summary>
        /// 133X133
        /// </summary>
        S133x133,
        /// <summary>
        /// 137X137
        /// </summary>
        S137x137,
        /// <summary>
        /// 141X141
        /// </summary>
        S141x141,
        /// <summary>
        /// 145X145
        /// </summary>
        S145x145,
        /// <summary>
        /// 149X149
        /// </summary>
        S149x149,
        /// <summary>
        /// 153X153
        /// </summary>
        S153x153,
        /// <summary>
        /// 157X157
        /// </summary>
        S157x157,
        /// <summary>
        /// 161X161
        /// </summary>
        S161x161,
        /// <summary>
        /// 165X165
        /// </summary>
        S165x165,
        /// <summary>
        /// 169X169
        /// </summary>
        S169x169,
        /// <summary>
        /// 173X173
        /// </summary>
        S173x173,
        /// <summary>
        /// 177X177
        /// </summary>
        S177x177,
        /// <summary>
        /// No size setting
        /// </summary>
        None = 0
    }
}
