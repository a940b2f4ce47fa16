/*
 * Keeps one shared OleDb connection to an Access file named UserInfo.mdb beside the executable,
 * and maps rows of its DataInfo table to and from User objects. ConnectDB has to run before any
 * query. On first start it builds the file and the table through CreateDB, which leaves dbconn
 * open, and then adds a default administrator; on later starts it just opens the file. Reads fill
 * a DataSet. Writes go through the private parameterised DBExcute, and its -1 on any exception
 * becomes false. Permission flags and the level are stored as their ToString text and read back
 * with Convert.ToBoolean and ConvertUserLevel.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace CGlobalDataManager
{
    //定义数据类
    public class UserDB
    {
        //数据库内存
        public OleDbConnection dbconn;

        // 采用ACCESS数据库
        public UserDB() //构造函数
        {

        }

        // 连接数据库
        public void ConnectDB()
        {
            try
            {
                // An open connection is reused, so repeated calls do nothing more; a null or
                // closed one falls through and is replaced by a new connection.
                if (dbconn != null && dbconn.State == ConnectionState.Open) return;

                string currPath = Application.StartupPath + @"\UserInfo.mdb";
                if (!File.Exists(currPath))
                {
                    // Order matters here: CreateAdminUser inserts through dbconn, and at this
                    // point only CreateDB has opened it.
                    CreateDB(currPath);
                    CreateAdminUser();
                }
                else
                {
                    string strConn = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + currPath;
                    dbconn = new OleDbConnection(strConn);
                    dbconn.Open();
                }
            }
            catch (Exception ex)
            {

            }
        }

        public void CreateDB(string path)
        {
            string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path;
            // ADOX.Catalog.Create writes the new empty database file from the connection string;
            // only after that can the OleDb connection open it.
            ADOX.Catalog cat = new ADOX.Catalog();
            cat.Create(strConn);

            dbconn = new OleDbConnection(strConn);
            dbconn.Open();

            // id is an auto-increment key. The flag columns are char(5) because bool.ToString
            // gives "True" or "False", and the longer of these has exactly five characters.
            // userlevel holds the enum name from UserLevel.ToString.
            string informations = "create table DataInfo (id counter primary key,"
                + "username char(50),userpwd char(50),userlevel char(15),"
                + "networkset char(5),systemset char(5),"
                + "adjustset char(5),adjustset3d char(5),"
                + "updateboot char(5),otherhard char(5),"
                + "onlinemark char(5),outlinemark char(5),modifyparam char(5),"
                + "telphone char(20),birthplace char(15),birthday char(15))";
            OleDbCommand myCommand = new OleDbCommand(informations, dbconn);
            myCommand.ExecuteNonQuery();

            // Non-unique index that serves the username lookup in DBSelect.
            myCommand = new OleDbCommand("create index username_index on DataInfo(username)", dbconn);
            myCommand.ExecuteNonQuery();
            myCommand.Dispose();
        }

        // 断开数据库连接
        public void DisconnectDB()
        {
            try
            {
                // Dispose leaves the field non-null, but its state then reads Closed, so a later
                // ConnectDB builds a fresh connection.
                if (dbconn != null && dbconn.State != ConnectionState.Closed)
                {
                    dbconn.Close();
                    dbconn.Dispose();
                }
            }
            catch (Exception ex)
            {
            }
        }
        #region 数据库操作
        // 查询
        public User DBSelect(string userName)
        {
            string str = "select * from DataInfo where username=?";
            OleDbDataAdapter adapter = new OleDbDataAdapter(str, dbconn);
            // OleDb binds ? placeholders by position, so the parameter name here is only a label;
            // a null name is searched as an empty string.
            adapter.SelectCommand.Parameters.AddWithValue("@username", userName ?? "");
            DataSet ds = new DataSet();

            adapter.Fill(ds);
            // No match returns null. If several rows share a username, only the first row returned
            // is used, since the index does not enforce uniqueness.
            int res = ds.Tables[0].Rows.Count;
            if (res == 0) return null;

            User user = new User();
            // Every column is read as text and trimmed, which removes spaces such as the padding
            // of the fixed-width char columns, and is then converted where needed.
            user.userID = Convert.ToInt32(ds.Tables[0].Rows[0]["id"].ToString().Trim());
            user.userName = ds.Tables[0].Rows[0]["username"].ToString().Trim();
            user.userPwd = ds.Tables[0].Rows[0]["userpwd"].ToString().Trim();
            user.userLevel = ConvertUserLevel(ds.Tables[0].Rows[0]["userlevel"].ToString().Trim());
            // Convert.ToBoolean accepts "True" or "False" in any case; any other text, including
            // an empty column, throws FormatException, which this method does not catch.
            user.userPerm.networkSet = Convert.ToBoolean(ds.Tables[0].Rows[0]["networkset"].ToString().Trim());
            user.userPerm.systemSet = Convert.ToBoolean(ds.Tables[0].Rows[0]["systemset"].ToString().Trim());
            user.userPerm.adjustSet = Convert.ToBoolean(ds.Tables[0].Rows[0]["adjustset"].ToString().Trim());
            user.userPerm.adjustSet3D = Convert.ToBoolean(ds.Tables[0].Rows[0]["adjustset3d"].ToString().Trim());
            user.userPerm.updateBoot = Convert.ToBoolean(ds.Tables[0].Rows[0]["updateboot"].ToString().Trim());
            user.userPerm.otherHard = Convert.ToBoolean(ds.Tables[0].Rows[0]["otherhard"].ToString().Trim());
            user.userPerm.onlineMark = Convert.ToBoolean(ds.Tables[0].Rows[0]["onlinemark"].ToString().Trim());
            user.userPerm.outlineMark = Convert.ToBoolean(ds.Tables[0].Rows[0]["outlinemark"].ToString().Trim());
            user.userPerm.modifyParam = Convert.ToBoolean(ds.Tables[0].Rows[0]["modifyparam"].ToString().Trim());
            user.secretGuard.telPhone = ds.Tables[0].Rows[0]["telphone"].ToString().Trim();
            user.secretGuard.birthPlace = ds.Tables[0].Rows[0]["birthplace"].ToString().Trim();
            user.secretGuard.birthDay = ds.Tables[0].Rows[0]["birthday"].ToString().Trim();

            return user;
        }


        // 插入
        public bool DBInsert(User user)
        {
            try
            {
                // The fifteen placeholders match the fifteen values below by order, so columns and
                // arguments must be changed together.
                string sqlStr = "insert into DataInfo(username,userpwd,userlevel,networkset,systemset,adjustset,adjustset3d,updateboot,otherhard,onlinemark,outlinemark,modifyparam,telphone,birthplace,birthday) values(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

                // Only an exception gives -1 and so false.
                return DBExcute(sqlStr, user.userName, user.userPwd,
                    user.userLevel.ToString(),
                    user.userPerm.networkSet.ToString(), user.userPerm.systemSet.ToString(),
                    user.userPerm.adjustSet.ToString(), user.userPerm.adjustSet3D.ToString(),
                    user.userPerm.updateBoot.ToString(), user.userPerm.otherHard.ToString(),
                    user.userPerm.onlineMark.ToString(), user.userPerm.outlineMark.ToString(),
                    user.userPerm.modifyParam.ToString(),
                    user.secretGuard.telPhone, user.secretGuard.birthPlace, user.secretGuard.birthDay) == -1 ? false : true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        // 修改
        public bool DBUpdate(User user)
        {
            try
            {
                // Sixteen placeholders: the fifteen data columns, then id for the where clause,
                // which is why userID is passed last.
                string strStr = "update DataInfo set username=?,userpwd=?,userlevel=?,networkset=?,systemset=?,adjustset=?,"
                    + "adjustset3d=?,updateboot=?,otherhard=?,onlinemark=?,outlinemark=?,modifyparam=?,"
                    + "telphone=?,birthplace=?,birthday=? where id=?";
                // An id that matches no row affects 0 rows, which is not -1, so the method still
                // returns true.
                return DBExcute(strStr, user.userName, user.userPwd,
                    user.userLevel.ToString(),
                    user.userPerm.networkSet.ToString(), user.userPerm.systemSet.ToString(),
                    user.userPerm.adjustSet.ToString(), user.userPerm.adjustSet3D.ToString(),
                    user.userPerm.updateBoot.ToString(), user.userPerm.otherHard.ToString(),
                    user.userPerm.onlineMark.ToString(), user.userPerm.outlineMark.ToString(),
                    user.userPerm.modifyParam.ToString(),
                    user.secretGuard.telPhone, user.secretGuard.birthPlace, user.secretGuard.birthDay,
                    user.userID) == -1 ? false : true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        // 删除
        public bool DBDelete(User user)
        {
            try
            {
                // userID is an int, so it is built into the text directly and no parameters are
                // needed.
                string strStr = "delete * from DataInfo where id=" + user.userID;
                // With a single string argument the compiler picks the public non-params overload.
                return DBExcute(strStr) == -1 ? false : true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        // 获取个数
        public int DBCapacity()
        {
            // Counts rows by loading the whole table into a DataSet and reading its row count.
            string str = "select * from DataInfo";
            OleDbDataAdapter adapter = new OleDbDataAdapter(str, dbconn);
            DataSet ds = new DataSet();

            adapter.Fill(ds);
            return ds.Tables[0].Rows.Count;
        }

        #endregion

        /// <summary>
        /// Runs a raw statement and returns the affected row count, or -1 if the command throws.
        /// </summary>
        public int DBExcute(string sql)
        {
            try
            {
                OleDbCommand myCommand = new OleDbCommand(sql, dbconn);
                int n = myCommand.ExecuteNonQuery();
                myCommand.Dispose();
                return n;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Adds one positional ? parameter per value in call order, and a null value is sent as an
        /// empty string; any exception becomes -1.
        /// </summary>
        private int DBExcute(string sql, params object[] values)
        {
            try
            {
                OleDbCommand myCommand = new OleDbCommand(sql, dbconn);
                foreach (object value in values)
                    myCommand.Parameters.AddWithValue("?", value ?? "");
                int n = myCommand.ExecuteNonQuery();
                myCommand.Dispose();
                return n;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Accepts either the English enum name, as written by UserLevel.ToString in DBInsert, or a
        /// Chinese label. For example, a stored "Engineer" gives UserLevel.Engineer, and unknown or
        /// empty text falls back to NomalUser.
        /// </summary>
        public UserLevel ConvertUserLevel(string level)
        {
            switch(level)
            {
                case "Administrator":
                case "管理员":
                    return UserLevel.Administrator;
                case "Engineer":
                case "工程师":
                    return UserLevel.Engineer;
                case "NomalUser":
                case "普通用户":
                    return UserLevel.NomalUser;
                default:
                    return UserLevel.NomalUser;
            }
        }

        /// <summary>
        /// Builds the default administrator with every permission flag set. It runs only right
        /// after CreateDB, and its DBInsert result is not checked.
        /// </summary>
        private void CreateAdminUser()
        {
            User adminUser = new User();
            adminUser.userName = "admin";
            adminUser.userPwd = "admin123";
            adminUser.userLevel = UserLevel.Administrator;
            adminUser.userPerm.adjustSet = true;
            adminUser.userPerm.adjustSet3D = true;
            adminUser.userPerm.modifyParam = true;
            adminUser.userPerm.networkSet = true;
            adminUser.userPerm.onlineMark = true;
            adminUser.userPerm.otherHard = true;
            adminUser.userPerm.outlineMark = true;
            adminUser.userPerm.systemSet = true;
            adminUser.userPerm.updateBoot = true;
            adminUser.secretGuard.telPhone = "0755";
            adminUser.secretGuard.birthDay = "20210101";
            adminUser.secretGuard.birthPlace = "深圳";

            DBInsert(adminUser);
        }

    }
}
