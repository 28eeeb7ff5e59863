/*
 * Reads and writes articles in CalmeLor_news through SqlHelper with parameterized SQL, mapping
 * rows to the CalmeLor_news model. Add and Update share the fifteen content parameters from
 * Parameters; Update adds time and bh, while Add leaves time to the table. GetModel turns database
 * nulls into null strings, zero numbers or DateTime.MinValue, and GetList pages by bh descending.
 * The small update methods set the ding and K flags that TemplateTag uses to choose which articles
 * appear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CalmeLor.DB;
namespace CalmeLor.SystemBll
{
    /// <summary>
    /// 新闻(文章)
    /// </summary>
    public class CalmeLor_news
    {
        /// <summary>
        /// 除 bh 与 time 外各列的参数;time 在新增时取表的默认值 getdate()
        /// </summary>
        private static SqlParameter[] Parameters(CalmeLor.SystemModel.CalmeLor_news model)
        {
            // A parameter whose Value is null counts as not supplied, so null strings are sent as
            // DBNull; the int fields are always sent as their value.
            return new SqlParameter[] {
                new SqlParameter("@pic", (object)model.pic ?? DBNull.Value),
                new SqlParameter("@title", (object)model.title ?? DBNull.Value),
                new SqlParameter("@zhaiyao", (object)model.zhaiyao ?? DBNull.Value),
                new SqlParameter("@bigclassname", model.bigclassname),
                new SqlParameter("@smallclass", model.smallclass),
                new SqlParameter("@contents", (object)model.contents ?? DBNull.Value),
                new SqlParameter("@infor", (object)model.infor ?? DBNull.Value),
                new SqlParameter("@author", (object)model.author ?? DBNull.Value),
                new SqlParameter("@url", (object)model.url ?? DBNull.Value),
                new SqlParameter("@tag", (object)model.tag ?? DBNull.Value),
                new SqlParameter("@admin_user", (object)model.admin_user ?? DBNull.Value),
                new SqlParameter("@ding", model.ding),
                new SqlParameter("@dig", model.dig),
                new SqlParameter("@hits", model.hits),
                new SqlParameter("@K", (object)model.K ?? DBNull.Value)
            };
        }

        /// <summary>
        /// 增加一条新闻,返回新记录的 bh
        /// </summary>
        public int Add(CalmeLor.SystemModel.CalmeLor_news model)
        {
            // The column list and the values match Parameters one to one; adding a column means
            // changing both, and the Update statement as well.
            string sql = "insert into CalmeLor_news(pic,title,zhaiyao,bigclassname,smallclass,contents,infor,author,url,tag,admin_user,ding,dig,hits,K)"
                + " values (@pic,@title,@zhaiyao,@bigclassname,@smallclass,@contents,@infor,@author,@url,@tag,@admin_user,@ding,@dig,@hits,@K);select @@IDENTITY";
            // @@IDENTITY, read in the same batch, is the bh just generated and comes back as a
            // decimal.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text, sql, Parameters(model)));
        }

        /// <summary>
        /// 按 bh 更新全部列(含 time)
        /// </summary>
        public bool Update(CalmeLor.SystemModel.CalmeLor_news model)
        {
            string sql = "update CalmeLor_news set pic=@pic,title=@title,zhaiyao=@zhaiyao,bigclassname=@bigclassname,smallclass=@smallclass,"
                + "contents=@contents,infor=@infor,author=@author,url=@url,tag=@tag,admin_user=@admin_user,ding=@ding,dig=@dig,hits=@hits,"
                + "time=@time,K=@K where bh=@bh";
            List<SqlParameter> parameters = new List<SqlParameter>(Parameters(model));
            // time is written from the model, so a model loaded with GetModel and saved back keeps
            // its original time.
            parameters.Add(new SqlParameter("@time", model.time));
            parameters.Add(new SqlParameter("@bh", model.bh));
            return SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text, sql, parameters.ToArray()) > 0;
        }

        public bool Delete(int bh)
        {
            return SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text, "delete from CalmeLor_news where bh=@bh",
                new SqlParameter("@bh", bh)) > 0;
        }

        /// <summary>
        /// 没有该记录时返回 null
        /// </summary>
        public CalmeLor.SystemModel.CalmeLor_news GetModel(int bh)
        {
            // select * returns every column, so each name read below must exist in the table.
            DataRow row = SqlHelper.ExecuteRow(SqlHelper.Conn, "select * from CalmeLor_news where bh=@bh", new SqlParameter("@bh", bh));
            if (row == null)
            {
                return null;
            }
            CalmeLor.SystemModel.CalmeLor_news model = new CalmeLor.SystemModel.CalmeLor_news();
            model.bh = Convert.ToInt32(row["bh"]);
            // as string turns DBNull into null, while CustomTag's ToString mapping gives empty
            // text instead.
            model.pic = row["pic"] as string;
            model.title = row["title"] as string;
            model.zhaiyao = row["zhaiyao"] as string;
            // A numeric null becomes 0 and a null time becomes DateTime.MinValue.
            model.bigclassname = row["bigclassname"] == DBNull.Value ? 0 : Convert.ToInt32(row["bigclassname"]);
            model.smallclass = row["smallclass"] == DBNull.Value ? 0 : Convert.ToInt32(row["smallclass"]);
            model.contents = row["contents"] as string;
            model.infor = row["infor"] as string;
            model.author = row["author"] as string;
            model.url = row["url"] as string;
            model.tag = row["tag"] as string;
            model.admin_user = row["admin_user"] as string;
            model.ding = row["ding"] == DBNull.Value ? 0 : Convert.ToInt32(row["ding"]);
            model.dig = row["dig"] == DBNull.Value ? 0 : Convert.ToInt32(row["dig"]);
            model.hits = row["hits"] == DBNull.Value ? 0 : Convert.ToInt32(row["hits"]);
            model.time = row["time"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["time"]);
            model.K = row["K"] as string;
            return model;
        }

        /// <summary>
        /// 第 pageIndex 页(从 0 起),每页 pageSize 条,新的在前
        /// </summary>
        public DataSet GetList(int pageSize, int pageIndex)
        {
            string sql = "select * from (select ROW_NUMBER() OVER (ORDER BY T.bh DESC) as rn, T.* from CalmeLor_news T) TT"
                + " where TT.rn between @first and @last order by TT.rn";
            // pageIndex counts from 0: pageSize 10 and pageIndex 2 give rows 21 to 30, and a page
            // past the end returns an empty table.
            return SqlHelper.ExecuteDataSet(SqlHelper.Conn, sql,
                new SqlParameter("@first", pageIndex * pageSize + 1), new SqlParameter("@last", (pageIndex + 1) * pageSize));
        }

        /// <summary>
        /// strWhere 为空时统计全部记录
        /// </summary>
        public int GetCount(string strWhere)
        {
            string sql = "select count(1) from CalmeLor_news";
            // strWhere must not be null, since Trim is called on it; any other text is appended
            // after where exactly as given.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text, sql));
        }

        /// <summary>
        /// 设置推荐(ding 为 1 推荐,0 取消)
        /// </summary>
        public bool Ding_news(int bh, int ding)
        {
            // True when the article exists; ding=1 is what TemplateTag's hot filter selects.
            return SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text, "update CalmeLor_news set ding=@ding where bh=@bh",
                new SqlParameter("@ding", ding), new SqlParameter("@bh", bh)) > 0;
        }

        /// <summary>
        /// 设置验证(K 为 YES 或 NO)
        /// </summary>
        public bool K_news(int bh, string K)
        {
            // TemplateTag lists and shows only articles whose K is 'YES', so any other value hides
            // the article.
            return SqlHelper.ExecuteNonQuery(SqlHelper.Conn, CommandType.Text, "update CalmeLor_news set K=@K where bh=@bh",
                new SqlParameter("@K", K), new SqlParameter("@bh", bh)) > 0;
        }
    }
}
