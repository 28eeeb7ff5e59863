using System.Text;

namespace CalmeLor.templet
{
    /// <summary>
    /// 循环标签生成器。标签格式(只写出有值的属性,sql 在最后):
    /// {loop count="10" title="20" type="3" hot="1" templet="3" pagesize="10" sql="select bh,title from ..."}
    /// count 条数,title 标题字数,type 栏目 Id,hot 只取推荐,templet 内容模板编号,pagesize 分页每页条数,
    /// sql 自定义查询(代替生成的查询,须返回 bh、title 列)。值中的 &amp; 与 " 写作 &amp;amp; 与 &amp;quot;
    /// </summary>
    public class Tag
    {
        public string NewsCount { get; set; }
        public string TitleNum { get; set; }
        /// <summary>栏目 Id</summary>
        public string NewsType { get; set; }
        /// <summary>"ture" 只取推荐文章,null 取全部</summary>
        public string Hot { get; set; }
        /// <summary>内容模板编号</summary>
        public string Templet { get; set; }
        public bool pg { get; set; }
        public string PageSize { get; set; }
        public string SQL { get; set; }

        public string TAG
        {
            get
            {
                StringBuilder tag = new StringBuilder("{loop");
                Attr(tag, "count", NewsCount);
                Attr(tag, "title", TitleNum);
                Attr(tag, "type", NewsType);
                Attr(tag, "hot", string.IsNullOrEmpty(Hot) ? null : "1");
                Attr(tag, "templet", Templet);
                if (pg)
                {
                    Attr(tag, "pagesize", string.IsNullOrEmpty(PageSize) ? (string.IsNullOrEmpty(NewsCount) ? "10" : NewsCount) : PageSize);
                }
                Attr(tag, "sql", SQL);
                return tag.Append("}").ToString();
            }
        }

        private static void Attr(StringBuilder tag, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                tag.Append(" " + name + "=\"" + value.Replace("&", "&amp;").Replace("\"", "&quot;") + "\"");
            }
        }
    }
}
