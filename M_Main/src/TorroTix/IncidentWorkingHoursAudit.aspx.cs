/*
 * Shows the working-hours application of one incident for audit. Page_Load takes IncidentID from
 * the request and hides the save button when Type is edit. InitData then reads the first
 * application row for that incident into the hour, KPI, amount and auditor fields. It packs the
 * detail rows linked by that row's IID as EasyUI JSON into SearchResult for the page's script.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using System.Data.SqlClient;
using Model;
using System.Data;
using ELBELIA.DBUtility;
using Common;

namespace M_Main.TorroTix
{
    public class IncidentWorkingHoursAudit : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden IncidentID;
        protected HtmlInputHidden SearchResult;
        protected HtmlInputText RatedWorkHour;
        protected HtmlInputText KPIRatio;
        protected HtmlInputText ActualWorkHour;
        protected HtmlInputText HandlePeopleNum;
        protected HtmlInputText DueAmount;
        protected HtmlInputText AuditUser;
        protected HtmlInputText AuditDate;
        protected HtmlInputButton BtnSave;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if(Request["IncidentID"] != null)
                {
                    IncidentID.Value = Request["IncidentID"].ToString();
                }
                if(Request["Type"] != null)
                {
                    if (Request["Type"].ToString() == "edit")
                    {
                        // Visible = false keeps the button out of the rendered HTML, not merely
                        // hidden in the browser.
                        BtnSave.Visible = false;
                    }
                }
                // Must follow the IncidentID assignment, because InitData builds its query from
                // IncidentID.Value.
                InitData();
            }
        }

        private void InitData()
        {
            // Single quotes are doubled so the ID stays inside the quoted literal.
            string strWhere = @"select * from [dbo].[Tb_HSPR_IncidentWorkingHoursApply] where 1=1 and IncidentID='" + IncidentID.Value.Replace("'", "''") + "'";
         
            DataTable dt = new DbHelperSQLP(LoginSQLConnStr).Query(strWhere).Tables[0];
            // With no application row the fields keep their markup values and SearchResult stays
            // unset.
            if (dt.Rows.Count > 0)
            {
                // Only the first row is used if several share the IncidentID.
                DataRow row = dt.Rows[0];
                string IID = row["IID"].ToString();//申请主表
                //维修工时等基本信息
                RatedWorkHour.Value = row["RatedWorkHour"].ToString();
                KPIRatio.Value = row["KPIRatio"].ToString();
                ActualWorkHour.Value = row["ActualWorkHour"].ToString();
                HandlePeopleNum.Value = row["HandlePeopleNum"].ToString();
                AuditUser.Value = row["AuditUser"].ToString();
                AuditDate.Value = row["AuditDate"].ToString();
                DueAmount.Value = row["DueAmount"].ToString();
                 //查找申请的明细
                 strWhere = @"select * from [dbo].[Tb_HSPR_IncidentWorkingHoursApplyDetail] where 1=1 and WHIID='" + IID.Replace("'", "''") + "'";
                 dt = new DbHelperSQLP(LoginSQLConnStr).Query(strWhere).Tables[0];
                 SearchResult.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dt);
            }

        }
    }
}
