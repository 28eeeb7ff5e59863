using System.Web.UI;

namespace CalmeLor.UI
{
    /// <summary>
    /// 前台页面基类
    /// </summary>
    public class ISP_page : Page
    {
    }
}
