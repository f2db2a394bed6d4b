using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessRule;
using DBComTables.Sys;
using ELBELIA.DBUtility;
using DBComTables.TELTEVIA;
using System.Data.Sql;
using System.Data.SqlClient;

namespace M_Main.frame
{
    public partial class Login6009 : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Copies the "t" request value into the hidden input so it is posted back with the
            // form; when absent, the markup value stays.
            if (Request["t"] != null)
            {
                t.Value = Request["t"].ToString();
            }
            
        }
        protected HtmlForm form1;

        protected HtmlInputText t;
    }
}
