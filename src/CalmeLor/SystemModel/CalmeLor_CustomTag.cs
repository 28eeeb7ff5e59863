/*
 * Holds one row of CalmeLor_CustomTag as SystemBll.CalmeLor_CustomTag reads and saves it.
 */
namespace CalmeLor.SystemModel
{
    /// <summary>自定义标签:模板中的 TAG 替换为 TAG_content</summary>
    public class CalmeLor_CustomTag
    {
        public int id { get; set; }
        public string TAG { get; set; }
        public string TAG_name { get; set; }
        public string TAG_content { get; set; }
    }
}
