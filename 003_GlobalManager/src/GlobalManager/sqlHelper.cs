/*
 * Static helpers around one shared SQLiteConnection to DRADEFEN.db3 in the application base
 * folder; each method opens the connection, runs one command and closes it again. Because the
 * connection object is shared, calls must not overlap, since each one opens that same connection
 * itself.
 */
using System.Data.SQLite;
using System;
using System.Data;

namespace GlobalManager
{
    public class sqlHelper
    {
        //定义连接的数据库源
        private static string dbPath = @"Data Source =" + System.AppDomain.CurrentDomain.BaseDirectory + "DRADEFEN.db3";
        private static SQLiteConnection conn = new SQLiteConnection(dbPath);

        //数据库的增、改、删方法
        public static int ExcuteNonQuery(string strSql, ref SQLiteParameter[] paras)
        {
            conn.Open();
            var insertCmd = new SQLiteCommand(strSql, conn);

            try
            {
                // A null array throws here; the error is only printed to the console, and the
                // command still runs without the parameters.
                insertCmd.Parameters.AddRange(paras);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            // Returns the number of rows changed.
            var result = insertCmd.ExecuteNonQuery();
            conn.Close();

            return result;
        }

        //读取SQL数据库的表的值
        public static DataTable ExecuteDataTable(string strSql)
        {
            conn.Open();
            SQLiteCommand insertCmd = new SQLiteCommand(strSql, conn);
            SQLiteDataAdapter MyAdapter = new SQLiteDataAdapter(insertCmd);
            DataTable MyDataSet = new DataTable();
            MyAdapter.Fill(MyDataSet);
            conn.Close();
            return MyDataSet;
        }

        //计算SQL数据库的内容
        public static int GetCount(string strSql)
        {
            int n = 0;

            conn.Open();
            var INserCmd = new SQLiteCommand(strSql, conn);
            var sqlReader = INserCmd.ExecuteReader();
            // Reads only column 0 of the first row, so the query should return a single number
            // such as a COUNT; with no rows the result stays 0.
            if (sqlReader.Read())
            {
                n = sqlReader.GetInt32(0);
            }
            sqlReader.Close();
            conn.Close();

            return n;
        }

        /// <summary>
        /// Same as ExcuteNonQuery without parameters; the affected-row count is discarded.
        /// </summary>
        public static void InsertValue(string strSql)
        {
            conn.Open();
            var insertCmd = new SQLiteCommand(strSql, conn);
            insertCmd.ExecuteNonQuery();
            conn.Close();
        }
    }
}
