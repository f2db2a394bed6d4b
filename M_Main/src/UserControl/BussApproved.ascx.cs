/*
 * Just before rendering, fills GridApproved with the node records of the workflow control named
 * WorkFlowManage in the same naming container, using that control's connection, instance id and
 * instance type.
 */
using System;
using System.Web.UI.WebControls;
using BusinessRule;

namespace M_Main.UserControl
{
    /// <summary>
    /// 审批意见：显示同页流程控件(WorkFlowManage)所属实例的审批记录
    /// </summary>
    public partial class BussApproved : System.Web.UI.UserControl
    {
        protected GridView GridApproved;

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WorkFlowBase flow = NamingContainer.FindControl("WorkFlowManage") as WorkFlowBase;
            if (flow == null || GridApproved == null) return;
            int id = AppGlobal.StrToInt(flow.InstanceId);
            // Nothing is bound when the workflow control or the grid is missing, the instance id
            // is not positive, or no connection string is set.
            if (id <= 0 || flow.ConnSql == "") return;
            GridApproved.DataSource = new TWOAWorkFlow(flow.ConnSql).OAWorkFlow_GetWorkFlowNodeRecord_Filter(id, flow.InstanceTypeCode);
            GridApproved.DataBind();
        }
    }
}
