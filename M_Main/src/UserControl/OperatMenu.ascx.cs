/*
 * Top-level operation menu. Menu and SelChecked are kept in ViewState, so they survive postbacks,
 * and just before rendering MenuText turns them into a list with CSS class operatmenu inside
 * LitMenu.
 */
using System;
using System.Web.UI.WebControls;

namespace M_Main.UserControl
{
    /// <summary>
    /// 一级操作菜单：Menu 为菜单项("名称|地址"，以 ; 分隔)，SelChecked 为当前项序号(从 1 起)
    /// </summary>
    public partial class OperatMenu : System.Web.UI.UserControl
    {
        protected Literal LitMenu;

        public string Menu
        {
            get { return (string)ViewState["Menu"] ?? ""; }
            set { ViewState["Menu"] = value; }
        }

        public string SelChecked
        {
            get { return (string)ViewState["SelChecked"] ?? ""; }
            set { ViewState["SelChecked"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (LitMenu != null) LitMenu.Text = MenuText.Render(Menu, SelChecked, "operatmenu");
        }
    }
}
