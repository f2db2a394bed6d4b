/*
 * Code-behind whose load handler has an empty first-load branch, so neither the first request nor
 * a postback runs any server-side logic here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessRule;
using Libraries;
using Model;
using ELBELIA.BLL;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Newtonsoft.Json.Linq;


namespace M_Main.SysNew
{
    public partial class EmployeeCardFrame : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
            }

        }
    }
}
