/*
 * Carries one CalmeLor_user row; SystemBll.CalmeLor_user writes every property except id, which
 * the database assigns.
 */
namespace CalmeLor.SystemModel
{
    /// <summary>会员</summary>
    public class CalmeLor_user
    {
        public int id { get; set; }
        public string name { get; set; }
        public string password { get; set; }
        public string qq { get; set; }
        public string email { get; set; }
        public int age { get; set; }
        public string sex { get; set; }
        public string pic { get; set; }
        public int money { get; set; }
        public string quanxian { get; set; }
        public string username { get; set; }
    }
}
