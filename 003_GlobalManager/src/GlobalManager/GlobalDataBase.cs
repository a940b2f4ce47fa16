/*
 * Keeps a barcode table in either an Access database through OleDb or a SQL Server database
 * through SqlClient, chosen at each call by ElectronicSupervisionCodeMark.eType, with the
 * connection string taken from ElectronicSupervisionCodeMark.stPath. Both back ends share one
 * static state: conn or sql_conn, the last command in cmd or sql_cmd, and the import progress
 * counters. Public methods such as InsertData, SelectData and UpdataFlag switch on the type and
 * call a back-end helper. The helpers rethrow, and the public method shows the message and returns
 * null or nothing. A connection must be open first, through OpenDataBase or inside Read, and
 * CloseDataBase closes it.
 */
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System;
using GlobalManager;

namespace GlobalManager
{
    public class DataBase
    {
        /// <summary>
        /// Shared OleDb connection for both Access types. Every Access helper runs on it, so it
        /// must be open before they are called, and OpenDataBase replaces it with a new one each
        /// time.
        /// </summary>
        public static OleDbConnection conn = null;
        public static OleDbCommand cmd = null;
        /// <summary>
        /// Line count of the last file given to Read. With nCurrectCount it drives ReadStatue's
        /// percentage, and it stays 0 until Read runs, which makes ReadStatue return 0.
        /// </summary>
        public static int nTxtLength = 0;
        /// <summary>
        /// Lines Read has passed the length test so far, counted whether or not their product code
        /// matched.
        /// </summary>
        public static int nCurrectCount = 0;

        /// <summary>
        /// SqlClient counterpart of conn, used when eType is ODBC.
        /// </summary>
        public static SqlConnection sql_conn = null;
        public static SqlCommand sql_cmd = null;
        /// <summary>
        /// Set true by OpenDataBase and false by CloseDataBase; Read opens and closes its own
        /// connection without touching it.
        /// </summary>
        public static bool bStatue = false;
        /// <summary>
        /// Checked before each line in Read; clearing it from a handler that runs during
        /// Application.DoEvents stops the import after the current line.
        /// </summary>
        public static bool bImportEnable = true;
        /// <summary>
        /// Runs a complete SQL statement without parameters on the connection for the current type.
        /// A failure is shown in a message box and not passed on, and an unrecognised type does
        /// nothing.
        /// </summary>
        public static void InsertData(string stSQL)
        {
            try
            {
                switch (ElectronicSupervisionCodeMark.eType)
                {
                    case DataBaseType.Access2003:
                    case DataBaseType.Access2007:
                        Access_InsertData(stSQL);
                        break;
                    case DataBaseType.ODBC:
                        Sql_InsertData(stSQL);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Empties the named table: Access runs DELETE * FROM, SQL Server runs TRUNCATE TABLE.
        /// </summary>
        public static void DeleteData(string stTable)
        {
            try
            {
                switch (ElectronicSupervisionCodeMark.eType)
                {
                    case DataBaseType.Access2003:
                    case DataBaseType.Access2007:
                        Access_DeleteData(stTable);
                        break;
                    case DataBaseType.ODBC:
                        Sql_DeleteData(stTable);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Returns the BarCode column of BarCodeInformation: true selects rows with MarkStatue '1'
        /// (marked), false those with '0'. The result is null when the type is unrecognised or the
        /// query fails.
        /// </summary>
        public static DataSet SelectData(bool bFlag)
        {
            try
            {
                switch (ElectronicSupervisionCodeMark.eType)
                {
                    case DataBaseType.Access2003:
                    case DataBaseType.Access2007:
                        return Access_SelectData(bFlag);
                    case DataBaseType.ODBC:
                        return SQL_SelectData(bFlag);
                    default:
                        return null;
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Records one mark in two steps: it sets MarkStatue to '1' and MarkTime on the matching
        /// BarCodeInformation row, then adds a history row to MarkInformation. If the update
        /// throws, the catch skips the insert; an insert failure is shown by InsertBarCodeData.
        /// </summary>
        public static void UpdataFlag(string stBarCode)
        {
            try
            {
                // Both statements use this one time, written into the SQL as DateTime's default
                // text for the current culture, so the two rows carry equal MarkTime values.
                DateTime nowTime = DateTime.Now;
                string stSQL;
                string stSQLInfo;

                stSQL = "update BarCodeInformation set MarkStatue='1', MarkTime = '" + nowTime + "' where BarCode =@BarCode";
                ExecuteBarCodeSQL(stSQL, stBarCode);

                stSQLInfo = "insert into MarkInformation(BarCode, MarkStatue, MarkTime)" +
                                 "values(@BarCode, " + "'1'" + ",'" + nowTime + "')";
                InsertBarCodeData(stSQLInfo, stBarCode);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// Lists barcodes marked between the two times, and BETWEEN includes both ends. Each
        /// back-end helper catches its own errors and returns null, so this method's catch is
        /// seldom reached.
        /// </summary>
        public static DataSet SelectAllMarkData(DateTime stStartTime, DateTime stEndTime)
        {
            try
            {
                switch (ElectronicSupervisionCodeMark.eType)
                {
                    case DataBaseType.Access2003:
                    case DataBaseType.Access2007:
                        return Access_SelectAllMarkData(stStartTime, stEndTime);
                    case DataBaseType.ODBC:
                        return SQL_SelectAllMarkData(stStartTime, stEndTime);
                    default:
                        return null;
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return null;
            }
        }
        #region 功能函数

        /// <summary>
        /// The command is stored in the static cmd, so each call replaces the previous one.
        /// </summary>
        public static void Access_InsertData(string stSQL)
        {
            try
            {
                cmd = new OleDbCommand(stSQL, conn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public static void Access_DeleteData(string stTable)
        {
            try
            {
                string stSQL = "delete * from " + stTable + ";";

                cmd = new OleDbCommand(stSQL, conn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public static void Sql_InsertData(string stSQL)
        {
            try
            {
                sql_cmd = new SqlCommand(stSQL, sql_conn);
                sql_cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// TRUNCATE TABLE removes every row in one statement.
        /// </summary>
        public static void Sql_DeleteData(string stTable)
        {
            try
            {
                string stSQL = "Truncate table " + stTable + ';';
                sql_cmd = new SqlCommand(stSQL, sql_conn);
                sql_cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
        /// <summary>
        /// The statement is fixed apart from the flag, so only two queries are possible; Fill puts
        /// the rows into the first table of the returned set.
        /// </summary>
        public static DataSet Access_SelectData(bool bFlag)
        {
            try
            {
                string stSQL = "";
                if (bFlag)
                {
                    stSQL = "Select BarCode from BarCodeInformation where MarkStatue='1'";
                }
                else
                {

                    stSQL = "Select BarCode from BarCodeInformation where MarkStatue='0'";
                }
                OleDbDataAdapter da = new OleDbDataAdapter(stSQL, conn);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public static DataSet SQL_SelectData(bool bFlag)
        {
            try
            {
                String strSQL = "";
                if (bFlag)
                {
                    strSQL = "Select BarCode from BarCodeInformation where MarkStatue='1'";
                }
                else
                {
                    strSQL = "Select BarCode from BarCodeInformation where MarkStatue='0'";
                }
                SqlDataAdapter da = new SqlDataAdapter();
                SqlCommand sqlCmd = new SqlCommand(strSQL, sql_conn);
                da.SelectCommand = sqlCmd;
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (SqlException exc)
            {
                throw exc;
            }
        }

        public static void Access_UpDataFlag(string stSQL)
        {
            try
            {
                cmd = new OleDbCommand(stSQL, conn);
                cmd.ExecuteNonQuery();
            }
            catch (SqlException exc)
            {
                throw exc;
            }
        }

        public static void SQL_UpDataFlag(string stSQL)
        {
            try
            {
                SqlCommand sqlCmd = new SqlCommand(stSQL, sql_conn);
                sqlCmd.ExecuteNonQuery();
            }
            catch (SqlException exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Unlike the other helpers, this one catches its own error, shows it and returns null.
        /// </summary>
        public static DataSet Access_SelectAllMarkData(DateTime stStartTime, DateTime stEndTime)
        {
            try
            {
                string stSQL = "Select BarCode, MarkTime from MarkInformation where MarkStatue='1' and MarkTime between '" + stStartTime + "' and '" + stEndTime + "'";
                OleDbDataAdapter da = new OleDbDataAdapter(stSQL, conn);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return null;
            }
        }

        public static DataSet SQL_SelectAllMarkData(DateTime stStartTime, DateTime stEndTime)
        {
            try
            {
                String strSQL = "Select BarCode, MarkTime from MarkInformation where MarkStatue='1' and MarkTime between '" + stStartTime + "' and '" + stEndTime + "'";
                SqlDataAdapter da = new SqlDataAdapter();
                SqlCommand sqlCmd = new SqlCommand(strSQL, sql_conn);
                da.SelectCommand = sqlCmd;
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Opens a connection for the selected database type unless one is already open, optionally
        /// clears BarCodeInformation, then inserts each matching line with MarkStatue '0'.
        /// </summary>
        public static void Read(string stFilePath, bool bClear)
        {
            // Either a null file path or a null connection string stops the import before anything
            // is opened.
            if (stFilePath == null || ElectronicSupervisionCodeMark.stPath == null)
            {
                MessageBox.Show("Path is null");
                return;
            }
            // Tracks whether this call opened the connection, so that only a connection it owns is
            // closed at the end.
            bool bOwnConn = false;
            using (StreamReader sr = new StreamReader(stFilePath, Encoding.Default))//实例化读取类
            {
                if (ElectronicSupervisionCodeMark.eType != DataBaseType.ODBC)
                {
                    if (conn == null || conn.State != ConnectionState.Open)
                    {
                        conn = new OleDbConnection(ElectronicSupervisionCodeMark.stPath);  //实例化数据库链接类
                        conn.ConnectionString = ElectronicSupervisionCodeMark.stPath;
                        conn.Open();    //打开数据库链接
                        bOwnConn = true;
                    }
                }
                else
                {
                    if (sql_conn == null || sql_conn.State != ConnectionState.Open)
                    {
                        sql_conn = new SqlConnection(ElectronicSupervisionCodeMark.stPath);
                        sql_conn.Open();
                        bOwnConn = true;
                    }
                }
                string stline;
                // The file is read a second time as a whole array for the duplicate check and the
                // line count, while sr still reads it line by line for the import. IsRepeat sorts
                // this array, which leaves sr's order unchanged.
                string[] stArray = File.ReadAllLines(stFilePath);
                nTxtLength = stArray.Length;
                nCurrectCount = 0;
                // Any two equal lines in the file, matching or not, reject the whole file before a
                // row is written.
                if (IsRepeat(stArray))
                {
                    // This return leaves the using block but skips the Close calls after it, so
                    // a connection opened above stays open. The table has not been cleared yet.
                    MessageBox.Show("Is Repeat!");
                    return;
                }
                // Clearing happens only after the duplicate check has passed.
                if (bClear)
                    DeleteData("BarCodeInformation");
                while ((stline = sr.ReadLine()) != null)	//读取行
                {
                    if (bImportEnable)
                    {
                        string stSQL;
                        if (ElectronicSupervisionCodeMark.nLimitBitLength == 0)
                        {
                            if (stline.Length > 5)
                            {
                                string stTestCode = stline.Substring(0, 5);
                                if (stTestCode.Equals(ElectronicSupervisionCodeMark.stCurrectProductCode))
                                {
                                    stSQL = @"insert into BarCodeInformation(BarCode, MarkStatue)values(@BarCode, '0')";
                                    InsertBarCodeData(stSQL, stline);
                                }
                                // Lets queued window messages run between lines, so the window
                                // stays responsive and a progress display can call ReadStatue.
                                Application.DoEvents();         //让系统处理当前队列中的Windows消息
                                // Counted only for lines that passed the length test, so a file
                                // with short lines ends below 100 percent: 200 lines with 150 long
                                // enough give 75.
                                nCurrectCount++;
                            }
                        }
                        else
                        {
                            
                            if (stline.Length >= ElectronicSupervisionCodeMark.nLimitBitLength)
                            {
                                string stTestCode = stline.Substring(0, 5);
                                if (stTestCode.Equals(ElectronicSupervisionCodeMark.stCurrectProductCode))
                                {
                                    stSQL = @"insert into BarCodeInformation(BarCode, MarkStatue)values(@BarCode, '0')";
                                    InsertBarCodeData(stSQL, stline);
                                }
                                Application.DoEvents();         //让系统处理当前队列中的Windows消息
                                nCurrectCount++;
                            }
                            
                        }
                        
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Closes the connection only if this call opened it; a shared conn or sql_conn that
            // was already open, for example through OpenDataBase, is reused and left open.
            if (!bOwnConn)
                return;
            if (ElectronicSupervisionCodeMark.eType != DataBaseType.ODBC)
                conn.Close();
            else
            {
                sql_conn.Close();
            }
        }
        /// <summary>
        /// 插入外挂数据库
        /// </summary>
        public static int InsertOutSideBarCodeData(string strData)
        {
            // Adds the barcode as unmarked. The result is 0 even when the insert fails, because
            // InsertBarCodeData shows the error instead of throwing.
            string stSQL = @"insert into BarCodeInformation(BarCode, MarkStatue)values(@BarCode, '0')";
            InsertBarCodeData(stSQL, strData);
            return 0;
        }

        /// <summary>
        /// Returns -1 when BarCodeInformation already holds the barcode and 0 when it doesn't; a
        /// null barcode is looked up as an empty string.
        /// </summary>
        public static int CheckAccessSameBarCodeData(string strData)
        {
            string stSQL = "Select BarCode from BarCodeInformation where BarCode=@BarCode";
            OleDbCommand oleCmd = new OleDbCommand(stSQL, conn);
            oleCmd.Parameters.AddWithValue("@BarCode", strData ?? "");
            OleDbDataAdapter da = new OleDbDataAdapter(oleCmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            if(ds.Tables[0].Rows.Count > 0)
                return -1;
            return 0;
        }

        /// <summary>
        /// Same check as CheckAccessSameBarCodeData, run on the SQL Server connection.
        /// </summary>
        public static int CheckSQLSameOutSideBarCodeData(string strData)
        {
            String strSQL = "Select BarCode from BarCodeInformation where BarCode=@BarCode";
            SqlDataAdapter da = new SqlDataAdapter();
            SqlCommand sqlCmd = new SqlCommand(strSQL, sql_conn);
            sqlCmd.Parameters.AddWithValue("@BarCode", strData ?? "");
            da.SelectCommand = sqlCmd;
            DataSet ds = new DataSet();
            da.Fill(ds);
            if (ds.Tables[0].Rows.Count > 0)
                return -1;
            return 0;
        }
        /// <summary>
        /// Returns -1 for a barcode already present, and also for an unrecognised type or a failed
        /// query. A caller that inserts only on 0 therefore skips all of those cases.
        /// </summary>
        public static int CheckSameOutSideBarCodeData(string strData)
        {
            try
            {
                switch (ElectronicSupervisionCodeMark.eType)
                {
                    case DataBaseType.Access2003:
                    case DataBaseType.Access2007:
                        return CheckAccessSameBarCodeData(strData);
                    case DataBaseType.ODBC:
                        return CheckSQLSameOutSideBarCodeData(strData);
                    default:
                        return -1;
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return -1;
            }
        }

        private static void ExecuteBarCodeSQL(string stSQL, string stBarCode)
        {
            switch (ElectronicSupervisionCodeMark.eType)
            {
                case DataBaseType.Access2003:
                case DataBaseType.Access2007:
                    cmd = new OleDbCommand(stSQL, conn);
                    cmd.Parameters.AddWithValue("@BarCode", stBarCode ?? "");
                    cmd.ExecuteNonQuery();
                    break;
                case DataBaseType.ODBC:
                    sql_cmd = new SqlCommand(stSQL, sql_conn);
                    sql_cmd.Parameters.AddWithValue("@BarCode", stBarCode ?? "");
                    sql_cmd.ExecuteNonQuery();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Wraps ExecuteBarCodeSQL so that a failed row shows a message and the caller goes on, as
        /// Read does for the next line.
        /// </summary>
        private static void InsertBarCodeData(string stSQL, string stBarCode)
        {
            try
            {
                ExecuteBarCodeSQL(stSQL, stBarCode);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        #endregion
        /// <summary>
        /// Sorts the array in place, so the caller's array is reordered, then compares neighbours.
        /// After sorting, equal strings sit next to each other: {b, a, b} becomes {a, b, b} and
        /// gives true. Empty and one-element arrays give false because the loop never runs.
        /// </summary>
        public static bool IsRepeat(string[] stArray)
        {
            bool bFlag = false;
            Array.Sort(stArray);
            int nArray = stArray.Length;
            for(int i = 0; i < nArray - 1; i++)
            {
                if(stArray[i] == stArray[i + 1])
                {
                    bFlag = true;
                    break;
                }
            }
            return bFlag;
        }

        public static int ReadStatue()
        {
            if (nTxtLength == 0)
                return 0;
            // Float division before scaling keeps the fraction, and the cast truncates: 1 of 3
            // lines gives 33.33, returned as 33.
            return (int)((float)nCurrectCount / (float)nTxtLength * 100);
        }


        /// <summary>
        /// Always makes a new connection for the current type and opens it; Read then reuses it
        /// instead of opening its own.
        /// </summary>
        public static void OpenDataBase()
        {
            switch (ElectronicSupervisionCodeMark.eType)
            {
                case DataBaseType.Access2003:
                case DataBaseType.Access2007:
                    conn = new OleDbConnection(ElectronicSupervisionCodeMark.stPath);  //实例化数据库链接类
                    conn.ConnectionString = ElectronicSupervisionCodeMark.stPath;
                    conn.Open();    //打开数据库链接
                    bStatue = true;
                    break;
                case DataBaseType.ODBC:
                    sql_conn = new SqlConnection(ElectronicSupervisionCodeMark.stPath);
                    sql_conn.Open();
                    bStatue = true;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Closes the connection of the current type, and expects OpenDataBase or Read to have
        /// created one.
        /// </summary>
        public static void CloseDataBase()
        {
            switch (ElectronicSupervisionCodeMark.eType)
            {
                case DataBaseType.Access2003:
                case DataBaseType.Access2007:
                    conn.Close();
                    bStatue = false;
                    break;
                case DataBaseType.ODBC:
                    sql_conn.Close();
                    bStatue = false;
                    break;
                default:
                    break;
            }
        }
    }

    #region 数据库类型
    /// <summary>
    /// Access2003 and Access2007 take the same OleDb path; ODBC selects the SqlClient path.
    /// </summary>
    public enum DataBaseType
    {
        Access2003 = 0,
        Access2007 = 1,
        ODBC = 2
    }
    #endregion
}
