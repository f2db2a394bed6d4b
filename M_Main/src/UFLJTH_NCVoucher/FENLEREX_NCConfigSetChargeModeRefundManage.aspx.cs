/*
 * Prepares an edit form for one charge-mode refund configuration record. On the first request
 * Page_Load stores the operation type and ConfigID, fills SelChargeMode from the ChargeMode
 * dictionary plus two fixed entries, and calls InitData, which loads the stored row only for an
 * update. InitRecord needs the filled list because it selects the stored charge mode by matching
 * the item text.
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
    public class FENLEREX_NCConfigSetChargeModeRefundManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden ConfigID;
        protected HtmlInputHidden ChargeMode;
        protected HtmlSelect SelChargeMode;
        protected HtmlInputText ChargeModeName;
        protected HtmlInputHidden hiChargeModeName;
        protected HtmlInputHidden ChargeModeCode;
        protected HtmlInputHidden ChargeModeID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // First request only; postbacks keep the posted hidden values and skip the list fill.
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
                AppGlobal.FillDictionary(ref SelChargeMode, false, "ChargeMode", this.LoginSQLConnStr);
                // The appended entries use the same string as text and value, so a match by text
                // also gives that value.
                ListItem liX = new ListItem("预交冲抵", "预交冲抵");
                SelChargeMode.Items.Add(liX);
                ListItem liN = new ListItem("零头结转", "零头结转");
                SelChargeMode.Items.Add(liN);

                #region 绑定科目和 创建信息

                InitData(ConfigID.Value, hiOPType.Value.ToString());  //根据操作类型进行初始化
                #endregion

            }
        }

        #region 初始化操作 =============================================
        private void InitData(string strConfigID, string strOPType)
        {
            // Only "update", in any casing, leads to InitRecord; other values leave the form empty
            // for a new record.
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
            // StrToLong converts the ConfigID text to a number for the filter condition.
            string SQLEx = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            VelneRo BusinRule = new VelneRo(this.LoginSQLConnStr);
            DataTable dtCTOut = BusinRule.FENLEREX_NCVoucher_ConfigChargeModeRefund_Filter(SQLEx);
            if (dtCTOut.Rows.Count > 0)
            {
                DataRow dr = dtCTOut.Rows[0];
                #region  赋值
                ConfigID.Value = dr["ConfigID"].ToString();
                string strChargeMode = dr["ChargeMode"].ToString();
                // A stored charge mode missing from the list leaves both the list and the hidden
                // ChargeMode unchanged.
                if (SelChargeMode.Items.FindByText(strChargeMode) != null)
                {
                    SelChargeMode.Value = SelChargeMode.Items.FindByText(strChargeMode).Value;
                    ChargeMode.Value = SelChargeMode.Items.FindByText(strChargeMode).Text.ToString();
                }
                // The charge-mode ID, code and name are copied even when the list match above
                // failed.
                ChargeModeID.Value = dr["ChargeModeID"].ToString();
                ChargeModeCode.Value = dr["ChargeModeCode"].ToString();
                ChargeModeName.Value = dr["ChargeModeName"].ToString();
                hiChargeModeName.Value = dr["ChargeModeName"].ToString();
                #endregion
            }
            dtCTOut.Dispose();
        }
        #endregion  初始化操作 =============================================


        
    }
}
