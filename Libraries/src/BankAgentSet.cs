/*
 * Serves one admin area through a single string-keyed dispatcher: Operate reads the first row of
 * the incoming DataTable and routes on OpType to browse, edit and delete handlers for several
 * payment-agent configuration tables, to reconciliation searches over payment orders, and to
 * manual order actions. Browse and search handlers append " and ..." fragments from optional
 * columns to a condition string, pass it with page and rows to a paged query, and return grid JSON
 * built by JSONHelper. Edit handlers map the row to a model, store a HashEncrypt digest of
 * pipe-joined fields, and answer "true" or "false". Most order actions send an MD5-signed XML
 * fragment to a configured service URL and return its reply. The JiaoTong actions work on the
 * database directly, and one of them ends in ReceivePrecFeesPay, which batches exec lines, creates
 * a prepaid receipt and then records bill usage.
 */
using Common;
using DBComTables.Charges;
using ELBELIA.DBUtility;
using ELBELIA.BLL.HSPR;
using DBComTables.Common;
using ELBELIA.Model.HSPR;
using BusinessRule;
using Dapper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using BOCOMSDK;
namespace Libraries
{
    /// <summary>
    /// 银行代理设置
    /// </summary>
    public class BankAgentSet : PubInfo
    {
        #region  -----操作调用------
        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Every case works from this first row only. An empty table throws
            // IndexOutOfRangeException here, before any branch runs, and nothing in Operate
            // catches it, so it reaches the caller.
            DataRow dr = Data.Rows[0];
            // An OpType that matches no case falls through the switch and this empty string is
            // returned. The caller therefore gets an empty reply, not an error, for an unknown
            // operation.
            string strReturnValue = string.Empty;
            // Case labels are compared exactly and case-sensitively. For each agent table, the
            // Insert and Update labels share one Edit method, and the label itself is passed on so
            // that method can choose the operation.
            switch (OpType)
            {
                case "BankAgentSetBrowse":
                    strReturnValue = BankAgentSetBrowse(Data);
                    break;
                // The numeric delete cases below share one shape. IID goes through
                // AppGlobal.StrToLong and the table's delete method is called. Any exception,
                // including a missing IID column, is swallowed into "false", so the caller never
                // learns why a delete failed.
                case "BankAgentSetDelete":
                    try
                    {
                        // A new VelneRo is built from Bp.LoginSQLConnStr for each request. No
                        // instance is kept between cases or between calls.
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        long lngID = AppGlobal.StrToLong(dr["IID"].ToString());
                        bllHSPR.HSPR_BankAgentSet_Base_Delete(lngID);
                        // "true" only means the delete call returned without throwing. It does not
                        // report how many rows were removed.
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                // Insert and Update reach the same method. That method receives OpType and uses it
                // to decide between an insert and an update of the same model.
                case "BankAgentSetInsert":
                case "BankAgentSetUpdate":
                    strReturnValue = BankAgentSetEdit(Data, OpType);
                    break;
                case "BankTLAgentSetBrowse":
                    strReturnValue = BankTLAgentSetBrowse(Data);
                    break;
                // Same delete shape as the first agent table, aimed at the TL agent rows.
                case "BankTLAgentSetDelete":
                    try
                    {
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        long lngID = AppGlobal.StrToLong(dr["IID"].ToString());
                        bllHSPR.HSPR_BankTLAgentSet_Base_Delete(lngID);
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                case "BankTLAgentSetInsert":
                case "BankTLAgentSetUpdate":
                    strReturnValue = BankTLAgentSetEdit(Data, OpType);
                    break;
                case "BankYZFAgentSetBrowse":
                    strReturnValue = BankYZFAgentSetBrowse(Data);
                    break;
                // Same delete shape, aimed at the YZF agent rows.
                case "BankYZFAgentSetDelete":
                    try
                    {
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        long lngID = AppGlobal.StrToLong(dr["IID"].ToString());
                        bllHSPR.HSPR_BankYZFAgentSet_Base_Delete(lngID);
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                case "BankYZFAgentSetInsert":
                case "BankYZFAgentSetUpdate":
                    strReturnValue = BankYZFAgentSetEdit(Data, OpType);
                    break;
                case "BankZGBAgentSetBrowse":
                    strReturnValue = BankZGBAgentSetBrowse(Data);
                    break;
                // Same delete shape, aimed at the ZGB agent rows; the GSB, JSB, NCC and ECO cases
                // that follow repeat it for their own tables.
                case "BankZGBAgentSetDelete":
                    try
                    {
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        long lngID = AppGlobal.StrToLong(dr["IID"].ToString());
                        bllHSPR.HSPR_BankZGBAgentSet_Base_Delete(lngID);
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                case "BankZGBAgentSetInsert":
                case "BankZGBAgentSetUpdate":
                    strReturnValue = BankZGBAgentSetEdit(Data, OpType);
                    break;
                case "BankGSBAgentSetBrowse":
                    strReturnValue = BankGSBAgentSetBrowse(Data);
                    break;
                case "BankGSBAgentSetDelete":
                    try
                    {
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        long lngID = AppGlobal.StrToLong(dr["IID"].ToString());
                        bllHSPR.HSPR_BankGSBAgentSet_Base_Delete(lngID);
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                case "BankGSBAgentSetInsert":
                case "BankGSBAgentSetUpdate":
                    strReturnValue = BankGSBAgentSetEdit(Data, OpType);
                    break;
                case "BankJSBAgentSetBrowse":
                    strReturnValue = BankJSBAgentSetBrowse(Data);
                    break;
                case "BankJSBAgentSetDelete":
                    try
                    {
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        long lngID = AppGlobal.StrToLong(dr["IID"].ToString());
                        bllHSPR.HSPR_BankJSBAgentSet_Base_Delete(lngID);
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                case "BankJSBAgentSetInsert":
                case "BankJSBAgentSetUpdate":
                    strReturnValue = BankJSBAgentSetEdit(Data, OpType);
                    break;
                case "BankNCCAgentSetBrowse":
                    strReturnValue = BankNCCAgentSetBrowse(Data);
                    break;
                case "BankNCCAgentSetDelete":
                    try
                    {
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        long lngID = AppGlobal.StrToLong(dr["IID"].ToString());
                        bllHSPR.HSPR_BankNCCAgentSet_Base_Delete(lngID);
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                case "BankNCCAgentSetInsert":
                case "BankNCCAgentSetUpdate":
                    strReturnValue = BankNCCAgentSetEdit(Data, OpType);
                    break;
                case "BankECOAgentSetBrowse":
                    strReturnValue = BankECOAgentSetBrowse(Data);
                    break;
                case "BankECOAgentSetDelete":
                    try
                    {
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        long lngID = AppGlobal.StrToLong(dr["IID"].ToString());
                        bllHSPR.HSPR_BankECOAgentSet_Base_Delete(lngID);
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                case "BankECOAgentSetInsert":
                case "BankECOAgentSetUpdate":
                    strReturnValue = BankECOAgentSetEdit(Data, OpType);
                    break;
                case "BankKFTAgentSetBrowse":
                    strReturnValue = BankKFTAgentSetBrowse(Data);
                    break;
                // KFT rows are keyed by a GUID string, which BankKFTAgentSetEdit creates on
                // insert. IID is therefore passed through as text here, not converted to a long as
                // in the other delete cases.
                case "BankKFTAgentSetDelete":
                    try
                    {
                        string strID = dr["IID"].ToString();
                        BusinessRule.VelneRo bllHSPR = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                        // The KFT delete goes through HSPR_BankKFTAgentSetBrowseDelete rather than
                        // a *_Base_Delete method, and it keeps the same true/false reporting.
                        bllHSPR.HSPR_BankKFTAgentSetBrowseDelete(strID);
                        strReturnValue = "true";
                    }
                    catch
                    {
                        strReturnValue = "false";
                    }
                    break;
                case "BankKFTAgentSetInsert":
                case "BankKFTAgentSetUpdate":
                    strReturnValue = BankKFTAgentSetEdit(Data, OpType);
                    break;
                // The remaining cases are reconciliation searches and manual order actions. Each
                // handler does its own column checks on the row, so a missing column behaves
                // differently from handler to handler.
                case "SearchBankCustSurr":
                    strReturnValue = SearchBankCustSurr(Data);
                    break;
                case "SearchBankCustDetail":
                    strReturnValue = SearchBankCustDetail(Data);
                    break;
                case "SearchFeesDetail":
                    strReturnValue = SearchFeesDetail(Data);
                    break;
                case "SearchBankUnionPay":
                    strReturnValue = SearchBankUnionPay(Data);
                    break;
                case "SearchBankWeiXinPaySearch":
                    strReturnValue = SearchBankWeiXinPaySearch(Data);
                    break;
                case "SearchBankUnionPayDetail":
                    strReturnValue = SearchBankUnionPayDetail(Data);
                    break;
                // RefreshOrder, UnderAccount and CancelOrder act through the service with
                // Class=UnionPay. The Ali* cases and the WeiXin cancel and refresh cases repeat
                // that request pattern with their own Class values and keys, while
                // WeiXinUnderAccount calls a different endpoint.
                case "RefreshOrder":
                    strReturnValue = RefreshOrder(Data);
                    break;
                case "UnderAccount":
                    strReturnValue = UnderAccount(Data);
                    break;
                case "CancelOrder":
                    strReturnValue = CancelOrder(Data);
                    break;
                case "SearchBankAliPay":
                    strReturnValue = SearchBankAliPay(Data);
                    break;
                case "SearchBankAliPayDetail":
                    strReturnValue = SearchBankAliPayDetail(Data);
                    break;
                case "SearchBankAliPayDetail_Prec":
                    strReturnValue = SearchBankAliPayDetail_Prec(Data);
                    break;
                case "AliRefreshOrder":
                    strReturnValue = AliRefreshOrder(Data);
                    break;
                case "AliUnderAccount":
                    strReturnValue = AliUnderAccount(Data);
                    break;
                case "AliCancelOrder":
                    strReturnValue = AliCancelOrder(Data);
                    break;
                case "SearchBankWeiXinPay":
                    strReturnValue = SearchBankWeiXinPay(Data);
                    break;
                case "SearchBankWeiXinPayDetail":
                    strReturnValue = SearchBankWeiXinPayDetail(Data);
                    break;
                case "WeiXinRefreshOrder":
                    strReturnValue = WeiXinRefreshOrder(Data);
                    break;
                case "WeiXinUnderAccount":
                    strReturnValue = WeiXinUnderAccount(Data);
                    break;
                case "WeiXinCancelOrder":
                    strReturnValue = WeiXinCancelOrder(Data);
                    break;
                // The JiaoTong cases work against the databases and the BOCOM client directly.
                // They do not go through the TWInterface service.
                case "SearchBankJiaoTongPay":
                    strReturnValue = SearchBankJiaoTongPay(Data);
                    break;
                case "JiaoTongUnderAccount":
                    strReturnValue = JiaoTongUnderAccount(Data);
                    break;
                case "NoReceWeiXinOrderJiaoTong":
                    strReturnValue = NoReceWeiXinOrderJiaoTong(Data);
                    break;
                case "RefundWeiXinOrderJiaoTong":
                    strReturnValue = RefundWeiXinOrderJiaoTong(Data);
                    break;
                // Paged search over View_HSPR_PayLog_Filter for the login community.
                case "SearchInterfacePayLog":
                    strReturnValue = SearchInterfacePayLog(Data);
                    break;
            }
            return strReturnValue;
        }
        #endregion


        #region -----接口支付流水-------
        /// <summary>
        /// 接口支付流水查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchInterfacePayLog(DataTable Data)
        {
            // Only the first row is read. Each optional filter is added only when its column
            // exists and its trimmed value is non-empty, so an absent column and a blank field
            // have the same effect.
            DataRow dr = Data.Rows[0];
            var sbConditon = new StringBuilder();
            string json = string.Empty;
            // The community filter is always applied first, so rows outside Bp.LoginCommID are
            // never returned. Every later fragment starts with " and", which lets the fragments be
            // appended in any order after it.
            sbConditon.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");

            if (Data.Columns.Contains("RoomSign") && !string.IsNullOrEmpty(dr["RoomSign"].ToString().Trim()))
            {
                // Single quotes are doubled before the value goes into the LIKE literal. The % on
                // both sides makes this a contains match, so "A1" also finds "A10" and "BA1".
                sbConditon.Append(" and RoomSign like '%" + dr["RoomSign"].ToString().Trim().Replace("'", "''") + "%' ");
            }

            if (Data.Columns.Contains("CustName") && !string.IsNullOrEmpty(dr["CustName"].ToString().Trim()))
            {
                sbConditon.Append(" and CustName like '%" + dr["CustName"].ToString().Trim().Replace("'", "''") + "%' ");
            }
            if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString().Trim()))
            {
                // BeginDate1 and BeginDate2 bound CreateDate inclusively and compare the full
                // value. They do not compare whole days as the datediff filters in
                // SearchBankCustSurr do.
                sbConditon.Append(" and CreateDate>='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate1"].ToString())) + "'");
            }

            if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString().Trim()))
            {
                sbConditon.Append(" and CreateDate<='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate2"].ToString())) + "'");
            }
            int pageCount, recordCount;
 
            // GetList pages the view by key ID, sorted on CreateDate with flag 1. Here page and
            // rows go through Convert.ToInt32, which throws on non-numeric text; most other
            // handlers use AppGlobal.StrToInt for these values instead.
            var dataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sbConditon.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),"CreateDate",1, "View_HSPR_PayLog_Filter", "ID");
            // This handler turns the whole data set into grid JSON with ToEasyUiGrid. The others
            // pass a record count and a single table to DataTableToEasyUiJson.
            json = JSONHelper.ToEasyUiGrid(dataSet);
            return json;
        }
        #endregion


        #region -----代理设置执行操作-------
        /// <summary>
        /// 代理设置执行浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // Only this agent browse is scoped by organisation. isnull maps a NULL OrganCode to an
            // empty string, so rows with NULL OrganCode are listed whenever Bp.LoginOrganCorp is
            // itself empty.
            sbConditon.Append(string.Format(" and isnull(OrganCode,'') = '{0}' ", AppGlobal.ChkStr(Bp.LoginOrganCorp)));

            if (Data.Columns.Contains("UnitCode") && !string.IsNullOrEmpty(dr["UnitCode"].ToString().Trim()))
            {
                // The UnitCode value goes through ChkStr and then ToWildcard before it is wrapped
                // in %...%. Every agent-name filter below gets the same two-step treatment.
                sbConditon.Append(string.Format(" And UnitCode like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["UnitCode"].ToString().Trim()))));
            }

            // pageCount and recordCount are filled by the CutPage call, and only recordCount is
            // handed on as the grid's total.
            int pageCount = 0, recordCount = 0;

            // The using block disposes the DataTable after DataTableToEasyUiJson has produced the
            // string, so only the JSON outlives this call.
            using (DataTable dtBankAgentSet = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankAgentSet_CutPage(out pageCount, out recordCount, sbConditon.ToString(), 
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankAgentSet);
            }

            return json;
        }
        /// <summary>
        /// 通联代理设置执行浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankTLAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // This browse has no community or organisation filter. Without a TLUserName value an
            // empty condition string is passed, and CutPage pages over the whole TL table.
            if (Data.Columns.Contains("TLUserName") && !string.IsNullOrEmpty(dr["TLUserName"].ToString().Trim()))
            {
                sbConditon.Append(string.Format(" And TLUserName like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["TLUserName"].ToString().Trim()))));
            }

            int pageCount = 0, recordCount = 0;

            using (DataTable dtBankTLAgentSet = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankTLAgentSet_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankTLAgentSet);
            }

            return json;
        }
        /// <summary>
        /// 银联代理设置执行浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankYZFAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // Same pattern as the TL browse, keyed on YZFUserName. Only the target CutPage method
            // differs.
            if (Data.Columns.Contains("YZFUserName") && !string.IsNullOrEmpty(dr["YZFUserName"].ToString().Trim()))
            {
                sbConditon.Append(string.Format(" And YZFUserName like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["YZFUserName"].ToString().Trim()))));
            }

            int pageCount = 0, recordCount = 0;

            using (DataTable dtBankYZFAgentSet = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankYZFAgentSet_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankYZFAgentSet);
            }

            return json;
        }
        /// <summary>
        /// 中国银行代理设置浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankZGBAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // Same pattern keyed on ZGBUserName. The GSB, JSB, NCC and ECO browses below follow it
            // with their own user-name columns and CutPage methods.
            if (Data.Columns.Contains("ZGBUserName") && !string.IsNullOrEmpty(dr["ZGBUserName"].ToString().Trim()))
            {
                sbConditon.Append(string.Format(" And ZGBUserName like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["ZGBUserName"].ToString().Trim()))));
            }

            int pageCount = 0, recordCount = 0;

            using (DataTable dtBankZGBAgentSet = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankZGBAgentSet_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankZGBAgentSet);
            }

            return json;
        }
        /// <summary>
        /// 工商代理设置浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankGSBAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            if (Data.Columns.Contains("GSBUserName") && !string.IsNullOrEmpty(dr["GSBUserName"].ToString().Trim()))
            {
                sbConditon.Append(string.Format(" And GSBUserName like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["GSBUserName"].ToString().Trim()))));
            }

            int pageCount = 0, recordCount = 0;

            using (DataTable dtBankGSBAgentSet = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankGSBAgentSet_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankGSBAgentSet);
            }

            return json;
        }
        /// <summary>
        /// 建行代理设置浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankJSBAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            if (Data.Columns.Contains("JSBUserName") && !string.IsNullOrEmpty(dr["JSBUserName"].ToString().Trim()))
            {
                sbConditon.Append(string.Format(" And JSBUserName like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["JSBUserName"].ToString().Trim()))));
            }

            int pageCount = 0, recordCount = 0;

            using (DataTable dtBankJSBAgentSet = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankJSBAgentSet_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankJSBAgentSet);
            }

            return json;
        }
        /// <summary>
        /// 农行代理设置浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankNCCAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            if (Data.Columns.Contains("NCCUserName") && !string.IsNullOrEmpty(dr["NCCUserName"].ToString().Trim()))
            {
                sbConditon.Append(string.Format(" And NCCUserName like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["NCCUserName"].ToString().Trim()))));
            }

            int pageCount = 0, recordCount = 0;

            using (DataTable dtBankNCCAgentSet = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankNCCAgentSet_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankNCCAgentSet);
            }

            return json;
        }
        /// <summary>
        /// E账通代理设置浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankECOAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            if (Data.Columns.Contains("ECOUserName") && !string.IsNullOrEmpty(dr["ECOUserName"].ToString().Trim()))
            {
                sbConditon.Append(string.Format(" And ECOUserName like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["ECOUserName"].ToString().Trim()))));
            }

            int pageCount = 0, recordCount = 0;

            using (DataTable dtBankECOAgentSet = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankECOAgentSet_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankECOAgentSet);
            }

            return json;
        }

        /// <summary>
        /// 快付通代理设置浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankKFTAgentSetBrowse(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // Soft-deleted rows are hidden. IsDelete values of NULL or 0 are listed, and any other
            // value is excluded.
            sbConditon.Append(" AND ISNULL(IsDelete,0) = 0 ");

            // KFT rows are searched by MerchantID, not by a user name as in the other agent
            // browses.
            if (Data.Columns.Contains("MerchantID") && !string.IsNullOrEmpty(dr["MerchantID"].ToString().Trim()))
            {
                sbConditon.Append(string.Format(" And MerchantID like '%{0}%'", AppGlobal.ToWildcard(AppGlobal.ChkStr(dr["MerchantID"].ToString().Trim()))));
            }

            // GetList takes these counts by ref, and returnCount is the value shown as the grid
            // total below.
            int totalCount = 0, returnCount = 0;
            Bll_Tb_HSPR_BankKFTAgentSet bll = new Bll_Tb_HSPR_BankKFTAgentSet();
            // KFT rows come from Bll_Tb_HSPR_BankKFTAgentSet rather than VelneRo, sorted on CommID
            // with flag 0. Only the first table of the returned data set is used and then
            // disposed.
            using (DataTable dtBankKFTAgentSet = bll.GetList(ref totalCount, ref returnCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString()), "CommID",0).Tables[0])
            {
                json = JSONHelper.DataTableToEasyUiJson(returnCount, dtBankKFTAgentSet);
            }

            return json;
        }
        /// <summary>
        /// 代理设置执行编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                switch (Opration)
                {
                    case "BankAgentSetInsert":
                        string commIDs = string.Empty;
                        // CommIDs is optional. Without it, or with an empty value, no insert is
                        // made and the method still returns "true".
                        if (Data.Columns.Contains("CommIDs"))
                        {
                            commIDs = dr["CommIDs"].ToString();
                        }

                        if (!string.IsNullOrEmpty(commIDs))
                        {
                            // Each comma-separated community ID produces its own insert. Split
                            // keeps empty pieces, so "101,,102" or a trailing comma passes "" to
                            // Convert.ToInt32, which throws. Rows already inserted stay, and the
                            // catch reports the whole call as "false".
                            foreach (string sCommID in commIDs.Split(','))
                            {
                                // The model is rebuilt from the same row on every pass, so each
                                // community's insert starts from a fresh object. Nothing the ref
                                // call leaves behind carries over into the next insert.
                                TbHSPRBankAgentSet bankAgentSet = BaseModel<TbHSPRBankAgentSet>.ToModel(dr);
                                // The row's own CommID and OrganCode are overridden. The community
                                // comes from the list and the organisation from Bp.LoginOrganCorp,
                                // which is the value BankAgentSetBrowse filters on.
                                bankAgentSet.CommID = Convert.ToInt32(sCommID);
                                bankAgentSet.OrganCode = Bp.LoginOrganCorp;
                                new VelneRo(Bp.LoginSQLConnStr).HSPR_BankAgentSet_Base_Insert(ref bankAgentSet);
                            }
                        }
                        break;
                    case "BankAgentSetUpdate":
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }
            return strReturnValue;
        }
        /// <summary>
        /// 通联代理设置编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankTLAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                // ToModel maps the row's columns onto the model. The HashEncrypt value below is
                // computed from the raw row text, not from the model's properties.
                TbHSPRBankTLAgentSet bankTLAgentSet = BaseModel<TbHSPRBankTLAgentSet>.ToModel(dr);

                //hash
                StringBuilder sbTemp = new StringBuilder();
                if (Data.Columns.Contains("CommID")) sbTemp.Append(dr["CommID"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("TLUserName")) sbTemp.Append(dr["TLUserName"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("TLUserPass")) sbTemp.Append(dr["TLUserPass"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("MerchantID")) sbTemp.Append(dr["MerchantID"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("CertiFilePwd")) sbTemp.Append(dr["CertiFilePwd"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("CertiFileName")) sbTemp.Append(dr["CertiFileName"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("PublicCertiFileName")) sbTemp.Append(dr["PublicCertiFileName"].ToString().Trim());
                // AppGlobal.Hash yields the stored HashEncrypt. Changing the field order,
                // separators or trimming here changes the digest of every row saved afterwards.
                bankTLAgentSet.HashEncrypt = AppGlobal.Hash(sbTemp.ToString());

                // Insert and update share the model and digest built above. Only the persistence
                // call differs.
                switch (Opration)
                {
                    case "BankTLAgentSetInsert":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankTLAgentSet_Base_Insert(ref bankTLAgentSet);
                        break;
                    case "BankTLAgentSetUpdate":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankTLAgentSet_Base_Update(ref bankTLAgentSet);
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }

            return strReturnValue;
        }
        /// <summary>
        /// 银联代理设置编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankYZFAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                TbHSPRBankYZFAgentSet bankYZFAgentSet = BaseModel<TbHSPRBankYZFAgentSet>.ToModel(dr);

                //hash
                StringBuilder sbTemp = new StringBuilder();

                // The password starts from the hidden hiYZFUserPass column and is replaced only
                // when YZFUserPass is present and non-empty, so a blank password box keeps the
                // stored value. The check is on untrimmed text: a value of only spaces counts as
                // supplied and then trims to an empty password.
                string userPass = Data.Columns.Contains("hiYZFUserPass")?dr["hiYZFUserPass"].ToString().Trim():string.Empty;
                if (Data.Columns.Contains("YZFUserPass") && !string.IsNullOrEmpty(dr["YZFUserPass"].ToString()))
                {
                    userPass = dr["YZFUserPass"].ToString().Trim();
                }

                // The digest input is CommID|YZFUserName|password|MerchantID. For example, CommID
                // 101, name "a", a blank YZFUserPass with hiYZFUserPass "p", and MerchantID "m"
                // give "101|a|p|m".
                if (Data.Columns.Contains("CommID")) sbTemp.Append(dr["CommID"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("YZFUserName")) sbTemp.Append(dr["YZFUserName"].ToString().Trim());
                sbTemp.Append("|");
                sbTemp.Append(userPass);
                sbTemp.Append("|");
                if (Data.Columns.Contains("MerchantID")) sbTemp.Append(dr["MerchantID"].ToString().Trim());
                bankYZFAgentSet.HashEncrypt = AppGlobal.Hash(sbTemp.ToString());
                // The chosen password is written back to the model, over whatever ToModel mapped
                // from YZFUserPass. The saved password and the digest therefore always use the
                // same value.
                bankYZFAgentSet.YZFUserPass = userPass;
                switch (Opration)
                {
                    case "BankYZFAgentSetInsert":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankYZFAgentSet_Base_Insert(ref bankYZFAgentSet);
                        break;
                    case "BankYZFAgentSetUpdate":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankYZFAgentSet_Base_Update(ref bankYZFAgentSet);
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }

            return strReturnValue;
        }
        /// <summary>
        /// 中国银行代理设置编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankZGBAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                TbHSPRBankZGBAgentSet bankZGBAgentSet = BaseModel<TbHSPRBankZGBAgentSet>.ToModel(dr);

                //hash
                StringBuilder sbTemp = new StringBuilder();
                // The digest input is CommID|ZGBUserName|ZGBAccount|MerchantID, trimmed, with
                // empty segments for missing columns. The GSB, JSB and NCC edits below use the
                // same four-part shape with their own name and account columns.
                if (Data.Columns.Contains("CommID")) sbTemp.Append(dr["CommID"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("ZGBUserName")) sbTemp.Append(dr["ZGBUserName"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("ZGBAccount")) sbTemp.Append(dr["ZGBAccount"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("MerchantID")) sbTemp.Append(dr["MerchantID"].ToString().Trim());
                bankZGBAgentSet.HashEncrypt = AppGlobal.Hash(sbTemp.ToString());

                switch (Opration)
                {
                    case "BankZGBAgentSetInsert":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankZGBAgentSet_Base_Insert(ref bankZGBAgentSet);
                        break;
                    case "BankZGBAgentSetUpdate":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankZGBAgentSet_Base_Update(ref bankZGBAgentSet);
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }

            return strReturnValue;
        }
        /// <summary>
        /// 工商代理设置编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankGSBAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                TbHSPRBankGSBAgentSet bankGSBAgentSet = BaseModel<TbHSPRBankGSBAgentSet>.ToModel(dr);

                //hash
                StringBuilder sbTemp = new StringBuilder();
                // Four-part digest on the GSB name and account columns. Insert and update again
                // share it.
                if (Data.Columns.Contains("CommID")) sbTemp.Append(dr["CommID"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("GSBUserName")) sbTemp.Append(dr["GSBUserName"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("GSBAccount")) sbTemp.Append(dr["GSBAccount"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("MerchantID")) sbTemp.Append(dr["MerchantID"].ToString().Trim());
                bankGSBAgentSet.HashEncrypt = AppGlobal.Hash(sbTemp.ToString());

                switch (Opration)
                {
                    case "BankGSBAgentSetInsert":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankGSBAgentSet_Base_Insert(ref bankGSBAgentSet);
                        break;
                    case "BankGSBAgentSetUpdate":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankGSBAgentSet_Base_Update(ref bankGSBAgentSet);
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }

            return strReturnValue;
        }
        /// <summary>
        /// 建行代理设置编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankJSBAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                TbHSPRBankJSBAgentSet bankJSBAgentSet = BaseModel<TbHSPRBankJSBAgentSet>.ToModel(dr);

                //hash
                StringBuilder sbTemp = new StringBuilder();
                // Four-part digest on the JSB name and account columns.
                if (Data.Columns.Contains("CommID")) sbTemp.Append(dr["CommID"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("JSBUserName")) sbTemp.Append(dr["JSBUserName"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("JSBAccount")) sbTemp.Append(dr["JSBAccount"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("MerchantID")) sbTemp.Append(dr["MerchantID"].ToString().Trim());
                bankJSBAgentSet.HashEncrypt = AppGlobal.Hash(sbTemp.ToString());

                switch (Opration)
                {
                    case "BankJSBAgentSetInsert":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankJSBAgentSet_Base_Insert(ref bankJSBAgentSet);
                        break;
                    case "BankJSBAgentSetUpdate":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankJSBAgentSet_Base_Update(ref bankJSBAgentSet);
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }

            return strReturnValue;
        }
        /// <summary>
        /// 农行代理设置编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankNCCAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                TbHSPRBankNCCAgentSet bankNCCAgentSet = BaseModel<TbHSPRBankNCCAgentSet>.ToModel(dr);

                // MerchantKey falls back to hiMerchantKey when the visible field is missing or
                // empty. The fallback reads hiMerchantKey without checking that the column exists,
                // so a row with neither column throws and the method returns "false".
                if (Data.Columns.Contains("MerchantKey") && !string.IsNullOrEmpty(dr["MerchantKey"].ToString()))
                {
                    bankNCCAgentSet.MerchantKey = dr["MerchantKey"].ToString();
                }
                else
                {
                    bankNCCAgentSet.MerchantKey = dr["hiMerchantKey"].ToString();
                }

                //hash
                StringBuilder sbTemp = new StringBuilder();
                // MerchantKey is not part of this digest, so changing only the key leaves
                // HashEncrypt unchanged.
                if (Data.Columns.Contains("CommID")) sbTemp.Append(dr["CommID"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("NCCUserName")) sbTemp.Append(dr["NCCUserName"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("NCCAccount")) sbTemp.Append(dr["NCCAccount"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("MerchantID")) sbTemp.Append(dr["MerchantID"].ToString().Trim());
                bankNCCAgentSet.HashEncrypt = AppGlobal.Hash(sbTemp.ToString());

                switch (Opration)
                {
                    case "BankNCCAgentSetInsert":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankNCCAgentSet_Base_Insert(ref bankNCCAgentSet);
                        break;
                    case "BankNCCAgentSetUpdate":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankNCCAgentSet_Base_Update(ref bankNCCAgentSet);
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }

            return strReturnValue;
        }
        /// <summary>
        /// E账通代理设置编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankECOAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                TbHSPRBankECOAgentSet bankECOAgentSet = BaseModel<TbHSPRBankECOAgentSet>.ToModel(dr);

                //hash
                StringBuilder sbTemp = new StringBuilder();
                // When ECOUserPass is absent or empty, the password comes from hiECOUserPass, read
                // without a column check. A supplied password is left as ToModel mapped it and is
                // not trimmed here.
                if (!Data.Columns.Contains("ECOUserPass") || string.IsNullOrEmpty(dr["ECOUserPass"].ToString()))
                {
                    bankECOAgentSet.ECOUserPass = dr["hiECOUserPass"].ToString();
                }
                if (Data.Columns.Contains("CommID")) sbTemp.Append(dr["CommID"].ToString().Trim());
                sbTemp.Append("|");
                if (Data.Columns.Contains("ECOUserName")) sbTemp.Append(dr["ECOUserName"].ToString().Trim());
                sbTemp.Append("|");
                // The third digest segment is taken from the model, so the digest reflects the
                // password value that is actually saved.
                sbTemp.Append(bankECOAgentSet.ECOUserPass);
                sbTemp.Append("|");
                if (Data.Columns.Contains("MerchantID")) sbTemp.Append(dr["MerchantID"].ToString().Trim());
                bankECOAgentSet.HashEncrypt = AppGlobal.Hash(sbTemp.ToString());

                switch (Opration)
                {
                    case "BankECOAgentSetInsert":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankECOAgentSet_Base_Insert(ref bankECOAgentSet);
                        break;
                    case "BankECOAgentSetUpdate":
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_BankECOAgentSet_Base_Update(ref bankECOAgentSet);
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }

            return strReturnValue;
        }
        /// <summary>
        /// 快付通编辑
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Opration"></param>
        /// <returns></returns>
        private string BankKFTAgentSetEdit(DataTable Data, string Opration)
        {
            string strReturnValue = string.Empty;
            DataRow dr = Data.Rows[0];
            // ToModel and the IID read run before the try. A missing IID column or a mapping
            // failure therefore throws out of this method instead of returning "false".
            Tb_HSPR_BankKFTAgentSet model = BaseModel<Tb_HSPR_BankKFTAgentSet>.ToModel(dr);
            model.Id = dr["IID"].ToString();
            // IsDelete is forced to 0 on both insert and update. Saving a row here makes it
            // visible again to the IsDelete filter in BankKFTAgentSetBrowse.
            model.IsDelete = 0;
            try
            {
               Bll_Tb_HSPR_BankKFTAgentSet bll = new Bll_Tb_HSPR_BankKFTAgentSet();
                switch (Opration)
                {
                    case "BankKFTAgentSetInsert":
                        // Insert discards any IID from the row and uses a new GUID string. This is
                        // why the KFT delete passes IID as text.
                        model.Id = Guid.NewGuid().ToString();
                        bll.Add(model);
                        break;
                    case "BankKFTAgentSetUpdate":
                        
                        // Update receives the model with Id taken from the row's IID, as set
                        // above.
                        bll.Update(model);
                        break;
                }

                strReturnValue = "true";
            }
            catch
            {
                strReturnValue = "false";
            }

            return strReturnValue;
        }
        #endregion

        #region -----银行客户冲值单-------
        /// <summary>
        /// 银行客户冲值单浏览
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankCustSurr(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // Scoped to the login community, like the other reconciliation searches.
            sbConditon.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");


            if (Data.Columns.Contains("IsSucc") && !string.IsNullOrEmpty(dr["IsSucc"].ToString().Trim()))
            {
                // IsSucc and IsDelete go through StrToInt, and isnull makes NULL compare as 0.
                // Filtering on 0 therefore also returns rows where the flag was never set.
                sbConditon.Append(" and isnull(IsSucc,0) = " + AppGlobal.StrToInt(dr["IsSucc"].ToString().Trim()) + " ");
            }

            if (Data.Columns.Contains("IsDelete") && !string.IsNullOrEmpty(dr["IsDelete"].ToString().Trim()))
            {
                sbConditon.Append(" and isnull(IsDelete,0) = " + AppGlobal.StrToInt(dr["IsDelete"].ToString().Trim()) + " ");
            }
            if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString().Trim()))
            {
                // datediff(day, start, BeginDate) >= 0 keeps rows whose BeginDate falls on or
                // after the start day, counted in whole days. With <= 0 on the end bound, an end
                // date of some day still includes rows stamped late on that day.
                sbConditon.Append(" and datediff(day,'" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate1"].ToString())) + "',BeginDate) >= 0 ");
            }

            if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString().Trim()))
            {
                sbConditon.Append(" and datediff(day,'" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate2"].ToString())) + "',BeginDate) <= 0 ");
            }
            if (Data.Columns.Contains("ChargeDate1") && !string.IsNullOrEmpty(dr["ChargeDate1"].ToString().Trim()))
            {
                // The ChargeDate bounds work the same way and are ANDed with the BeginDate bounds.
                // Supplying both pairs narrows the result to rows that satisfy all four.
                sbConditon.Append(" and datediff(day,'" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["ChargeDate1"].ToString())) + "',ChargeDate) >= 0 ");
            }

            if (Data.Columns.Contains("ChargeDate2") && !string.IsNullOrEmpty(dr["ChargeDate2"].ToString().Trim()))
            {
                sbConditon.Append(" and datediff(day,'" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["ChargeDate2"].ToString())) + "',ChargeDate) <= 0 ");
            }

            int pageCount = 0, recordCount = 0;

            // This list is read over Bp.ContionString_Burst_Charge_Main. The detail query below
            // uses Bp.LoginSQLConnStr instead.
            using (DataTable dtBankCustSurr = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankCustSurr_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankCustSurr);
            }

            return json;
        }
        /// <summary>
        /// 银行客户冲值单明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankCustDetail(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // SurrID is required; reading it throws if the column is missing. The value is a long
            // from StrToLong, so only a number reaches the SQL text.
            sbConditon.Append("  and SurrID = " + AppGlobal.StrToLong(dr["SurrID"].ToString().Trim()) + " ");

            int pageCount = 0, recordCount = 0;

            using (DataTable dtBankCustDetail = new VelneRo(Bp.LoginSQLConnStr).HSPR_BankCustDetail_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankCustDetail);
            }

            return json;
        }
        #endregion

        #region -----费用单据表-------
        /// <summary>
        /// 费用明细对账查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchFeesDetail(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // Scoped to the login community. The date bounds below apply to ChargeDate by whole
            // days, as in SearchBankCustSurr.
            sbConditon.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");

            if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString().Trim()))
            {
                sbConditon.Append(" and datediff(day,'" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate1"].ToString())) + "',ChargeDate) >= 0 ");
            }

            if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString().Trim()))
            {
                sbConditon.Append(" and datediff(day,'" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate2"].ToString())) + "',ChargeDate) <= 0 ");
            }

            if (Data.Columns.Contains("IsChange") && !string.IsNullOrEmpty(dr["IsChange"].ToString().Trim()))
            {
                // IsChange "1" keeps rows that have a ChargeDate, and any other non-empty value
                // keeps rows without one. The comparison uses the untrimmed text, so " 1" selects
                // rows with a NULL ChargeDate.
                if (dr["IsChange"].ToString() == "1")
                {
                    sbConditon.Append(" and not ChargeDate is null ");
                }
                else
                {
                    sbConditon.Append(" and ChargeDate is null ");
                }
            }

            if (Data.Columns.Contains("IsPay") && !string.IsNullOrEmpty(dr["IsPay"].ToString().Trim()))
            {
                // IsPay works the same way on SerialNum: "1" keeps rows that have a serial number,
                // and any other non-empty value keeps rows where it is NULL.
                if (dr["IsPay"].ToString() == "1")
                {
                    sbConditon.Append(" and not SerialNum is null ");
                }
                else
                {
                    sbConditon.Append(" and SerialNum is null ");
                }
            }
            new BasePage().LoginExcelSQL = sbConditon.ToString();

            int pageCount = 0, recordCount = 0;

            // The same condition text feeds HSPR_FeesDetail_ZGYH_Recon_CutPage, and recordCount
            // becomes the grid total.
            using (DataTable dtBankCustDetail = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesDetail_ZGYH_Recon_CutPage(out pageCount, out recordCount, sbConditon.ToString(),
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankCustDetail);
            }

            return json;
        }
        #endregion

        #region-----微信支付对象------

        #region -----微信对账------
        /// <summary>
        /// 微信对账
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankWeiXinPaySearch(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            sbConditon.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");


            // This search filters on the IsSuccName text column. "1" maps to '是' and any other
            // non-empty value to '否', unlike SearchBankWeiXinPay, which compares the numeric
            // IsSucc.
            if (Data.Columns.Contains("IsSucc") && !string.IsNullOrEmpty(dr["IsSucc"].ToString().Trim()))
            {
                if (dr["IsSucc"].ToString()=="1")
                    sbConditon.Append(" and IsSuccName='是' ");
                else
                    sbConditon.Append(" and IsSuccName='否' ");
            }

            if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString().Trim()))
            {
                // PayTime bounds are inclusive comparisons of the full value.
                sbConditon.Append(" and PayTime>='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate1"].ToString()))+"'");
            }

            if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString().Trim()))
            {
                sbConditon.Append(" and PayTime<='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate2"].ToString())) + "'");
            }


            if (Data.Columns.Contains("CustomerName") && !string.IsNullOrEmpty(dr["CustomerName"].ToString().Trim()))
            {
                // CustomerName is matched against CustName as a contains match. It passes through
                // ChkStr but not ToWildcard, unlike the agent-name filters.
                sbConditon.Append(" and CustName like '%" + AppGlobal.ChkStr(dr["CustomerName"].ToString().Trim()) + "%' ");
            }

            int totalCount = 0, returnCount = 0;

            Bll_Tb_OL_WeiXinPayOrder bll = new Bll_Tb_OL_WeiXinPayOrder();
            // GetWXList is a separate list method on the order BLL that SearchBankWeiXinPay also
            // uses, sorted on PayTime with flag 1. The returnCount it fills becomes the grid
            // total.
            DataTable dtBankWeiXinPay = bll.GetWXList(ref totalCount, ref returnCount, sbConditon.ToString(), 
                AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString()),"PayTime",1).Tables[0];
            json = JSONHelper.DataTableToEasyUiJson(returnCount, dtBankWeiXinPay);

            return json;
        }
        #endregion

        #region -----银联对账-----
        /// <summary>
        /// 银联对账
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankUnionPay(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            sbConditon.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");

            if (Data.Columns.Contains("IsSucc") && !string.IsNullOrEmpty(dr["IsSucc"].ToString().Trim()))
            {
                // IsSucc and IsDelete are handled as in SearchBankCustSurr, with NULL counting as
                // 0.
                sbConditon.Append(" and isnull(IsSucc,0) = " + AppGlobal.StrToInt(dr["IsSucc"].ToString().Trim()) + " ");
            }

            if (Data.Columns.Contains("IsDelete") && !string.IsNullOrEmpty(dr["IsDelete"].ToString().Trim()))
            {
                sbConditon.Append(" and isnull(IsDelete,0) = " + AppGlobal.StrToInt(dr["IsDelete"].ToString().Trim()) + " ");
            }

            if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString().Trim()))
            {
                // The date bounds filter OrderDate, while the GetList call below sorts on txnTime.
                sbConditon.Append(" and OrderDate>='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate1"].ToString())) + "'");
            }

            if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString().Trim()))
            {
                sbConditon.Append(" and OrderDate<='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate2"].ToString())) + "'");
            }

            int totalCount = 0, returnCount = 0;

            DataTable dtBankUnionPay = new Bll_Tb_OL_UnionPayOrder()
               .GetList(ref totalCount, ref returnCount, sbConditon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), 
               AppGlobal.StrToInt(dr["rows"].ToString()), "txnTime",1).Tables[0];
            json = JSONHelper.DataTableToEasyUiJson(returnCount, dtBankUnionPay);

            return json;
        }

        /// <summary>
        /// 银联对账明细查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankUnionPayDetail(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // orderId from the row is matched exactly against PayOrderId. The column is required,
            // and ChkStr is the only treatment the value gets before it is quoted.
            sbConditon.Append("  and PayOrderId = '" + AppGlobal.ChkStr(dr["orderId"].ToString().Trim()) + "'  ");

            int pageCount, recordCount;
            // Detail rows are sorted on FeesId. This GetList returns its counts through out
            // parameters, not ref, and recordCount is the total shown.
            DataTable dtBankUnionPayDetail = new Bll_Tb_OL_UnionPayDetail()
               .GetList(out pageCount, out recordCount, sbConditon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
               AppGlobal.StrToInt(dr["rows"].ToString()), "FeesId", 1).Tables[0];


            json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankUnionPayDetail);

            return json;
        }

        /// <summary>
        /// 订单撤销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CancelOrder(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                // Both an ID and a Comid value must be non-empty. The checks use "Id" while the
                // indexer uses "ID"; DataTable column lookups fall back to a case-insensitive
                // match, so either casing in the incoming table satisfies both.
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString()))
                {
                    // The MAC covers the attribute text, the local date as yyyyMMdd and the key,
                    // joined in that order and hashed with AppGlobal.GetMd5Hash. The digest for
                    // the same order therefore changes when the local date changes.
                    string timeStamp = System.DateTime.Now.ToString("yyyyMMdd");
                    string strKey = "YOUR_UNIONPAY_MAC_KEY";
                    // The attribute is a small XML fragment. Comid 101 and ID 55 give
                    // "<attributes><CommunityId>101</CommunityId><OrderId>55</OrderId></attributes>",
                    // and this exact text is both hashed and sent.
                    string attribute = "<attributes><CommunityId>" + dr["Comid"].ToString() + "</CommunityId><OrderId>" +
                        dr["ID"].ToString() + "</OrderId></attributes>";
                    string mac = AppGlobal.GetMd5Hash(attribute + timeStamp + strKey);
                    // Class and Command select the action on the service. Among CancelOrder,
                    // RefreshOrder and UnderAccount only the Command value differs.
                    string strCmd = "Class=UnionPay&Command=CancelOrder&Attribute=" + attribute + "&Mac=" + mac;
                    // The base address comes from the TWInterfaceUrl app setting, followed by the
                    // fixed service path and the command string as the query.
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["TWInterfaceUrl"] + "/TWInterface/Service/Service.ashx?" + strCmd;
                    // The service's reply body is returned unchanged, so the caller must interpret
                    // whatever text the service sends.
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    // Missing parameters yield this fixed text, and an exception yields its
                    // message. Every failure therefore comes back as free text, never as "true" or
                    // "false".
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }

        /// <summary>
        /// 手动刷新订单状态
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RefreshOrder(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString()))
                {
                    string timeStamp = System.DateTime.Now.ToString("yyyyMMdd");
                    string strKey = "YOUR_UNIONPAY_MAC_KEY";
                    string attribute = "<attributes><CommunityId>" + dr["Comid"].ToString() + "</CommunityId><OrderId>" +
                        dr["ID"].ToString() + "</OrderId></attributes>";
                    string mac = AppGlobal.GetMd5Hash(attribute + timeStamp + strKey);
                    // Same request as CancelOrder, with Command=RefreshOrder.
                    string strCmd = "Class=UnionPay&Command=RefreshOrder&Attribute=" + attribute + "&Mac=" + mac;
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["TWInterfaceUrl"] + "/TWInterface/Service/Service.ashx?" + strCmd;
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }


        /// <summary>
        /// 手动销账
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UnderAccount(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString()))
                {
                    string timeStamp = System.DateTime.Now.ToString("yyyyMMdd");
                    string strKey = "YOUR_UNIONPAY_MAC_KEY";
                    string attribute = "<attributes><CommunityId>" + dr["Comid"].ToString() + "</CommunityId><OrderId>" + 
                        dr["ID"].ToString() + "</OrderId></attributes>";
                    string mac = AppGlobal.GetMd5Hash(attribute + timeStamp + strKey);
                    // Same request again, with Command=ReceProperyOrder.
                    string strCmd = "Class=UnionPay&Command=ReceProperyOrder&Attribute=" + attribute + "&Mac=" + mac;
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["TWInterfaceUrl"] + "/TWInterface/Service/Service.ashx?" + strCmd;
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }
        #endregion


        #region -----支付宝-----
        /// <summary>
        /// 支付宝对账
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankAliPay(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            sbConditon.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");

            if (Data.Columns.Contains("IsSucc") && !string.IsNullOrEmpty(dr["IsSucc"].ToString().Trim()))
            {
                sbConditon.Append(" and isnull(IsSucc,0) = " + AppGlobal.StrToInt(dr["IsSucc"].ToString().Trim()) + " ");
            }

            if (Data.Columns.Contains("IsDelete") && !string.IsNullOrEmpty(dr["IsDelete"].ToString().Trim()))
            {
                sbConditon.Append(" and isnull(IsDelete,0) = " + AppGlobal.StrToInt(dr["IsDelete"].ToString().Trim()) + " ");
            }

            // AmountType 0 keeps rows with PrecAmount exactly 0, and 1 keeps rows with PrecAmount
            // above 0. Any other integer adds no amount filter.
            if (Data.Columns.Contains("AmountType") && !string.IsNullOrEmpty(dr["AmountType"].ToString().Trim()))
            {
                if (AppGlobal.StrToInt(dr["AmountType"].ToString().Trim())==0)
                {
                    sbConditon.Append(" and PrecAmount=0 ");
                }

                if (AppGlobal.StrToInt(dr["AmountType"].ToString().Trim())==1)
                {
                    sbConditon.Append(" and PrecAmount>0 ");
                }
            }

            if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString().Trim()))
            {
                // Both the date bounds and the sort below use txnTime.
                sbConditon.Append(" and txnTime>='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate1"].ToString())) + "'");
            }

            if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString().Trim()))
            {
                sbConditon.Append(" and txnTime<='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate2"].ToString())) + "'");
            }

            if (Data.Columns.Contains("trade_status") && !string.IsNullOrEmpty(dr["trade_status"].ToString().Trim()))
            {
                // trade_status is a contains match on its text.
                sbConditon.Append(" and trade_status like '%" + AppGlobal.ChkStr(dr["trade_status"].ToString().Trim()) + "%' ");
            }


            int totalCount = 0, returnCount = 0;

            DataTable dtBankUnionPay = new Bll_Tb_OL_AlipayOrder()
                .GetList(ref totalCount, ref returnCount, sbConditon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
                AppGlobal.StrToInt(dr["rows"].ToString()), "txnTime", 1).Tables[0];


            json = JSONHelper.DataTableToEasyUiJson(returnCount, dtBankUnionPay);

            return json;
        }
        #endregion


        #region -----支付宝明细查询-------
        
        /// <summary>
        /// 支付宝明细查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankAliPayDetail(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // Exact match of orderId against PayOrderId, as in the UnionPay detail search.
            sbConditon.Append("  and PayOrderId = '" + AppGlobal.ChkStr(dr["orderId"].ToString().Trim()) + "'  ");

            int pageCount, recordCount;
            DataTable dtBankUnionPayDetail = new Bll_Tb_OL_AlipayDetail()
               .GetList(out pageCount, out recordCount, sbConditon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
               AppGlobal.StrToInt(dr["rows"].ToString()), "FeesId", 1).Tables[0];


            json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankUnionPayDetail);

            return json;
        }
        /// <summary>
        /// 支付宝预存明细查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankAliPayDetail_Prec(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            sbConditon.Append("  and PayOrderId = '" + AppGlobal.ChkStr(dr["orderId"].ToString().Trim()) + "'  ");

            int pageCount, recordCount;
            // The prestore detail uses GetList_Prec and sorts on Id instead of FeesId.
            DataTable dtBankUnionPayDetail = new Bll_Tb_OL_AlipayDetail()
               .GetList_Prec(out pageCount, out recordCount, sbConditon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
               AppGlobal.StrToInt(dr["rows"].ToString()), "Id", 1).Tables[0];


            json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankUnionPayDetail);

            return json;
        }
        /// <summary>
        /// 订单撤销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AliCancelOrder(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString()))
                {
                    string timeStamp = System.DateTime.Now.ToString("yyyyMMdd");
                    // Alipay actions use their own key constant with Class=Alipay. The MAC is
                    // otherwise built as in CancelOrder.
                    string strKey = "YOUR_ALIPAY_MAC_KEY";
                    string attribute = "<attributes><CommunityId>" + dr["Comid"].ToString() + "</CommunityId><OrderId>" +
                        dr["ID"].ToString() + "</OrderId></attributes>";
                    string mac = AppGlobal.GetMd5Hash(attribute + timeStamp + strKey);
                    string strCmd = "Class=Alipay&Command=CancelOrder&Attribute=" + attribute + "&Mac=" + mac;
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["TWInterfaceUrl"] + "/TWInterface/Service/Service.ashx?" + strCmd;
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }

        /// <summary>
        /// 手动刷新订单状态
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AliRefreshOrder(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                // Besides Id and Comid, the trade_status and trade_msg columns must exist, though
                // they may be empty.
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["Id"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString()) && 
                    dr.Table.Columns.Contains("trade_status")&& dr.Table.Columns.Contains("trade_msg"))
                {
                    string timeStamp = System.DateTime.Now.ToString("yyyyMMdd");
                    string strKey = "YOUR_ALIPAY_MAC_KEY";
                    // trade_status and trade_msg are sent as respCode and respMsg elements after
                    // OrderId, so the MAC covers them too.
                    string attribute = "<attributes><CommunityId>" + dr["Comid"].ToString() + "</CommunityId><OrderId>" +
                        dr["ID"].ToString() + "</OrderId><respCode>" + dr["trade_status"].ToString() + "</respCode><respMsg>"
                        + dr["trade_msg"].ToString() + "</respMsg></attributes>";
                    string mac = AppGlobal.GetMd5Hash(attribute + timeStamp + strKey);
                    // This refresh uses Command=UpdateProperyOrder, not RefreshOrder as in the
                    // UnionPay variant.
                    string strCmd = "Class=Alipay&Command=UpdateProperyOrder&Attribute=" + attribute + "&Mac=" + mac;
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["TWInterfaceUrl"] + "/TWInterface/Service/Service.ashx?" + strCmd;
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }


        /// <summary>
        /// 手动销账
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string AliUnderAccount(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString()))
                {
                    // operationType picks both key and Class. "receipts" uses the receipts key
                    // with Class=Alipay, and "prestore" uses the prestore key with
                    // Class=AlipayPrec. Any other value leaves both empty and a request with an
                    // empty query string is still sent. A missing operationType column throws, and
                    // its message is returned.
                    string operationType= dr["operationType"].ToString();
                    string timeStamp = System.DateTime.Now.ToString("yyyyMMdd");
                    string strKey = "";
                    if(operationType== "receipts") { strKey = "YOUR_ALIPAY_MAC_KEY";}
                    if (operationType == "prestore") { strKey = "YOUR_ALIPAY_PREC_MAC_KEY"; }
                    string attribute = "<attributes><CommunityId>" + dr["Comid"].ToString() + "</CommunityId><OrderId>" +
                        dr["ID"].ToString() + "</OrderId></attributes>";
                    string mac = AppGlobal.GetMd5Hash(attribute + timeStamp + strKey);
                    string strCmd = "";
                    if (operationType == "receipts") { strCmd = "Class=Alipay&Command=ReceProperyOrder&Attribute=" + attribute + "&Mac=" + mac; }
                    if (operationType == "prestore") { strCmd = "Class=AlipayPrec&Command=ReceProperyOrder&Attribute=" + attribute + "&Mac=" + mac; }
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["TWInterfaceUrl"] + "/TWInterface/Service/Service.ashx?" + strCmd;
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }
        #endregion


        #region -----微信支付------
        /// <summary>
        /// 微信对账
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankWeiXinPay(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            sbConditon.Append("  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ");

            // Numeric IsSucc and IsDelete filters with NULL counted as 0.
            // SearchBankWeiXinPaySearch is the variant that filters on IsSuccName text.
            if (Data.Columns.Contains("IsSucc") && !string.IsNullOrEmpty(dr["IsSucc"].ToString().Trim()))
            {
                sbConditon.Append(" and isnull(IsSucc,0) = " + AppGlobal.StrToInt(dr["IsSucc"].ToString().Trim()) + " ");
            }

            if (Data.Columns.Contains("IsDelete") && !string.IsNullOrEmpty(dr["IsDelete"].ToString().Trim()))
            {
                sbConditon.Append(" and isnull(IsDelete,0) = " + AppGlobal.StrToInt(dr["IsDelete"].ToString().Trim()) + " ");
            }

            if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString().Trim()))
            {
                // Date bounds and sorting both use time_start.
                sbConditon.Append(" and time_start>='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate1"].ToString())) + "'");
            }

            if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString().Trim()))
            {
                sbConditon.Append(" and time_start<='" + AppGlobal.ChkStr(AppGlobal.StrDateToDate(dr["BeginDate2"].ToString())) + "'");
            }


            int totalCount = 0, returnCount = 0;

            DataTable dtBankWeiXinPay = new Bll_Tb_OL_WeiXinPayOrder()
               .GetList(ref totalCount, ref returnCount, sbConditon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
               AppGlobal.StrToInt(dr["rows"].ToString()), "time_start", 1).Tables[0];


            json = JSONHelper.DataTableToEasyUiJson(returnCount, dtBankWeiXinPay);

            return json;
        }

        /// <summary>
        /// 微信对账明细查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankWeiXinPayDetail(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            StringBuilder sbConditon = new StringBuilder();
            string json = string.Empty;

            // Exact match of orderId against PayOrderId, sorted on FeesId.
            sbConditon.Append("  and PayOrderId = '" + AppGlobal.ChkStr(dr["orderId"].ToString().Trim()) + "'  ");

            int pageCount, recordCount;
            DataTable dtBankUnionPayDetail = new Bll_Tb_OL_WeiXinPayDetail()
               .GetList(out pageCount, out recordCount, sbConditon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
               AppGlobal.StrToInt(dr["rows"].ToString()),"FeesId", 1).Tables[0];


            json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankUnionPayDetail);

            return json;
        }

        /// <summary>
        /// 订单撤销
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WeiXinCancelOrder(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString()))
                {
                    string timeStamp = System.DateTime.Now.ToString("yyyyMMdd");
                    // WeiXinPay requests use their own key constant with Class=WeiXinPay.
                    string strKey = "YOUR_WEIXINPAY_MAC_KEY";
                    string attribute = "<attributes><CommunityId>" + dr["Comid"].ToString() + "</CommunityId><OrderId>" +
                        dr["ID"].ToString() + "</OrderId></attributes>";
                    string mac = AppGlobal.GetMd5Hash(attribute + timeStamp + strKey);
                    string strCmd = "Class=WeiXinPay&Command=CancelOrder&Attribute=" + attribute + "&Mac=" + mac;
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["TWInterfaceUrl"] + "/TWInterface/Service/Service.ashx?" + strCmd;
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }

        /// <summary>
        /// 手动刷新订单状态
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WeiXinRefreshOrder(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                // The respCode and respMsg columns must exist. They are copied into the fragment
                // under the same element names and covered by the MAC.
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString())
                    && dr.Table.Columns.Contains("respCode")&& dr.Table.Columns.Contains("respMsg"))
                {
                    string timeStamp = System.DateTime.Now.ToString("yyyyMMdd");
                    string strKey = "YOUR_WEIXINPAY_MAC_KEY";
                    string attribute = "<attributes><CommunityId>" + dr["Comid"].ToString() + "</CommunityId><OrderId>" +
                        dr["ID"].ToString() + "</OrderId><respCode>"+ dr["respCode"].ToString()+ "</respCode><respMsg>"+ dr["respMsg"].ToString()
                        + "</respMsg></attributes>";
                    string mac = AppGlobal.GetMd5Hash(attribute + timeStamp + strKey);
                    string strCmd = "Class=WeiXinPay&Command=UpdateProperyOrder&Attribute=" + attribute + "&Mac=" + mac;
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["TWInterfaceUrl"] + "/TWInterface/Service/Service.ashx?" + strCmd;
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }


        /// <summary>
        /// 手动销账
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string WeiXinUnderAccount(DataTable Data)
        {
            string strReturnValue = "";
            try
            {
                DataRow dr = Data.Rows[0];
                // This check uses a CommID column, not the Comid column the other order actions
                // read.
                if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    string orderSN = dr["ID"].ToString();
                    string commID = dr["CommID"].ToString();

                    // No MAC is built here. The request goes to the AllinPayInterfaceUrl base with
                    // CommID, Query=1, OrderSN and the login user code as plain query parameters,
                    // and the reply is returned unchanged.
                    string strURL = System.Configuration.ConfigurationManager.AppSettings["AllinPayInterfaceUrl"] + "/TWInterface/Service/AllinPayCallBack/AllinPay_RX.ashx?CommID=" + commID + "&Query=1&OrderSN=" + orderSN + "&UserCode=" + Bp.LoginUserCode;
                    strReturnValue = AppGlobal.SendHttp(strURL, "");
                }
                else
                {
                    strReturnValue = "参数错误";
                }
            }
            catch (Exception exp)
            {
                strReturnValue = exp.Message;
            }

            return strReturnValue;
        }
        #endregion


        #region -----交通银行在线支付----
        /// <summary>
        /// 查询交通银行账目
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchBankJiaoTongPay(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // The condition is a plain string that starts with the community, quoted as text and
            // ending in a space. The name filter relies on that trailing space because it begins
            // with "and" and no leading space.
            string sbConditon = " and commid='" + Bp.LoginCommID + "' ";
            string json = string.Empty;
            // Values are used untrimmed. Quotes are doubled on every filter except the AmountType
            // branch, which only embeds the literal it has just compared against.
            if (Data.Columns.Contains("CustomerName") && !string.IsNullOrEmpty(dr["CustomerName"].ToString()))
            {
                sbConditon = sbConditon + "and UserName like '%" + dr["CustomerName"].ToString().Replace("'", "''") + "%'";
            }
            if (Data.Columns.Contains("PayChannel") && !string.IsNullOrEmpty(dr["PayChannel"].ToString()))
            {
                // PayChannel "0" selects channel 0, and any other non-empty value selects channels
                // 1 and 2 together.
                if (dr["PayChannel"].ToString() == "0")
                    sbConditon += " and PayChannel = 0";
                else
                    sbConditon += " and (PayChannel = 1 OR PayChannel = 2)";
            }
            if (Data.Columns.Contains("IsSucc") && !string.IsNullOrEmpty(dr["IsSucc"].ToString()))
            {
                // IsSucc is compared as text against the Success column, and trade_status below
                // against PaySuccess.
                sbConditon = sbConditon + " and Success = '" + dr["IsSucc"].ToString().Replace("'", "''")+"'";
            }
            if (Data.Columns.Contains("trade_status") && !string.IsNullOrEmpty(dr["trade_status"].ToString()))
            {
                sbConditon = sbConditon + " and PaySuccess = '" + dr["trade_status"].ToString().Replace("'", "''")+"'";
            }
            if (Data.Columns.Contains("AmountType") && !string.IsNullOrEmpty(dr["AmountType"].ToString()))
            {
                // AmountType "预存" keeps memos that start with that word. Any other non-empty value
                // keeps memos that do not contain it anywhere.
                if (dr["AmountType"].ToString() == "预存")
                {
                    sbConditon = sbConditon + " and Memo like '" + dr["AmountType"].ToString() + "%'";
                }
                else
                {
                    sbConditon +=" and Memo not like '%预存%'";
                }
            }
            if (Data.Columns.Contains("BeginDate1") && !string.IsNullOrEmpty(dr["BeginDate1"].ToString()))
            {
                // The date bounds compare PaySuccessDate with the raw text, without StrDateToDate,
                // so the comparison follows whatever the column type makes of the string.
                sbConditon = sbConditon + " and PaySuccessDate >= '" + dr["BeginDate1"].ToString().Replace("'", "''")+"'";
            }
            if (Data.Columns.Contains("BeginDate2") && !string.IsNullOrEmpty(dr["BeginDate2"].ToString()))
            {
                sbConditon = sbConditon + " and PaySuccessDate <= '" + dr["BeginDate2"].ToString().Replace("'", "''")+"'";
            }

            // The finished condition is also assigned to Bp.LoginExcelSQL before the query runs.
            Bp.LoginExcelSQL = sbConditon;
            int pageCount = 0, recordCount = 0;
            // JiaoTong orders are read from the database named by the SQLContionString_WeChat
            // setting, not from the login database.
            string WeChatConnStr = PubConstant.AppWebSettings("SQLContionString_WeChat");
            var dtBankJiaoTong = new BusinessRule.VelneRo(WeChatConnStr)
                .HSPR_Bank_JiaoTongPay(out pageCount, out recordCount, sbConditon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()),
                AppGlobal.StrToInt(dr["rows"].ToString()));
            json = JSONHelper.DataTableToEasyUiJson(recordCount, dtBankJiaoTong);

            return json;
        }

        /// <summary>
        /// 交通银行订单销账
        /// </summary>
        /// <returns></returns>
        private string JiaoTongUnderAccount(DataTable Data)
        {
            string strReturnValue = "";
            DataRow dr = Data.Rows[0];

            // isReal "1" hands the whole write-off to a stored procedure, and any other value runs
            // the in-code path below. A missing isReal column throws, and since this method has no
            // catch the exception leaves Operate.
            string isReal = dr["isReal"].ToString();
            if (isReal == "1")
            {
                string MerOrderNo = dr["MerOrderNo"].ToString();
                SqlConnection connField = new SqlConnection(Bp.LoginSQLConnStr);
                connField.Open();
                DynamicParameters parms = new DynamicParameters();
                parms.Add("@MerOrderNo", MerOrderNo);
                // @out is an output parameter with initial value 0. Dapper fills it after the
                // procedure runs, and only 0 is reported as "true".
                parms.Add("@out", 0, direction: ParameterDirection.Output);

                // Proc_JiaoTongUnderAccount gets a 600-second command timeout.
                var rows = SqlMapper.Query(connField, "Proc_JiaoTongUnderAccount", param: parms, commandTimeout: 600, commandType: CommandType.StoredProcedure);
                string outFlag = parms.Get<int>("@out").ToString();
                if (outFlag == "0")
                {
                    strReturnValue = "true";
                }
                else
                {
                    strReturnValue = "false";
                }
                connField.Dispose();
                connField.Close();
            }
            else //模拟数据
            {
                // The order is read over the login connection through a three-part name into
                // another database. CommID is taken as the first six characters of CustID.
                string sqlWX_MerOrderNo = @"select LEFT(CustID,6) as CommID,CustID , RoomID,Memo,PayAmt from WeChat_ElmeRia..Tb_Payment_Order  where MerOrderNo = @MerOrderNo";
                string MerOrderNo = dr["MerOrderNo"].ToString();
                var parameterMerOrderNo = new { MerOrderNo = MerOrderNo };
                SqlConnection connWeChat_MerOrderNo = new SqlConnection(Bp.LoginSQLConnStr);
                DataTable dtMerOrderNo = SqlMapper.ExecuteReader(connWeChat_MerOrderNo, sqlWX_MerOrderNo, param: parameterMerOrderNo).ToDataSet().Tables[0];
                connWeChat_MerOrderNo.Dispose();
                connWeChat_MerOrderNo.Close();
                // When no order matches, "false" is returned before any fee data is touched.
                if (dtMerOrderNo.Rows.Count == 0)
                {
                    return "false";
                }
                DataRow drWX_MerOrderNo = dtMerOrderNo.Rows[0];
                string memo = drWX_MerOrderNo["Memo"].ToString();
                // A positive PayAmt is divided by 100, so 12345 becomes 123.45. Zero or a negative
                // value stays as it is; ReceivePrecFeesPay then stores 0 and writes no prepaid
                // line for this order.
                decimal PayAmt =Convert.ToDecimal(drWX_MerOrderNo["PayAmt"]);
                if (PayAmt > 0)
                {
                    PayAmt = PayAmt / 100;
                }
                // The memo is split on "预存", ignoring case. "预存123" gives ["", "123"], and
                // strItems[1] becomes the cost ID. A memo without the marker gives one piece, and
                // the method returns "false".
                string[] strItems = System.Text.RegularExpressions.Regex.Split(memo, "预存", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (strItems.Length < 2)
                {
                    return "false";
                }
                string sqlWX = "select  top 1 CommID,CustID , RoomID from tb_HSPR_Fees where feesid in (@strCostIDs)";
                var parameter = new { strCostIDs = strItems[1] };
                SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                DataTable dt = SqlMapper.ExecuteReader(conn, sqlWX, param: parameter).ToDataSet().Tables[0];
                conn.Dispose();
                conn.Close();
                // Community, customer and room come from the order row. Convert throws on NULL
                // values here, with nothing to catch it.
                int iCommID = Convert.ToInt32(drWX_MerOrderNo["CommID"]);
                long iCustID = Convert.ToInt64(drWX_MerOrderNo["CustID"]);
                long iRoomID = Convert.ToInt64(drWX_MerOrderNo["RoomID"]);
                string strCostIDs = strItems[1];
                string strChargeMode = "自助缴费";
                string HitResult = "";
                string ErrMsg = "";
                long lReceID = 0;
                // ReceivePrecFeesPay returns 1 on success. HitResult, ErrMsg and lReceID are
                // filled, but only the return code decides this method's reply.
                int result = ReceivePrecFeesPay(iCommID, iCustID, iRoomID, strCostIDs, strChargeMode, PayAmt, Bp.LoginUserCode,ref HitResult, ref ErrMsg, ref lReceID);
                if (result == 1)
                {
                    // Only after a successful receipt is the order marked Success = 1, with
                    // SuccessDate set to the server time in CONVERT style 120 text. A failed
                    // receipt leaves the order row unchanged.
                    string sqlWX_Update = "update WeChat_ElmeRia..Tb_Payment_Order set WeChat_ElmeRia..Tb_Payment_Order.Success = 1,WeChat_ElmeRia..Tb_Payment_Order.SuccessDate = CONVERT(varchar,GETDATE(),120)   where MerOrderNo = @MerOrderNo";
                    var parameterMerOrderNoUpdate = new { MerOrderNo = MerOrderNo };
                    SqlConnection connWeChat_MerOrderNoUpdate = new SqlConnection(Bp.LoginSQLConnStr);
                    int m = SqlMapper.Execute(connWeChat_MerOrderNoUpdate, sqlWX_Update, param: parameterMerOrderNoUpdate);
                    connWeChat_MerOrderNoUpdate.Dispose();
                    connWeChat_MerOrderNoUpdate.Close();
                    strReturnValue = "true";
                }
                else
                {
                    strReturnValue = "false";
                }
            }
            return strReturnValue;
        }
        /// <summary>
        /// 未缴费订单改为退款
        /// </summary>
        /// <returns></returns>
        private string NoReceWeiXinOrderJiaoTong(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string strReturnValue = "";
            // Both Id and Comid are required. Otherwise "-1" is returned without any query.
            if (dr.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(dr["ID"].ToString()) &&
                    dr.Table.Columns.Contains("Comid") && !string.IsNullOrEmpty(dr["Comid"].ToString()))
            {
                string ID = dr["ID"].ToString();
                string Comid = dr["Comid"].ToString();
                string strConWeChat = PubConstant.AppWebSettings("SQLContionString_WeChat");
                IDbConnection conn = new SqlConnection(strConWeChat);
                StringBuilder sbSQL = new StringBuilder();
                // The order must exist for this PaymentCommId and Id before anything is changed.
                // Both values go in as Dapper parameters.
                sbSQL.Append(" select * from Tb_Payment_Order where PaymentCommId=@Comid and Id=@ID");
                DataSet dst = SqlMapper.ExecuteReader(conn, sbSQL.ToString(), new { Comid = Comid, ID = ID }).ToDataSet();
                // sbSQL is cleared so the UPDATE text built below is not appended to the SELECT.
                sbSQL.Clear();
                conn.Dispose();
                if (dst != null && dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
                {
                    // A new connection is created because the first one was disposed after the
                    // lookup.
                    conn = new SqlConnection(strConWeChat);
                    // Success goes back to 0 on the matching order. "0" reports the change, and
                    // "-1" means no order matched.
                    sbSQL.Append(" update Tb_Payment_Order set Success = 0 ");
                    sbSQL.Append(" where ");
                    sbSQL.Append("  PaymentCommId=@Comid and Id=@ID");
                    SqlMapper.Execute(conn, sbSQL.ToString(), new { Comid = Comid, ID = ID });
                    sbSQL.Clear();
                    conn.Dispose();
                    strReturnValue = "0";
                }
                else
                {
                    strReturnValue = "-1";
                }
                dst.Dispose();
            }
            else
            {
                strReturnValue = "-1";
            }
            return strReturnValue;
        }
        /// <summary>
        /// 交通银行缴费点击退款
        /// </summary>
        /// <returns></returns>
        private string RefundWeiXinOrderJiaoTong(DataTable Data)
        {
            // The BOCOM client is created before any checks, with false passed to its constructor.
            BOCOM bo = new BOCOM(false);
            DataRow dr = Data.Rows[0];
            string strReturnValue = "";
            // MerOrderNo and CommID are required. RoomID, Memo and PaySuccess are read without
            // checks, so a row lacking one of them throws out of this method, which has no catch.
            if (dr.Table.Columns.Contains("MerOrderNo") && !string.IsNullOrEmpty(dr["MerOrderNo"].ToString()) &&
                    dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                string ID = dr["MerOrderNo"].ToString();
                string CommID = dr["CommID"].ToString();
                
                string RoomID = dr["RoomID"].ToString();                          
                string Memo = dr["Memo"].ToString();
                string PaySuccess = dr["PaySuccess"].ToString();
                string strConWeChat = PubConstant.AppWebSettings("SQLContionString_WeChat");
                IDbConnection conn = new SqlConnection(strConWeChat);
                StringBuilder sbSQL = new StringBuilder();
                // Merchant settings (MerNo, SubMerNo, Key) come from the first Tb_Payment_Comm row
                // for the community. With no row the reply is "-1" and the bank is never called.
                sbSQL.Append(" select * from Tb_Payment_Comm where CommID=@CommID");
                DataSet dst = SqlMapper.ExecuteReader(conn, sbSQL.ToString(), new { CommID = CommID }).ToDataSet();
                sbSQL.Clear();
                conn.Dispose();
                if (dst != null && dst.Tables.Count > 0 && dst.Tables[0].Rows.Count > 0)
                {
                    #region //1.交行接口退款
                    string MerNo = dst.Tables[0].Rows[0]["MerNo"].ToString();
                    string SubMerNo = dst.Tables[0].Rows[0]["SubMerNo"].ToString();
                    string Key = dst.Tables[0].Rows[0]["Key"].ToString();
                    // The bank refund is requested first, using the order number and the current
                    // time as yyyyMMddHHmmss. A false result returns "-1" before any local record
                    // is written. After a successful call, any later failure leaves the bank
                    // refund in place without complete local records.
                    bool b = bo.CancelOrder(MerNo, SubMerNo, Key, ID, System.DateTime.Now.ToString("yyyyMMddHHmmss"), "203.0.113.30");
                    if (!b)
                    {
                        dst.Dispose();
                        return "-1";
                    }
                    #endregion
                    #region  //2.退款账目确认保存
                    bool isPre = true;
                    // A memo starting with "预存" returns "1" without creating local refund records.
                    // The remainder is parsed with Convert.ToInt64, which throws on non-numeric
                    // text after the bank refund has already gone through.
                    if (Memo.StartsWith("预存"))
                    {
                        long otherFeeID = Convert.ToInt64(Memo.Replace("预存", ""));
                        strReturnValue = "1";
                    }
                    else
                    {
                        // Otherwise the memo holds one fee ID or a comma-separated list of them.
                        // Each listed fee gets its own refund record and refund receipt.
                        if (Memo.Contains(","))
                        {
                            string[] strCostIDs = Memo.Split(',');
                            foreach (string strFeesID in strCostIDs)
                            {
                                #region //获取费用明细信息
                                // Each fee is looked up in Tb_HSPR_FeesDetail on the login
                                // database. A fee with no row is skipped without any message.
                                conn = new SqlConnection(Bp.LoginSQLConnStr);
                                sbSQL.Append("select * from Tb_HSPR_FeesDetail  where FeesID=@FeesID");
                                DataSet dstt = SqlMapper.ExecuteReader(conn, sbSQL.ToString(), new { FeesID = strFeesID }).ToDataSet();
                                // Clearing sbSQL after every query keeps the next pass from
                                // appending a second SELECT to the same text.
                                sbSQL.Clear();
                                conn.Dispose();
                                if (dstt != null && dstt.Tables.Count > 0 && dstt.Tables[0].Rows.Count > 0)
                                {
                                    string RecdID = dstt.Tables[0].Rows[0]["RecdID"].ToString();
                                    // CommID and RoomID are overwritten from the fee row. The
                                    // refund, the bill lookup and later passes therefore use the
                                    // fee's own community.
                                    CommID = dstt.Tables[0].Rows[0]["CommID"].ToString();
                                    string CostID = dstt.Tables[0].Rows[0]["CostID"].ToString();
                                    string CustID = dstt.Tables[0].Rows[0]["CustID"].ToString();
                                    RoomID = dstt.Tables[0].Rows[0]["RoomID"].ToString();

                                    #region//费用明细退款
                                    // The refund record is created already audited (IsAudit 1),
                                    // not yet refunded, with no offset. Its refundable amount is
                                    // the fee's ChargeAmount, and its late-fee amount is zero.
                                    DBComTables.Charges.TbHSPRRefundFees refundModel = new DBComTables.Charges.TbHSPRRefundFees();

                                    refundModel.CommID = AppGlobal.StrToInt(CommID);
                                    refundModel.RecdID = AppGlobal.StrToLong(RecdID);
                                    refundModel.CostID = AppGlobal.StrToLong(CostID);
                                    refundModel.CustID = AppGlobal.StrToLong(CustID);
                                    refundModel.RoomID = AppGlobal.StrToLong(RoomID);
                                    refundModel.FeesID = AppGlobal.StrToLong(strFeesID);

                                    refundModel.OffsetIID = 0;
                                    refundModel.IsRefund = 0;
                                    refundModel.IsDelete = 0;
                                    refundModel.IsAudit = 1;
                                    refundModel.SubDatatime = DateTime.Now.ToString();
                                    refundModel.SubUserCode = Bp.LoginUserCode;
                                    refundModel.RefundMemo = "";

                                    refundModel.CanRefundAmount = dstt.Tables[0].Rows[0]["ChargeAmount"].ToString(); //返回原交易金额
                                    refundModel.CanRefundLateFeeAmount = "0";


                                    // HSPR_RefundFees_Base_Insert returns the new refund ID. The
                                    // audit update runs only for a nonzero ID, and quotes are
                                    // stripped from Bp.LoginRoles before it is passed.
                                    long RefundID = new VelneRo(Bp.LoginSQLConnStr).HSPR_RefundFees_Base_Insert(ref refundModel);
                                    if (RefundID != 0)
                                    {
                                        new VelneRo(Bp.LoginSQLConnStr).HSPR_RefundFees_UpdateAudit(AppGlobal.StrToInt(CommID), RefundID, Bp.LoginUserCode, Bp.LoginRoles.Replace("'", ""), 1);
                                    }
                                    #endregion
                                    #region//费用明细退款确认
                                    string billsSign = "";
                                    // The first available bill sign for the community and this
                                    // bill type is fetched. Without one, no refund receipt is
                                    // produced for this fee, but the refund record remains.
                                    DataTable dtBillsSign = new VelneRo(Bp.LoginSQLConnStr).HSPR_BillUse_GetFirstBillsSign(AppGlobal.StrToInt(CommID), 1000000000002L, billsSign, Bp.LoginUserCode);

                                    if (dtBillsSign.Rows.Count > 0)
                                    {
                                        DataRow dr1 = dtBillsSign.Rows[0];
                                        billsSign = dr1["BillsSign"].ToString();
                                        // NewworkRefundReceipts receives the single refund ID, the
                                        // bill type constant also used in the lookup above, the
                                        // bill sign found, and the original memo; dowork then runs
                                        // the receipt step. The two bill type constants must stay
                                        // equal, or a bill sign would be paired with a different
                                        // type.
                                        NewworkRefundReceipts _WorkRefundReceipts = new NewworkRefundReceipts();
                                        _WorkRefundReceipts.SQLConnStr = Bp.LoginSQLConnStr;
                                        _WorkRefundReceipts.iCommID = AppGlobal.StrToInt(CommID);
                                        _WorkRefundReceipts.strRefundIDS = RefundID.ToString();
                                        _WorkRefundReceipts.strRefundMode = "微信收款";
                                        _WorkRefundReceipts.iBillTypeID = AppGlobal.StrToLong("1000000000002");
                                        _WorkRefundReceipts.strUserCode = Bp.LoginUserCode;
                                        _WorkRefundReceipts.strBillsSign = billsSign;
                                        _WorkRefundReceipts.strDrawMoneyMan = "";
                                        _WorkRefundReceipts.strDrawIdentityCard = "";
                                        _WorkRefundReceipts.strHandleMan = "";
                                        _WorkRefundReceipts.strAcceptMan = "";
                                        _WorkRefundReceipts.strMemo = Memo;
                                        _WorkRefundReceipts.iBusinessType = 1;//表示手机端播费退款  

                                        _WorkRefundReceipts.dowork();
                                    }


                                    #endregion
                                }
                                dstt.Dispose();
                                #endregion
                            }
                            // "0" is returned once every listed fee has been visited, whatever
                            // happened to individual fees.
                            return strReturnValue = "0";
                        }
                        else
                        {
                            #region //获取费用明细信息
                            // A memo with a single ID takes the same steps as one pass of the loop
                            // above, with Memo itself as the FeesID.
                            conn = new SqlConnection(Bp.LoginSQLConnStr);
                            sbSQL.Append("select * from Tb_HSPR_FeesDetail  where FeesID=@FeesID");
                            DataSet dstt = SqlMapper.ExecuteReader(conn, sbSQL.ToString(), new { FeesID = Memo }).ToDataSet();
                            sbSQL.Clear();
                            conn.Dispose();
                            if (dstt != null && dstt.Tables.Count > 0 && dstt.Tables[0].Rows.Count > 0)
                            {
                                string RecdID = dstt.Tables[0].Rows[0]["RecdID"].ToString();
                                CommID = dstt.Tables[0].Rows[0]["CommID"].ToString();
                                string CostID = dstt.Tables[0].Rows[0]["CostID"].ToString();
                                string CustID = dstt.Tables[0].Rows[0]["CustID"].ToString();
                                RoomID = dstt.Tables[0].Rows[0]["RoomID"].ToString();

                                #region//费用明细退款
                                DBComTables.Charges.TbHSPRRefundFees refundModel = new DBComTables.Charges.TbHSPRRefundFees();

                                refundModel.CommID = AppGlobal.StrToInt(CommID);
                                refundModel.RecdID = AppGlobal.StrToLong(RecdID);
                                refundModel.CostID = AppGlobal.StrToLong(CostID);
                                refundModel.CustID = AppGlobal.StrToLong(CustID);
                                refundModel.RoomID = AppGlobal.StrToLong(RoomID);
                                refundModel.FeesID = AppGlobal.StrToLong(Memo);

                                refundModel.OffsetIID = 0;
                                refundModel.IsRefund = 0;
                                refundModel.IsDelete = 0;
                                refundModel.IsAudit = 1;
                                refundModel.SubDatatime = DateTime.Now.ToString();
                                refundModel.SubUserCode = Bp.LoginUserCode;
                                refundModel.RefundMemo = "";

                                refundModel.CanRefundAmount = dstt.Tables[0].Rows[0]["ChargeAmount"].ToString(); //返回原交易金额
                                
                                refundModel.CanRefundLateFeeAmount = "0";


                                long RefundID = new VelneRo(Bp.LoginSQLConnStr).HSPR_RefundFees_Base_Insert(ref refundModel);
                                if (RefundID != 0)
                                {
                                    new VelneRo(Bp.LoginSQLConnStr).HSPR_RefundFees_UpdateAudit(AppGlobal.StrToInt(CommID), RefundID, Bp.LoginUserCode, Bp.LoginRoles.Replace("'", ""), 1);
                                }
                                #endregion
                                #region//费用明细退款确认
                                string billsSign = "";
                                DataTable dtBillsSign = new VelneRo(Bp.LoginSQLConnStr).HSPR_BillUse_GetFirstBillsSign(AppGlobal.StrToInt(CommID), 1000000000002L, billsSign, Bp.LoginUserCode);

                                if (dtBillsSign.Rows.Count > 0)
                                {
                                    DataRow dr1 = dtBillsSign.Rows[0];
                                    billsSign = dr1["BillsSign"].ToString();
                                    NewworkRefundReceipts _WorkRefundReceipts = new NewworkRefundReceipts();
                                    _WorkRefundReceipts.SQLConnStr = Bp.LoginSQLConnStr;
                                    _WorkRefundReceipts.iCommID = AppGlobal.StrToInt(CommID);
                                    _WorkRefundReceipts.strRefundIDS = RefundID.ToString();
                                    _WorkRefundReceipts.strRefundMode = "微信收款";
                                    _WorkRefundReceipts.iBillTypeID = AppGlobal.StrToLong("1000000000002");
                                    _WorkRefundReceipts.strUserCode = Bp.LoginUserCode;
                                    _WorkRefundReceipts.strBillsSign = billsSign;
                                    _WorkRefundReceipts.strDrawMoneyMan = "";
                                    _WorkRefundReceipts.strDrawIdentityCard = "";
                                    _WorkRefundReceipts.strHandleMan = "";
                                    _WorkRefundReceipts.strAcceptMan = "";
                                    _WorkRefundReceipts.strMemo = Memo;
                                    _WorkRefundReceipts.iBusinessType = 1;//表示手机端播费退款  

                                    _WorkRefundReceipts.dowork();
                                }


                                #endregion
                            }
                            dstt.Dispose();
                            // As with the list, "0" is returned whether or not the fee row was
                            // found.
                            return strReturnValue = "0";
                            #endregion
                        }
                    }
                    
                    #endregion
                    
                }
                else
                {
                    // "-1" here means the community has no payment settings row.
                    strReturnValue = "-1";
                }
                dst.Dispose();
            }
            else
            {
                strReturnValue = "-1";
            }
            return strReturnValue;
        }

        /// <summary>
        /// 收预存费用单(缴费方式分开)--自动插入(交通银行收款)
        /// </summary>
        /// <param name="iCommID">项目索引</param>
        /// <param name="iCustID">客户编码</param>
        /// <param name="iRoomID">房间编码</param>
        /// <param name="strCostIDs">预存费用的明细编码</param>
        /// <param name="strChargeMode">收款方式</param>
        /// <param name="iPrecAmount">预存金额</param>
        /// <param name="strUserCode">操作员</param>
        /// <param name="HitResult">返回提示</param>
        /// <param name="ErrMsg">返回错误信息</param>
        /// <param name="iReceID">返回新生成的收款单索引</param>
        /// <returns>1表示成功，0表示失败</returns>
        public int ReceivePrecFeesPay(int iCommID, long iCustID, long iRoomID, string strCostIDs, string strChargeMode, decimal iPrecAmount, string strUserCode, ref string HitResult, ref string ErrMsg, ref long iReceID)
        {
            // The method builds one prepaid row and turns each positive-amount row into an exec
            // line for Proc_HSPR_PreCosts_InsertAuto. It then creates the receipt header in one
            // procedure call that receives those lines, and finally records bill usage.
            int iReslut = 0;
            bool ChgRecdResult = true;
            int Prog = 0;
            // The outputs are reset first, so iReceID stays 0 unless the header procedure returns
            // a receipt ID.
            iReceID = 0;
            HitResult = "";

            
            
            string BillsSign = "";
            int PrintTimes = 0;
            string BillsDate = DateTime.Now.ToString();
            // This path always files under the PreCosts accounting way, both in the header call
            // and in the detail row.
            int AccountWay = TypeRule.TWAccountWay.PreCosts;
            string ReceMemo = "";
            int IsDelete = 0;
            string InvoiceBill = "";
            string InvoiceUnit = "";
            string RemitterUnit = "";
            string BankName = "";
            string BankAccount = "";
            string ChequeBill = "";
            long BillTypeID = 0;

            try
            {
                //0.获取预存明细列表
                #region
                string SQLEx1 = "  and CommID = " + iCommID.ToString() + "  ";
                // CustID and RoomID are fixed to -1 alongside the community. The returned table
                // supplies the columns for the row appended below, and that row carries the real
                // customer, room and amount.
                SQLEx1 = SQLEx1 + " and CustID = -1 and RoomID = -1 ";
                DataTable dtPrecInfo = HSPR_PreCostsDetail_FilterPay(SQLEx1);
                
                if (dtPrecInfo != null)
                {
                    DataRow rshPrecInfo = dtPrecInfo.NewRow();
                    rshPrecInfo["RecdID"] = 0;
                    rshPrecInfo["PrecID"] = 0;
                    rshPrecInfo["CommID"] = iCommID;
                    // strCostIDs is stored twice: converted with StrToLong into CostID, and kept
                    // verbatim in CostIDs, which is the text placed in the exec line.
                    rshPrecInfo["CostID"] = AppGlobal.StrToLong(strCostIDs);
                    rshPrecInfo["CustID"] = iCustID;
                    rshPrecInfo["RoomID"] = iRoomID;
                    // A non-positive amount is stored as 0. That keeps the row out of ReceCount
                    // and out of the generated exec lines.
                    if (iPrecAmount <= 0)
                    {
                        rshPrecInfo["PrecAmount"] = 0;
                    }
                    else
                    {
                        rshPrecInfo["PrecAmount"] = iPrecAmount;
                    }
                    string strPrecMemo = "";
                    if (strPrecMemo == "请点击费用备注生成费用期间")
                    {
                        strPrecMemo = "";
                    }
                    rshPrecInfo["PrecMemo"] = strPrecMemo;
                    rshPrecInfo["BillsSign"] = BillsSign;
                    rshPrecInfo["PrecDate"] = System.DateTime.Now.ToString();
                    rshPrecInfo["UserCode"] = strUserCode;
                    rshPrecInfo["CostIDs"] = strCostIDs;
                    rshPrecInfo["RoomSign"] = "";
                    rshPrecInfo["CostNames"] = "";
                    rshPrecInfo["UserName"] = "";
                    rshPrecInfo["ChargeMode"] = strChargeMode;
                    rshPrecInfo["AccountWay"] = TypeRule.TWAccountWay.PreCosts;
                    rshPrecInfo["HandID"] = 0;
                    rshPrecInfo["HandIDs"] = "";
                    rshPrecInfo["ParkNames"] = "";
                    rshPrecInfo["IsDelete"] = 0;
                    dtPrecInfo.Rows.Add(rshPrecInfo);
                    dtPrecInfo.AcceptChanges();
                }
                #endregion

                //1.保存明细中的预存金额
                #region
                HitResult = "";
                // ChgRecdResult is cleared here and set back to true only when a nonzero receipt
                // ID comes back.
                ChgRecdResult = false;
                decimal ReceTotal = 0;
                int ReceCount = 0;

                string strSQL_ReceFees = "Proc_HSPR_PreCosts_InsertAuto";

                string strRecdIDs = "";
                // Ten SQL slots of ten exec lines each go to the header procedure, which gives
                // room for 100 positive rows.
                string[] strSQLs = new string[10];
                int iSQLCount = 0;
                int iSQLCurCount = 0;
                int iSQLRowCount = 10;
                int iReceCount = 0;
                decimal iTotalRow = 1;
                if (dtPrecInfo != null)
                {
                    if (dtPrecInfo.Rows.Count != 0)
                    {
                        iTotalRow = Convert.ToDecimal(dtPrecInfo.Rows.Count + 1);
                        foreach (DataRow dr_PrecInfo in dtPrecInfo.Rows)
                        {
                            iReceCount = iReceCount + 1;
                            Prog = System.Convert.ToInt32(((decimal)iReceCount / iTotalRow) * 100);
                            int xCommID = AppGlobal.StrToInt(dr_PrecInfo["CommID"].ToString());
                            long xCustID = AppGlobal.StrToLong(dr_PrecInfo["CustID"].ToString());
                            long xRoomID = AppGlobal.StrToLong(dr_PrecInfo["RoomID"].ToString());
                            long xCostID = AppGlobal.StrToLong(dr_PrecInfo["CostID"].ToString());
                            decimal xPrecAmount = AppGlobal.StrToDec(dr_PrecInfo["PrecAmount"].ToString());
                            string xPrecMemo = dr_PrecInfo["PrecMemo"].ToString();
                            long xHandID = AppGlobal.StrToLong(dr_PrecInfo["HandID"].ToString());
                            string xCostIDs = dr_PrecInfo["CostIDs"].ToString();
                            string xHandIDs = dr_PrecInfo["HandIDs"].ToString();
                            //收款金额统计
                            ReceTotal = ReceTotal + xPrecAmount;
                            //缴费数量统计
                            if (xPrecAmount > 0)
                            {
                                // ReceCount counts only positive rows. It decides below whether a
                                // receipt header is created at all.
                                ReceCount = ReceCount + 1;
                            }

                            if (xPrecAmount > 0)
                            {
                                // Each line is an exec of Proc_HSPR_PreCosts_InsertAuto. Numbers
                                // are inlined, text fields become N'...' literals with quotes
                                // doubled, and each line ends with CRLF. The literal $ReceID$
                                // stands where the receipt ID belongs, because that ID does not
                                // exist until HSPR_PreCostsReceipts_InsertAuto runs.
                                string strSQLRow = " exec " + strSQL_ReceFees + " " + xCommID.ToString() + "," + xCustID.ToString() + "," + xRoomID.ToString() + "," + xCostID.ToString() + "," + xPrecAmount.ToString() + ",$ReceID$,N'" + xPrecMemo.Replace("'", "''") + "'," + xHandID.ToString() + ",N'" + xCostIDs.Replace("'", "''") + "',N'" + xHandIDs.Replace("'", "''") + "'\r\n";

                                if (iSQLCurCount >= iSQLRowCount * (iSQLCount + 1) || iSQLCurCount < iSQLRowCount * iSQLCount)
                                {
                                }
                                else
                                {
                                    strSQLs[iSQLCount] = strSQLs[iSQLCount] + strSQLRow;
                                }
                                iSQLCurCount = iSQLCurCount + 1;

                                // After the 100th line iSQLCount becomes 10. A 101st line would
                                // index strSQLs[10] and throw, ending in the catch with ErrMsg set
                                // and a result of 0.
                                if (iSQLCurCount >= iSQLRowCount * (iSQLCount + 1))
                                {
                                    iSQLCount = iSQLCount + 1;
                                }
                            }
                        }

                        //2.统一保存表头数据
                        if (ReceCount > 0)
                        {
                            //1）获取票据
                            DataTable dtBill = HSPR_BillUse_GetBillsSignUseRangePay(iCommID, "", "手机端");
                            // The first bill sign for the community with use range "手机端" and no
                            // user code is taken. If none comes back, BillsSign stays empty and
                            // BillTypeID 0, and the receipt is still created without a bill.
                            if (dtBill.Rows.Count > 0)
                            {
                                DataRow rsh1 = dtBill.Rows[0];
                                BillTypeID = AppGlobal.StrToLong(rsh1["BillTypeID"].ToString());
                                BillsSign = rsh1["BillsSign"].ToString();
                            }
                            // The bill table is released before the header is written. The header
                            // call that follows gets ReceTotal, the bill fields and all ten SQL
                            // slots, with unused slots left null.
                            dtBill.Dispose();
                            //2）生成收款单
                            iReceID = HSPR_PreCostsReceipts_InsertAuto(iCommID, iCustID, iRoomID, BillsSign, PrintTimes, BillsDate, strUserCode, strChargeMode, AccountWay, ReceMemo, ReceTotal, IsDelete, InvoiceBill, InvoiceUnit, RemitterUnit, BankName, BankAccount, ChequeBill, BillTypeID, strSQLs[0], strSQLs[1], strSQLs[2], strSQLs[3], strSQLs[4], strSQLs[5], strSQLs[6], strSQLs[7], strSQLs[8], strSQLs[9]);
                            //3)确认票据
                            if (BillsSign != "")
                            {
                                // The bill is tied to the receipt (source type 2, use case
                                // PreCosts) only when both a bill sign and a receipt ID exist.
                                if (iReceID != 0)
                                {
                                    int TheBillType = 2;//收款开票
                                    HSPR_BillUseInstead_InsUpdatePay(iCommID, BillTypeID, BillsSign, strUserCode, iReceID, TheBillType, TypeRule.TWBillUseCase.PreCosts);
                                }
                                //更改票据库
                                if (BillTypeID != 0 && BillsSign != "")
                                {
                                    // The bill stock update depends only on having a bill type and
                                    // sign, so it runs even when the receipt ID came back 0.
                                    HSPR_BillUse_UpdateDataPay(iCommID, BillTypeID, BillsSign);
                                }
                            }
                            if (iReceID != 0)
                            {
                                ChgRecdResult = true;
                            }
                            else
                            {
                                HitResult = "预存费用失败！";
                                ChgRecdResult = false;
                            }
                        }
                    }
                    else
                    {
                        HitResult = "请添加需要预交的费用！";
                        ChgRecdResult = false;
                    }
                }


                #endregion
            }
            catch (Exception exp)
            {
                // Any exception is reported only through ErrMsg. The result code then depends on
                // how far ChgRecdResult had been set.
                ErrMsg = exp.Message;
            }
            finally
            {

            }

            // 1 for success and 0 otherwise, which JiaoTongUnderAccount compares against 1.
            if (ChgRecdResult)
            {
                iReslut = 1;
            }
            else
            {
                iReslut = 0;
            }

            return iReslut;
        }

        /// <summary>
        /// 预存费用明细列表过滤filter
        /// </summary>
        /// <param name="SQLEx"></param>
        public DataTable HSPR_PreCostsDetail_FilterPay(string SQLEx)
        {
            // The whole filter text is sent as the @SQLEx parameter of
            // Proc_HSPR_PreCostsDetail_Filter over the login connection.
            SqlParameter[] parameters = {					
										new SqlParameter("@SQLEx", SqlDbType.VarChar) };
            parameters[0].Value = SQLEx;

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
            DataSet ds = helper.RunProcedure("Proc_HSPR_PreCostsDetail_Filter", parameters, "Ds");
            // Only the first result table is returned, and Tables[0] throws if the procedure
            // returns no result set.
            return ds.Tables[0];
        }

        public long HSPR_PreCostsReceipts_InsertAuto(int CommID, long CustID, long RoomID, string BillsSign, int PrintTimes, string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo, decimal PrecAmount, int IsDelete, string InvoiceBill, string InvoiceUnit, string RemitterUnit, string BankName, string BankAccount, string ChequeBill, long BillTypeID, string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5, string SQLEx6, string SQLEx7, string SQLEx8, string SQLEx9, string SQLEx10)
        {
            long iResult = 0;

            // Only @CommID is typed Int and @ReceID BigInt. The rest are VarChar, so numeric
            // values such as CustID, PrecAmount and BillTypeID reach the procedure as text.
            SqlParameter[] parameters = {					
                                            new SqlParameter("@CommID", SqlDbType.Int),
                                            new SqlParameter("@CustID", SqlDbType.VarChar),
                                            new SqlParameter("@RoomID", SqlDbType.VarChar),
                                            new SqlParameter("@BillsSign", SqlDbType.VarChar),
											new SqlParameter("@PrintTimes", SqlDbType.VarChar),
                                            new SqlParameter("@BillsDate", SqlDbType.VarChar),
                                            new SqlParameter("@UserCode", SqlDbType.VarChar),
                                            new SqlParameter("@ChargeMode", SqlDbType.VarChar),
                                            new SqlParameter("@AccountWay", SqlDbType.VarChar),
                                            new SqlParameter("@ReceMemo", SqlDbType.VarChar),

                                            new SqlParameter("@PrecAmount", SqlDbType.VarChar),
                                            new SqlParameter("@IsDelete", SqlDbType.VarChar),

                                            new SqlParameter("@InvoiceBill", SqlDbType.VarChar),
                                            new SqlParameter("@InvoiceUnit", SqlDbType.VarChar),
                                            new SqlParameter("@RemitterUnit", SqlDbType.VarChar),
                                            new SqlParameter("@BankName", SqlDbType.VarChar),
                                            new SqlParameter("@BankAccount", SqlDbType.VarChar),
                                            new SqlParameter("@ChequeBill", SqlDbType.VarChar),
                                            new SqlParameter("@BillTypeID", SqlDbType.VarChar),

                                            new SqlParameter("@SQLEx1", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx2", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx3", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx4", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx5", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx6", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx7", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx8", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx9", SqlDbType.VarChar),
                                            new SqlParameter("@SQLEx10", SqlDbType.VarChar),
                                            new SqlParameter("@ReceID", SqlDbType.BigInt,0,ParameterDirection.Output,false,0,0,String.Empty,DataRowVersion.Default,null)
        };
            parameters[0].Value = CommID;
            parameters[1].Value = CustID;
            parameters[2].Value = RoomID;
            parameters[3].Value = BillsSign;
            parameters[4].Value = PrintTimes;

            parameters[5].Value = BillsDate;
            parameters[6].Value = UserCode;
            parameters[7].Value = ChargeMode;
            parameters[8].Value = AccountWay;
            parameters[9].Value = ReceMemo;

            parameters[10].Value = PrecAmount;

            parameters[11].Value = IsDelete;

            parameters[12].Value = InvoiceBill;
            parameters[13].Value = InvoiceUnit;
            parameters[14].Value = RemitterUnit;
            parameters[15].Value = BankName;
            parameters[16].Value = BankAccount;
            parameters[17].Value = ChequeBill;
            parameters[18].Value = BillTypeID;

            // The ten SQL slots built by ReceivePrecFeesPay are passed through in order, as
            // @SQLEx1 to @SQLEx10.
            parameters[19].Value = SQLEx1;
            parameters[20].Value = SQLEx2;
            parameters[21].Value = SQLEx3;
            parameters[22].Value = SQLEx4;
            parameters[23].Value = SQLEx5;
            parameters[24].Value = SQLEx6;
            parameters[25].Value = SQLEx7;
            parameters[26].Value = SQLEx8;
            parameters[27].Value = SQLEx9;
            parameters[28].Value = SQLEx10;

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
            DataSet ds = helper.RunProcedure("Proc_HSPR_PreCostsReceipts_InsertAuto", parameters, "Ds");

            // @ReceID is read after the procedure returns. A DBNull value would make
            // Convert.ToInt64 throw, and ReceivePrecFeesPay catches that.
            iResult = Convert.ToInt64(parameters[29].Value);
            return iResult;
        }

        /// <summary>
        /// Records bill usage through Proc_HSPR_BillUseInstead_InsUpdate. ReceivePrecFeesPay passes
        /// the receipt ID as SourceID, 2 as SourceType and TypeRule.TWBillUseCase.PreCosts as the
        /// use case; the result set is not read.
        /// </summary>
        public void HSPR_BillUseInstead_InsUpdatePay(int CommID, long BillTypeID, string BillsSign, string UserCode, long SourceID
            , int SourceType, int BillUseCase)
        {
            SqlParameter[] parameters = {
                                            new SqlParameter("@CommID", SqlDbType.Int),
                                            new SqlParameter("@BillTypeID", SqlDbType.VarChar),
                                            new SqlParameter("@BillsSign", SqlDbType.VarChar),
                                            new SqlParameter("@UserCode", SqlDbType.VarChar),
                                            new SqlParameter("@SourceID", SqlDbType.VarChar),
                                            new SqlParameter("@SourceType", SqlDbType.VarChar),
                                            new SqlParameter("@BillUseCase", SqlDbType.VarChar)
        };
            parameters[0].Value = CommID;
            parameters[1].Value = BillTypeID;
            parameters[2].Value = BillsSign;
            parameters[3].Value = UserCode;
            parameters[4].Value = SourceID;
            parameters[5].Value = SourceType;
            parameters[6].Value = BillUseCase;

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
            DataSet ds = helper.RunProcedure("Proc_HSPR_BillUseInstead_InsUpdate", parameters, "Ds");
        }

        /// <summary>
        /// Calls Proc_HSPR_BillUse_UpdateData with the community, bill type and bill sign.
        /// ReceivePrecFeesPay calls it only when both bill values are set.
        /// </summary>
        public void HSPR_BillUse_UpdateDataPay(int CommID, long BillTypeID, string BillsSign)
        {
            SqlParameter[] parameters = {
                                            new SqlParameter("@CommID", SqlDbType.Int),
                                            new SqlParameter("@BillTypeID", SqlDbType.VarChar),
                                            new SqlParameter("@BillsSign", SqlDbType.VarChar)
        };
            parameters[0].Value = CommID;
            parameters[1].Value = BillTypeID;
            parameters[2].Value = BillsSign;

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
            DataSet ds = helper.RunProcedure("Proc_HSPR_BillUse_UpdateData", parameters, "Ds");
        }

        /// <summary>
        /// Returns the first result table of Proc_HSPR_BillUse_GetBillsSignUseRange.
        /// ReceivePrecFeesPay reads BillTypeID and BillsSign from its first row, and an empty table
        /// leaves both unset.
        /// </summary>
        public DataTable HSPR_BillUse_GetBillsSignUseRangePay(int CommID, string UserCode, string UseRange)
        {
            SqlParameter[] parameters = {
                                           new SqlParameter("@CommID", SqlDbType.Int),
                                            new SqlParameter("@UserCode", SqlDbType.VarChar),
                                            new SqlParameter("@UseRange", SqlDbType.VarChar)
                                            
        };
            parameters[0].Value = CommID;
            parameters[1].Value = UserCode;
            parameters[2].Value = UseRange;

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
            DataSet ds = helper.RunProcedure("Proc_HSPR_BillUse_GetBillsSignUseRange", parameters, "Ds");
            return ds.Tables[0];
        }
        #endregion
        #endregion
    }
}
