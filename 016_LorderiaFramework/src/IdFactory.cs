/*
 * Hands out integer ids from one static counter shared by the whole process.
 */
namespace Lorderia.Framework
{
    public sealed class IdFactory
    {
        private IdFactory()
        {
        }

        private static int m_num = 0;

        /// <summary>
        /// 获取当前的全局唯一Id
        /// </summary>
        public static int GetUniqueId()
        {
            // Increments before returning, so the first id is 1.
            m_num++;
            return m_num;
        }

        /// <summary>
        /// 设置当前全局唯一Id
        /// </summary>
        /// <param name="tempId"></param>
        public static void SetNextId(int tempId)
        {
            // Stores the last id issued: after SetNextId(10) the next GetUniqueId returns 11.
            m_num = tempId;
        }
    }

}
