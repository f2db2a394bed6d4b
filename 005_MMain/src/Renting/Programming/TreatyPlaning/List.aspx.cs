using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DBComTables;

using BusinessRule;

using TW.Core.XingeApp;
using TW.Core.XingeApp.Lib.Common;
using HM.BLL;

using Common.SystemBase;

using Model.Renting;
using HM.Model.Accounting;
using Svc_WebService;
using HM.Model.WorkFlow;
using SocialExplorer.IO.FastDBF;
using HM.DBUtility;
using System.Collections.Generic;
using Libraries;
namespace M_Main.Renting.Programming.TreatyPlaning
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
