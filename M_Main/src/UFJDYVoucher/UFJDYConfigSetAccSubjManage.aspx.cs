/*
 * Code-behind for the form that adds or edits one account-subject setting. On first load Page_Load
 * sets the operation to Insert unless the request names another and copies any ConfigID from the
 * request. It then calls InitData, which loads the stored record only for update. Region, fee
 * item, business type, pay item, department and group each have a visible name box and hidden
 * fields for a code or ID. All but region also keep a hi-prefixed copy of the loaded name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;
using DBComTables;
using DBComTables.Sys;

namespace M_Main.UFJDYVoucher
{
    public class UFJDYConfigSetAccSubjManage : Libraries.BasePage
	{
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ConfigID;
        protected System.Web.UI.HtmlControls.HtmlInputText RegionName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RegionSNum;
        protected System.Web.UI.HtmlControls.HtmlInputText CostName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCostName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CorpCostID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CostCode;
        protected System.Web.UI.HtmlControls.HtmlInputText TaxRate;
        protected System.Web.UI.HtmlControls.HtmlInputText BusinessName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiBusinessName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BusinessCode;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnClearBusiness;
        protected System.Web.UI.HtmlControls.HtmlInputText PayName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiPayName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PayCode;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnClearPay;
        protected System.Web.UI.HtmlControls.HtmlInputText DeptName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiDeptName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden DeptCode;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnClearDept;
        protected System.Web.UI.HtmlControls.HtmlInputText GroupName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiGroupName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden GroupCode;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnClearGroup;

		protected void Page_Load(object sender, EventArgs e)
		{
            if (!IsPostBack)
            {
                // The operation type is kept in a hidden field so it is posted back with the form
                // on later requests.
                this.hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["ConfigID"] != null)
                {
                    this.ConfigID.Value = Request["ConfigID"].ToString();
                }
                this.InitData(this.ConfigID.Value, hiOPType.Value.ToString());
            }

		}

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitData(string strConfigID, string strOPType)
        {
            // The comparison is case-insensitive, so Update or UPDATE load the record; insert or
            // any other value leaves every field empty.
            switch (strOPType.ToLower())
            {
                case "insert":
                    break;
                case "update":
                    this.InitRecord(strConfigID);
                    break;
            }
        }
        /// <summary>
        /// 编辑记录
        /// </summary>
        private void InitRecord(string strConfigID)
        {
            // The ConfigID is turned into a number before it goes into the filter text, so only
            // the number returned by StrToLong reaches the query.
            string strWhere = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            VelneRo tRule = new VelneRo(LoginSQLConnStr);
            System.Data.DataTable table = tRule.UFJDYVoucher_ConfigAccSubj_Filter(strWhere);
            // With no matching row nothing is filled, and the form stays empty even though the
            // operation remains update.
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                this.ConfigID.Value = row["ConfigID"].ToString();

                // Region has no hi copy: only its number and name are restored.
                RegionSNum.Value = row["RegionSNum"].ToString(); 
                RegionName.Value = row["RegionName"].ToString();

                CorpCostID.Value = row["CorpCostID"].ToString();
                CostName.Value = row["CostName"].ToString();                
                // The name is written twice, to the editable box and to its hidden hi copy, so
                // both start equal after loading.
                hiCostName.Value = row["CostName"].ToString();
                TaxRate.Value = row["TaxRate"].ToString();

                BusinessCode.Value = row["BusinessCode"].ToString();
                BusinessName.Value = row["BusinessName"].ToString();
                hiBusinessName.Value = row["BusinessName"].ToString();

                PayCode.Value = row["PayCode"].ToString();
                PayName.Value = row["PayName"].ToString();
                hiPayName.Value = row["PayName"].ToString();

                DeptCode.Value = row["DeptCode"].ToString(); 
                DeptName.Value = row["DeptName"].ToString();
                hiDeptName.Value = row["DeptName"].ToString();

                GroupCode.Value = row["GroupCode"].ToString();
                GroupName.Value = row["GroupName"].ToString();
                hiGroupName.Value = row["GroupName"].ToString();
            }
            table.Dispose();
        }
		#endregion
	}
}
