using System.Data;
using System.Data.SqlClient;
using CalmeLor.DB;
namespace CalmeLor.Tree
{
    /// <summary>
    /// Every call runs on SqlHelper.Conn; the commandType argument tells SqlHelper whether sql is
    /// text or a stored procedure name.
    /// </summary>
    public class DbHelpers
    {

        /// <summary>
        /// 执行SQL语句返回IDataReader
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <returns></returns>
        public IDataReader GetReader(CommandType commandType, string sql)
        {
            // The caller must dispose the returned reader.
            return SqlHelper.ExecuteReader(SqlHelper.Conn, commandType, sql);
        }

        /// <summary>
        /// 执行SQL语句返回IDataReader
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <param name="p">SQL参数</param>
        /// <returns></returns>
        public IDataReader GetReader(CommandType commandType, string sql, SqlParameter[] p)
        {
            return SqlHelper.ExecuteReader(SqlHelper.Conn, commandType, sql, p);
        }
 

        /// <summary>
        /// 执行SQL语句返回DataSet
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <returns>DataSet</returns>
        public DataSet GetDataset(CommandType commandType, string sql)
        {
            return SqlHelper.ExecuteDataSet(SqlHelper.Conn, commandType, sql);
        }

        /// <summary>
        /// 执行SQL语句返回DataSet
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <param name="p">SQL参数</param>
        /// <returns>DataSet</returns>
        public DataSet GetDataset(CommandType commandType, string sql, SqlParameter[] p)
        {
            return SqlHelper.ExecuteDataSet(SqlHelper.Conn, commandType, sql, p);
        }

        /// <summary>
        /// 执行SQL语句返回int
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <returns>影响行数</returns>
        public int NonQueryInt(CommandType commandType, string sql)
        {
            return SqlHelper.ExecuteNonQuery(SqlHelper.Conn, commandType, sql);
        }

        /// <summary>
        /// 执行SQL语句返回int
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <param name="p">SQL参数</param>
        /// <returns>影响行数</returns>
        public int NonQueryInt(CommandType commandType, string sql, SqlParameter[] p)
        {
            return SqlHelper.ExecuteNonQuery(SqlHelper.Conn, commandType, sql, p);
        }

        /// <summary>
        /// 执行SQL语句返回Bool
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <returns>不为0表示成功</returns>
        public bool NonQueryBool(CommandType commandType, string sql)
        {
            // True when at least one row was affected; a statement matching no row returns false
            // rather than throwing.
            return NonQueryInt(commandType, sql) > 0;
        }

        /// <summary>
        /// 执行SQL语句返回Bool
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <param name="p">SQL参数</param>
        /// <returns>不为0表示成功</returns>
        public bool NonQueryBool(CommandType commandType, string sql, SqlParameter[] p)
        {
            return NonQueryInt(commandType, sql, p) > 0;
        }

        /// <summary>
        /// 执行查询语句，返回Object类型
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <returns>object</returns>
        public object NonQueryScalar(CommandType commandType, string sql)
        {
            // Despite the name, this runs a query and returns the first column of the first row.
            return SqlHelper.ExecuteScalar(SqlHelper.Conn, commandType, sql);
        }

        /// <summary>
        /// 执行查询语句，返回Object类型
        /// </summary>
        /// <param name="commandType">存储过程或者文本sql</param>
        /// <param name="sql">执行的CommandText</param>
        /// <param name="p">SQL参数</param>
        /// <returns>object</returns>
        public object NonQueryScalar(CommandType commandType, string sql, SqlParameter[] p)
        {
            return SqlHelper.ExecuteScalar(SqlHelper.Conn, commandType, sql, p);
        }
    }
}
