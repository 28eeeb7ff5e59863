/*
 * Inserts members into CalmeLor_user through SqlHelper with a parameterized insert and returns the
 * id the database generates.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CalmeLor.DB;
namespace CalmeLor.SystemBll
{
    /// <summary>
    /// 会员
    /// </summary>
    public class CalmeLor_user
    {
        /// <summary>
        /// 增加一个会员,返回新记录的 id
        /// </summary>
        public int Add(CalmeLor.SystemModel.CalmeLor_user model)
        {
            string sql = "insert into CalmeLor_user(name,password,qq,email,age,sex,pic,money,quanxian,username)"
                + " values (@name,@password,@qq,@email,@age,@sex,@pic,@money,@quanxian,@username);select @@IDENTITY";
            // Null strings are sent as DBNull so the column gets a database null; age and money
            // are ints and are always sent, as 0 when never set.
            SqlParameter[] parameters = {
                new SqlParameter("@name", (object)model.name ?? DBNull.Value),
                new SqlParameter("@password", (object)model.password ?? DBNull.Value),
                new SqlParameter("@qq", (object)model.qq ?? DBNull.Value),
                new SqlParameter("@email", (object)model.email ?? DBNull.Value),
                new SqlParameter("@age", model.age),
                new SqlParameter("@sex", (object)model.sex ?? DBNull.Value),
                new SqlParameter("@pic", (object)model.pic ?? DBNull.Value),
                new SqlParameter("@money", model.money),
                new SqlParameter("@quanxian", (object)model.quanxian ?? DBNull.Value),
                new SqlParameter("@username", (object)model.username ?? DBNull.Value)
            };
            // The insert and select @@IDENTITY run as one batch, so the scalar, a decimal, is the
            // new id.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text, sql, parameters));
        }
    }
}
