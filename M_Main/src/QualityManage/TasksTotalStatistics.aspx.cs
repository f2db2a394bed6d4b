/*
 * Fills three filter dropdowns on a task statistics page. Task levels come from the task-level
 * table; professions and categories come from the quality dictionary. Each item shows the row's
 * name as its text and uses the row's Id as its value, and rows flagged deleted are left out.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ELBELIA.BLL.Qm;

namespace M_Main.QualityManage
{
    public class TasksTotalStatistics : System.Web.UI.Page
    {
        protected HtmlForm frmForm;
        protected HtmlSelect TaskLevelId;
        protected HtmlSelect Type;
        protected HtmlSelect Professional;

        /// <summary>
        /// There is no IsPostBack check, so the lists are queried and items added on every request,
        /// including postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Bll_Tb_QM_Dictionary bll_qm_direct = new Bll_Tb_QM_Dictionary();
            Bll_Tb_Qm_TaskLevel tasklevel = new Bll_Tb_Qm_TaskLevel();
            // isnull(isdelete,0)=0 treats a null flag as not deleted, so such rows are listed too.
            DataTable tablevel = tasklevel.GetList(" isnull(isdelete,0)=0 ").Tables[0];
            foreach (DataRow dr in tablevel.Rows)
            {
                TaskLevelId.Items.Add(new ListItem(dr["TaskLevelName"].ToString(), dr["Id"].ToString()));
            }
            // DType selects the dictionary category: 所属专业 rows fill Professional and 所属类别 rows
            // fill Type.
            DataTable dtPpar = bll_qm_direct.GetList("DType='所属专业' and isnull( isdelete,0) =0 ").Tables[0];
            foreach (DataRow dr in dtPpar.Rows)
            {
                Professional.Items.Add(new ListItem(dr["Name"].ToString(), dr["Id"].ToString()));
            }
            DataTable dtBelong = bll_qm_direct.GetList("DType='所属类别' and isnull( isdelete,0) =0 ").Tables[0];
            foreach (DataRow dr in dtBelong.Rows)
            {
                Type.Items.Add(new ListItem(dr["Name"].ToString(), dr["Id"].ToString()));
            }
        }
    }
}
