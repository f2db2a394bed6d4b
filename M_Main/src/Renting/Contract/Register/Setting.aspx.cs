/*
 * Code-behind whose Page_Load is empty, so none of the page's customer, room, date and amount
 * inputs get server-set values, whether on first load or on postback.
 */
using System;
using System.Data.OleDb;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Libraries;
using BusinessRule;
using DBComTables;

namespace M_Main.Renting.Contract.Register
{
    public partial class Setting : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
