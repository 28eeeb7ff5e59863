/*
 * Builds front-end HTML from a template file. news_getdate picks the template and substitutes
 * custom tags and, for show pages, article fields; LoopTag then expands each {loop ...} into a
 * list of article links, and loopPage replaces the page markers LoopTag left with page-number
 * links. The order matters: loopPage only sees markers that LoopTag produced, and custom tags or
 * fields may themselves contain loop tags. pageNo is instance state set by news_getdate and read
 * by Loop, so one instance should render one request at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using CalmeLor.DB;

namespace CalmeLor.templet
{
    /// <summary>
    /// 模板解析:自定义标签、循环标签({loop ...},见 Tag)、分页标记与内容页字段({news:列名})
    /// </summary>
    public class TemplateTag
    {
        /// <summary>
        /// Matches {loop} followed by zero or more name="value" pairs, e.g. {loop type="3"
        /// count="5"}; group 1 holds the raw attribute text.
        /// </summary>
        static readonly Regex loopRegex = new Regex("\\{loop((?:\\s+\\w+=\"[^\"]*\")*)\\s*\\}");
        static readonly Regex attrRegex = new Regex("(\\w+)=\"([^\"]*)\"");
        /// <summary>
        /// Matches only markers in the exact form Loop writes, e.g. {pages now="2" count="7"}.
        /// </summary>
        static readonly Regex pageRegex = new Regex("\\{pages now=\"(\\d+)\" count=\"(\\d+)\"\\}");

        /// <summary>页码,未设置时取请求的 page 参数</summary>
        private string pageNo;

        /// <summary>
        /// 把每个循环标签换成它选出的已审核文章列表;分页的标签后留下分页标记,由 loopPage 换成页码链接
        /// </summary>
        public string LoopTag(string html)
        {
            return loopRegex.Replace(html, m => Loop(m.Groups[1].Value));
        }

        private string Loop(string attributes)
        {
            Dictionary<string, string> a = new Dictionary<string, string>();
            foreach (Match m in attrRegex.Matches(attributes))
            {
                // A later duplicate name overwrites an earlier one; &quot; and &amp; are unescaped
                // so values can hold quotes and ampersands.
                a[m.Groups[1].Value] = m.Groups[2].Value.Replace("&quot;", "\"").Replace("&amp;", "&");
            }
            // Defaults are count 10, no title truncation and no paging; Number falls back when a
            // value is missing, is not an integer or is not positive.
            int count = Number(a, "count", 10), titleNum = Number(a, "title", 0), pageSize = Number(a, "pagesize", 0);
            int page = 1;
            if (pageSize > 0)
            {
                // A missing or non-numeric page parses to 0 and is raised to 1.
                int.TryParse(pageNo ?? HttpContext.Current.Request.QueryString["page"], out page);
                page = Math.Max(page, 1);
            }
            // With paging, first and last cover one page and count is ignored: pagesize 5 on page
            // 3 gives rows 11 to 15. Without paging, rows 1 to count are taken.
            int first = pageSize > 0 ? (page - 1) * pageSize + 1 : 1, last = pageSize > 0 ? page * pageSize : count;

            DataTable rows;
            int total;
            if (a.ContainsKey("sql"))
            {
                // With a sql attribute the whole result is loaded and sliced in memory, so total
                // is the full row count; the query must return bh and title columns.
                DataTable all = SqlHelper.ExecuteDataSet(SqlHelper.Conn, a["sql"]).Tables[0];
                total = all.Rows.Count;
                rows = all.Clone();
                for (int i = first - 1; i < last && i < total; i++)
                {
                    rows.ImportRow(all.Rows[i]);
                }
            }
            else
            {
                // Lists drawn from the news table only ever include articles whose K is 'YES'.
                string where = " where K='YES'";
                List<SqlParameter> p = new List<SqlParameter>();
                if (a.ContainsKey("type"))
                {
                    where += " and bigclassname=@type";
                    // type may be zero or negative because Number makes an exception for it; a
                    // non-numeric type still filters, on 0.
                    p.Add(new SqlParameter("@type", Number(a, "type", 0)));
                }
                if (a.ContainsKey("hot"))
                {
                    where += " and ding=1";
                }
                p.Add(new SqlParameter("@first", first));
                p.Add(new SqlParameter("@last", last));
                rows = SqlHelper.ExecuteDataSet(SqlHelper.Conn,
                    "select bh,title from (select ROW_NUMBER() OVER (ORDER BY bh desc) as rn,bh,title from CalmeLor_news"
                    + where + ") t where rn between @first and @last order by rn", p.ToArray()).Tables[0];
                // The count runs only when paging, and it gets fresh copies of the parameters so
                // it does not depend on the first command having released them.
                total = pageSize > 0 ? Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.Conn, CommandType.Text,
                    "select count(*) from CalmeLor_news" + where, Copy(p))) : 0;
            }

            // The templet value is passed on to show.aspx, with its & already written as &amp;
            // because it goes straight into an href.
            string templet = a.ContainsKey("templet") ? "&amp;templet=" + HttpUtility.UrlEncode(a["templet"]) : "";
            string show = VirtualPathUtility.ToAbsolute("~/Articls/show.aspx");
            StringBuilder html = new StringBuilder("<ul class=\"loop\">");
            foreach (DataRow row in rows.Rows)
            {
                string title = row["title"].ToString();
                // Truncation counts characters and runs before HtmlEncode, so an entity is never
                // cut in half.
                if (titleNum > 0 && title.Length > titleNum)
                {
                    title = title.Substring(0, titleNum);
                }
                html.Append("<li><a href=\"" + show + "?id=" + row["bh"] + templet + "\">" + HttpUtility.HtmlEncode(title) + "</a></li>");
            }
            html.Append("</ul>");
            if (pageSize > 0)
            {
                // The page count rounds up and is at least 1: total 23 with pagesize 10 gives 3,
                // and total 0 gives 1.
                html.Append("{pages now=\"" + page + "\" count=\"" + Math.Max((total + pageSize - 1) / pageSize, 1) + "\"}");
            }
            return html.ToString();
        }

        private static int Number(Dictionary<string, string> a, string name, int otherwise)
        {
            int n;
            // Only positive values are accepted, except for type, which takes any integer; e.g.
            // count="0" falls back to 10.
            return a.ContainsKey(name) && int.TryParse(a[name], out n) && (n > 0 || name == "type") ? n : otherwise;
        }

        private static SqlParameter[] Copy(List<SqlParameter> p)
        {
            return p.ConvertAll(x => new SqlParameter(x.ParameterName, x.Value)).ToArray();
        }

        /// <summary>
        /// 把分页标记换成页码链接,链接指向当前页面,只改 page 参数
        /// </summary>
        public string loopPage(string html)
        {
            return pageRegex.Replace(html, m =>
            {
                HttpRequest request = HttpContext.Current.Request;
                int now = int.Parse(m.Groups[1].Value), count = int.Parse(m.Groups[2].Value);
                // Rebuilds the current query string so other parameters such as id or templet stay
                // on every link, with only page replaced.
                NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
                StringBuilder links = new StringBuilder("<div class=\"pages\">");
                for (int i = 1; i <= count; i++)
                {
                    query["page"] = i.ToString();
                    // The current page is bold text, not a link; the links use only the file name
                    // of the request path, so they resolve against the current folder.
                    links.Append(i == now ? "<b>" + i + "</b> "
                        : "<a href=\"" + VirtualPathUtility.GetFileName(request.Path) + "?" + HttpUtility.HtmlAttributeEncode(query.ToString()) + "\">" + i + "</a> ");
                }
                return links.Append("</div>").ToString();
            });
        }

        /// <summary>
        /// 生成前台页面:模板 templet(编号),没有时取 class_name 为 kind 的第一个模板;
        /// 换自定义标签,内容页(show)填入编号为 id 的文章字段,再换循环标签与分页
        /// </summary>
        public string news_getdate(Page page, string kind, string id, string pageNo, string templet)
        {
            this.pageNo = pageNo;
            CalmeLor.SystemBll.CalmeLor_template templates = new CalmeLor.SystemBll.CalmeLor_template();
            int bh;
            DataTable list = null;
            // A numeric templet picks that template by bh; otherwise, or when no such template
            // exists, the first template whose class_name equals kind is used. If neither matches,
            // Rows[0] throws.
            if (int.TryParse(templet, out bh))
            {
                list = templates.GetList("bh=@bh", new SqlParameter("@bh", bh)).Tables[0];
            }
            if (list == null || list.Rows.Count == 0)
            {
                list = templates.GetList("class_name=@kind", new SqlParameter("@kind", kind)).Tables[0];
            }
            string root = ConfigurationManager.AppSettings["FileManager_root"];
            // Template files are read as UTF-8 from under FileManager_root, or from under templet
            // when that setting is empty or "*".
            if (string.IsNullOrEmpty(root) || root == "*")
            {
                root = "templet";
            }
            string html = File.ReadAllText(page.Server.MapPath("~/" + root + "/" + list.Rows[0]["file_name"]), Encoding.UTF8);

            foreach (DataRow tag in new CalmeLor.SystemBll.CalmeLor_CustomTag().GetAllList().Tables[0].Rows)
            {
                if (tag["TAG"].ToString() != "")
                {
                    // Replacement is literal and case-sensitive and runs in id order, so later
                    // tags also search the content inserted by earlier ones.
                    html = html.Replace(tag["TAG"].ToString(), tag["TAG_content"].ToString());
                }
            }

            if (kind == "show")
            {
                int newsId;
                // A non-numeric id is looked up as 0.
                int.TryParse(id, out newsId);
                // The article must be approved; its category name is joined in as the classname
                // column and is null when no class matches.
                DataTable news = SqlHelper.ExecuteDataSet(SqlHelper.Conn,
                    "select n.*,c.ClassName as classname from CalmeLor_news n left join CalmeLor_Class c on c.Id=n.bigclassname where n.bh=@bh and n.K='YES'",
                    new SqlParameter("@bh", newsId)).Tables[0];
                if (news.Rows.Count == 0)
                {
                    // This message takes the place of the whole page, so nothing from the template
                    // is returned.
                    return "文章不存在或未审核。<a href=\"default.aspx\">返回首页</a>";
                }
                foreach (DataColumn c in news.Columns)
                {
                    object v = news.Rows[0][c];
                    // Every column fills its {news:name} placeholder, e.g. {news:title}; dates are
                    // formatted as yyyy-MM-dd HH:mm and DBNull becomes empty text.
                    html = html.Replace("{news:" + c.ColumnName + "}", v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm") : v.ToString());
                }
            }
            // Loops are expanded after all other substitutions so custom tags and article fields
            // can contain loop tags, and page markers are replaced only after the loops that
            // create them.
            return loopPage(LoopTag(html));
        }
    }
}
