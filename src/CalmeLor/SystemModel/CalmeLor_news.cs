/*
 * Carries one CalmeLor_news row between SystemBll.CalmeLor_news and its callers; each property
 * name matches its column.
 */
using System;

namespace CalmeLor.SystemModel
{
    /// <summary>新闻(文章)</summary>
    public class CalmeLor_news
    {
        public int bh { get; set; }
        public string pic { get; set; }
        public string title { get; set; }
        public string zhaiyao { get; set; }
        public int bigclassname { get; set; }
        public int smallclass { get; set; }
        public string contents { get; set; }
        public string infor { get; set; }
        public string author { get; set; }
        public string url { get; set; }
        public string tag { get; set; }
        public string admin_user { get; set; }
        /// <summary>
        /// 1 marks an article as recommended, which TemplateTag's hot filter selects.
        /// </summary>
        public int ding { get; set; }
        public int dig { get; set; }
        public int hits { get; set; }
        public DateTime time { get; set; }
        /// <summary>
        /// Only "YES" lets TemplateTag list or show the article.
        /// </summary>
        public string K { get; set; }
    }
}
