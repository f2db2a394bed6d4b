using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common.SystemBase;
using Model.Renting;
using DBComTables;
using BusinessRule;
using Svc_WebService;
using HM.Model.Accounting;
using Libraries;
using HM.Model.WorkFlow;
using HM.BLL;
using SocialExplorer.IO.FastDBF;
using HM.DBUtility;
using TW.Core.XingeApp;
using TW.Core.XingeApp.Lib.Common;
using System.Data.SqlClient;

namespace M_Main.Renting.Programming.BusinessPlaning
{
    public partial class Edit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
