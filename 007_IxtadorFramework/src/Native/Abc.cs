/*
 * Declares a mutable value type holding three independent integer properties.
 */
namespace Ixtador.Framework.Native
{
    public struct Abc
    {
        public int A { get; set; }
        public int B { get; set; }
        public int C { get; set; }
    }
}
