/*
 * Serves payment-account queries and one split-accounting action, all against the connection
 * string Bp.ContionString_Burst_Charge_Main. Operate picks a handler by OpType, and each handler
 * reads its inputs from the first row of Data. The four grid queries build a condition that starts
 * with the logged-in CommID, add optional filters, page through a view with BaseGetData.GetList,
 * and return EasyUI grid JSON. GetSum reuses the filters of the two payment grids to total both
 * sources. PayAccountFinAndBank passes the same filters to a stored procedure.
 */
using Common;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using Model;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
namespace Libraries
{
    public class PayAccount : PubInfo
    {

        /// <summary>
        /// Used only by PayAccountFinAndBank, which takes the CommID and user parameters from it.
        /// </summary>
        private BasePage bp = new BasePage();
        /// <summary>
        /// PageCount and Counts only receive the out values of GetList; each query overwrites them
        /// and this class never reads them back.
        /// </summary>
        private int PageCount;
        private int Counts;


        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            // Rows[0] throws on an empty table before any OpType is checked. This dr is not used,
            // because each handler reads row 0 again.
            DataRow dr = Data.Rows[0];
            // An OpType that matches no case leaves result as an empty string.
            switch (OpType)
            {
                case "GetTwApiPay":
                    result = GetTwApiPay(Data);
                    break;
                case "GetBankApiPay":
                    result = GetBankApiPay(Data);
                    break;
                case "GetAccountLog":
                    result = GetAccountLog(Data);
                    break;
                case "PayAccountFinAndBank":
                    result = PayAccountFinAndBank(Data);
                    break;
                case "GetAccountLogDetail":
                    result = GetAccountLogDetail(Data);
                    break;
                case "GetSum":
                    result = GetSum(Data);
                    break;
                case "":
                    result = "";
                    break;
            }

            return result;
        }
         //根据条件过滤查询充值记录表
         private string GetTwApiPay(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string ConditionStr = " AND CommID = '" + Bp.LoginCommID + "'";
            // A filter is added only when its column exists and its text is non-empty, so a
            // missing or blank field widens the search instead of failing.
            if (dr.Table.Columns.Contains("PaySuccessDateBg") && !string.IsNullOrEmpty(dr["PaySuccessDateBg"].ToString()))
            {
                // The lower bound is used as typed. It is trimmed, and its single quotes are
                // doubled so the value stays inside its SQL literal.
                ConditionStr += (" AND PaySuccessDate >='" + dr["PaySuccessDateBg"].ToString().Trim().Replace("'", "''") + "'");
            }

            if (dr.Table.Columns.Contains("PaySuccessDateEnd") && !string.IsNullOrEmpty(dr["PaySuccessDateEnd"].ToString()))
            {
                // The upper bound is parsed as a date and moved one day forward, so an end day D
                // becomes PaySuccessDate <= D+1 in yyyy-MM-dd form and covers every time on day D.
                // A value that cannot be parsed makes Convert.ToDateTime throw.
                ConditionStr += (" AND PaySuccessDate <='" + Convert.ToDateTime(dr["PaySuccessDateEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }
            if (dr.Table.Columns.Contains("CustName") && !string.IsNullOrEmpty(dr["CustName"].ToString()))
            {
                ConditionStr += (" AND CustName like '%" + AppGlobal.StrToStr(dr["CustName"].ToString().Trim()) + "%'");
            }

            // page and rows have no presence check, so they must exist and convert to integers, or
            // Convert.ToInt32 throws.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out Counts, ConditionStr.ToString(),
                                                                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "AccountStatus,PaySuccessDate", 0, "View_TwApi_Pay", "BusinessTradeNo");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        //根据条件过滤查询银行充值记录表
        private string GetBankApiPay(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string ConditionStr = " AND CommID = '" + Bp.LoginCommID + "'";
            if (dr.Table.Columns.Contains("businessTradeNo") && !string.IsNullOrEmpty(dr["businessTradeNo"].ToString()))
            {
                // The trade number is wrapped in % on both sides, so a fragment anywhere in the
                // stored value matches.
                ConditionStr += (" AND businessTradeNo like '%" + AppGlobal.StrToStr(dr["businessTradeNo"].ToString().Trim()) + "%'");
            }
            if (dr.Table.Columns.Contains("timeStartBg") && !string.IsNullOrEmpty(dr["timeStartBg"].ToString()))
            {
                ConditionStr += (" AND timeStart >='" + dr["timeStartBg"].ToString().Trim().Replace("'", "''") + "'");
            }

            if (dr.Table.Columns.Contains("timeStartEnd") && !string.IsNullOrEmpty(dr["timeStartEnd"].ToString()))
            {
                // timeStart and timeEnd each follow the same rule: a raw lower bound, plus an
                // upper bound moved one day forward.
                ConditionStr += (" AND timeStart <='" + Convert.ToDateTime(dr["timeStartEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }
            if (dr.Table.Columns.Contains("timeEndBg") && !string.IsNullOrEmpty(dr["timeEndBg"].ToString()))
            {
                ConditionStr += (" AND timeEnd >='" + dr["timeEndBg"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (dr.Table.Columns.Contains("timeEndEnd") && !string.IsNullOrEmpty(dr["timeEndEnd"].ToString()))
            {
                ConditionStr += (" AND timeEnd <='" + Convert.ToDateTime(dr["timeEndEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }
            if (dr.Table.Columns.Contains("payType") && !string.IsNullOrEmpty(dr["payType"].ToString()))
            {
                // payType is compared with =, unlike the LIKE text filters, so it must match
                // exactly.
                ConditionStr += (" AND payType='" + AppGlobal.StrToStr(dr["payType"].ToString().Trim()) + "'");
            }
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out Counts, ConditionStr.ToString(),
                                                                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "AccountStatus,timeStart,timeEnd", 0, "View_HSPR_BankApi_Pay", "BusinessTradeNo");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }


        //根据条件过滤查询分账日志
        private string GetAccountLog(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string ConditionStr = " AND CommID = '" + Bp.LoginCommID + "'";
            if (dr.Table.Columns.Contains("AccountPName") && !string.IsNullOrEmpty(dr["AccountPName"].ToString()))
            {
                ConditionStr += (" AND AccountPName like '%" + AppGlobal.StrToStr(dr["AccountPName"].ToString().Trim()) + "%'");
            }

            if (dr.Table.Columns.Contains("AccountDateBg") && !string.IsNullOrEmpty(dr["AccountDateBg"].ToString()))
            {
                ConditionStr += (" AND AccountDate >='" + dr["AccountDateBg"].ToString().Trim().Replace("'", "''") + "'");
            }

            if (dr.Table.Columns.Contains("AccountDateEnd") && !string.IsNullOrEmpty(dr["AccountDateEnd"].ToString()))
            {
                ConditionStr += (" AND AccountDate <='" + Convert.ToDateTime(dr["AccountDateEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }
            // This is the only grid query that passes 1 rather than 0 in the argument after the
            // sort field.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out Counts, ConditionStr.ToString(),
                                                                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "AccountDate", 1, "View_HSPR_PayAccountLog", "ID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        //根据条件过滤查询日志明细
        private string GetAccountLogDetail(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string ConditionStr = " AND CommID = '" + Bp.LoginCommID + "'";
            if (dr.Table.Columns.Contains("LogId") && !string.IsNullOrEmpty(dr["LogId"].ToString()))
            {
                // LogId narrows the details to a single log entry and is matched exactly.
                ConditionStr += (" AND LogId = '" + AppGlobal.StrToStr(dr["LogId"].ToString().Trim()) + "'");
            }

            // Payment-date and accounting-date ranges can be combined; every bound given is ANDed
            // into the condition.
            if (dr.Table.Columns.Contains("PaySuccessDateBg") && !string.IsNullOrEmpty(dr["PaySuccessDateBg"].ToString()))
            {
                ConditionStr += (" AND PaySuccessDate >='" + dr["PaySuccessDateBg"].ToString().Trim().Replace("'", "''") + "'");
            }

            if (dr.Table.Columns.Contains("PaySuccessDateEnd") && !string.IsNullOrEmpty(dr["PaySuccessDateEnd"].ToString()))
            {
                ConditionStr += (" AND PaySuccessDate <='" + Convert.ToDateTime(dr["PaySuccessDateEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }
            if (dr.Table.Columns.Contains("AccountDateBg") && !string.IsNullOrEmpty(dr["AccountDateBg"].ToString()))
            {
                ConditionStr += (" AND AccountDate >='" + dr["AccountDateBg"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (dr.Table.Columns.Contains("AccountDateEnd") && !string.IsNullOrEmpty(dr["AccountDateEnd"].ToString()))
            {
                ConditionStr += (" AND AccountDate <='" + Convert.ToDateTime(dr["AccountDateEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out Counts, ConditionStr.ToString(),
                                                                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PaySuccessDate", 0, "View_HSPR_PayAccountLogDetail", "ID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }


        private string GetSum(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Each SELECT aggregates to one row labelled 'fin' or 'bank' in the name column, so
            // the result normally has two rows, one per source. SUM yields NULL for a source with
            // no matching rows.
            string ConditionStrFin = "select SUM(BillsAmount) sumAmount,'fin' name from View_TwApi_Pay " + "where 1=1 AND CommID = '" + Bp.LoginCommID + "'";
            string ConditionStrBank = "select SUM(totalFee) sumAmount,'bank' name from View_HSPR_BankApi_Pay " + "where 1=1 AND CommID = '" + Bp.LoginCommID + "'";

            // The fin part gets the PaySuccessDate and CustName filters that GetTwApiPay uses, so
            // its total covers the same rows as that grid.
            if (dr.Table.Columns.Contains("PaySuccessDateBg") && !string.IsNullOrEmpty(dr["PaySuccessDateBg"].ToString()))
            {
                ConditionStrFin += (" AND PaySuccessDate >='" + dr["PaySuccessDateBg"].ToString().Trim().Replace("'", "''") + "'");
            }

            if (dr.Table.Columns.Contains("PaySuccessDateEnd") && !string.IsNullOrEmpty(dr["PaySuccessDateEnd"].ToString()))
            {
                ConditionStrFin += (" AND PaySuccessDate <='" + Convert.ToDateTime(dr["PaySuccessDateEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }
            if (dr.Table.Columns.Contains("CustName") && !string.IsNullOrEmpty(dr["CustName"].ToString()))
            {
                ConditionStrFin += (" AND CustName like '%" + AppGlobal.StrToStr(dr["CustName"].ToString().Trim()) + "%'");
            }


            // The bank part gets the filters of GetBankApiPay. A field meant for one source is
            // never applied to the other part.
            if (dr.Table.Columns.Contains("businessTradeNo") && !string.IsNullOrEmpty(dr["businessTradeNo"].ToString()))
            {
                ConditionStrBank += (" AND businessTradeNo like '%" + AppGlobal.StrToStr(dr["businessTradeNo"].ToString().Trim()) + "%'");
            }
            if (dr.Table.Columns.Contains("timeStartBg") && !string.IsNullOrEmpty(dr["timeStartBg"].ToString()))
            {
                ConditionStrBank += (" AND timeStart >='" + dr["timeStartBg"].ToString().Trim().Replace("'", "''") + "'");
            }

            if (dr.Table.Columns.Contains("timeStartEnd") && !string.IsNullOrEmpty(dr["timeStartEnd"].ToString()))
            {
                ConditionStrBank += (" AND timeStart <='" + Convert.ToDateTime(dr["timeStartEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }
            if (dr.Table.Columns.Contains("timeEndBg") && !string.IsNullOrEmpty(dr["timeEndBg"].ToString()))
            {
                ConditionStrBank += (" AND timeEnd >='" + dr["timeEndBg"].ToString().Trim().Replace("'", "''") + "'");
            }
            if (dr.Table.Columns.Contains("timeEndEnd") && !string.IsNullOrEmpty(dr["timeEndEnd"].ToString()))
            {
                ConditionStrBank += (" AND timeEnd <='" + Convert.ToDateTime(dr["timeEndEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "'");
            }
            if (dr.Table.Columns.Contains("payType") && !string.IsNullOrEmpty(dr["payType"].ToString()))
            {
                ConditionStrBank += (" AND payType='" + AppGlobal.StrToStr(dr["payType"].ToString().Trim()) + "'");
            }

            // Both parts select sumAmount and name in the same order, which UNION requires. Each
            // part already carries its own filters.
            string sql = ConditionStrFin + " union " +  ConditionStrBank;
            DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(sql).Tables[0];
            // The totals come back as plain table JSON with no paging.
            string result = JSONHelper.DataTableToEasyUiJson(dt);
            return result;
        }

        private string PayAccountFinAndBank(DataTable Data)
        {
            string ret = "";
            DataRow dr = Data.Rows[0];
            //添加查询条件
            SqlParameter[] _ParaValue ={
                                       new SqlParameter("@PaySuccessDateBg",dr["PaySuccessDateBg"].ToString().Trim()),
                                       new SqlParameter("@PaySuccessDateEnd",dr["PaySuccessDateEnd"].ToString().Trim()),
                                       new SqlParameter("@timeEndBg",dr["timeEndBg"].ToString().Trim()),
                                       new SqlParameter("@timeEndEnd",dr["timeEndEnd"].ToString().Trim()),
                                       new SqlParameter("@CustName",dr["CustName"].ToString().Trim()),
                                       new SqlParameter("@businessTradeNo",dr["businessTradeNo"].ToString().Trim()),
                                       new SqlParameter("@payType",dr["payType"].ToString().Trim()),
                                       new SqlParameter("@timeStartBg",dr["timeStartBg"].ToString().Trim()),
                                       new SqlParameter("@timeStartEnd",dr["timeStartEnd"].ToString().Trim()),

                                        new SqlParameter("@CommID", bp.LoginCommID),
                                        new SqlParameter("@User", bp.LoginUserCode),
                       };
            //执行分账
            var sqlProcHelper = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            var ds = sqlProcHelper.RunProcedure("Proc_HSPR_PayAccountFinAndBank", _ParaValue, "RetDataSet");
            // Only the first cell of the first result table is returned. The procedure must yield
            // at least one row, or Rows[0] throws.
            ret = ds.Tables[0].Rows[0][0].ToString();
            return ret;
        }
    }


}
