/*
 * Prepares an edit form for one configuration record that ties a cost item to an account item. On
 * the first request Page_Load reads the operation type and ConfigID from the request into hidden
 * fields. InitData then loads the stored row only when the operation is an update. InitRecord
 * copies that row's columns into the visible inputs and their hi-prefixed hidden twins. Postbacks
 * skip all of this, so field values then come from the posted form.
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
    public class FENLEREX_NCConfigSetAccountItemManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden ConfigID;
        protected HtmlInputText CostName;
        protected HtmlInputHidden hiCostName;
        protected HtmlInputHidden CorpCostID;
        protected HtmlInputHidden CostCode;
        protected HtmlInputText CostItemName;
        protected HtmlInputHidden hiCostItemName;
        protected HtmlInputHidden CostItemCode;
        protected HtmlInputButton btnClearAccSubj;
        protected HtmlInputText AccountItemName;
        protected HtmlInputHidden hiAccountItemName;
        protected HtmlInputHidden AccountItemMID;
        protected HtmlInputButton btnClearAccountItem;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request; on postbacks the hidden fields keep what the browser
            // posted back, including the operation type.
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

                #region 绑定科目和 创建信息

                // Passes the values just written to the hidden fields, so a missing OPType means
                // insert and nothing is loaded.
                InitData(ConfigID.Value, hiOPType.Value.ToString());  //根据操作类型进行初始化
                #endregion

            }
        }

        #region 初始化操作 =============================================
        private void InitData(string strConfigID, string strOPType)
        {
            // ToLower makes the match case-insensitive, so "Update" and "UPDATE" both load the
            // record; any other value, including "Insert", leaves the form blank.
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
            // StrToLong turns the request text into a number before it is put into the ConfigID
            // condition.
            string SQLEx = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            VelneRo BusinRule = new VelneRo(this.LoginSQLConnStr);
            DataTable dtCTOut = BusinRule.FENLEREX_NCVoucher_ConfigAccountItem_Filter(SQLEx);
            // Only the first returned row is used; with no row the fields stay as they were, with
            // ConfigID still holding the request value.
            if (dtCTOut.Rows.Count > 0)
            {
                DataRow dr = dtCTOut.Rows[0];
                #region  赋值
                ConfigID.Value = dr["ConfigID"].ToString();
                CorpCostID.Value = dr["CorpCostID"].ToString();
                CostName.Value = dr["CostName"].ToString();
                hiCostName.Value = dr["CostName"].ToString();
                CostItemCode.Value = dr["CostItemCode"].ToString();
                CostItemName.Value = dr["CostItemName"].ToString();
                hiCostItemName.Value = dr["CostItemName"].ToString();
                AccountItemMID.Value = dr["AccountItemMID"].ToString();
                AccountItemName.Value = dr["AccountItemName"].ToString();
                hiAccountItemName.Value = dr["AccountItemName"].ToString();
                #endregion
            }
            dtCTOut.Dispose();
        }
        #endregion  初始化操作 =============================================


        
    }
}
