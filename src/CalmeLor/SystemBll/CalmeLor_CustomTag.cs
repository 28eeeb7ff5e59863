/*
 * Stores custom tags in the CalmeLor_CustomTag table and maps rows to and from the model through
 * SqlHelper with parameterized SQL. Add and Update share one parameter set from Parameters, in
 * which null strings become database nulls. Reads turn the matching row back into a model, or list
 * every tag ordered by id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CalmeLor.DB;

namespace CalmeLor.SystemBll
{
    /// <summary>
    /// 自定义标签(CalmeLor_CustomTag)
    /// </summary>
    public class CalmeLor_CustomTag
    {
        /// <summary>返回新标签的编号</summary>
        public int Add(CalmeLor.SystemModel.CalmeLor_CustomTag model)
        {
            // The insert and select @@IDENTITY run as one batch on one connection, so the scalar
            // is the id just generated; it comes back as a decimal, hence Convert.ToInt32.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text,
                "insert into CalmeLor_CustomTag(TAG,TAG_name,TAG_content) values (@TAG,@TAG_name,@TAG_content);select @@IDENTITY",
                Parameters(model)));
        }

        public bool Update(CalmeLor.SystemModel.CalmeLor_CustomTag model)
        {
            // True when at least one row has model.id.
            return SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text,
                "update CalmeLor_CustomTag set TAG=@TAG,TAG_name=@TAG_name,TAG_content=@TAG_content where id=@id",
                Parameters(model)) > 0;
        }

        public bool Delete(int id)
        {
            return SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text,
                "delete from CalmeLor_CustomTag where id=@id", new SqlParameter("@id", id)) > 0;
        }

        /// <summary>没有该标签时返回 null</summary>
        public CalmeLor.SystemModel.CalmeLor_CustomTag GetModel(int id)
        {
            DataRow row = SqlHelper.ExecuteRow(SqlHelper.Conn,
                "select id,TAG,TAG_name,TAG_content from CalmeLor_CustomTag where id=@id", new SqlParameter("@id", id));
            if (row == null)
            {
                return null;
            }
            CalmeLor.SystemModel.CalmeLor_CustomTag model = new CalmeLor.SystemModel.CalmeLor_CustomTag();
            model.id = Convert.ToInt32(row["id"]);
            // DBNull.ToString() gives an empty string, so these properties are never null after
            // loading.
            model.TAG = row["TAG"].ToString();
            model.TAG_name = row["TAG_name"].ToString();
            model.TAG_content = row["TAG_content"].ToString();
            return model;
        }

        public DataSet GetAllList()
        {
            // This id order is the order in which TemplateTag.news_getdate applies the
            // replacements.
            return SqlHelper.ExecuteDataSet(SqlHelper.Conn, "select id,TAG,TAG_name,TAG_content from CalmeLor_CustomTag order by id");
        }

        private static SqlParameter[] Parameters(CalmeLor.SystemModel.CalmeLor_CustomTag model)
        {
            return new SqlParameter[] {
                new SqlParameter("@id", model.id),
                new SqlParameter("@TAG", (object)model.TAG ?? DBNull.Value),
                new SqlParameter("@TAG_name", (object)model.TAG_name ?? DBNull.Value),
                new SqlParameter("@TAG_content", (object)model.TAG_content ?? DBNull.Value) };
        }
    }
}
