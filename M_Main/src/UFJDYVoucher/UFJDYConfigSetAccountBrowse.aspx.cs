/*
 * Code-behind for a browse page on Libraries.BasePage that declares its form; Page_Load is empty,
 * so neither first load nor postback runs any server code defined here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;
using DBComTables;
using System.DirectoryServices;
using DBComTables.Sys;
using DBComTables.House;
using Newtonsoft.Json;
using DBComTables.Charges;
using ReportSuper;


namespace M_Main.UFJDYVoucher
{
	/// <summary>
	/// 主页
	/// </summary>
    public class UFJDYConfigSetAccountBrowse : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;

		protected void Page_Load(object sender, EventArgs e)
		{

		}
    }
}
