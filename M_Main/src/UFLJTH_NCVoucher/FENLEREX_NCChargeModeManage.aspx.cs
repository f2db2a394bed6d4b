/*
 * Fills the charge mode edit form on the first request. Page_Load defaults the hidden operation
 * type to Insert and takes OPType and IID from the request when present. Only an update operation
 * has InitData load the record and copy its ID, code and name into the inputs.
 */
using System;
using BusinessRule;
using Comm;
using System.Data;

namespace M_Main.UFLJTH_NCVoucher
{
public class FENLEREX_NCChargeModeManage : Libraries.BasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm frmForm;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
    protected System.Web.UI.HtmlControls.HtmlInputHidden IID;
    protected System.Web.UI.HtmlControls.HtmlInputText ChargeModeID;
    protected System.Web.UI.HtmlControls.HtmlInputText ChargeModeCode;
    protected System.Web.UI.HtmlControls.HtmlInputText ChargeModeName;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            //OPType 操作类型（Insert新增、update修改）
            hiOPType.Value = "Insert";
            // Request[...] checks the query string, form, cookies and server variables for the
            // key.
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
        // The type is lowercased, so update matches in any casing. All other values leave the form
        // blank.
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
        // The request's IID text is turned into a number by AppGlobal.StrToLong before it goes
        // into the filter string.
        string sSQLEx = " and IID = " + AppGlobal.StrToLong(strIID).ToString() + " ";
        DataTable dt = new VelneRo(this.LoginSQLConnStr).FENLEREX_NCVoucher_ChargeMode_Filter(sSQLEx);
        // If nothing matches, the inputs stay empty and IID keeps its request value.
        if (dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];

            IID.Value = dr["IID"].ToString();
            ChargeModeID.Value = dr["ChargeModeID"].ToString();
            ChargeModeCode.Value = dr["ChargeModeCode"].ToString();
            ChargeModeName.Value = dr["ChargeModeName"].ToString();
        }
        dt.Dispose();
    }
}
}
