/*
 * Plain data record for one user: ID, name, password, level, permission and SecretGuard.
 */
namespace CGlobalDataManager
{
    public class User
    {
        public int userID;
        public string userName;
        public string userPwd;

        public UserLevel userLevel;
        public UserPermission userPerm;

        public SecretGuard secretGuard;
    }
}
