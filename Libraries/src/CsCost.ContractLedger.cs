/*
 * Builds SQL filter fragments for contract ledger queries and runs lookups and saves for
 * contracts, suppliers, tender templates and instalment payments. Filter methods start from a
 * not-deleted condition and append " AND ..." clauses taken from optional columns of the request
 * DataRow. List methods pass the filter to BaseGetData.GetList with the LoginSQLConnStr connection
 * and turn the DataSet into JSON through JSONHelper. Save methods first copy the row into the
 * shared M_ContractTender or M_ContractCharge model with AppGlobal.FillModel. Instalment saves
 * reload M_Contract and refuse to write when the total instalment money would exceed the contract
 * money. GetContractChargeList takes its filter from GetContractChargeListWhere, so the list and
 * any caller of that method filter the same way.
 */
using System;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Text;
using System.Globalization;
using ELBELIA.BLL.Cost;
using ELBELIA.Model.Cost;
using ELBELIA.BLL.Mt;
using ELBELIA.Model.Mt;
using Model.SystemBase;
namespace Libraries
{
    public partial class CsCost : PubInfo
    {
        /// <summary>
        /// 获取合同台账库的查询条件
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public ExportModel GetContractWhere(DataRow Row)
        {
            // A NULL IsDelete counts as 0, so rows that never had the flag set are still listed.
            string sqlWhere = " AND ISNULL(IsDelete,0) = 0 ";
            // Each pair names a Row column and a type tag for BaseFun.ConvertSearchSql, whose
            // output is appended to the filter. OtherUnit is also matched separately below with
            // LIKE.
            string[,] arr_where = {
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SignedType","string" },
                { "SupplierId","string" },
                { "ContractPeriod","string" },
                { "Statue","string" },
                { "IsSettleAccounts","Int"},
                { "OtherUnit","string"}
            };
            sqlWhere += BaseFun.ConvertSearchSql(Row, arr_where);
            // Each status flag is optional and is skipped when the column is absent or empty.
            // ISNULL maps database NULLs to '0', so sending "0" also matches rows where the flag
            // was never set. Doubling single quotes keeps the value inside the SQL literal.
            if (Row.Table.Columns.Contains("IsUpdate") && Row["IsUpdate"].ToString() != "")
            {
                sqlWhere += " AND ISNULL(IsUpdate,'0') ='" + Row["IsUpdate"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("IsPastDue") && Row["IsPastDue"].ToString() != "")
            {
                sqlWhere += " AND ISNULL(IsPastDue,'0') ='" + Row["IsPastDue"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("IsEnd") && Row["IsEnd"].ToString() != "")
            {
                sqlWhere += " AND ISNULL(IsEnd,'0') ='" + Row["IsEnd"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("IsClose") && Row["IsClose"].ToString() != "")
            {
                sqlWhere += " AND ISNULL(IsClose,'0') ='" + Row["IsClose"].ToString().Replace("'", "''") + "'";
            }
            // When both dates are given, the contract must lie inside the range. The single-date
            // blocks below add the same two comparisons again, and the repeated AND terms select
            // the same rows.
            if (Row.Table.Columns.Contains("ContractBegin") && Row.Table.Columns.Contains("ContractEnd") && Row["ContractBegin"].ToString() != "" && Row["ContractEnd"].ToString() != "")
            {
                // Style 112 renders a date as yyyyMMdd text. DateToNumberText turns yyyy-MM-dd
                // input into the same digit string, and the result is left unquoted so SQL Server
                // compares the two numerically.
                string CBegin = DateToNumberText(Row["ContractBegin"].ToString());
                string ContractEnd = DateToNumberText(Row["ContractEnd"].ToString());
                sqlWhere = sqlWhere + " AND CONVERT(VARCHAR(8),ContractBegin,112) >= " + CBegin + " AND CONVERT(VARCHAR(8),ContractEnd,112) <= " + ContractEnd;
            }
            if (Row.Table.Columns.Contains("CommId") && Row["CommId"].ToString() != "")
            {
                // CHARINDEX matches when the given text occurs anywhere in the stored CommId. For
                // example, "12" matches a stored "1,12,5" and also "112".
                sqlWhere += " AND CHARINDEX('" + Row["CommId"].ToString().Replace("'", "''") + "',CommId)>0";
            }
            if (Row.Table.Columns.Contains("ContractBegin") && Row["ContractBegin"].ToString() != "")
            {
                string _ContractBegin = DateToNumberText(Row["ContractBegin"].ToString());
                sqlWhere = sqlWhere + " AND CONVERT(VARCHAR(8),ContractBegin,112) >= " + _ContractBegin;
            }
            if (Row.Table.Columns.Contains("ContractEnd") && Row["ContractEnd"].ToString() != "")
            {
                string _ContractEnd = DateToNumberText(Row["ContractEnd"].ToString());
                sqlWhere = sqlWhere + " AND CONVERT(VARCHAR(8),ContractEnd,112) <= " + _ContractEnd;
            }
            if (Row.Table.Columns.Contains("StartTime") && Row["StartTime"].ToString() != "")
            {
                string _StartTime = DateToNumberText(Row["StartTime"].ToString());
                // Keeps rows whose StartTime falls on or before the given day, not after it.
                sqlWhere = sqlWhere + " AND CONVERT(VARCHAR(8),StartTime,112) <= " + _StartTime;
            }
            if (Row.Table.Columns.Contains("MtId") && Row["MtId"].ToString() != "")
            {
                // The MtId request field is matched against the SupplierId column.
                sqlWhere = sqlWhere + " AND SupplierId='" + Row["MtId"].ToString().Replace("'", "''") + "'";
            }
            // Flag "ZF" drops every contract already referenced by a non-deleted charge line of a
            // non-deleted plan. GROUP BY collapses a contract that appears on several plan lines
            // into one CId.
            if (Row.Table.Columns.Contains("Flag") && Row["Flag"].ToString() != "" && Row["Flag"].ToString() == "ZF")
            {
                // 未填请款计划的合同状态为已审核。
                sqlWhere += @" AND CId not in(select pc.CId from dbo.Tb_CM_Plan p left join dbo.Tb_CM_PlanCharge pc on p.PlanId = pc.PlanId where isnull(p.IsDelete, 0)= 0 and isnull(pc.IsDelete,0)= 0 and pc.CId is not null group by CId) ";
            }
            //完成结算合同
            if (Row.Table.Columns.Contains("Flag") && Row["Flag"].ToString() != "" && Row["Flag"].ToString() == "TB")
            {
                //合同金额有剩余的没有结清账单的合同
                sqlWhere += @" AND isnull(ContractMoney,1)<>isnull(ContractPayedMoney,0) AND ISNULL(IsClose,0)=0 ";
            }
            //合同预警
            if (Row.Table.Columns.Contains("SearchFlag") && Row["SearchFlag"].ToString() == "1")
            {
                // SearchFlag "1" assigns a new filter instead of appending, so every condition
                // built above is discarded. Only the OtherUnit and department conditions added
                // later still apply. A contract is kept when its end is still in the future and
                // within ContractWarningDays. For example, an end 10 days away with a setting of
                // 15 is kept, while an end that is today or past fails the > 0 test.
                sqlWhere = " AND ISNULL(IsDelete,0) = 0 AND  ( EXISTS(SELECT * FROM Tb_CM_ControlSettings WHERE     DATEDIFF(dd, GETDATE(), ContractEnd) > 0 AND ContractWarningDays >= DATEDIFF(dd, GETDATE(), ContractEnd))) ";                
            }
            if (Row.Table.Columns.Contains("SearchFlag") && Row["SearchFlag"].ToString() == "2")
            {
                // SearchFlag "2" also replaces the whole filter. It keeps contracts with at least
                // one charge whose pay month starts within PayWarningDays. PayMonth is read as
                // yyyy-MM text, and appending "-01" turns it into the first day of that month for
                // CONVERT.
                sqlWhere = " AND ISNULL(IsDelete,0) = 0 AND EXISTS (SELECT * FROM Tb_CM_ContractCharge c WHERE  c.cid = VIEW_CM_ContractList.cid AND EXISTS (SELECT * FROM Tb_CM_ControlSettings WHERE     DATEDIFF(dd,GETDATE(),CONVERT(DATETIME, (c.PayMonth + '-01'))) > 0 AND PayWarningDays >= DATEDIFF(dd,GETDATE(),CONVERT(DATETIME, (c.PayMonth + '-01')))))";
            }
            if (Row.Table.Columns.Contains("OtherUnit") && !string.IsNullOrEmpty(Row["OtherUnit"].ToString()))
            {
                // A contains match, so any OtherUnit that includes the entered text qualifies.
                sqlWhere += "  AND OtherUnit LIKE '%" + Row["OtherUnit"].ToString().Replace("'", "''") + "%' ";
            }
            //合同条件查询 添加成控部门任职角色
            sqlWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            // The department condition above keeps contracts whose DepCode is mapped to one of the
            // login roles, or that have no department. The ExportModel returned here carries the
            // filter, the LoginSQLConnStr connection, StartTime descending order and the view
            // name, so a caller can run or export the query.
            ExportModel e = new ExportModel();
            e.SqlWhere = sqlWhere ?? "";
            e.BaseConfig = bp.LoginSQLConnStr;
            e.SqlOrder = "ORDER BY StartTime DESC";
            e.View = "View_Tb_CM_Contract";
            return e;
        }

        /// <summary>
        /// Splits on '-' and joins the first three parts. Fewer than three parts throws
        /// IndexOutOfRangeException, and any parts after the third are ignored. An empty result or
        /// any non-digit character throws FormatException, which keeps the unquoted text in the SQL
        /// numeric. A time suffix such as "05 10:00" in the third part fails the digit check
        /// because of its space and colon.
        /// </summary>
        private static string DateToNumberText(string value)
        {
            string[] parts = value.Split('-');
            string result = parts[0] + parts[1] + parts[2];
            if (result.Length == 0)
                throw new FormatException("Invalid date: " + value);
            foreach (char c in result)
            {
                if (c < '0' || c > '9')
                    throw new FormatException("Invalid date: " + value);
            }
            return result;
        }

        /// <summary>
        /// The request's Id column is matched against CId. The query returns up to 10000 rows from
        /// page 1, ordered by StartTime, as a JSON array. Without an Id, every non-deleted row of
        /// the view is returned.
        /// </summary>
        public string SelContractInformation(DataRow Row)
        {
            int pageCount, count;
            string sqlWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                sqlWhere += " AND CId = '" + AppGlobal.StrToStr(Row["Id"].ToString().Trim()) + "'";
            }
            DataTable dt = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out count, sqlWhere, 1, 10000, "StartTime", 1,
            "VIEW_CM_SelContractInformation", "CId").Tables[0];
            string Json = JSONHelper.FromDataTable(dt);
            return Json;
        }

        /// <summary>
        /// Same query as above but keyed by a CId column. When CId is given, it also requires
        /// Statue to differ from the literal text 'null'. Rows with a database NULL Statue drop out
        /// as well, because a comparison with NULL is not true.
        /// </summary>
        public string SelContractInformation1(DataRow Row)
        {
            int pageCount, count;
            string sqlWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CId") && !string.IsNullOrEmpty(Row["CId"].ToString()))
            {
                sqlWhere += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "' AND Statue != 'null'";
            }
            DataTable dt = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out count, sqlWhere, 1, 10000, "StartTime", 1,
            "VIEW_CM_SelContractInformation", "CId").Tables[0];
            string Json = JSONHelper.FromDataTable(dt);
            return Json;
        }

        /// <summary>
        /// Overload that returns the raw DataTable for callers in code. Unlike the DataRow version,
        /// it does not trim the Id.
        /// </summary>
        public DataTable SelContractInformation(string Id)
        {
            int pageCount, count;
            string sqlWhere = " AND ISNULL(IsDelete,0) = 0";
            if (!string.IsNullOrEmpty(Id))
            {
                sqlWhere += " AND CId = '" + AppGlobal.StrToStr(Id) + "'";
            }
            DataTable dt = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out count, sqlWhere, 1, 10000, "StartTime", 1,
            "VIEW_CM_SelContractInformation", "CId").Tables[0];
            return dt;
        }

        /// <summary>
        /// 关闭合同
        /// </summary>
        /// <returns></returns>
        public string CloseContract(DataRow Row)
        {
            // Loads the contract, stamps who closed it, when and why, sets IsClose to 1 and saves
            // it. CloseTime must convert to a DateTime or Convert.ToDateTime throws before
            // anything is written. The shared M_Contract field is overwritten by this call.
            M_Contract = B_Contract.GetModel(Row["CId"].ToString());
            M_Contract.ClosePerson = Row["ClosePerson"].ToString();
            M_Contract.CloseTime = Convert.ToDateTime(Row["CloseTime"]);
            M_Contract.CloseReason = Row["CloseReason"].ToString();
            M_Contract.IsClose = 1;//关闭
            B_Contract.Update(M_Contract);
            return M_Contract.CId;
        }

        /// <summary>
        /// 供应商
        /// </summary>
        public string SelSupplier(DataTable dt)
        {
            // Reads criteria only from the first row of the table, so an empty table throws. Text
            // fields become contains matches through CutSqlStr, while the date fields and Capital
            // must match exactly. The page and rows columns are required for paging, and the
            // result is shaped as an EasyUI grid.
            StringBuilder sb = new StringBuilder();
            ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier b = new ELBELIA.BLL.Mt.Bll_Tb_Mt_Supplier();
            Tb_Mt_Supplier m = new Tb_Mt_Supplier();
            sb.Append(" and IsDelete=0 ");
            DataRow r = dt.Rows[0];
            if (dt.Columns["OrganCode"] != null && r["OrganCode"].ToString() != "")
                sb.Append(" and OrganCodeName like '%" + AppGlobal.CutSqlStr(r["OrganCode"].ToString()) + "%'");
            if (dt.Columns["SupplierType"] != null && r["SupplierType"].ToString() != "")
                sb.Append(" and SupplierTypeName like '%" + AppGlobal.CutSqlStr(r["SupplierType"].ToString()) + "%'");
            if (dt.Columns["CooperationLevel"] != null && r["CooperationLevel"].ToString() != "")
                sb.Append(" and CooperationLevelName like '%" + AppGlobal.CutSqlStr(r["CooperationLevel"].ToString()) + "%'");
            if (dt.Columns["SupplierName"] != null && r["SupplierName"].ToString() != "")
                sb.Append(" and SupplierName like '%" + AppGlobal.CutSqlStr(r["SupplierName"].ToString()) + "%'");
            if (dt.Columns["CreateDate"] != null && r["CreateDate"].ToString() != "")
                sb.Append(" and CreateDate = '" + r["CreateDate"].ToString().Replace("'", "''") + "'");
            if (dt.Columns["Address"] != null && r["Address"].ToString() != "")
                sb.Append(" and Address like '%" + AppGlobal.CutSqlStr(r["Address"].ToString()) + "%'");
            if (dt.Columns["WorkAddress"] != null && r["WorkAddress"].ToString() != "")
                sb.Append(" and WorkAddress like '%" + AppGlobal.CutSqlStr(r["WorkAddress"].ToString()) + "%'");
            if (dt.Columns["Contacts"] != null && r["Contacts"].ToString() != "")
                sb.Append(" and Contacts like '%" + AppGlobal.CutSqlStr(r["Contacts"].ToString()) + "%'");
            if (dt.Columns["ContactTel"] != null && r["ContactTel"].ToString() != "")
                sb.Append(" and ContactTel like '%" + AppGlobal.CutSqlStr(r["ContactTel"].ToString()) + "%'");
            // Capital is parsed with the invariant culture and NumberStyles.Float. A value such as
            // "1,000" throws FormatException because thousands separators are not allowed, while
            // "1000.50" is accepted.
            if (dt.Columns["Capital"] != null && r["Capital"].ToString() != "")
                sb.Append(" and Capital = " + decimal.Parse(r["Capital"].ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            if (dt.Columns["SupplierNum"] != null && r["SupplierNum"].ToString() != "")
                sb.Append(" and SupplierNum like '%" + AppGlobal.CutSqlStr(r["SupplierNum"].ToString()) + "%'");
            if (dt.Columns["State"] != null && r["State"].ToString() != "")
                sb.Append(" and State like '%" + AppGlobal.CutSqlStr(r["State"].ToString()) + "%'");
            if (dt.Columns["CooperateStartDate"] != null && r["CooperateStartDate"].ToString() != "")
                sb.Append(" and CooperateStartDate = '" + r["CooperateStartDate"].ToString().Replace("'", "''") + "'");
            if (dt.Columns["CooperateEndDate"] != null && r["CooperateEndDate"].ToString() != "")
                sb.Append(" and CooperateEndDate = '" + r["CooperateEndDate"].ToString().Replace("'", "''") + "'");

            int npage;
            int rows;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out npage, out rows, sb.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "Id", 0,
            "View_SupplierInfoList", "Id");
            string Json = JSONHelper.ToEasyUiGrid(ds);
            return Json;
        }

        /// <summary>
        /// 传递供应商合同上期金额
        /// </summary>
        public string getSupplierPriorPeriodMoney(DataRow Row)
        {
            string SupplierPriorPeriodMoney = "";
            // The TOP 1 subquery picks one audited contract of the supplier by latest StartTime.
            // UNION ALL with a literal 0 row keeps the result from ever being empty, so Rows[0]
            // exists. When the supplier has no audited contract, the value read is 0.
            string sql = @"SELECT ContractMoney FROM (SELECT TOP 1 ContractMoney FROM Tb_CM_Contract WHERE 1=1 AND Statue='已审核' AND SupplierId='" + Row["Id"].ToString().Replace("'", "''") + "' ORDER BY StartTime DESC)_t UNION ALL SELECT 0 ContractMoney";
            SupplierPriorPeriodMoney = DbHelperSQL.Query(sql).Tables[0].Rows[0][0].ToString();
            return SupplierPriorPeriodMoney;
        }

        #region 合同立项范本
        /// <summary>
        /// 保存合同立项范本信息
        /// </summary>
        /// <returns></returns>
        public string SaveContractTenderInformation(DataRow Row)
        {
            // Copies the matching Row columns into the shared tender model. With OpType "insert",
            // a blank CtId gets a new GUID and a supplied CtId is kept. Any other OpType updates
            // the record with the given CtId. Either way, the saved CtId is returned.
            AppGlobal.FillModel(Row, M_ContractTender);
            if (Row["OpType"].ToString() == "insert")
            {
                if (Row["CtId"].ToString() == "")
                {
                    M_ContractTender.CtId = Guid.NewGuid().ToString();
                }
                else
                {
                    M_ContractTender.CtId = Row["CtId"].ToString();
                }
                B_ContractTender.Add(M_ContractTender);
            }
            else
            {
                M_ContractTender.CtId = Row["CtId"].ToString();
                B_ContractTender.Update(M_ContractTender);
            }
            return M_ContractTender.CtId;
        }

        /// <summary>
        /// 获取合同立项范本列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractTenderList(DataRow Row)
        {
            // Paged by the page and rows columns and ordered by Sort. Without a CId, templates of
            // all contracts are listed.
            int npage, rows;
            string sqlWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CId") && !string.IsNullOrEmpty(Row["CId"].ToString()))
            {
                sqlWhere += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "'";
            }
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out npage, out rows, sqlWhere,
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0,
                "Tb_CM_ContractTender", "CtId");
            string Json = JSONHelper.ToEasyUiGrid(ds);
            return Json;
        }

        /// <summary>
        /// 获取合同立项范本详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractTenderDetail(DataRow Row)
        {
            // Without a CtId, this returns every non-deleted template, up to 10000 rows, rather
            // than a single one.
            int npage, rows;
            string sqlWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CtId") && !string.IsNullOrEmpty(Row["CtId"].ToString()))
            {
                sqlWhere += " AND CtId = '" + AppGlobal.StrToStr(Row["CtId"].ToString().Trim()) + "'";
            }
            DataTable dt = BaseGetData.GetList(bp.LoginSQLConnStr, out npage, out rows, sqlWhere, 1, 10000, "Sort", 1,
            "Tb_CM_ContractTender", "CtId").Tables[0];
            string Json = JSONHelper.FromDataTable(dt);
            return Json;
        }
        #endregion

        #region 合同管理分期付款
        /// <summary>
        /// 获取合同管理分期付款列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractChargeList(DataRow Row)
        {
            int npage, rows;
            // Takes its filter from GetContractChargeListWhere, so this list and that method's
            // other callers share the same conditions.
            ExportModel Model = GetContractChargeListWhere(Row);
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out npage, out rows, Model.SqlWhere,
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0,
                "VIEW_CM_GetContractChargeDetail", "ChId");
            //添加获取匹配下月付款额的 可用预算额
            DataColumn dc = ds.Tables[0].Columns.Add("BudgetPayMoney", System.Type.GetType("System.String")); ;
            // Adds a string BudgetPayMoney column and fills it row by row from
            // CheckBudgetSubjectMoneyAll. That method receives each line's CostId, CsId and
            // PayMonth, so each row on the current page costs one call.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                //匹配对应科目的预算额
                string strBudgetPayMoney = CheckBudgetSubjectMoneyAll(ds.Tables[0].Rows[i]["CostId"].ToString(), ds.Tables[0].Rows[i]["CsId"].ToString(), ds.Tables[0].Rows[i]["PayMonth"].ToString());
                ds.Tables[0].Rows[i]["BudgetPayMoney"] = strBudgetPayMoney;
            }
            string Json = JSONHelper.ToEasyUiGrid(ds);
            return Json;
        }

        /// <summary>
        /// 合同管理分期付款条件查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public ExportModel GetContractChargeListWhere(DataRow Row)
        {
            string sqlWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("CId") && !string.IsNullOrEmpty(Row["CId"].ToString()))
            {
                // The arguments run opposite to the usual order: a row matches when its CId occurs
                // inside the supplied text. A comma-joined input such as "A,B" therefore selects
                // lines of both contract A and contract B.
                sqlWhere += " AND CHARINDEX(CId,'" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "') > 0";
            }
            if (Row.Table.Columns.Contains("ContractName") && !string.IsNullOrEmpty(Row["ContractName"].ToString()))
            {
                sqlWhere += " AND ContractName = '" + AppGlobal.StrToStr(Row["ContractName"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("ContractNo") && !string.IsNullOrEmpty(Row["ContractNo"].ToString()))
            {
                sqlWhere += " AND ContractNo = '" + AppGlobal.StrToStr(Row["ContractNo"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("CostId") && !string.IsNullOrEmpty(Row["CostId"].ToString()))
            {
                sqlWhere += " AND CostId = '" + AppGlobal.StrToStr(Row["CostId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("CsId") && !string.IsNullOrEmpty(Row["CsId"].ToString()))
            {
                sqlWhere += " AND CsId = '" + AppGlobal.StrToStr(Row["CsId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("PayMonth") && !string.IsNullOrEmpty(Row["PayMonth"].ToString()))
            {
                // PayMonth is compared as exact text, so it must be in the same format as the
                // stored value.
                sqlWhere += " AND PayMonth = '" + AppGlobal.StrToStr(Row["PayMonth"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                sqlWhere += " AND CommId = '" + AppGlobal.StrToStr(Row["CommId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
            {
                sqlWhere += " AND DepCode = '" + AppGlobal.StrToStr(Row["DepCode"].ToString().Trim()) + "'";
            }
            //完成结算
            if (Row.Table.Columns.Contains("Flag") && Row["Flag"].ToString() != "" && Row["Flag"].ToString() == "TB")
            {
                //付款额有剩余的没有结清账单的 账单明细
                sqlWhere += @" AND isnull(PayMoney,1)<>isnull(PayedMoney,0) AND ISNULL(IsClose,0)=0 ";
            }
            // Ordered by Sort ascending, which is the instalment sequence written by the save
            // methods.
            ExportModel e = new ExportModel();
            e.SqlWhere = sqlWhere ?? "";
            e.BaseConfig = bp.LoginSQLConnStr;
            e.SqlOrder = "ORDER BY Sort ASC";
            e.View = "VIEW_CM_GetContractChargeDetail";
            return e;
        }

        /// <summary>
        /// 保存合同管理分期付款信息（合同台账应用）
        /// </summary>
        /// <returns></returns>
        public string SaveContractChargeDetail_Batch(DataRow Row)
        {
            // Total = this line's PayMoney plus the PayMoney of every other non-deleted line of
            // the same contract. The line with the same ChId is skipped so that editing a line
            // does not count it twice. When the total exceeds ContractMoney, "false" is returned
            // and nothing is written.
            AppGlobal.FillModel(Row, M_ContractCharge);

            DataTable dt = B_ContractCharge.GetList(" CId = '" + (M_ContractCharge.CId ?? "").Replace("'", "''") + "'  AND ISNULL(ISDELETE,0)=0 ").Tables[0];
            //本条付款额+剩余(包括批量创建和分批创建的账单明细)
            decimal AllPayMonEY =M_ContractCharge.PayMoney==null? 0:decimal.Parse(M_ContractCharge.PayMoney.ToString());
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["ChId"].ToString() != M_ContractCharge.ChId)
                    AllPayMonEY += Convert.ToDecimal(dt.Rows[i]["PayMoney"]);
            }
            M_Contract = B_Contract.GetModel(M_ContractCharge.CId);
            if (M_Contract.ContractMoney < AllPayMonEY)
            {
                return "false";
            }
            // PayMonthBegin and PayMonthEnd are read as yyyy-MM text: the year is in characters
            // 0–3, the separator in character 4 and the month in characters 5–6. For example, a
            // start in month 11 and an end in month 2 of the next year give iStartTime 11 and
            // iEndTime 2 + 12 = 14. That makes 4 months, and each month gets PayMoney / 4.
            string StrStartTime = Row["PayMonthBegin"].ToString();
            string StrEndTime = Row["PayMonthEnd"].ToString();
            //起始月份
            int iStartTime = int.Parse(Row["PayMonthBegin"].ToString().Substring(5, 2));
            //结束月份
            int iEndTime = int.Parse(Row["PayMonthEnd"].ToString().Substring(5, 2));
            //跨年时结束月份按年份顺延
            iEndTime += (int.Parse(StrEndTime.Substring(0, 4)) - int.Parse(StrStartTime.Substring(0, 4))) * 12;
            //获取付款段
            int i_Mouth = iEndTime - iStartTime + 1;
            //获取付款额
            decimal d_Money = decimal.Parse(M_ContractCharge.PayMoney.ToString()) / decimal.Parse(i_Mouth.ToString());
            // In the example, i runs 11..14. (i-1)%12+1 gives months 11, 12, 1, 2, and (i-1)/12
            // adds 0, 0, 1, 1 to the start year. The start text's separator is kept between year
            // and month. If the end precedes the start, i_Mouth is zero or negative. Zero throws
            // DivideByZeroException above, and a negative count means this loop never runs.
            for (int i = iStartTime; i <= iEndTime; i++)
            {
                int iMonth = (i - 1) % 12 + 1;
                string sYearPart = (int.Parse(StrStartTime.Substring(0, 4)) + (i - 1) / 12).ToString() + StrStartTime.Substring(4, 1);
                if (iMonth < 10)
                {
                    M_ContractCharge.PayMonth = sYearPart + "0" + iMonth.ToString();
                }
                else
                {
                    M_ContractCharge.PayMonth = sYearPart + iMonth.ToString();
                }
                // Sort takes the running index, so instalments after a year boundary continue as
                // 13, 14 rather than restarting. Because each share is PayMoney / months, an
                // uneven split such as 100 / 3 gives shares whose sum can differ slightly from
                // PayMoney.
                M_ContractCharge.Sort = i;
                M_ContractCharge.PayMoney = d_Money;
                // The same model object is reused on each pass. A fresh ChId is what makes every
                // Add create a separate instalment record.
                M_ContractCharge.ChId = System.Guid.NewGuid().ToString();
                B_ContractCharge.Add(M_ContractCharge);
                //保存关联工作计划
                string[] WorkPlanId = Row["WorkPlanId"].ToString().Split(',');
                foreach (string id in WorkPlanId)
                {
                    if (id != "")
                    {
                        DbHelperSQLP dbSQLP = new DbHelperSQLP(bp.LoginSQLConnStr);
                        dbSQLP.ExecuteSql("INSERT INTO Tb_Plan_Relation (RelationId,PlanId) VALUES ('" + M_ContractCharge.ChId + "','" + id.Replace("'", "''") + "')");
                    }
                }
            }
            // An empty string signals success, as distinct from "false" when the contract money
            // would be exceeded.
            return "";
        }

        /// <summary>
        /// 保存合同管理分期付款信息
        /// </summary>
        /// <returns></returns>
        public string SaveContractChargeDetail(DataRow Row)
        {
            //保存合同支付信息
            AppGlobal.FillModel(Row, M_ContractCharge);

            DataTable dt = B_ContractCharge.GetList(" CId = '" + (M_ContractCharge.CId ?? "").Replace("'", "''") + "'  AND ISNULL(ISDELETE,0)=0 ").Tables[0];
            // Rejects the save with "false2" when another line of the same contract already has
            // this CostId, CsId and PayMonth. The ChID test leaves out the line being edited. The
            // check runs against the lines loaded above, before the money check.
            if (dt.Select(string.Format(" CostId='{0}' and CsId ='{1}' and PayMonth='{2}' and ChID <> '{3}'", M_ContractCharge.CostId, M_ContractCharge.CsId, M_ContractCharge.PayMonth, M_ContractCharge.ChId)).Length > 0)
            {
                return "false2";
            }

            //本条付款额+剩余(包括批量创建和分批创建的账单明细)
            decimal AllPayMonEY = M_ContractCharge.PayMoney == null ? 0 : decimal.Parse(M_ContractCharge.PayMoney.ToString());
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["ChId"].ToString() != M_ContractCharge.ChId)
                    AllPayMonEY += Convert.ToDecimal(dt.Rows[i]["PayMoney"]);
            }
            M_Contract = B_Contract.GetModel(M_ContractCharge.CId);
            if (M_Contract.ContractMoney < AllPayMonEY)
            {
                return "false";
            }
            #region 更改逻辑
            // On insert, any ChId copied from the Row is replaced by a new GUID. Otherwise the
            // line is updated under the ChId it already has.
            if (Row["OpType"].ToString() == "insert")
            {
                M_ContractCharge.ChId = Guid.NewGuid().ToString();
                B_ContractCharge.Add(M_ContractCharge);
            }
            else
            {
                B_ContractCharge.Update(M_ContractCharge);
            }
            //保存关联工作计划
            new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql("DELETE FROM Tb_Plan_Relation WHERE RelationId='" + (M_ContractCharge.ChId ?? "").Replace("'", "''") + "'");
            // Existing plan links of this line are deleted first, so after the save the links
            // match the submitted list exactly. Empty entries are not skipped here: an empty
            // WorkPlanId still splits into one empty id, which is inserted as a link with an empty
            // PlanId.
            string[] WorkPlanId = Row["WorkPlanId"].ToString().Split(',');
            foreach (string id in WorkPlanId)
            {
                new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql("INSERT INTO Tb_Plan_Relation (RelationId,PlanId) VALUES ('" + (M_ContractCharge.ChId ?? "").Replace("'", "''") + "','" + id.Replace("'", "''") + "')");
            }
            // Returns the saved ChId; the two rejection cases above return "false2" or "false"
            // instead.
            return M_ContractCharge.ChId;
            #endregion
        }

        /// <summary>
        /// 获取合同管理分期付款详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetContractChargeDetail(DataRow Row)
        {
            // Filters only when both ChId and CId are supplied. If either is missing, every
            // non-deleted line in the view, up to 10000, is returned as JSON.
            int npage, rows;
            string sqlWhere = " AND ISNULL(IsDelete,0) = 0";
            if (Row.Table.Columns.Contains("ChId") && !string.IsNullOrEmpty(Row["ChId"].ToString()) && Row.Table.Columns.Contains("CId") && !string.IsNullOrEmpty(Row["CId"].ToString()))
            {
                sqlWhere += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "' AND ChId = '" + AppGlobal.StrToStr(Row["ChId"].ToString().Trim()) + "'";
            }
            DataTable dt = BaseGetData.GetList(bp.LoginSQLConnStr, out npage, out rows, sqlWhere, 1, 10000, "Sort", 1,
            "VIEW_CM_GetContractChargeDetail", "ChId").Tables[0];
            string Json = JSONHelper.FromDataTable(dt);
            return Json;
        }
        #endregion
    }
}
