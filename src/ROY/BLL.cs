/*
 * Gives every shop table one generic data-access class. Table<T> builds SQL from the model type's
 * name as the table name and its public properties as the columns, and runs it through SqlHelper
 * on SqlHelper.Conn. GetList and GetAllList return whole DataSets, GetModel copies one row into a
 * new model by matching property names, and Add inserts the non-null properties and reads back the
 * new identity. The subclasses only pick the model type: shop changes the key column, and users
 * checks for a taken user name before inserting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using CalmeLor.DB;

namespace ROY.BLL
{
    /// <summary>
    /// 商城各表的公用操作:表名与模型类同名,模型的属性即表的列
    /// </summary>
    public abstract class Table<T> where T : new()
    {
        /// <summary>主键列</summary>
        protected virtual string Key { get { return "id"; } }

        /// <summary>
        /// This is the simple type name without its namespace, so ROY.Model.shop maps to table shop
        /// whatever the subclass is called.
        /// </summary>
        protected string Name { get { return typeof(T).Name; } }

        /// <summary>
        /// strWhere 为空时返回全部记录
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            string sql = "select * from " + Name;
            // strWhere is appended as raw SQL, so it must be a whole condition without the where
            // keyword. Whitespace counts as empty, and a null strWhere throws at Trim.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return SqlHelper.ExecuteDataSet(SqlHelper.Conn, sql);
        }

        public DataSet GetAllList()
        {
            // The empty string makes GetList skip the where clause and return every row.
            return GetList("");
        }

        /// <summary>
        /// 没有该记录时返回 null
        /// </summary>
        public T GetModel(int id)
        {
            // Key is written into the text while the value goes in as a parameter, so for shop
            // this reads "where shop_id=@id".
            DataRow row = SqlHelper.ExecuteRow(SqlHelper.Conn, "select * from " + Name + " where " + Key + "=@id",
                new SqlParameter("@id", id));
            if (row == null)
            {
                // For the class models here, default(T) is null.
                return default(T);
            }
            T model = new T();
            // Matching is by exact name. Columns without a property and properties without a
            // column are skipped, and a DB null leaves the property at its initial 0 or null.
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                if (row.Table.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value)
                {
                    // ChangeType converts the column value to the property's type, so a numeric
                    // cp_price column still fills the string property cp.cp_price. A value that
                    // cannot convert throws.
                    p.SetValue(model, Convert.ChangeType(row[p.Name], p.PropertyType), null);
                }
            }
            return model;
        }

        /// <summary>
        /// 写入模型中不为 null 的列(主键除外,其余取表的默认值),返回新记录的编号
        /// </summary>
        public int Add(T model)
        {
            List<string> columns = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // Int properties are never null and are always written, so a cp with cp_type_id
                // left at 0 inserts 0 rather than the table default. Only null strings are left
                // out.
                object value = p.GetValue(model, null);
                if (p.Name != Key && value != null)
                {
                    columns.Add(p.Name);
                    parameters.Add(new SqlParameter("@" + p.Name, value));
                }
            }
            // For example, a users model with user_name "a" and user_password null gives "insert
            // into users(user_name) values (@user_name);select @@IDENTITY".
            string sql = "insert into " + Name + "(" + string.Join(",", columns.ToArray()) + ") values (@"
                + string.Join(",@", columns.ToArray()) + ");select @@IDENTITY";
            // @@IDENTITY is read in the same batch as the insert, so it gives the identity just
            // created.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text, sql, parameters.ToArray()));
        }

        /// <summary>
        /// 用户名与密码都相符的记录是否存在
        /// </summary>
        public bool Exists(string user_name, string user_password)
        {
            // The query names user_name and user_password directly, so only tables with both
            // columns (shop and users in Model) can use it.
            object count = SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text,
                "select count(*) from " + Name + " where user_name=@user_name and user_password=@user_password",
                new SqlParameter("@user_name", user_name), new SqlParameter("@user_password", user_password));
            return Convert.ToInt32(count) > 0;
        }
    }

    public class cp : Table<ROY.Model.cp>
    {
    }

    public class cp_type : Table<ROY.Model.cp_type>
    {
    }

    public class street : Table<ROY.Model.street>
    {
    }

    public class shop_type : Table<ROY.Model.shop_type>
    {
    }

    public class shop : Table<ROY.Model.shop>
    {
        /// <summary>
        /// shop's identity column is shop_id, so GetModel filters on it and Add leaves it out of
        /// the insert.
        /// </summary>
        protected override string Key { get { return "shop_id"; } }
    }

    public class help : Table<ROY.Model.help>
    {
    }

    public class users : Table<ROY.Model.users>
    {
        /// <summary>
        /// 用户名已被使用时不添加,返回 1;添加成功返回 0
        /// </summary>
        public new int Add(ROY.Model.users model)
        {
            // The name is compared as the database compares strings, with its collation deciding
            // case.
            object count = SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text,
                "select count(*) from users where user_name=@user_name", new SqlParameter("@user_name", model.user_name));
            if (Convert.ToInt32(count) > 0)
            {
                return 1;
            }
            // The new identity from base.Add is dropped; callers only learn 0 for added.
            base.Add(model);
            return 0;
        }
    }
}
