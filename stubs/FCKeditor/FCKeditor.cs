// Stand-in for FCKeditor.Net's editor control (FredCK.FCKeditorV2.FCKeditor), which no package registry
// serves: a plain multi-line text box whose Value is the posted text.
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    public class FCKeditor : TextBox
    {
        public FCKeditor()
        {
            TextMode = TextBoxMode.MultiLine;
            Rows = 15;
            Columns = 80;
        }

        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
