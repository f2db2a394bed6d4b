/*
 * Loads a lease contract's deduction settings for the audit page. On first load it runs three
 * queries on the same contract, one each for DeductType 1, 2 and 3, all excluding deleted rows.
 * Each result reaches the browser as EasyUI grid JSON in its own hidden field, and postbacks skip
 * the queries and keep the posted values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using Common;

namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同审核 运费
    /// </summary>
    public class ContractAuditFreightBasis : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden ContID;
        /// <summary>
        /// Carry the grid JSON for DeductType 1, 2 and 3 respectively, written only on first load.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiDGridDeduct;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiDGridDeduct2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiDGridDeduct3;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (!this.Page.IsPostBack)
            {

                DBComTables.TELTEVIA.TbHSPRLeaseDeductSetting deductSetting = new DBComTables.TELTEVIA.TbHSPRLeaseDeductSetting();
                // ContID must be in the request; its text passes through AppGlobal.StrToLong and
                // back to a string before it is joined into the SQLEx filter.
                deductSetting.SQLEx = "  and ContID = " + AppGlobal.StrToLong(Request["ContID"].ToString()).ToString() + " and  DeductType = 1 and  IsDelete = 0 ";
                BusinessRule.VelneRo twBusi = new VelneRo(LoginSQLConnStr);
                DataTable dt = twBusi.HSPR_LeaseDeductSetting_Base_Filter(ref deductSetting);
                hiDGridDeduct.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dt).Replace(" 0:00:00", "");

                DBComTables.TELTEVIA.TbHSPRLeaseDeductSetting deductSetting2 = new DBComTables.TELTEVIA.TbHSPRLeaseDeductSetting();
                deductSetting2.SQLEx = "  and ContID = " + AppGlobal.StrToLong(Request["ContID"].ToString()).ToString() + " and  DeductType = 2 and  IsDelete = 0 ";
                DataTable dt2 = twBusi.HSPR_LeaseDeductSetting_Base_Filter(ref deductSetting2);

                DBComTables.TELTEVIA.TbHSPRLeaseDeductSetting deductSetting3 = new DBComTables.TELTEVIA.TbHSPRLeaseDeductSetting();
                deductSetting3.SQLEx = "  and ContID = " + AppGlobal.StrToLong(Request["ContID"].ToString()).ToString() + " and  DeductType = 3 and  IsDelete = 0 ";
                DataTable dt3 = twBusi.HSPR_LeaseDeductSetting_Base_Filter(ref deductSetting3);
                
                // Removing " 0:00:00" leaves midnight date-time values as date text only.
                hiDGridDeduct.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dt).Replace(" 0:00:00", "");
                hiDGridDeduct2.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dt2).Replace(" 0:00:00", "");
                hiDGridDeduct3.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dt3).Replace(" 0:00:00", "");
            }
        }
    }
}
