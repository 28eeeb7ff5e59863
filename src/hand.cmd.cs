using System;
// SKELETON: to be written
public partial class hand
{
    public static void sql_cmd(string sql) { throw new NotImplementedException(); }
    public static void CreateHtml(string url, string file) { throw new NotImplementedException(); }
}
