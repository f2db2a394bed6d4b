/*
 * Shows one Tb_Configuratio_Department entry for editing, or read-only when OPDetail is detail. On
 * the first request the set id, record id and OPDetail are copied from the request into hidden
 * fields. InitData then locks the form if needed, and InitRecord loads the row by id.
 */
using System;
using System.Data;
using System.Web.UI;
using BusinessRule;
using ELBELIA.DBUtility;
using Libraries;

namespace M_Main.InformationManage
{
    public partial class PostSetManageAdd : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (Request["RegisterSetIID"] != null)
                {
                    RegisterSetIID.Value = Request["RegisterSetIID"].ToString();
                }
                if (Request["IID"] != null)
                {
                    IID.Value = Request["IID"].ToString();
                }
                if (Request["OPDetail"] != null)
                {
                    OPDetail.Value = Request["OPDetail"].ToString();
                }

                InitData(IID.Value, OPDetail.Value);
            }

        }

        private void InitData(string strIID, string OPDetail)
        {

            // The comparison ignores case; any other value, or none, leaves Name, Describe and the
            // save button active.
            if (OPDetail.ToLower() == "detail")
            {
                Name.Disabled = true;
                Describe.Disabled = true;
                BtnSave.Visible = false;
            }

            // This runs in both modes. With an empty id the lookup uses IID='', and the fields
            // change only if a row comes back.
            InitRecord(strIID);


        }


        //修改时初始化
        private void InitRecord(string strIID)
        {

            //初始化基本信息
            string sqlrd = "SELECT * FROM Tb_Configuratio_Department WHERE IID='" + (strIID ?? "").Replace("'", "''") + "'";
            // Each single quote in the id is doubled before the id is placed in the SQL text, and
            // only the first returned row is read.
            DataTable tblRD = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlrd.ToString()).Tables[0];

            if (tblRD.Rows.Count > 0)
            {
                DataRow dr = tblRD.Rows[0];
                IID.Value = dr["IID"].ToString();
                Name.Value = dr["Name"].ToString();
                Describe.Value = dr["Describe"].ToString();

            }
            tblRD.Dispose();

        }
    }
}
