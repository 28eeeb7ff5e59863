using System.Web.UI;

/// <summary>
/// 后台页面顶部的帮助栏(administrator/top_help.ascx)
/// </summary>
public class Administrator_top_help : UserControl
{
}
