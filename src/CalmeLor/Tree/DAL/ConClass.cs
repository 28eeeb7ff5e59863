/*
 * Reads and writes rows of the CalmeLor_Class table, where each row's ClassPre holds its parent's
 * ClassId. Queries go through the inherited DbHelpers wrappers or through SqlHelper directly, some
 * with SqlParameter arrays and some with values written into the SQL text. ClassSave is the only
 * method that walks the tree. It fetches the saved row's children with GetSubClassList and saves
 * each one recursively before it issues its own update, rebuilding each child's ClassList as its
 * parent's list plus the child's ClassId and a comma.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using CalmeLor.DB;
using CalmeLor.Tree.Model;
namespace CalmeLor.Tree.DAL
{
    /// <summary>
    /// 数据访问类:栏目分类表
    /// </summary>
    public class ConClass : DbHelpers
    {

        /// <summary>
        /// 显示由ClassId指定的子栏目列表
        /// </summary>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public DataSet GetClassListByClassId(string ClassId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ClassList,ClassTj from CalmeLor_Class");
            // Single quotes are doubled so the id can sit inside a quoted SQL literal; a null
            // ClassId becomes an empty string and so matches rows whose ClassID is ''.
            strSql.Append(" where ClassID='" + (ClassId ?? "").Replace("'", "''") + "' ");
            return GetDataset(CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获取父级栏目ClassId
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetClassId(int Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ClassId from CalmeLor_Class");
            strSql.Append(" where Id='" + Id + "' ");
            // Convert.ToString turns a null result, which is what comes back when no row has this
            // Id, into an empty string.
            return Convert.ToString(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text, strSql.ToString()));
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool ClassAdd(CalmeLor.Tree.Model.ConClassInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CalmeLor_Class(");
            strSql.Append("ClassId,ClassName,ClassList,ClassPre,ClassTj,ClassKind");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@ClassId,");
            strSql.Append("@ClassName,");
            strSql.Append("@ClassList,");
            strSql.Append("@ClassPre,");
            strSql.Append("@ClassTj,");
            strSql.Append("@ClassKind");
            strSql.Append(")");
            // Null strings are stored as empty strings, while a null ClassTj or ClassKind is sent
            // as DBNull so the column gets SQL NULL; ClassOrder is not inserted.
            SqlParameter[] parameters = {
                new SqlParameter("@ClassId", model.ClassId ?? ""),
                new SqlParameter("@ClassName", model.ClassName ?? ""),
                new SqlParameter("@ClassList", model.ClassList ?? ""),
                new SqlParameter("@ClassPre", model.ClassPre ?? ""),
                new SqlParameter("@ClassTj", (object)model.ClassTj ?? DBNull.Value),
                new SqlParameter("@ClassKind", (object)model.ClassKind ?? DBNull.Value)
            };
            // True when at least one row was inserted.
            return NonQueryBool(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool ClassSave(CalmeLor.Tree.Model.ConClassInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update CalmeLor_Class set ");
            strSql.Append("ClassName=@ClassName,");
            strSql.Append("ClassList=@ClassList,");
            strSql.Append("ClassPre=@ClassPre,");
            strSql.Append("ClassTj=@ClassTj");
            strSql.Append(" where ClassId=@ClassId ");
            // ClassKind and ClassOrder are left as they are. The parameters are built here, before
            // the loop below overwrites model, so they keep the caller's values.
            SqlParameter[] parameters = {
                new SqlParameter("@ClassName", model.ClassName ?? ""),
                new SqlParameter("@ClassList", model.ClassList ?? ""),
                new SqlParameter("@ClassPre", model.ClassPre ?? ""),
                new SqlParameter("@ClassTj", (object)model.ClassTj ?? DBNull.Value),
                new SqlParameter("@ClassId", model.ClassId ?? "")
            };

            //子菜单
            DataSet Dataset = GetSubClassList(model.ClassId);
            // The parent's ClassList and ClassTj are copied because the loop reuses and overwrites
            // the same model object for each child.
            string parentList = model.ClassList;
            int? parentTj = model.ClassTj;
            if (Dataset.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in Dataset.Tables[0].Rows)
                {
                    // Example: parent ClassList "1,5," and child ClassId "7" give "1,5,7,"; a
                    // parent ClassTj of 2 gives the child 3, and a null ClassTj stays null because
                    // null + 1 is null.
                    string ClassList = parentList + dr["ClassId"].ToString().Trim() + ",";
                    // The child's own values replace model's, so the recursive ClassSave updates
                    // that child and then all of its descendants depth-first. The recursion stops
                    // only at rows without children, so ClassPre links must not form a cycle.
                    model.ClassId = dr["ClassId"].ToString().Trim();
                    model.ClassName = dr["ClassName"].ToString().Trim();
                    model.ClassList = ClassList.Trim();
                    model.ClassPre = dr["ClassPre"].ToString().Trim();
                    // After ClassSave returns, the caller's model holds the values of the last
                    // descendant processed, not the ones it passed in.
                    model.ClassTj = parentTj + 1;
                    //因为是递归无穷 所以 该方法也可以是当前方法
                    ClassSave(model);
                }
            }

            // The parent row is updated only after all of its descendants. The result reflects
            // this row's update alone.
            return NonQueryBool(CommandType.Text, strSql.ToString(), parameters);
        }


        /// <summary>
        /// 获取子菜单信息
        /// </summary>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public DataSet GetSubClassList(string ClassId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from CalmeLor_Class");
            // Returns every column of the direct children only, that is rows whose ClassPre equals
            // ClassId; quotes are doubled as in GetClassListByClassId.
            strSql.Append(" where ClassPre='" + (ClassId ?? "").Replace("'", "''") + "' ");
            return GetDataset(CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获取ConKindId栏目列表
        /// </summary>
        /// <param name="ClassKind"></param>
        /// <returns></returns>
        public DataSet GetClassList(int ClassKind)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from CalmeLor_Class");
            strSql.Append(" where ClassKind=" + ClassKind + "");
            // A row's ClassList is a prefix of its descendants' lists, so ascending order puts it
            // before them; ClassOrder only orders rows with equal ClassList.
            strSql.Append(" Order By ClassList Asc,ClassOrder Asc");
            return GetDataset(CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 选中的栏目上层
        /// </summary>
        /// <param name="ClassId"></param>
        /// <returns></returns>
        public string GetPreClassId(string ClassId)
        {
            StringBuilder strSql = new StringBuilder();
            // If ClassId is duplicated, top 1 takes one matching row; with no match the method
            // returns an empty string.
            strSql.Append("Select top 1 ClassPre From CalmeLor_Class");
            strSql.Append(" Where ClassId=@ClassId");
            SqlParameter[] parameters = { new SqlParameter("@ClassId", ClassId ?? "") };
            return Convert.ToString(NonQueryScalar(CommandType.Text, strSql.ToString(), parameters));
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DelByClassId(string ClassId)
        {
            StringBuilder strSql = new StringBuilder();
            // Deletes only the row with this ClassId; its child rows are not touched here.
            strSql.Append("Delete From CalmeLor_Class");
            strSql.Append(" where ClassId=@ClassId");
            SqlParameter[] parameters = { new SqlParameter("@ClassId", ClassId ?? "") };
            return NonQueryBool(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新显示排序
        /// </summary>
        /// <param name="ClassId"></param>
        /// <param name="ClassOrder"></param>
        /// <returns></returns>
        public bool UpdateClassOrder(string ClassId,int ClassOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update CalmeLor_Class Set ");
            // ClassOrder is an int, so the text is always a plain number; the result is false when
            // no row has the ClassId.
            strSql.Append("ClassOrder=" + ClassOrder + " ");
            strSql.Append(" where ClassId=@ClassId");
            SqlParameter[] parameters = { new SqlParameter("@ClassId", ClassId ?? "") };
            return NonQueryBool(CommandType.Text, strSql.ToString(), parameters);
        }
    }
}
