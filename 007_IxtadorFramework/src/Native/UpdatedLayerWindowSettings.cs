/*
 * Bit flags choosing how a layered window update is blended.
 */
namespace Ixtador.Framework.Native
{
    public enum UpdatedLayerWindowSettings
    {
        ColorKey = 0x00000001,
        Alpha = 0x00000002,
        Opaque = 0x00000004
    }
}
