/*
 * Prepares an edit form for one charge-mode configuration record, covering cost, charge mode,
 * business class, tax rate, bank and cash accounts and period. On the first request Page_Load
 * stores the operation type and ConfigID in hidden fields, fills the SelChargeMode list, then
 * calls InitData, which loads the stored row only for an update. InitRecord matches the stored
 * charge mode and period against the lists before selecting them, so the lists must be filled
 * before InitData runs. Postbacks skip the whole setup.
 */
using Aspose.Cells;
using BusinessRule;
using Comm;
using M_Main;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCConfigSetChargeModeManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden ConfigID;
        protected HtmlInputHidden ChargeMode;
        protected HtmlSelect SelChargeMode;
        protected HtmlInputText CostName;
        protected HtmlInputHidden hiCostName;
        protected HtmlInputHidden CorpCostID;
        protected HtmlInputHidden CostCode;
        protected HtmlInputText ChargeModeName;
        protected HtmlInputHidden hiChargeModeName;
        protected HtmlInputHidden ChargeModeCode;
        protected HtmlInputHidden ChargeModeID;
        protected HtmlSelect Period;
        protected HtmlInputText BusiClassName;
        protected HtmlInputHidden hiBusiClassName;
        protected HtmlInputHidden BusiClassCode;
        protected HtmlInputHidden BusiClassID;
        protected HtmlInputText TaxRate;
        protected HtmlInputText BankAccountName;
        protected HtmlInputHidden hiBankAccountName;
        protected HtmlInputHidden BankAccountCode;
        protected HtmlInputHidden BankAccountID;
        protected HtmlInputText CashAccountName;
        protected HtmlInputHidden hiCashAccountName;
        protected HtmlInputHidden CashAccountCode;
        protected HtmlInputHidden CashAccountID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // First request only; on postbacks the form's own posted values stand.
            if (!IsPostBack)
            {
                hiOPType.Value = "Insert";  //操作类型为新增Insert,修改Update
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString(); //修改记录时 传递修改的 参数
                }
                if (Request["ConfigID"] != null)
                {
                    ConfigID.Value = Request["ConfigID"].ToString();
                }
                // Fills the list from the ChargeMode dictionary, then appends two fixed entries
                // whose text and value are the same, so a stored mode of either name can still be
                // matched by InitRecord.
                AppGlobal.FillDictionary(ref SelChargeMode, false, "ChargeMode", this.LoginSQLConnStr);
                ListItem liX = new ListItem("预交冲抵", "预交冲抵");
                SelChargeMode.Items.Add(liX);
                ListItem liN = new ListItem("零头结转", "零头结转");
                SelChargeMode.Items.Add(liN);

                #region 绑定科目和 创建信息

                // A missing or non-update OPType leaves every field at its initial value.
                InitData(ConfigID.Value, hiOPType.Value.ToString());  //根据操作类型进行初始化
                #endregion

            }
        }

        #region 初始化操作 =============================================
        private void InitData(string strConfigID, string strOPType)
        {
            // Case-insensitive, so "update" in any casing loads the record and everything else
            // does nothing.
            switch (strOPType.ToLower())
            {
                case ("update"):  //修改操作
                    InitRecord(strConfigID);  //初始化修改对象
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 初始化修改的数据对象
        /// </summary>
        private void InitRecord(string strConfigID)
        {
            // StrToLong turns the ConfigID text into a number before it enters the filter
            // condition.
            string SQLEx = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            VelneRo BusinRule = new VelneRo(this.LoginSQLConnStr);
            DataTable dtCTOut = BusinRule.FENLEREX_NCVoucher_ConfigChargeMode_Filter(SQLEx);
            // Only the first row is read; with no row the form stays as set by Page_Load.
            if (dtCTOut.Rows.Count > 0)
            {
                DataRow dr = dtCTOut.Rows[0];
                #region  赋值
                ConfigID.Value = dr["ConfigID"].ToString();
                string strChargeMode = dr["ChargeMode"].ToString();
                // The stored mode is matched by item text; the list gets the matched item's value
                // and the hidden ChargeMode gets its text. For the two fixed entries text and
                // value are equal. A stored mode not in the list leaves both unchanged.
                if (SelChargeMode.Items.FindByText(strChargeMode) != null)
                {
                    SelChargeMode.Value = SelChargeMode.Items.FindByText(strChargeMode).Value;
                    ChargeMode.Value = SelChargeMode.Items.FindByText(strChargeMode).Text.ToString();
                }
                CorpCostID.Value = dr["CorpCostID"].ToString();
                CostName.Value = dr["CostName"].ToString();
                hiCostName.Value = dr["CostName"].ToString();
                ChargeModeID.Value = dr["ChargeModeID"].ToString();
                ChargeModeCode.Value = dr["ChargeModeCode"].ToString();
                ChargeModeName.Value = dr["ChargeModeName"].ToString();
                hiChargeModeName.Value = dr["ChargeModeName"].ToString();
                BusiClassID.Value = dr["BusiClassID"].ToString();
                BusiClassCode.Value = dr["BusiClassCode"].ToString();
                BusiClassName.Value = dr["BusiClassName"].ToString();
                hiBusiClassName.Value = dr["BusiClassName"].ToString();
                TaxRate.Value = dr["TaxRate"].ToString();
                BankAccountID.Value = dr["BankAccountID"].ToString();
                BankAccountCode.Value = dr["BankAccountCode"].ToString();
                BankAccountName.Value = dr["BankAccountName"].ToString();
                hiBankAccountName.Value = dr["BankAccountName"].ToString();
                CashAccountID.Value = dr["CashAccountID"].ToString();
                CashAccountCode.Value = dr["CashAccountCode"].ToString();
                CashAccountName.Value = dr["CashAccountName"].ToString();
                hiCashAccountName.Value = dr["CashAccountName"].ToString();
                string strPeriod = dr["Period"].ToString();
                // Period is selected only when one of its items has the stored value, so an
                // unknown period leaves the list's current selection.
                if (Period.Items.FindByValue(strPeriod) != null)
                {
                    Period.Value = strPeriod;
                }
                #endregion
            }
            dtCTOut.Dispose();
        }
        #endregion  初始化操作 =============================================


        
    }
}
