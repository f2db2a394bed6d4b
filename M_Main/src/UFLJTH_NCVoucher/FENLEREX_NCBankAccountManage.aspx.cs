/*
 * Fills the bank account edit form when the page is first requested. Page_Load sets the hidden
 * operation type to Insert and overrides it, and IID, from the request. InitData then loads the
 * stored record only for update, copying its columns into the form fields. Postbacks skip all of
 * this.
 */
using System;
using BusinessRule;
using Comm;
using System.Data;

namespace M_Main.UFLJTH_NCVoucher
{
public class FENLEREX_NCBankAccountManage : Libraries.BasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm frmForm;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
    protected System.Web.UI.HtmlControls.HtmlInputHidden IID;
    protected System.Web.UI.HtmlControls.HtmlInputText BankAccountID;
    protected System.Web.UI.HtmlControls.HtmlInputText BankAccountCode;
    protected System.Web.UI.HtmlControls.HtmlInputText BankAccountName;
    protected System.Web.UI.HtmlControls.HtmlInputText BankDoc;
    protected System.Web.UI.HtmlControls.HtmlInputText BankType;
    protected System.Web.UI.HtmlControls.HtmlInputHidden BankAccountPID;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //OPType 操作类型（Insert新增、update修改）
            hiOPType.Value = "Insert";
            // Request[...] searches the query string, form, cookies and server variables, so
            // OPType and IID may come from any of them.
            if (Request["OPType"] != null)
            {
                hiOPType.Value = Request["OPType"].ToString();
            }
            if (Request["IID"] != null)
            {
                IID.Value = Request["IID"].ToString();
            }

            InitData(IID.Value, hiOPType.Value.ToString());

        }
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="strIID">主键ID</param>
    /// <param name="strOPType">操作类型</param>
    private void InitData(string strIID, string strOPType)
    {
        // The value is lowercased, so Update and UPDATE also load the record. Insert or any other
        // value leaves the form empty.
        switch (strOPType.ToLower())
        {
            case "update":
                InitRecord(strIID);//初始化记录集
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 初始化记录集
    /// </summary>
    /// <param name="strIID">主键ID</param>
    private void InitRecord(string strIID)
    {
        // The IID text passes through AppGlobal.StrToLong before it is appended, so the filter
        // carries that number rather than the raw request text.
        string sSQLEx = " and IID = " + AppGlobal.StrToLong(strIID).ToString() + " ";
        DataTable dt = new VelneRo(this.LoginSQLConnStr).FENLEREX_NCVoucher_BankAccount_Filter(sSQLEx);
        // When no row matches, the input fields stay blank and IID keeps the value taken from the
        // request.
        if (dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];

            IID.Value = dr["IID"].ToString();
            BankAccountID.Value = dr["BankAccountID"].ToString();
            BankAccountCode.Value = dr["BankAccountCode"].ToString();
            BankAccountName.Value = dr["BankAccountName"].ToString();
            BankDoc.Value = dr["BankDoc"].ToString();
            BankType.Value = dr["BankType"].ToString();
        }
        dt.Dispose();
    }
}
}
