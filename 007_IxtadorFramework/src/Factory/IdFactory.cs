/*
 * Hands out IDs from one static counter. The first call returns 1, and after SetNextId(n) the next
 * call returns n + 1.
 */
namespace Ixtador.Framework.Factory
{
    public sealed class IdFactory
    {
        private static int currentId = 0;

        public static int GetUniqueId()
        {
            currentId = currentId + 1;
            return currentId;
        }

        public static void SetNextId(int tempId)
        {
            currentId = tempId;
        }
    }
}
