using System.Runtime.CompilerServices;
using OpenTK;
namespace FenneLin.Algorithm
{
    /// <summary>
    /// All fields are private and nothing in this struct reads or writes them, so an instance keeps
    /// its default zero values.
    /// </summary>
    public struct BasePoint
    {
        /// <summary>
        /// 最外层点的 x
        /// </summary>
        float X;
        /// <summary>
        /// 最外层点的 y
        /// </summary>
        float Y;
        /// <summary>
        /// 最外层点的 z 
        /// </summary>
        float Z;
        /// <summary>
        /// 变形量
        /// </summary>
        int Flag;
    }
}
