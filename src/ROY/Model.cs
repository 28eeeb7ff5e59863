/*
 * Plain property classes, one per table. Table<T> in BLL takes the class name as the table name
 * and each property name as a column name, so renaming a property changes the column that is read
 * and written. Int properties default to 0 and Table.Add always inserts them, while string
 * properties left null are skipped so the table default applies.
 */
namespace ROY.Model
{
    /// <summary>产品</summary>
    public class cp
    {
        /// <summary>
        /// id is the default Table&lt;T&gt;.Key: Add leaves it out and GetModel filters on it.
        /// </summary>
        public int id { get; set; }
        public string cp_name { get; set; }
        public int cp_type_id { get; set; }
        public string cp_url { get; set; }
        public string cp_content { get; set; }
        /// <summary>所属店铺的 shop_id</summary>
        public string shop_name { get; set; }
        /// <summary>
        /// The price is a string here, while hand.add_car stores an int price in the car table.
        /// </summary>
        public string cp_price { get; set; }
        public string cp_data { get; set; }
    }

    /// <summary>产品分类</summary>
    public class cp_type
    {
        public int id { get; set; }
        public string cptype_name { get; set; }
    }

    /// <summary>街道</summary>
    public class street
    {
        public int id { get; set; }
        public string street_name { get; set; }
    }

    /// <summary>店铺分类</summary>
    public class shop_type
    {
        public int id { get; set; }
        public string type_name { get; set; }
    }

    /// <summary>店铺</summary>
    public class shop
    {
        /// <summary>
        /// shop's key is shop_id rather than id, which BLL.shop sets by overriding Key.
        /// </summary>
        public int shop_id { get; set; }
        public string user_name { get; set; }
        public string user_password { get; set; }
        public string shop_name { get; set; }
        public string shop_address { get; set; }
        public string shop_content { get; set; }
        public string shop_tel { get; set; }
        public int street_id { get; set; }
        public int street_no { get; set; }
        public int shop_mark { get; set; }
    }

    /// <summary>会员</summary>
    public class users
    {
        public int id { get; set; }
        public string user_name { get; set; }
        public string user_password { get; set; }
    }

    /// <summary>帮助</summary>
    public class help
    {
        public int id { get; set; }
        public string help_tiele { get; set; }
        public string help_content { get; set; }
    }
}
