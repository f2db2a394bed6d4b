/*
 * Builds paged, filtered queries over the cost-management views and tables (amortization requests,
 * prepaid amounts awaiting amortization, payment approvals, allocation, fund payments, loans and
 * repayments, payment details) and returns each result as JSON text. Each list method follows the
 * same path: start from fixed base conditions, append one " AND ..." fragment for each filter
 * column that is present and non-empty in the incoming DataRow, add a department-role clause, then
 * pass the string, page number and page size to BaseGetData.GetList and convert the DataSet with
 * JSONHelper. Text values go through EscapeSqlValue before being spliced in. DelAmortizationAudit
 * is the only method here that writes: it soft-deletes an amortization and its detail rows through
 * IsDelete, the flag most of the queries exclude.
 */
using System;
using System.Linq;
using System.Text;
using System.DirectoryServices;
using System.Data;
using Model;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 日常费用管理
    /// </summary>
    public partial class CsCost : PubInfo 
    {
        /// <summary>
        /// Within this file, only GetAmortizationPaymentApprovalList writes this field and Counts,
        /// as GetList out targets; every other method declares locals with the same names, which
        /// hide these fields.
        /// </summary>
        private int PageCount;
        private int Counts;

        /// <summary>
        /// SQL 字符串值转义
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            // Doubles each single quote so the value stays inside the surrounding '...' literal,
            // e.g. it's becomes it''s. Null and DBNull both convert to an empty string. Only
            // quotes are changed, so % and _ inside a LIKE pattern keep their wildcard meaning.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 摊销申请审批
        /// <summary>
        /// 模糊查询摊销申请审批信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetAmortizationList(DataRow Row)
        {
            // Returns the EasyUI grid JSON for a page of View_Tb_CM_Amortization_Filter, newest
            // AddTime first and keyed on AmortizationID. On any exception the exception message is
            // returned in place of JSON, so callers get plain text on failure.
            string result = string.Empty;
            try
            {
                int PageCount; int Counts;
                // Rows flagged by DelAmortizationAudit (IsDelete = 1) are always excluded; a NULL
                // flag counts as not deleted.
                string strWhere = " AND ISNULL(IsDelete,0) = 0";

                // Every optional filter is applied only when the column exists in the row's table
                // and its value is not an empty string, so leaving a criterion blank removes it
                // from the query rather than matching empty values.
                if (Row.Table.Columns.Contains("AddTimeBegin") && Row["AddTimeBegin"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AddTime  >= '" + EscapeSqlValue(Row["AddTimeBegin"]) + "'";
                }
                if (Row.Table.Columns.Contains("AddTimeEnd") && Row["AddTimeEnd"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AddTime  <= '" + EscapeSqlValue(Row["AddTimeEnd"]) + "'";
                }

                // Amount bounds are spliced in quoted, e.g. StartAmortizationMoney 100 adds
                // AmortizationMoney >= '100'; both bounds are inclusive.
                if (Row.Table.Columns.Contains("StartAmortizationMoney") && Row["StartAmortizationMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AmortizationMoney  >= '" + EscapeSqlValue(Row["StartAmortizationMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("EndAmortizationMoney") && Row["EndAmortizationMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AmortizationMoney  <= '" + EscapeSqlValue(Row["EndAmortizationMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("AmortizationNO") && Row["AmortizationNO"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AmortizationNO ='" + EscapeSqlValue(Row["AmortizationNO"]) + "'";
                }

                if (Row.Table.Columns.Contains("AmortizationType") && Row["AmortizationType"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AmortizationType ='" + EscapeSqlValue(Row["AmortizationType"]) + "'";
                }

                if (Row.Table.Columns.Contains("BusinessSource") && Row["BusinessSource"].ToString() != "")
                {
                    strWhere = strWhere + " AND  BusinessSource ='" + EscapeSqlValue(Row["BusinessSource"]) + "'";
                }

                if (Row.Table.Columns.Contains("BusinessNO") && Row["BusinessNO"].ToString() != "")
                {
                    strWhere = strWhere + " AND  BusinessNO ='" + EscapeSqlValue(Row["BusinessNO"]) + "'";
                }

                if (Row.Table.Columns.Contains("AddUserCode") && Row["AddUserCode"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AddUserCode ='" + EscapeSqlValue(Row["AddUserCode"]) + "'";
                }


                if (Row.Table.Columns.Contains("AuditStatus") && Row["AuditStatus"].ToString() != "")
                {

                    strWhere = strWhere + " AND  AuditStatus =  '" + EscapeSqlValue(Row["AuditStatus"]) + "'";
                }

                // Name and theme fields match anywhere in the text, e.g. DepName "Fin" matches any
                // department whose name contains Fin, while the code and type fields above require
                // exact equality.
                if (Row.Table.Columns.Contains("DepName") && Row["DepName"].ToString() != "")
                {
                    strWhere = strWhere + " AND  DepName like '%" + EscapeSqlValue(Row["DepName"]) + "%'";
                }

                if (Row.Table.Columns.Contains("HandleUserName") && Row["HandleUserName"].ToString() != "")
                {
                    strWhere = strWhere + " AND  HandleUserName like '%" + EscapeSqlValue(Row["HandleUserName"]) + "%' ";
                }

                if (Row.Table.Columns.Contains("AmortizationTheme") && Row["AmortizationTheme"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AmortizationTheme like '%" + EscapeSqlValue(Row["AmortizationTheme"]) + "%'";
                }


                if (Row.Table.Columns.Contains("AddUser") && Row["AddUser"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AddUser like '%" + EscapeSqlValue(Row["AddUser"]) + "%'";
                }

                // Paging defaults when the client omits page or rows: page 1 with one row per
                // page. A non-numeric value makes Convert.ToInt32 throw, and the catch below
                // returns the message.
                Int32 INTPage = 1;
                Int32 INTRows = 1;
                if (Row.Table.Columns.Contains("page") && Row["page"].ToString() != "") { INTPage = Convert.ToInt32(Row["page"]); }
                if (Row.Table.Columns.Contains("rows") && Row["rows"].ToString() != "") { INTRows = Convert.ToInt32(Row["rows"]); }

                // Department-role restriction: a record is visible only if its DepCode belongs to
                // a department mapped to one of the roles in Bp.LoginRoles, or if it has no
                // DepCode at all. Bp.LoginRoles is inserted as is, so it must already be a valid
                // SQL IN list.
                strWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";//部门权限
                // Sorted by AddTime with the flag 1, keyed on AmortizationID; PageCount and Counts
                // receive the local out values and are not used afterwards.
                DataSet DatasetOAPathWays = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere, INTPage, INTRows, "AddTime", 1, "View_Tb_CM_Amortization_Filter", "AmortizationID");
                result = JSONHelper.ToEasyUiGrid(DatasetOAPathWays);
            }
            catch (Exception er)
            {
                // The message string is returned where JSON is expected, so a grid receiving it
                // cannot parse it.
                result = er.Message;
            }
            return result;
        }



        /// <summary>
        /// 模糊查询摊销列表中已经支付的数据的列表信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetPrepaidList(DataRow Row)
        {
            // Lists paid items that still have an amount left to amortize, from
            // View_Tb_CM_PrepaidToBe_Filter, as EasyUI grid JSON, or the exception message on
            // failure.
            string result = string.Empty;
            try
            {
                int PageCount; int Counts;
                // Fixed base: not deleted, Statue is '已审核', and remaining amount SYFY is above
                // zero. A NULL SYFY counts as 0.00 and is excluded.
                string strWhere = " AND ISNULL(IsDelete,0) = 0 " +
                                        " AND ISNULL(Statue,'') = '已审核'" +
                                        " AND ISNULL(SYFY,0.00) > 0.00 ";   // 只有摊销的支出费用大于0的时候才可以摊销




                if (Row.Table.Columns.Contains("AddTimeBegin") && Row["AddTimeBegin"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AddTime  >= '" + EscapeSqlValue(Row["AddTimeBegin"]) + "'";
                }
                if (Row.Table.Columns.Contains("AddTimeEnd") && Row["AddTimeEnd"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AddTime  <= '" + EscapeSqlValue(Row["AddTimeEnd"]) + "'";
                }



                if (Row.Table.Columns.Contains("PayNO") && Row["PayNO"].ToString() != "")
                {
                    strWhere = strWhere + " AND  PayNO ='" + EscapeSqlValue(Row["PayNO"]) + "'";
                }


                // This optional Statue filter is ANDed with the fixed '已审核' condition, so any
                // other value yields an empty list; passing '已审核' changes nothing.
                if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
                {
                    strWhere = strWhere + " AND  Statue ='" + EscapeSqlValue(Row["Statue"]) + "'";
                }

                if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString() != "")
                {
                    strWhere = strWhere + " AND  DepCode ='" + EscapeSqlValue(Row["DepCode"]) + "'";
                }

                if (Row.Table.Columns.Contains("AddUser") && Row["AddUser"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AddUser like '%" + EscapeSqlValue(Row["AddUser"]) + "%'";
                }


                // Three ranges follow, each with inclusive bounds: payable Amount, paid DTJE and
                // already-amortized YTJE, then remaining SYFY. For example, StartRemainingMoney 50
                // combined with the base SYFY > 0 leaves only rows with SYFY >= 50.
                if (Row.Table.Columns.Contains("StartAmountMoney") && Row["StartAmountMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  Amount  >= '" + EscapeSqlValue(Row["StartAmountMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("EndAmountMoney") && Row["EndAmountMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  Amount  <= '" + EscapeSqlValue(Row["EndAmountMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("StartPrepaidMoney") && Row["StartPrepaidMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  DTJE  >= '" + EscapeSqlValue(Row["StartPrepaidMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("EndPrepaidMoney") && Row["EndPrepaidMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  DTJE  <= '" + EscapeSqlValue(Row["EndPrepaidMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("StartHasSpreadMoney") && Row["StartHasSpreadMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  YTJE  >= '" + EscapeSqlValue(Row["StartHasSpreadMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("EndHasSpreadMoney") && Row["EndHasSpreadMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  YTJE  <= '" + EscapeSqlValue(Row["EndHasSpreadMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("StartRemainingMoney") && Row["StartRemainingMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  SYFY  >= '" + EscapeSqlValue(Row["StartRemainingMoney"]) + "'";
                }

                if (Row.Table.Columns.Contains("EndRemainingMoney") && Row["EndRemainingMoney"].ToString() != "")
                {
                    strWhere = strWhere + " AND  SYFY  <= '" + EscapeSqlValue(Row["EndRemainingMoney"]) + "'";
                }

                // Same defaults as GetAmortizationList: page 1 and one row per page when page or
                // rows is missing or empty.
                Int32 INTPage = 1;
                Int32 INTRows = 1;
                if (Row.Table.Columns.Contains("page") && Row["page"].ToString() != "") { INTPage = Convert.ToInt32(Row["page"]); }
                if (Row.Table.Columns.Contains("rows") && Row["rows"].ToString() != "") { INTRows = Convert.ToInt32(Row["rows"]); }

                strWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";//部门权限
                // The view name is bracketed; sorting is by AddTime and AmortizationID is passed
                // as the key column.
                DataSet DatasetOAPathWays = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere, INTPage, INTRows, "AddTime", 1, "[View_Tb_CM_PrepaidToBe_Filter]", "AmortizationID");
                result = JSONHelper.ToEasyUiGrid(DatasetOAPathWays);
            }
            catch (Exception er)
            {
                result = er.Message;
            }
            return result;

        }


        /// <summary>
        /// 摊销申请审批中回显
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetAmortizationAuditList(DataRow Row)
        {
            // Serves the audit screen's list from the same view as GetAmortizationList, with
            // different matching rules: AmortizationNO and BusinessNO match by substring, and the
            // dates are compared by day. Any failure returns the exception message in place of
            // JSON.
            string result = string.Empty;
            try
            {
                int PageCount; int Counts;
                string strWhere = " AND ISNULL(IsDelete,0) = 0";

                //单据编号
                if (Row.Table.Columns.Contains("AmortizationNO") && Row["AmortizationNO"].ToString() != "")
                {
                    // Substring match here, e.g. "012" finds every number containing 012, whereas
                    // GetAmortizationList requires the exact number.
                    strWhere = strWhere + " AND  AmortizationNO like '%" + EscapeSqlValue(Row["AmortizationNO"]) + "%' ";
                }

                //部门Code
                if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString() != "")
                {
                    strWhere = strWhere + " AND  DepCode ='" + EscapeSqlValue(Row["DepCode"]) + "'";
                }

                //经手人Code
                if (Row.Table.Columns.Contains("HandleUserCode") && Row["HandleUserCode"].ToString() != "")
                {
                    strWhere = strWhere + " AND  HandleUserCode ='" + EscapeSqlValue(Row["HandleUserCode"]) + "'";
                }

                //费用类别
                if (Row.Table.Columns.Contains("AmortizationType") && Row["AmortizationType"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AmortizationType ='" + EscapeSqlValue(Row["AmortizationType"]) + "'";
                }

                //费用主题
                if (Row.Table.Columns.Contains("AmortizationTheme") && Row["AmortizationTheme"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AmortizationTheme like '%" + EscapeSqlValue(Row["AmortizationTheme"]) + "%'";
                }

                //业务来源
                if (Row.Table.Columns.Contains("BusinessSource") && Row["BusinessSource"].ToString() != "")
                {
                    strWhere = strWhere + " AND  BusinessSource ='" + EscapeSqlValue(Row["BusinessSource"]) + "'";
                }

                //登记人
                if (Row.Table.Columns.Contains("AddUserName") && Row["AddUserName"].ToString() != "")
                {
                    strWhere = strWhere + " AND  AddUserName like '%" + EscapeSqlValue(Row["AddUserName"]) + "%'";
                }


                //登记时间
                if (Row.Table.Columns.Contains("AddTimeBegin") && Row["AddTimeBegin"].ToString() != "")
                {
                    // CONVERT style 23 turns AddTime into yyyy-mm-dd text, so the time of day is
                    // dropped before comparing. An end date therefore includes records added at
                    // any time on that day. The input passes through AppGlobal.ChkStr and
                    // AppGlobal.StrDateToDate rather than EscapeSqlValue.
                    strWhere = strWhere + " And CONVERT(VARCHAR(100),AddTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["AddTimeBegin"].ToString())) + "'";
                };
                if (Row.Table.Columns.Contains("AddTimeEnd") && Row["AddTimeEnd"].ToString() != "")
                {
                    strWhere = strWhere + " And CONVERT(VARCHAR(100),AddTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["AddTimeEnd"].ToString())) + "'";
                }


                if (Row.Table.Columns.Contains("BusinessNO") && Row["BusinessNO"].ToString() != "")
                {
                    strWhere = strWhere + " AND  BusinessNO like '%" + EscapeSqlValue(Row["BusinessNO"]) + "%'";
                }




                // The client's AuditingState column is compared with the AuditStatus column; NULL
                // status is treated as an empty string.
                if (Row.Table.Columns.Contains("AuditingState") && !string.IsNullOrEmpty(Row["AuditingState"].ToString()))
                {
                    // The value '全部' means no status filter, so records in every audit status are
                    // listed.
                    if (Row["AuditingState"].ToString() != "全部")
                    {
                        strWhere = strWhere + " AND ISNULL(AuditStatus,'')='" + EscapeSqlValue(Row["AuditingState"]) + "'";
                    }
                }

                strWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";//部门权限
                // Unlike GetAmortizationList, page and rows are read without a Contains check: a
                // missing column or an empty value throws, and the catch returns the message.
                DataSet DatasetOAPathWays = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "AddTime", 1, "View_Tb_CM_Amortization_Filter", "AmortizationID");
                result = JSONHelper.ToEasyUiGrid(DatasetOAPathWays);

            }
            catch (Exception er)
            {
                // The exception text is returned to the caller instead of grid JSON.
                result = er.Message;
            }
            return result;
        }


        /// <summary>
        /// 摊销申请审批中删除
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DelAmortizationAudit(DataRow Row)
        {
            // Soft-deletes one amortization request and its detail lines by setting IsDelete,
            // DelUserCode and DelTime. The list queries then hide it through their IsDelete
            // filter. Returns the string "true" on success or the exception message on failure.
            string Sql = "";
            try
            {
                // A missing AmortizationID column throws here, before any update runs, and the
                // message is returned.
                string ID = EscapeSqlValue(Row["AmortizationID"]);

                // Header first. Each update is its own ExecuteSql call on a separate helper, and
                // nothing here groups them into one transaction. If the second update throws, the
                // header stays marked deleted while its detail rows do not.
                Sql = " UPDATE Tb_CM_Amortization SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() " +
                             " WHERE AmortizationID ='" + ID + "'";
                DbHelperSQLP base_db = new DbHelperSQLP(base.Bp.LoginSQLConnStr);
                base_db.ExecuteSql(Sql);


                // Detail rows are matched by the same AmortizationID, so every line of the request
                // is flagged along with its header.
                Sql = " UPDATE Tb_CM_AmortizationDetailed SET IsDelete=1,DelUserCode='" + Bp.LoginUserCode + "',DelTime=GETDATE() " +
                            " WHERE AmortizationID ='" + ID + "'";
                DbHelperSQLP base_db2 = new DbHelperSQLP(base.Bp.LoginSQLConnStr);
                base_db2.ExecuteSql(Sql);
            }
            catch (Exception er)
            {
                // An error reports only the message; the caller has to treat any value other than
                // "true" as a failure.
                return er.Message.ToString();

            }
            // Success is signalled by the literal text "true", not by a boolean or JSON.
            return "true";

        }







        #endregion



        #region 摊销付款审批
        /// <summary>
        /// Lists approved payable items with both a positive payable Amount and a positive paid
        /// DTJE from View_Tb_CM_Prepaid_Filter. The row supplies only page and rows, both required;
        /// there are no user filters. A failure returns the exception message.
        /// </summary>
        private string GetAmortizationPaymentApprovalList(DataRow Row)
        {
            string result = string.Empty;
            try
            {
                //应付金额Amount>0,实付金额DTJE>0,状态Statue='已审核'
                string strWhere = " AND ISNULL(Statue,'')='已审核' AND ISNULL(Amount,0.00)>0.00 AND ISNULL(DTJE,0.00)>0.00 ";
                strWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";//部门权限
                // This is the one call in the file that fills the class fields PageCount and
                // Counts, because the method declares no locals of those names.
                DataSet DatasetOAPathWays = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "View_Tb_CM_Prepaid_Filter", "AmortizationID");
                result = JSONHelper.ToEasyUiGrid(DatasetOAPathWays);
            }
            catch (Exception er)
            {
                result = er.Message;
            }
            return result;
        }
        #endregion

        #region 摊销分配

        /// <summary>
        /// Returns approved records with a positive DTJE for allocation. Visibility depends on
        /// warehouse permissions rather than department roles: a record is shown when either its
        /// inbound or outbound warehouse is permitted for one of the login roles.
        /// </summary>
        private string GetAmortizationSelectAllocation(DataRow Row)
        {
            string result = string.Empty;
            StringBuilder strWhere = new StringBuilder();
            int PageCount;
            int Counts;
            try
            {
                // The OR is wrapped in parentheses so that both warehouse tests are evaluated
                // before the State and DTJE conditions. This view filters on State, not Statue.
                strWhere.Append(" AND ( InWareHouseId in (select  WareHouseId from Tb_Mt_Permissions where RoleCode in (" + Bp.LoginRoles + ")) or " +
                    "OutWareHouseId in (select  WareHouseId from Tb_Mt_Permissions where RoleCode in (" + Bp.LoginRoles + "))) AND  " +
                    "ISNULL(State,'')='已审核' AND ISNULL(DTJE,0.00)>0 ");
                // The connection string comes from a new BasePage instance, not from bp as
                // elsewhere in the file. Results are sorted by ReceiptSign and keyed on Id.
                DataSet MaterialDataSet = BaseGetData.GetList(new BasePage().LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ReceiptSign", 1, "View_Tb_CM_Amortization_GetAllocationList", "Id");
                result = JSONHelper.ToEasyUiGrid(MaterialDataSet);
            }
            catch (Exception er)
            {
                result = er.Message;
            }
            return result;
        }
        #endregion

        #region 资金管理
        /// <summary>
        /// 模糊查询资金信息
        /// </summary>
        /// <param name="Row">查询条件</param>
        /// <returns></returns>
        public string GetFundManagement(DataRow Row)
        {
            // Lists approved, non-deleted payment detail rows from
            // View_Tb_CM_HandlePayDetail_Filter, sorted by paymonth. There is no try/catch, so a
            // conversion or database exception propagates to the caller instead of being returned
            // as text.
            Int32 PageCount;
            Int32 Counts;
            // The Statue column in the view is always fixed to '已审核' here. The incoming Statue
            // value is reused below as a switch on OverMoney.
            string strWhere = " AND ISNULL(IsDelete,0) = 0 And Statue = '已审核'";
            if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
            {
                // A Statue value of "0" keeps rows whose OverMoney is not zero, i.e. still
                // outstanding; any other non-empty value, e.g. "1", keeps rows whose OverMoney is
                // zero. A NULL OverMoney counts as zero.
                if (Row["Statue"].ToString() == "0")
                    strWhere += " AND isnull(OverMoney,0)<>'0'";
                else
                    strWhere += " AND isnull(OverMoney,0)='0'";
            }
            if (Row.Table.Columns.Contains("PayNO") && Row["PayNO"].ToString() != "")
            {
                strWhere = strWhere + " AND PayNO like '%" + EscapeSqlValue(Row["PayNO"]) + "%'";
            }
            if (Row.Table.Columns.Contains("ContractName") && Row["ContractName"].ToString() != "")
            {
                strWhere = strWhere + " AND ContractName like '%" + EscapeSqlValue(Row["ContractName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("ContractNo") && Row["ContractNo"].ToString() != "")
            {
                strWhere = strWhere + " AND ContractNo like '%" + EscapeSqlValue(Row["ContractNo"]) + "%'";
            }
            if (Row.Table.Columns.Contains("PayType") && Row["PayType"].ToString() != "")
            {
                strWhere = strWhere + " AND PayType like '%" + EscapeSqlValue(Row["PayType"]) + "%'";
            }
            if (Row.Table.Columns.Contains("CostId") && Row["CostId"].ToString() != "")
            {
                strWhere = strWhere + " AND CostId = '" + EscapeSqlValue(Row["CostId"]) + "'";
            }
            //检修工程
            if (Row.Table.Columns.Contains("CsId") && Row["CsId"].ToString() != "")
            {
                strWhere = strWhere + " AND CsId = '" + EscapeSqlValue(Row["CsId"]) + "'";
            }
            //大修计划
            if (Row.Table.Columns.Contains("BudgetProgramId") && Row["BudgetProgramId"].ToString() != "")
            {
                // The client's BudgetProgramId maps to the view's BudgetCsId column, and below,
                // ContractId maps to CId; the names do not match one to one.
                strWhere = strWhere + " AND BudgetCsId = '" + EscapeSqlValue(Row["BudgetProgramId"]) + "'";
            }
            if (Row.Table.Columns.Contains("ContractId") && Row["ContractId"].ToString() != "")
            {
                strWhere = strWhere + " AND CId='" + EscapeSqlValue(Row["ContractId"]) + "'";
            }
            strWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";//部门权限

            // Calling ToString on a string returns the same text. Page and rows are required, and
            // a missing column throws straight out of the method.
            DataSet dataSetListInfo = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "paymonth", 1, "View_Tb_CM_HandlePayDetail_Filter", "payid");
            string strJson = JSONHelper.ToEasyUiGrid(dataSetListInfo);
            return strJson;
        }

        #endregion

        #region 资金管理
        /// <summary>
        /// 模糊查询资金信息
        /// </summary>
        /// <param name="Row">查询条件</param>
        /// <returns></returns>
        public string GetCostLoanBacklog(DataRow Row)
        {
            // Loan backlog: approved, non-deleted loans whose Statue is 0 or 1, with NULL counted
            // as 0, from View_Tb_CM_Handle_Filter. Any exception propagates, because there is no
            // catch.
            Int32 PageCount;
            Int32 Counts;
            // State is the approval column and Statue is the loan's progress code; the two are
            // separate columns with different values.
            string strWhere = " AND ISNULL(IsDelete,0) = 0 and State='已审核' and (ISNULL(Statue,0)=0 or ISNULL(Statue,0)=1)";
            if (Row.Table.Columns.Contains("BorrowNum") && Row["BorrowNum"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowNum like '%" + EscapeSqlValue(Row["BorrowNum"]) + "%'";
            }
            if (Row.Table.Columns.Contains("CommName") && Row["CommName"].ToString() != "")
            {
                strWhere = strWhere + " AND CommName like '%" + EscapeSqlValue(Row["CommName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("DepName") && Row["DepName"].ToString() != "")
            {
                strWhere = strWhere + " AND DepName like '%" + EscapeSqlValue(Row["DepName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("BorrowManName") && Row["BorrowManName"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowManName like '%" + EscapeSqlValue(Row["BorrowManName"]) + "%'";
            }

            if (Row.Table.Columns.Contains("BorrowTypeName") && Row["BorrowTypeName"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowTypeName like '%" + EscapeSqlValue(Row["BorrowTypeName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("BorrowTheme") && Row["BorrowTheme"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowTheme like '%" + EscapeSqlValue(Row["BorrowTheme"]) + "%'";
            }
            if (Row.Table.Columns.Contains("SponsorManName") && Row["SponsorManName"].ToString() != "")
            {
                strWhere = strWhere + " AND SponsorManName like '%" + EscapeSqlValue(Row["SponsorManName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("StartBorrowMoney") && Row["StartBorrowMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowMoney >='" + EscapeSqlValue(Row["StartBorrowMoney"]) + "'";
            }

            if (Row.Table.Columns.Contains("EndBorrowMoney") && Row["EndBorrowMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowMoney <='" + EscapeSqlValue(Row["EndBorrowMoney"]) + "'";
            }

            if (Row.Table.Columns.Contains("StartSponsorTime") && Row["StartSponsorTime"].ToString() != "")
            {
                strWhere = strWhere + " AND SponsorTime >='" + EscapeSqlValue(Row["StartSponsorTime"]) + "' ";
            }
            if (Row.Table.Columns.Contains("EndSponsorTime") && Row["EndSponsorTime"].ToString() != "")
            {
                strWhere = strWhere + " AND SponsorTime <='" + EscapeSqlValue(Row["EndSponsorTime"]) + "' ";
            }

            if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
            {
                // This narrows within the base set. Passing 0 or 1 selects that code, while 2
                // returns nothing because the base filter already excludes it.
                strWhere = strWhere + " AND isnull(Statue,0) ='" + EscapeSqlValue(Row["Statue"]) + "' ";
            }
            strWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";//部门权限

            // The sort key ISNULL(Statue,0),SponsorTime lists code 0 (and NULL) before code 1,
            // each group in order of SponsorTime.
            DataSet dataSetListInfo = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ISNULL(Statue,0),SponsorTime", 1, "View_Tb_CM_Handle_Filter", "ID");
            string strJson = JSONHelper.ToEasyUiGrid(dataSetListInfo);
            return strJson;
        }


        /// <summary>
        /// 模糊查询资金信息
        /// </summary>
        /// <param name="Row">查询条件</param>
        /// <returns></returns>
        public string GetCostRepaymentBacklog(DataRow Row)
        {
            // Repayment backlog, using the same view and filters as GetCostLoanBacklog but a
            // different base set: approved loans with Statue 1 or 2 and no RepaymentState yet.
            Int32 PageCount;
            Int32 Counts;
            // Once RepaymentState is set to any non-NULL value, the loan leaves this list whatever
            // its Statue is.
            string strWhere = " AND ISNULL(IsDelete,0) = 0 and State='已审核' and (ISNULL(Statue,0)=1 or ISNULL(Statue,0)=2) and RepaymentState is null";
            if (Row.Table.Columns.Contains("BorrowNum") && Row["BorrowNum"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowNum like '%" + EscapeSqlValue(Row["BorrowNum"]) + "%'";
            }
            if (Row.Table.Columns.Contains("CommName") && Row["CommName"].ToString() != "")
            {
                strWhere = strWhere + " AND CommName like '%" + EscapeSqlValue(Row["CommName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("DepName") && Row["DepName"].ToString() != "")
            {
                strWhere = strWhere + " AND DepName like '%" + EscapeSqlValue(Row["DepName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("BorrowManName") && Row["BorrowManName"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowManName like '%" + EscapeSqlValue(Row["BorrowManName"]) + "%'";
            }

            if (Row.Table.Columns.Contains("BorrowTypeName") && Row["BorrowTypeName"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowTypeName like '%" + EscapeSqlValue(Row["BorrowTypeName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("BorrowTheme") && Row["BorrowTheme"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowTheme like '%" + EscapeSqlValue(Row["BorrowTheme"]) + "%'";
            }
            if (Row.Table.Columns.Contains("SponsorManName") && Row["SponsorManName"].ToString() != "")
            {
                strWhere = strWhere + " AND SponsorManName like '%" + EscapeSqlValue(Row["SponsorManName"]) + "%'";
            }
            if (Row.Table.Columns.Contains("StartBorrowMoney") && Row["StartBorrowMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowMoney >='" + EscapeSqlValue(Row["StartBorrowMoney"]) + "'";
            }

            if (Row.Table.Columns.Contains("EndBorrowMoney") && Row["EndBorrowMoney"].ToString() != "")
            {
                strWhere = strWhere + " AND BorrowMoney <='" + EscapeSqlValue(Row["EndBorrowMoney"]) + "'";
            }

            if (Row.Table.Columns.Contains("StartSponsorTime") && Row["StartSponsorTime"].ToString() != "")
            {
                strWhere = strWhere + " AND SponsorTime >='" + EscapeSqlValue(Row["StartSponsorTime"]) + "' ";
            }
            if (Row.Table.Columns.Contains("EndSponsorTime") && Row["EndSponsorTime"].ToString() != "")
            {
                strWhere = strWhere + " AND SponsorTime <='" + EscapeSqlValue(Row["EndSponsorTime"]) + "' ";
            }

            if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
            {
                // Passing Statue 0 here yields an empty result, because the base condition only
                // admits 1 or 2.
                strWhere = strWhere + " AND isnull(Statue,0) ='" + EscapeSqlValue(Row["Statue"]) + "' ";
            }
            strWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";//部门权限

            DataSet dataSetListInfo = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ISNULL(Statue,0),SponsorTime", 1, "View_Tb_CM_Handle_Filter", "ID");
            string strJson = JSONHelper.ToEasyUiGrid(dataSetListInfo);
            return strJson;
        }


        #endregion

        #region 获取支付明细
        /// <summary>
        /// Lists the handling records in Tb_CM_Handle that belong to one business record and
        /// payment detail, sorted by HandlingTime and keyed on HandleId. The Id, PayDetailId, page
        /// and rows columns are required, and exceptions propagate.
        /// </summary>
        public string GetPaymentDetails(DataRow Row)
        {
            Int32 PageCount;
            Int32 Counts;
            StringBuilder strWhere = new StringBuilder();
            // The incoming Id is matched against HandleBusinessId, and both keys must match
            // exactly. This is the only scoping in the query: no IsDelete or department-role
            // clause is added.
            strWhere.Append(" and HandleBusinessId = '" + EscapeSqlValue(Row["Id"]) + "' and PayDetailId='" + EscapeSqlValue(Row["PayDetailId"]) + "'");

            if (Row.Table.Columns.Contains("VoucherNo")
                && !string.IsNullOrEmpty(Row["VoucherNo"].ToString()))
            {
                strWhere.Append(" and VoucherNo like '%" + EscapeSqlValue(Row["VoucherNo"]) + "%'");
            }
            if (Row.Table.Columns.Contains("ReceivablesType")
                && !string.IsNullOrEmpty(Row["ReceivablesType"].ToString()))
            {
                strWhere.Append(" and ReceivablesType like '%" + EscapeSqlValue(Row["ReceivablesType"]) + "%'");
            }
            if (Row.Table.Columns.Contains("Mode")
                && !string.IsNullOrEmpty(Row["Mode"].ToString()))
            {
                strWhere.Append(" and Mode = '" + EscapeSqlValue(Row["Mode"]) + "'");
            }
            if (Row.Table.Columns.Contains("StartHandlingTime")
                && !string.IsNullOrEmpty(Row["StartHandlingTime"].ToString()))
            {
                strWhere.Append(" and HandlingTime >= '" + EscapeSqlValue(Row["StartHandlingTime"]) + "'");
            }
            if (Row.Table.Columns.Contains("EndHandlingTime")
                && !string.IsNullOrEmpty(Row["EndHandlingTime"].ToString()))
            {
                strWhere.Append(" and HandlingTime <= '" + EscapeSqlValue(Row["EndHandlingTime"]) + "'");
            }

            // The query reads the base table directly rather than a filter view, so column names
            // must match Tb_CM_Handle itself.
            DataSet dataSetListInfo = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "HandlingTime", 1, "Tb_CM_Handle", "HandleId");
            string strJson = JSONHelper.ToEasyUiGrid(dataSetListInfo);
            return strJson;
        }

        #endregion

        #region 支付明细处理记录ID获取
        /// <summary>
        /// 支付明细处理记录ID获取
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPaymentDetailsID(DataRow Row)
        {
            // Fetches the non-deleted payment detail rows for one PayId as a plain JSON array, not
            // the EasyUI grid shape used by the list methods above.
            Int32 PageCount;
            Int32 Counts;
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" AND ISNULL(IsDelete,0) = 0");
            strWhere.Append(" and PayId = '" + EscapeSqlValue(Row["Id"]) + "'");

            //获取数据
            DataTable dataSetListInfo = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), 1, 10000, "paymonth", 1, "View_Tb_CM_HandlePayDetail_Filter", "PayId").Tables[0];
            string strJson = JSONHelper.FromDataTable(dataSetListInfo);
            return strJson;
        }
        #endregion
        #region 资金支付ID获取
        /// <summary>
        /// 资金支付ID获取
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CostLoanBacklogID(DataRow Row)
        {
            // Loads one loan record by ID from View_Tb_CM_Handle_Filter. It applies the IsDelete
            // filter but none of the State or Statue conditions, so loans outside both backlogs
            // are also found.
            Int32 PageCount;
            Int32 Counts;
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append(" AND ISNULL(IsDelete,0) = 0");
            // The incoming Id column supplies the view's ID; a missing column throws, and the
            // exception propagates.
            strWhere.Append(" and ID = '" + EscapeSqlValue(Row["Id"]) + "'");

            //获取数据
            DataTable dataSetListInfo = BaseGetData.GetList(bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), 1, 10000, "ISNULL(Statue,0),SponsorTime", 1, "View_Tb_CM_Handle_Filter", "ID").Tables[0];
            string strJson = JSONHelper.FromDataTable(dataSetListInfo);
            return strJson;
        }
        #endregion

    }
}
