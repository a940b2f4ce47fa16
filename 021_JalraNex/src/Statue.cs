/*
 * Three states whose values run free 0, normal 1, error 2.
 */
namespace JalraNex
{
    internal enum Statue
    {
        free,
        normal,
        error
    }
}
