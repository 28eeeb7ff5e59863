/*
 * Lists rows of CalmeLor_template and lets callers add a where clause with its own SqlParameters;
 * TemplateTag uses it to find a template by bh or by class_name.
 */
using System.Data;
using System.Data.SqlClient;
using CalmeLor.DB;

namespace CalmeLor.SystemBll
{
    /// <summary>
    /// 模板(CalmeLor_template):file_name 为模板文件在文件管理根目录(FileManager_root)下的名字
    /// </summary>
    public class CalmeLor_template
    {
        /// <summary>strWhere 为空时返回全部模板,按编号排序;parameters 为 strWhere 中的参数</summary>
        public DataSet GetList(string strWhere, params SqlParameter[] parameters)
        {
            string sql = "select bh,name,class_name,file_name from CalmeLor_template";
            // A null or blank strWhere selects every template; otherwise it goes after where as
            // given, and the rows are always ordered by bh.
            if (strWhere != null && strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return SqlHelper.ExecuteDataSet(SqlHelper.Conn, sql + " order by bh", parameters);
        }
    }
}
