/*
 * Runs one SQL command per call on a fresh connection, reading the connection string from
 * web.config and decrypting it with DESEncrypt when ConStringEncrypt is "true". Execute opens the
 * connection through PrepareCommand, runs a delegate and disposes both, so scalar, non-query and
 * DataSet calls share one path. ExecuteReader instead hands the open connection to the reader.
 * Parameters are detached after each run so the caller's SqlParameter objects can be attached to
 * another command.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using CalmeLor.Common;

namespace CalmeLor.DB
{
    /// <summary>
    /// 数据库访问:每次调用打开一个连接执行一条命令
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// web.config 中的 ConnectionString,ConStringEncrypt 为 true 时先解密
        /// </summary>
        public static string Conn
        {
            get
            {
                // A missing ConnectionString entry makes this throw; the setting comparison is
                // exact, so "True" leaves the string as stored.
                string str = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
                if (ConfigurationManager.AppSettings["ConStringEncrypt"] == "true")
                {
                    str = DESEncrypt.Decrypt(str, "CalmeLor");
                }
                return str;
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection conn, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            SqlCommand cmd = new SqlCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                {
                    cmd.Parameters.Add(parm);
                }
            }
            // The connection is opened last; if opening fails, closing is left to the caller's
            // using block or catch.
            conn.Open();
            return cmd;
        }

        private static object Execute(string connectionString, CommandType cmdType, string cmdText, SqlParameter[] cmdParms, Func<SqlCommand, object> run)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms))
            {
                object val = run(cmd);
                // A SqlParameter still owned by one command cannot be added to another, so
                // clearing frees them for reuse.
                cmd.Parameters.Clear();
                return val;
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            return (int)Execute(connectionString, cmdType, cmdText, cmdParms, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 返回的 SqlDataReader 关闭时连接一起关闭
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, cmdType, cmdText, cmdParms);
                // CloseConnection makes closing the reader close the connection, which is why conn
                // is not in a using block; on failure the catch closes it and rethrows.
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            return Execute(connectionString, cmdType, cmdText, cmdParms, cmd => cmd.ExecuteScalar());
        }

        public static DataSet ExecuteDataSet(string connectionString, string cmdText, params SqlParameter[] cmdParms)
        {
            return ExecuteDataSet(connectionString, CommandType.Text, cmdText, cmdParms);
        }

        public static DataSet ExecuteDataSet(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            DataSet ds = new DataSet();
            // Fill leaves an already open connection open for the using block to close; its
            // row-count result is ignored and the filled DataSet is captured by the lambda.
            Execute(connectionString, cmdType, cmdText, cmdParms, cmd => new SqlDataAdapter(cmd).Fill(ds));
            return ds;
        }

        /// <summary>第一行,没有记录时返回 null</summary>
        public static DataRow ExecuteRow(string connectionString, string cmdText, params SqlParameter[] cmdParms)
        {
            // Assumes the command returns at least one result set.
            DataRowCollection rows = ExecuteDataSet(connectionString, cmdText, cmdParms).Tables[0].Rows;
            return rows.Count == 0 ? null : rows[0];
        }
    }
}
