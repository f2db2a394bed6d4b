using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessRule;
using DBComTables.Holiday;
using DBComTables.Pict;
using DBComTables.Sys;
using DBComTables.SysConfig.Query;
using ELBELIA.DBUtility;
using DBComTables.TELTEVIA;
using DBComTables.BasicFeesSetting;
using System.Data.Sql;
using System.Data.SqlClient;
using DBComTables.HouseInfo;

namespace M_Main.frame
{
    public partial class Login6009 : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["t"] != null)
            {
                t.Value = Request["t"].ToString();
            }
            
        }
        protected HtmlForm form1;

        protected HtmlInputText t;
    }
}
