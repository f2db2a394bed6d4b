/*
 * Query form for plan issues that derives directly from System.Web.UI.Page. It has a theme input,
 * begin/end ranges for plan start, plan end and add time, and an audit-status select; Page_Load
 * does no server work.
 */
using System;

namespace M_Main.Plan
{
    public class PlanIssueList : System.Web.UI.Page
    {
        #region 控件
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanTheme;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanStartTime_Begin;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanStartTime_End;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanEndTime_Begin;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanEndTime_End;
        protected System.Web.UI.HtmlControls.HtmlInputText AddTime_Begin;
        protected System.Web.UI.HtmlControls.HtmlInputText AddTime_End;
        /// <summary>
        /// No server code here reads the values of these inputs.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect AuditStatus;
        #endregion

        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
