using System;
using System.Web.UI;
namespace CalmeLor.templet
{
    // SKELETON: to be written
    public class TemplateTag
    {
        public string LoopTag(string html) { throw new NotImplementedException(); }
        public string loopPage(string html) { throw new NotImplementedException(); }
        public string news_getdate(Page page, string kind, string id, string pageNo, string templet) { throw new NotImplementedException(); }
    }
}
