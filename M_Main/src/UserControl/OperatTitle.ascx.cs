/*
 * Page heading that stores its values in ViewState and, before rendering, writes the HTML-encoded
 * function name and operation name into LitTitle.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace M_Main.UserControl
{
    /// <summary>
    /// 页面标题：功能类别(FunType)、功能名称(FunName)、操作名称(OperName)
    /// </summary>
    public partial class OperatTitle : System.Web.UI.UserControl
    {
        protected Literal LitTitle;

        /// <summary>(2)帐务；(3)预算；(4)财务接口</summary>
        public int FunType
        {
            // An unset FunType reads as 0.
            get { object o = ViewState["FunType"]; return o == null ? 0 : (int)o; }
            set { ViewState["FunType"] = value; }
        }

        public string FunName
        {
            get { return (string)ViewState["FunName"] ?? ""; }
            set { ViewState["FunName"] = value; }
        }

        public string OperName
        {
            get { return (string)ViewState["OperName"] ?? ""; }
            set { ViewState["OperName"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (LitTitle != null)
            {
                string text = HttpUtility.HtmlEncode(FunName);
                if (OperName != "")
                {
                    // Example: FunName "Budget" with OperName "Add" gives "Budget &gt; Add". With
                    // FunName empty only "Add" appears, with no separator.
                    text += (text != "" ? " &gt; " : "") + HttpUtility.HtmlEncode(OperName);
                }
                LitTitle.Text = text;
            }
        }
    }
}
