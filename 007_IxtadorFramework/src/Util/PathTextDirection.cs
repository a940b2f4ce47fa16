/*
 * Which way path text runs: from path start to end, or the reverse.
 */
namespace Ixtador.Framework.Util
{
    public enum PathTextDirection
    {
        StartToEnd = 0,
        EndToStart = 1
    }
}
