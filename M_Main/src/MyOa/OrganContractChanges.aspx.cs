/*
 * Counts contracts for two labels on the first request: those ending within the next 30 days, and
 * those at or past their end date with no active renewal. Both queries share the same status
 * filters and a prefix match on the organization code.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web;
using ELBELIA.Model;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
namespace M_Main.MyOa
{
    public class OrganContractChanges : Libraries.BasePage
    {
        protected new void Page_Load(object sender, EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                LoadData();
            }
        }

        private void LoadData()
        {
            #region  合同中心
            try
            {
                string strSql1 = "";
                // datediff gives the days from now to ContractEndTime. A contract ending in 10
                // days gives 10 and is counted here; one ending today gives 0 and falls into both
                // counts unless it has an active renewal. A null IsRentOut defaults to the
                // required value, so it passes the filter.
                strSql1 = "SELECT COUNT(*) FROM dbo.Tb_DivfManage_Contract WHERE ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(IsRentOut,'否')='否' AND ISNULL(ContractChangeType,'')<>'终止'  AND OrganCode LIKE '" + LoginOrganCode + "%' AND datediff (day, getdate (), ContractEndTime)>=0 AND datediff (day, getdate (), ContractEndTime)<=30";

                int count15 = (int)new DbHelperSQLP(LoginSQLConnStr).GetSingle(strSql1);
                lblDivfManage_Contract.Text = count15.ToString();

                strSql1 = "SELECT COUNT(*) FROM dbo.Tb_DivfManage_Contract WHERE ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(IsRentOut,'否')='否' AND ISNULL(ContractChangeType,'')<>'终止' AND OrganCode LIKE '" + LoginOrganCode + "%' AND datediff (day, getdate (), ContractEndTime)<=0  AND ID NOT IN(SELECT OldContractID FROM dbo.Tb_DivfManage_ContractRenewal WHERE IsActive=1  )";

                int count16 = (int)new DbHelperSQLP(LoginSQLConnStr).GetSingle(strSql1);
                lblDivfManage_NotRenewal.Text = count16.ToString();
            }
            catch (Exception ex)
            {
                // A failure in either query sets both labels to 0, even when the first count had
                // already succeeded.
                lblDivfManage_Contract.Text = "0";
                lblDivfManage_NotRenewal.Text = "0";
            }


            #endregion


        }

        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.WebControls.Label lblDivfManage_Contract;
        protected System.Web.UI.WebControls.Label lblDivfManage_NotRenewal;
    }
}
