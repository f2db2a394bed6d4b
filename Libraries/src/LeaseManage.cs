/*
 * Answers the lease module's requests. Operate takes an operation name and the first row of a
 * DataTable, hands that row to one private handler, and returns the handler's JSON string. An
 * unknown name returns an empty string. Handlers build T-SQL text by joining request values,
 * passing free text through SqlEscape and dates through AppGlobal helpers. They then either page
 * through a view with BaseGetData.GetList for an EasyUI-style grid, run one query or batch, or
 * call a stored procedure. Most failures are caught inside the handler and come back as a
 * serialized ExecResult; a few handlers return bare strings instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model;
using Newtonsoft.Json;
using ELBELIA.DBUtility;
using ELBELIA.Model.Lease;
using Model.SystemBase;

namespace Libraries
{
    /// <summary>
    /// Besides the paging counters and bp, no field carries request data, so each handler reads
    /// everything else from the row it is given.
    /// </summary>
    public class LeaseManage : PubInfo
    {
        /// <summary>
        /// Receives the page-count out value of every BaseGetData.GetList call in this class, so
        /// each paged query overwrites what the previous one left.
        /// </summary>
        private int PageCount;
        /// <summary>
        /// Receives the total-count out value from the same GetList calls and is overwritten in the
        /// same way.
        /// </summary>
        private int Counts;
        /// <summary>
        /// One BasePage created with this object; handlers read LoginCommID, LoginOrganCode and
        /// LoginUserCode from it and ask it for per-community connections through
        /// GetBurstConnection.
        /// </summary>
        private BasePage bp = new BasePage();
        /// <summary>
        /// Only data.Rows[0] is used. An empty table makes that index throw before any handler's
        /// try block runs, so the exception leaves Operate uncaught. A name matching no case leaves
        /// result as the empty string.
        /// </summary>
        public override string Operate(string opType, DataTable data)
        {
            string result = string.Empty;
            DataRow dr = data.Rows[0];

            switch (opType)
            {
                #region 租赁单元维护
                case "GetLeaseUnitList":
                    result = GetLeaseUnitList(dr);
                    break;
                case "SaveLeaseUnit":
                    result = SaveLeaseUnit(dr);
                    break;
                case "GetLeaseUnitByID":
                    result = GetLeaseUnitByID(dr);
                    break;
                case "DelLeaseUnit":
                    result = DelLeaseUnit(dr);
                    break;
                #endregion
                #region 租赁合同管理
                case "GetLeaseContractList":
                    result = GetLeaseContractList(dr);
                    break;
                case "GetLeaseContractListByOldContract":
                    result = GetLeaseContractListByOldContract(dr);
                    break;
                case "GetTenantInformation":
                    result = GetTenantInformation(dr);
                    break;
                case "GetTenantOtherLeaseContract":
                    result = GetTenantOtherLeaseContract(dr);
                    break;
                case "UpdateLeaseContractSignAndRegister":
                    result = UpdateLeaseContractSignAndRegister(dr);
                    break;
                case "DelLeaseContract":
                    result = DelLeaseContract(dr);
                    break;
                case "OtherFeesSearch":
                    result = OtherFeesSearch(dr);
                    break;
                case "ValidateContractSign":
                    result = ValidateContractSign(dr);
                    break;
                case "ValidateLeaseContractRoom":
                    result = ValidateLeaseContractRoom(dr);
                    break;
                case "UpdateContractSettingDueDate":
                    result = UpdateContractSettingDueDate(dr);
                    break;
                #endregion
                #region 合同费用处理
                case "LeaseContractFeesCalc":
                    result = LeaseContractFeesCalc(dr);
                    break;
                case "LeaseContractDeleteOneFees":
                    result = LeaseContractDeleteOneFees(dr);
                    break;
                case "LeaseContractDeleteFees":
                    result = LeaseContractDeleteFees(dr);
                    break;
                case "LeaseContractFeesList":
                    result = LeaseContractFeesList(dr);
                    break;
                #endregion
                #region 租赁合同变更
                case "GetLeaseContractChangeList":
                    result = GetLeaseContractChangeList(dr);
                    break;
                case "DeleteContractChange":
                    result = DeleteContractChange(dr);
                    break;
                case "LeaseContractChangeValidate":
                    result = LeaseContractChangeValidate(dr);
                    break;
                case "LeaseContractChangeUpdateCustID":
                    result = LeaseContractChangeUpdateCustID(dr);
                    break;
                #endregion
                #region 租赁合同变变更之滞纳合同费用维护
                case "LeaseContractChangeFeesList":
                    result = LeaseContractChangeFeesList(dr);
                    break;
                case "LeaseContractChangeFeesCalc":
                    result = LeaseContractChangeFeesCalc(dr);
                    break;
                case "LeaseContractChangeDeleteOneFees":
                    result = LeaseContractChangeDeleteOneFees(dr);
                    break;
                case "LeaseContractChangeDeleteFees":
                    result = LeaseContractChangeDeleteFees(dr);
                    break;
                case "LeaseContractSplitAfterFees":
                    result = LeaseContractSplitAfterFees(dr);
                    break;
                case "LeaseContractDeleteAfterFees":
                    result = LeaseContractDeleteAfterFees(dr);
                    break;
                #endregion
                #region 租赁房屋入住退租办理
                case "GetLeaseRoomList":
                    result = GetLeaseRoomList(dr);
                    break;
                case "LeaseRoomCheckIn":
                    result = LeaseRoomCheckIn(dr);
                    break;
                case "LeaseRoomRentOut":
                    result = LeaseRoomRentOut(dr);
                    break;
                #endregion
                #region 数据查询
                case "GetLeaseContractSearchList":
                    result = GetLeaseContractSearchList(dr);
                    break;
                case "GetLeaseRoomSearchList":
                    result = GetLeaseRoomSearchList(dr);
                    break;
                case "GetLeaseDynamicData":
                    result = GetLeaseDynamicData(dr);
                    break;
                case "GetLeaseFeesSearchList":
                    result = GetLeaseFeesSearchList(dr);
                    break;
                #endregion
                #region 租赁审核
                case "GetLeaseContractWorkFlow":
                    result = GetLeaseContractWorkFlow(dr);
                    break;
                #endregion
            }
            return result;
        }
        #region 租赁单元维护
        /// <summary>
        /// 获取租赁单元列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseUnitList(DataRow dr)
        {
            try
            {
                // QuerySplitSql turns the row's UnitType (equality) and UnitName (like) values
                // into a condition fragment; the soft-delete and organ filters are appended after
                // it.
                string param = Help.QuerySplitSql(dr, new string[,] { { "UnitType", "=" }, { "UnitName", "like" } });
                // Restricts the grid to units that are not soft-deleted (a NULL IsDelete counts as
                // 0) and whose OrganCode equals bp.LoginOrganCode.
                param = param + "  AND ISNULL(IsDelete,0)=0  AND OrganCode ='" + bp.LoginOrganCode + "' ";
                // The row must carry numeric page and rows values; Convert.ToInt32 throws
                // otherwise and the catch returns the error JSON. The grid is sorted by
                // UnitType,UnitName with flag 0 and keyed on ID.
                DataSet ds = Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "UnitType,UnitName", 0, "Tb_Lease_Unit", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                // Errors leave result at its default, put the fixed text '程序异常!' (program
                // exception) in msg and the full exception text, stack included, in data; the
                // other handlers follow this shape.
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// OpType 'insert' creates a new Tb_Lease_Unit record. Any other OpType value updates the
        /// record whose ID the row supplies. result is true only when ExecuteSql returns a count
        /// above zero.
        /// </summary>
        private string SaveLeaseUnit(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = string.Empty;

            try
            {
                Tb_Lease_Unit model = new Tb_Lease_Unit();
                // FillModel runs before the audit fields are assigned, so the values stamped below
                // replace any same-named columns that came with the request.
                AppGlobal.FillModel(dr, model);
                if (dr["OpType"].ToString() == "insert")
                {
                    // A new ID is a GUID in 'N' format, 32 hex digits with no hyphens. OrganCode
                    // is not set here, so whatever FillModel left in it is what GetLeaseUnitList
                    // later compares with bp.LoginOrganCode.
                    model.ID = Guid.NewGuid().ToString("N");
                    model.AddUserId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = Help.GetInsertSql(model, "");
                }
                else
                {
                    model.UpdateUserId = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // The update is keyed on ID. The list naming CommID, OrganCode and the add and
                    // delete audit columns goes to GetUpdateSql with it. On this path only
                    // UpdateUserId and UpdateTime are stamped.
                    sql = Help.GetUpdateSql(model, "", "ID", "CommID,OrganCode,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "");
                }
                // The statement runs on the LoginSQLConnStr connection; a return of zero, such as
                // an update whose ID matches nothing, gives result false without an error message.
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 获得租赁单位
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseUnitByID(DataRow dr)
        {
            try
            {
                // Only an ID equality condition is taken from the row, and it is appended after
                // the soft-delete filter.
                string param = Help.QuerySplitSql(dr, new string[,] { { "ID", "=" } });
                string sql = "SELECT * FROM  Tb_Lease_Unit WHERE ISNULL(IsDelete,0)=0 " + param;
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                // The DataTable itself is serialized, giving a JSON array of rows rather than an
                // ExecResult, so an ID that matches nothing comes back as an empty array.
                return JsonConvert.SerializeObject(objTable);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 删除租赁单位数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelLeaseUnit(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = "";

            try
            {
                // The id list arrives already joined by quote-comma-quote. It is split on that
                // separator, each piece has its quotes doubled, and the pieces are rejoined.
                // Example: idList u1','u2 splits into u1 and u2, rejoins as u1','u2, and becomes
                // ID in ('u1','u2') below.
                string IDList = string.Join("','", Array.ConvertAll(dr["idList"].ToString().Split(new string[] { "','" }, StringSplitOptions.None), SqlEscape));
                // This is a soft delete: rows are flagged and stamped with the LoginUserCode and
                // the server time (GETDATE). Rows already deleted are skipped, so deleting the
                // same IDs a second time returns result false.
                sql = " UPDATE Tb_Lease_Unit SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID in ('" + IDList + "')";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }

            return JsonConvert.SerializeObject(result);
        }
        #endregion
        #region 租赁合同管理
        /// <summary>
        /// 查询租赁合同列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseContractList(DataRow dr)
        {
            try
            {
                // Scoped to the single community bp.LoginCommID, whereas
                // GetLeaseContractSearchList takes a community list or an organ prefix.
                string param = " AND ISNULL(IsDelete,0)=0 AND CommID='"+bp.LoginCommID+"'";
                // The like filters for tenant name, room signs, contract number, contract name and
                // IsRentOut come from QuerySplitSql; the optional bounds below are added one by
                // one.
                param += Help.QuerySplitSql(dr, new string[,] { { "TenantryCustName", "like" }, { "LeaseRoomSigns", "like" }, { "ContractSign", "like" }, { "ContractName", "like" }, { "IsRentOut", "like" } });
                // Each bound applies only when its column exists and is non-empty. Dates are
                // compared as CONVERT style 23 text (yyyy-mm-dd), which drops the time of day, so
                // an End bound takes in that whole day. The value from StrDateToDate must use the
                // same yyyy-mm-dd form for the text order to match date order.
                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    // ISNULL maps a NULL DutyDepCode to '', so such rows never match the non-empty
                    // value this branch requires.
                    param += " AND ISNULL(DutyDepCode,'')='" + SqlEscape(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    param += " AND ISNULL(DutyUserCode,'')='" + SqlEscape(dr["DutyUserCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    param += " AND ISNULL(ContractChangeType,'')='" + SqlEscape(dr["ContractChangeType"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("AuditStatus") && !string.IsNullOrEmpty(dr["AuditStatus"].ToString()))
                {
                    param += " AND ISNULL(AuditStatus,'')='" + SqlEscape(dr["AuditStatus"].ToString()) + "'";
                }
                // Pages over View_Tb_Lease_ContractFilter, sorted by CommID,AddTime with flag 1
                // and keyed on ID; the other contract lists in this class use the same call shape.
                DataSet ds = Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_Lease_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 变更查询原合同列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseContractListByOldContract(DataRow dr)
        {
            try
            {
                string param = " AND ISNULL(IsDelete,0)=0";
                // CommID comes from the row as an equality filter; unlike GetLeaseContractList, no
                // login community is forced here.
                param += Help.QuerySplitSql(dr, new string[,] { { "CommID", "=" } });
                if (dr.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
                {
                    // The request's CustID is matched against the view's TenantryCustID column.
                    param += " And TenantryCustID = '" + SqlEscape(dr["CustID"].ToString()) + "'";
                }
                // Added whatever the other inputs are: only contracts whose change type is '退租'
                // (rent-out) are listed as source contracts for a change.
                param += " AND ISNULL(ContractChangeType,'')='退租'";
                DataSet ds = Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_Lease_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetTenantInformation(DataRow dr)
        {
            // Returns the customer row or rows for one CommID and CustID from
            // view_HSPR_Customer_LiveFilter. result is true even when nothing matches; data then
            // holds the serialized empty table.
            ExecResult result = new ExecResult();
            try
            {
                // CustID and CommID are read by column name, so a row lacking either column throws
                // and is reported through the catch.
                string CustID = dr["CustID"].ToString();
                string CommID = dr["CommID"].ToString();
                string strSQL = " SELECT * FROM view_HSPR_Customer_LiveFilter t WHERE CommID='" + SqlEscape(CommID) + "' AND CustID='" + SqlEscape(CustID) + "' ";
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQL).Tables[0];
                result.result = true;
                result.data = JSONHelper.FromDataTable(objTable);
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 获取租户其他租赁合同
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetTenantOtherLeaseContract(DataRow dr)
        {
            try
            {
                string CustID = dr["CustID"].ToString();
                string CommID = dr["CommID"].ToString();
                string ContractID = dr["ContractID"].ToString();
                string param = "";
                // With an empty CustID, the condition 1=0 returns an empty page instead of every
                // contract in the community.
                if (CustID == "")
                {
                    param = " AND 1=0 ";
                }
                else
                {
                    // Lists the tenant's other live contracts in the same community and leaves out
                    // the contract given in ContractID.
                    param = " AND CommID='" + SqlEscape(CommID) + "' AND ISNULL(TenantryCustID,'')='" + SqlEscape(CustID) + "' AND ID <>'" + SqlEscape(ContractID) + "' AND ISNULL(IsDelete,0)=0 ";
                }
                DataSet ds = Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_Lease_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 更新租赁合同签约时间及登记时间
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string UpdateLeaseContractSignAndRegister(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string QuerySql = "";
            try
            {
                Tb_Lease_Contract model = new Tb_Lease_Contract();
                AppGlobal.FillModel(dr, model);
                // Keyed on ID. The last argument names ContractSignTime, ContractRegisterTime,
                // UpdateUserId and UpdateTime. UpdateUserId and UpdateTime are not stamped in this
                // method, so they hold whatever FillModel copied from the row.
                QuerySql = Help.GetUpdateSql(model, "", "ID", "", "ContractSignTime,ContractRegisterTime,UpdateUserId,UpdateTime");
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(QuerySql) > 0;
            }
            catch (Exception ee)
            {
                result.msg = "程序异常!";
                result.data = ee.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 删除租赁合同
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DelLeaseContract(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = "";

            try
            {
                // The whole idList value, with its quotes doubled, is used as a single contract ID
                // in every statement of the batch below.
                string ContractID = SqlEscape(dr["idList"].ToString());
                // One batch covers the contract and everything hanging off it. The contract, its
                // rooms, its files (matched by KeyID), its change records and its change rooms are
                // soft-deleted with LoginUserCode and GETDATE. Its settings, fee details, change
                // fee details and change settings are physically deleted.
                sql = " UPDATE Tb_Lease_Contract SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID in ('" + ContractID + "');" +
                      " UPDATE Tb_Lease_ContractRoom SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID ='" + ContractID + "';" +
                      " DELETE Tb_Lease_ContractSetting WHERE ContractID ='" + ContractID + "';" +
                      " DELETE Tb_Lease_ContractFeesDetail WHERE ContractID ='" + ContractID + "';" +
                      " UPDATE Tb_Lease_File SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND KeyID ='" + ContractID + "';" +
                      " UPDATE Tb_Lease_ContractChange SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID ='" + ContractID + "';" +
                      " DELETE Tb_Lease_ContractChangeFeesDetail WHERE ContractID ='" + ContractID + "';" +
                      " UPDATE Tb_Lease_ContractChangeRoom SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID ='" + ContractID + "';" +
                      " DELETE Tb_Lease_ContractChangeSetting WHERE ContractID ='" + ContractID + "';";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }

            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 租赁合同签约编号查重
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ValidateContractSign(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                // ContractSign must be unique across every live contract in the table, not only in
                // the current community. Leaving out the contract's own ID lets an edit keep its
                // current number.
                string ContractID = dr["ContractID"].ToString();
                string ContractSign = dr["ContractSign"].ToString();
                // Example: saving contract A with number N passes when A alone holds N, and fails
                // when another live contract B also holds N.
                string strSQL = "SELECT * FROM dbo.Tb_Lease_Contract WHERE ISNULL(IsDelete,0)=0 AND ID<>'" + SqlEscape(ContractID) + "' AND ContractSign='" + SqlEscape(ContractSign) + "' ";
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQL).Tables[0];
                if (objTable.Rows.Count > 0)
                {
                    // The duplicate number is echoed in the message, and result stays false.
                    result.msg = "租赁合同编号【" + ContractSign + "】已存在，请确认！";
                }
                else
                {
                    result.result = true;
                }
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 租赁合同房屋查重
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string ValidateLeaseContractRoom(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                string RoomData = dr["RoomData"].ToString();
                // RoomData is a JSON array whose elements need RoomID, LeaseBeginTime,
                // LeaseEndTime and RoomSign. An empty array skips the loop and leaves result false
                // with no message.
                DataTable dtData = JSONHelper.JsonToDataTable(RoomData);
                foreach (DataRow dataRow in dtData.Rows)
                {
                    // Only room rows of other live contracts that are '已审核' (audited) or '审核中'
                    // (under audit) count. The three ORs catch any overlap: new start inside an
                    // existing period, new end inside it, or existing start inside the new period.
                    // Example: existing 10–20, new 5–25: neither new bound is inside 10–20, but 10
                    // is inside 5–25, so it conflicts. New 21–25 matches none. The incoming dates
                    // are compared as text with the style-23 strings, so they must be yyyy-mm-dd.
                    string strSql = @"SELECT t.* FROM dbo.Tb_Lease_ContractRoom t 
                                                    LEFT JOIN dbo.Tb_Lease_Contract c ON t.ContractID = c.ID
                                                    WHERE ISNULL(t.IsDelete, 0) = 0
                                                          AND ISNULL(c.IsDelete, 0) = 0
                                                          AND ISNULL(c.AuditStatus, '') IN
                                                                ('已审核', '审核中')
                                                          AND t.RoomID = '"+ SqlEscape(dataRow["RoomID"] .ToString())+ @"'
                                                          AND t.ContractID <> '"+SqlEscape(ContractID)+@"'
                                                          AND('"+ SqlEscape(dataRow["LeaseBeginTime"].ToString()) + @"' BETWEEN CONVERT(VARCHAR(100),
                                                                                                t.LeaseBeginTime,
                                                                                                23)
                                                                                   AND CONVERT(VARCHAR(100),
                                                                                                t.LeaseEndTime,
                                                                                                23)
                                                               OR '" + SqlEscape(dataRow["LeaseEndTime"].ToString()) + @"' BETWEEN CONVERT(VARCHAR(100),
                                                                                                t.LeaseBeginTime,
                                                                                                23)
                                                                                   AND CONVERT(VARCHAR(100),
                                                                                                t.LeaseEndTime,
                                                                                                23)
                                                               OR CONVERT(VARCHAR(100), t.LeaseBeginTime, 23) BETWEEN '" + SqlEscape(dataRow["LeaseBeginTime"].ToString()) + @"' AND '" + SqlEscape(dataRow["LeaseEndTime"].ToString()) + @"')";
                    DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
                    if (objTable.Rows.Count > 0)
                    {
                        // The first conflicting room ends the loop, and its RoomSign is named in
                        // the message.
                        result.msg = "房屋【"+ dataRow["RoomSign"].ToString() + "】的租赁开始时间、结束时间和已存在的租赁合同存在冲突，请确认";
                        result.result = false;
                        break;
                    }
                    else
                    {
                        // Set to true for each clean room, so the final value is true only if
                        // every room passed.
                        result.result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// Runs the due-date procedure for one contract, then returns that contract's setting rows,
        /// ordered by RoomID, in data. The procedure's own result set is discarded.
        /// </summary>
        private string UpdateContractSettingDueDate(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {

                string ContractID = dr["ContractID"].ToString();
                SqlParameter[] param = new SqlParameter[] { new SqlParameter("@ContractID", SqlDbType.VarChar, 50) };
                param[0].Value = ContractID;
                // The procedure runs on PubConstant.PrivateConnectionString, and the SELECT below
                // runs on the LoginSQLConnStr connection. The read starts only after the procedure
                // call has returned.
                new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Lease_ContractSettingUpdateDueDate", param, "RetDataSet");
                string strSql = "SELECT ID,ContractID,ContID,CommID,CustID,CustName,RoomID,RoomName,RoomSign,BeginDate,EndDate,DueDate,CostID,CostName,CalcType,ContPeriod,ContPrice,ContNum,ContractDelinAmountStandard,ContractDelinBeginDay,ContractDelinBeginMonth FROM View_Tb_Lease_ContractSettingFilter WHERE ContractID='" + SqlEscape(ContractID) + "' ORDER BY RoomID";
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
                result.data = JSONHelper.FromDataTable(objTable);
                result.result = true;
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion

        #region 合同费用处理
        /// <summary>
        /// 租赁合同费用计算
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractFeesCalc(DataRow Row)
        {
            ExecResult result = new ExecResult();
            try
            {
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                string ContID = Row["ContID"].ToString();
                string ContractID = Row["ContractID"].ToString();
                // Guard: a live contract must exist with both the given ID and ContID. Otherwise
                // the message asks the user to save the contract first, and nothing is calculated.
                string strSQL = "SELECT * FROM View_Tb_Lease_ContractFilter t WHERE ISNULL(t.IsDelete,0)=0 AND ID='" + SqlEscape(ContractID) + "' AND ContID='" + SqlEscape(ContID) + "'";
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQL).Tables[0];
                if (objTable.Rows.Count < 1)
                {
                    result.msg = "没有有效租赁合同，请先保存租赁合同!";
                }
                else
                {
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ContractID", SqlDbType.VarChar, 50) };
                    parameters[0].Value = ContractID;
                    // The procedure's data set is ignored, and success is reported whenever the
                    // call does not throw. Any exception, including one from the guard query, is
                    // reported as '计算失败!' (calculation failed) instead of the generic message.
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Lease_Contract_Calc", parameters, "RetDataSet");
                    result.result = true;
                    result.msg = "租赁合同计算费用成功";
                }
            }
            catch (Exception err)
            {
                result.msg = "计算失败!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 租赁合同删除一条费用记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractDeleteOneFees(DataRow Row)
        {
            ExecResult result = new ExecResult();
            string sql = "";

            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();
                string ID = Row["ID"].ToString();
                // CommID goes through AppGlobal.StrToInt and is placed unquoted as a number, while
                // ContID and ID are quoted text. A fee row is removed only when all three match.
                sql = " DELETE Tb_Lease_ContractFeesDetail WHERE CommID=" + AppGlobal.StrToInt(CommID) + " AND ContID='" + SqlEscape(ContID) + "' AND ID ='" + SqlEscape(ID) + "'";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 删除租赁合同费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractDeleteFees(DataRow Row)
        {
            ExecResult result = new ExecResult();
            string sql = "";

            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();
                // Physically removes every fee detail row of this ContID within the community;
                // there is no soft delete for these rows.
                sql = " DELETE Tb_Lease_ContractFeesDetail WHERE CommID=" + AppGlobal.StrToInt(CommID) + " AND ContID ='" + SqlEscape(ContID) + "'";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 租赁合同费用列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractFeesList(DataRow Row)
        {
            try
            {
                string ContID = Row["ContID"].ToString();
                string CommID = Row["CommID"].ToString();
                // Fee rows are ordered by customer, cost, fee type and fee start date. They are
                // read below from the CHARGE Main connection that GetBurstConnection picks for the
                // row's CommID.
                string strSQL = "SELECT * FROM View_Tb_Lease_ContractFeesDetailFilter WHERE ISNULL(IsDelete,0)=0 AND ContID='" + SqlEscape(ContID) + "' AND CommID='" + SqlEscape(CommID) + "' Order By CustID,CostID,FeesType,FeesStateDate";
                string abc = bp.GetBurstConnection(Row["CommID"].ToString(), "CHARGE", "Main");
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(abc).Query(strSQL).Tables[0];
                // The list is not paged: the whole table goes through DataTableToEasyUiJson rather
                // than the paged ToEasyUiGrid.
                return JSONHelper.DataTableToEasyUiJson(objTable);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        #endregion

        /// <summary>
        /// 其他费用查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string OtherFeesSearch(DataRow Row)
        {
            try
            {
                string CommID = Row["CommID"].ToString();
                //费用信息
                string param = " AND CommID ='" + SqlEscape(CommID) + "' AND IsCharge = 0 ";
                if (Row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(Row["CustID"].ToString()))
                {
                    param += " AND CustID= '" + SqlEscape(Row["CustID"].ToString()) + "' ";
                }
                else
                {
                    // Without a CustID, the condition 1=0 yields an empty page instead of every
                    // customer's fees.
                    param += " AND 1=0 "; ;
                }
                if (Row.Table.Columns.Contains("ContID") && !string.IsNullOrEmpty(Row["ContID"].ToString()))
                {
                    // LeaseContID is compared through ISNULL, so fees with no lease contract stay
                    // in the list; only fees of the given ContID drop out.
                    param += " AND ISNULL(LeaseContID,'') <> '" + SqlEscape(Row["ContID"].ToString()) + "' ";
                }
                string nBurstConn = bp.GetBurstConnection(CommID, "CHARGE", "Main");

                // Pages over view_HSPR_Fees_SearchFilter on the CHARGE Main connection, keyed on
                // FeesID and sorted by CustID,RoomID,CostID with flag 0.
                DataSet objSet = Libraries.BaseGetData.GetList(nBurstConn, out PageCount, out Counts, param.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "CustID,RoomID,CostID", 0, "view_HSPR_Fees_SearchFilter", "FeesID");
                return JSONHelper.ToEasyUiGrid(objSet);
            }
            catch (Exception ex)
            {
                // Unlike most handlers, an exception returns only its Message as a bare string,
                // not an ExecResult JSON object.
                return ex.Message.ToString();
            }


        }

        #region 租赁合同变更
        /// <summary>
        /// 获取租赁合同变更
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseContractChangeList(DataRow dr)
        {
            try
            {
                string param = " AND ISNULL(IsDelete,0)=0";
                // CommID and ContractID are equality filters from the row; the page is sorted like
                // the contract lists, by CommID,AddTime with flag 1.
                param += Help.QuerySplitSql(dr, new string[,] { { "CommID", "=" }, { "ContractID", "=" } });
                DataSet ds = Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_Lease_ContractChangeFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 删除租赁合同变更
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string DeleteContractChange(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = "";
            try
            {
                // idList carries one change ID here, and its quotes are doubled as a whole.
                string ID = dr["idList"].ToString();
                string ContractID = dr["ContractID"].ToString();
                // Only the change record is matched by its ID. The change fee details, change
                // rooms and change settings are matched by ContractID, so they are cleared for
                // every change of that contract. Records are soft-deleted and detail and setting
                // rows physically deleted, all in one batch.
                sql = " UPDATE Tb_Lease_ContractChange SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID ='" + SqlEscape(ID) + "';" +
                      " DELETE Tb_Lease_ContractChangeFeesDetail WHERE ContractID ='" + SqlEscape(ContractID) + "';" +
                      " UPDATE Tb_Lease_ContractChangeRoom SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID ='" + SqlEscape(ContractID) + "';" +
                      " DELETE Tb_Lease_ContractChangeSetting WHERE ContractID ='" + SqlEscape(ContractID) + "';";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 租赁合同变更校验
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string LeaseContractChangeValidate(DataRow dr)
        {
            try
            {
                string ContractID = dr["ContractID"].ToString();
                // Looks for a live change of this contract whose audit status is neither '已审核'
                // (audited) nor '审核不通过' (audit failed). A NULL status becomes '' and so counts as
                // an open change.
                string strSQL = "SELECT * FROM Tb_Lease_ContractChange WHERE ISNULL(IsDelete,0)=0 AND ContractID='" + SqlEscape(ContractID) + "' AND ISNULL(AuditStatus,'') not in('已审核','审核不通过') ";
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQL).Tables[0];
                if (objTable.Rows.Count > 0)
                {
                    // Returns the bare string 'false' when an open change exists and 'true'
                    // otherwise, not ExecResult JSON. The catch below also returns 'false', which
                    // looks the same as an open change existing.
                    return "false";
                }
                else
                {
                    return "true";
                }
            }
            catch
            {
                return "false";
            }
        }
        /// <summary>
        /// 租赁合同变更修复客户编码
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string LeaseContractChangeUpdateCustID(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                string NewCustID = dr["NewCustID"].ToString();
                string OldCustID = dr["OldCustID"].ToString();
                // All three values go as VarChar(50) parameters. The first table the procedure
                // returns is serialized into data, so the procedure must return a result set, or
                // Tables[0] throws and the catch reports it.
                SqlParameter[] param = new SqlParameter[] { new SqlParameter("@ContractID", SqlDbType.VarChar, 50), new SqlParameter("@NewCustID", SqlDbType.VarChar, 50), new SqlParameter("@OldCustID", SqlDbType.VarChar, 50) };
                param[0].Value = ContractID;
                param[1].Value = NewCustID;
                param[2].Value = OldCustID;
                DataTable dtData = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Lease_ContractChangeUpdateCustID", param, "RetDataSet").Tables[0];
                result.data = JSONHelper.FromDataTable(dtData);
                result.result = true;
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion

        #region 租赁合同变变更之滞纳合同费用维护
        /// <summary>
        /// 租赁合同变变更之滞纳合同费用维护费用列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractChangeFeesList(DataRow Row)
        {
            try
            {
                string ContID = Row["ContID"].ToString();
                string CommID = Row["CommID"].ToString();
                string AuditStatus = Row["AuditStatus"].ToString();
                string strSQL = "SELECT * FROM View_Tb_Lease_ContractFeesDetailFilter WHERE ISNULL(IsDelete,0)=0 AND ContID='" + SqlEscape(ContID) + "' AND CommID='" + SqlEscape(CommID) + "' ";
                // Fee rows of the contract come from the CHARGE Main connection of the row's
                // CommID; the extra condition depends on the change's AuditStatus.
                if (AuditStatus != "已审核")
                {
                    // For a change not yet '已审核' (audited), rows of FeesType '已审核费用' (audited fee)
                    // stay only if Tb_Lease_ContractChangeFeesDetail in PMS_Base has a row with
                    // the same ContID and a FeesID whose text equals the row's ID. The CASE
                    // returns 1 for every other fee type, so those rows always pass.
                    strSQL += "  AND (CASE WHEN FeesType = '已审核费用' THEN (SELECT count(*) FROM PMS_Base.dbo.Tb_Lease_ContractChangeFeesDetail t WHERE t.ContID =View_Tb_Lease_ContractFeesDetailFilter.ContID AND CONVERT(varchar(100),t.FeesID) =View_Tb_Lease_ContractFeesDetailFilter.ID) ELSE 1 END) > 0 ";
                }
                strSQL += " Order By CustID, CostID, FeesType, FeesStateDate";
                string abc = bp.GetBurstConnection(CommID, "CHARGE", "Main");
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(abc).Query(strSQL).Tables[0];
                return JSONHelper.DataTableToEasyUiJson(objTable);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 租赁合同变更计算费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractChangeFeesCalc(DataRow Row)
        {
            ExecResult result = new ExecResult();
            try
            {
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                string ContID = Row["ContID"].ToString();
                string ContractID = Row["ContractID"].ToString();
                // ID names the change record; it goes to the procedure with ContractID and ContID
                // after the same live-contract guard used by LeaseContractFeesCalc.
                string ID = Row["ID"].ToString();
                string strSQL = "SELECT * FROM View_Tb_Lease_ContractFilter t WHERE ISNULL(t.IsDelete,0)=0 AND ID='" + SqlEscape(ContractID) + "' AND ContID='" + SqlEscape(ContID) + "'";
                DataTable objTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQL).Tables[0];
                if (objTable.Rows.Count < 1)
                {
                    result.msg = "没有有效租赁合同，请先保存租赁合同!";
                }
                else
                {
                    // ContID is a string placed in a BigInt parameter, so it must convert to a
                    // 64-bit integer when the procedure runs. Otherwise the call throws and the
                    // catch reports '计算失败!'.
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ID", SqlDbType.VarChar, 50), new SqlParameter("@ContractID", SqlDbType.VarChar, 50), new SqlParameter("@ContID", SqlDbType.BigInt) };
                    parameters[0].Value = ID;
                    parameters[1].Value = ContractID;
                    parameters[2].Value = ContID;
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Lease_ContractChange_Calc", parameters, "RetDataSet");
                    result.result = true;
                    result.msg = "租赁合同变更计算费用成功";
                }
            }
            catch (Exception err)
            {
                result.msg = "计算失败!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 租赁合同变更删除一条费用记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractChangeDeleteOneFees(DataRow Row)
        {
            ExecResult result = new ExecResult();
            string sql = "";

            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();
                string ID = Row["ID"].ToString();
                // Two DELETE statements in one batch remove the fee row from
                // Tb_Lease_ContractFeesDetail and its partner in
                // Tb_Lease_ContractChangeFeesDetail. The partner's FeesID is converted to text to
                // compare with the ID string, and that second statement is not filtered by CommID.
                sql = " DELETE Tb_Lease_ContractFeesDetail WHERE CommID=" + AppGlobal.StrToInt(CommID) + " AND ContID='" + SqlEscape(ContID) + "' AND ID ='" + SqlEscape(ID) + "' DELETE Tb_Lease_ContractChangeFeesDetail WHERE ContID='" + SqlEscape(ContID) + "' AND CONVERT(varchar(100),FeesID) ='" + SqlEscape(ID) + "'";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 租赁合同变更删除费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractChangeDeleteFees(DataRow Row)
        {
            ExecResult result = new ExecResult();
            string sql = "";

            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();
                string IdList = Row["IdList"].ToString();
                // IdList is a comma-separated list that funSplitTabel splits into ColName rows
                // inside SQL. Example: 'a,b' deletes fee IDs a and b from both tables. Both
                // statements use the same list, so both tables lose the same fee IDs.
                sql = " DELETE Tb_Lease_ContractFeesDetail WHERE CommID=" + AppGlobal.StrToInt(CommID) + " AND ContID='" + SqlEscape(ContID) + "' AND ID IN (SELECT ColName FROM dbo.funSplitTabel('" + SqlEscape(IdList) + "', ',')) DELETE Tb_Lease_ContractChangeFeesDetail WHERE ContID='" + SqlEscape(ContID) + "' AND CONVERT(varchar(100),FeesID) IN (SELECT ColName FROM dbo.funSplitTabel('" + SqlEscape(IdList) + "', ','))";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                result.msg = "程序异常!";
                result.data = e.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 提取租赁合同变更起结算日之后的房屋及费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractSplitAfterFees(DataRow Row)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = Row["ContractID"].ToString();
                string ContID = Row["ContID"].ToString();
                string CommID = Row["CommID"].ToString();
                // ContractID, ContID (converted to BigInt when the procedure runs) and the acting
                // bp.LoginUserCode are passed to the split procedure.
                SqlParameter[] param = new SqlParameter[] { new SqlParameter("@ContractID", SqlDbType.VarChar, 50), new SqlParameter("@ContID", SqlDbType.BigInt), new SqlParameter("@UserCode", SqlDbType.VarChar, 50) };
                param[0].Value = ContractID;
                param[1].Value = ContID;
                param[2].Value = bp.LoginUserCode;
                // This procedure runs on the CHARGE Main connection of the row's CommID, whereas
                // LeaseContractDeleteAfterFees runs its procedure on
                // PubConstant.PrivateConnectionString.
                string nBurstConn = bp.GetBurstConnection(CommID, "CHARGE", "Main");
                new DbHelperSQLP(nBurstConn).RunProcedure("Proc_Tb_Lease_Contract_FeesSplit", param, "RetDataSet");
                // Success means only that no exception occurred; the procedure's returned data is
                // not looked at.
                result.result = true;
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 删除租赁合同变更起结算日之后的费用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LeaseContractDeleteAfterFees(DataRow Row)
        {
            ExecResult result = new ExecResult();
            try
            {
                string ContractID = Row["ContractID"].ToString();
                string ContID = Row["ContID"].ToString();
                // Takes the same three parameters as LeaseContractSplitAfterFees, but no CommID is
                // read from the row because the connection is fixed.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ContractID", SqlDbType.VarChar, 50), new SqlParameter("@ContID", SqlDbType.BigInt), new SqlParameter("@UserCode", SqlDbType.VarChar, 50) };
                parameters[0].Value = ContractID;
                parameters[1].Value = ContID;
                parameters[2].Value = bp.LoginUserCode;
                new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Lease_Contract_FeesDel", parameters, "RetDataSet");
                result.result = true;
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion

        #region 租赁房屋入住退租办理
        /// <summary>
        /// 查询租赁房屋列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseRoomList(DataRow dr)
        {
            try
            {
                // Scoped to bp.LoginCommID and to room rows that are not soft-deleted; the like
                // filters and date bounds below narrow it further.
                string param = " AND ISNULL(IsDelete,0)=0 AND CommID='"+bp.LoginCommID+"'";
                param += Help.QuerySplitSql(dr, new string[,] { { "TenantryCustName", "like" }, { "RoomSign", "like" }, { "RoomName", "like" }, { "ContractSign", "like" }, { "CheckInUserName", "like" }, { "RentOutUserName", "like" } });
                // Each bound works like the contract list's: applied only when present and
                // non-empty, and compared as yyyy-mm-dd text, so an End bound takes in the whole
                // day.
                if (dr.Table.Columns.Contains("LeaseBeginTimeBegin") && !string.IsNullOrEmpty(dr["LeaseBeginTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),LeaseBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["LeaseBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("LeaseBeginTimeEnd") && !string.IsNullOrEmpty(dr["LeaseBeginTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),LeaseBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["LeaseBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("LeaseEndTimeBegin") && !string.IsNullOrEmpty(dr["LeaseEndTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),LeaseEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["LeaseEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("LeaseEndTimeEnd") && !string.IsNullOrEmpty(dr["LeaseEndTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),LeaseEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["LeaseEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentFreeEndTimeBegin") && !string.IsNullOrEmpty(dr["RentFreeEndTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),RentFreeEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentFreeEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentFreeEndTimeEnd") && !string.IsNullOrEmpty(dr["RentFreeEndTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),RentFreeEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentFreeEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PostPoneBeginTimeBegin") && !string.IsNullOrEmpty(dr["PostPoneBeginTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),PostPoneBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PostPoneBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PostPoneBeginTimeEnd") && !string.IsNullOrEmpty(dr["PostPoneBeginTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),PostPoneBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PostPoneBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("CheckInTimeBegin") && !string.IsNullOrEmpty(dr["CheckInTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),CheckInTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["CheckInTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("CheckInTimeEnd") && !string.IsNullOrEmpty(dr["CheckInTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),CheckInTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["CheckInTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentOutTimeBegin") && !string.IsNullOrEmpty(dr["RentOutTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),RentOutTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentOutTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentOutTimeEnd") && !string.IsNullOrEmpty(dr["RentOutTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),RentOutTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentOutTimeEnd"].ToString())) + "'";
                }
                // State must exist as a column; its value picks both the status filter and the
                // sort order passed to GetList.
                string State = dr["State"].ToString();
                string Order = "";
                int CheckOut = 0;
                switch (State)
                {
                    // DRZ: rooms with neither a check-in time nor a rent-out time recorded, oldest
                    // lease start first.
                    case "DRZ":
                        Order = " LeaseBeginTime";
                        param += " AND ISNULL(CheckInTime,'')='' AND ISNULL(RentOutTime,'')=''";
                        break;
                    case "YRZ":
                        Order = " TenantryCustID ASC,RoomID";
                        // YRZ: checked in, not rented out, and the lease still runs past the
                        // current server time.
                        param += " AND ISNULL(CheckInTime,'')<> '' AND ISNULL(RentOutTime,'')='' AND LeaseEndTime>GETDATE() ";
                        break;
                    case "DTZ":
                        Order = " LeaseEndTime";
                        // DTZ: checked in and not rented out, but LeaseEndTime is at or before
                        // GETDATE. Because the split is evaluated at query time, a room moves from
                        // YRZ to DTZ once its lease end passes.
                        param += " AND ISNULL(CheckInTime,'')<> '' AND ISNULL(RentOutTime,'')='' AND LeaseEndTime<=GETDATE() ";
                        break;
                    case "YTZ":
                        Order = " RentOutTime";
                        // YTZ: both times recorded, sorted by RentOutTime. This is the only state
                        // that passes flag 1 to GetList.
                        CheckOut = 1;
                        param += " AND ISNULL(CheckInTime,'')<> '' AND ISNULL(RentOutTime,'')<>'' ";
                        break;
                }
                // Rows come from the CHARGE Main connection of bp.LoginCommID. Any other State
                // leaves Order empty, adds no status filter and passes flag 0.
                DataSet ds = Libraries.BaseGetData.GetList(bp.GetBurstConnection(bp.LoginCommID, "CHARGE", "Main"), out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), Order, CheckOut, "View_Tb_Lease_RoomHandleFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 租赁入住办理
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string LeaseRoomCheckIn(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                // LeaseRoomIDList is handed to the procedure as one string; splitting it is left
                // to the procedure.
                string LeaseRoomIDList = dr["LeaseRoomIDList"].ToString();
                string CheckInTime = dr["CheckInTime"].ToString();
                // @LeaseRoomIDList is declared without a size. @ErrorMessage is a 500-character
                // output parameter whose text, when non-empty, becomes the failure message.
                SqlParameter[] param = new SqlParameter[] { new SqlParameter("@LeaseRoomIDList", SqlDbType.VarChar), new SqlParameter("@CheckInTime", SqlDbType.DateTime), new SqlParameter("@UserCode", SqlDbType.VarChar, 50), new SqlParameter("@ErrorMessage", SqlDbType.VarChar, 500, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null) };
                param[0].Value = LeaseRoomIDList;
                // CheckInTime is a string placed in a DateTime parameter, so it must convert to a
                // date when the procedure runs, or the call throws and the catch reports it.
                param[1].Value = CheckInTime;
                param[2].Value = bp.LoginUserCode;
                new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Lease_RoomCheckIn_FirstValidate", param, "RetDataSet");
                // A NULL output comes back as DBNull, whose ToString is empty, so it is treated as
                // success just like an empty message.
                string Mess = param[3].Value.ToString();
                if (Mess != "")
                {
                    result.msg = Mess;
                }
                else
                {
                    result.result = true;
                }
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 租赁退租办理
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string LeaseRoomRentOut(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string LeaseRoomIDList = dr["LeaseRoomIDList"].ToString();
                string RentOutTime = dr["RentOutTime"].ToString();
                string RentOutReason = dr["RentOutReason"].ToString();
                // Same pattern as LeaseRoomCheckIn, plus a RentOutReason of up to 3999 characters.
                // The reason takes index 3, so the output message is read from param[4].
                SqlParameter[] param = new SqlParameter[] { new SqlParameter("@LeaseRoomIDList", SqlDbType.VarChar), new SqlParameter("@RentOutTime", SqlDbType.DateTime), new SqlParameter("@UserCode", SqlDbType.VarChar, 50), new SqlParameter("@RentOutReason", SqlDbType.VarChar, 3999), new SqlParameter("@ErrorMessage", SqlDbType.VarChar, 500, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null) };
                param[0].Value = LeaseRoomIDList;
                param[1].Value = RentOutTime;
                param[2].Value = bp.LoginUserCode;
                param[3].Value = RentOutReason;
                new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Lease_RoomRentOut_FirstValidate", param, "RetDataSet");
                string Mess = param[4].Value.ToString();
                if (Mess != "")
                {
                    result.msg = Mess;
                }
                else
                {
                    result.result = true;
                }
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        #endregion

        #region 数据查询
        /// <summary>
        /// 查询租赁合同列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseContractSearchList(DataRow dr)
        {
            try
            {
                string param = " AND ISNULL(IsDelete,0)=0 ";
                // Unlike GetLeaseContractList, no login community is forced; the community scope
                // comes from the branch below.
                param += Help.QuerySplitSql(dr, new string[,] { { "TenantryCustName", "like" }, { "LeaseRoomSigns", "like" }, { "ContractSign", "like" }, { "ContractName", "like" }, { "IsRentOut", "like" } });
                if (dr.Table.Columns.Contains("ContractCommID") && !string.IsNullOrEmpty(dr["ContractCommID"].ToString()))
                {
                    // An explicit ContractCommID list, split on commas by funSplitTabel, picks the
                    // communities. Example: '3,7' keeps contracts of communities 3 and 7.
                    param += " And CommID in ( SELECT ColName FROM  dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["ContractCommID"].ToString()) + "', ',') )";
                }
                else
                {
                    // Without a list, any login organ code other than '01' limits results to live
                    // communities whose OrganCode starts with it (example: 0102 matches 0102 and
                    // 010203). With '01', no community filter is added.
                    if (bp.LoginOrganCode != "01")
                    {
                        param += " And CommID IN (SELECT CommID FROM dbo.Tb_HSPR_Community WHERE OrganCode like '" + Bp.LoginOrganCode + "%' AND ISNULL(IsDelete,0)=0) ";
                    }
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
                {
                    param += " AND ISNULL(DutyDepCode,'')='" + SqlEscape(dr["DutyDepCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
                {
                    param += " AND ISNULL(DutyUserCode,'')='" + SqlEscape(dr["DutyUserCode"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
                {
                    param += " AND ISNULL(ContractChangeType,'')='" + SqlEscape(dr["ContractChangeType"].ToString()) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("AuditStatus") && !string.IsNullOrEmpty(dr["AuditStatus"].ToString()))
                {
                    param += " AND ISNULL(AuditStatus,'')='" + SqlEscape(dr["AuditStatus"].ToString()) + "'";
                }
                // Same paging, sort and view as GetLeaseContractList, on the LoginSQLConnStr
                // connection.
                DataSet ds = Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CommID,AddTime", 1, "View_Tb_Lease_ContractFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 查询租赁房屋列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseRoomSearchList(DataRow dr)
        {
            try
            {
                string param = " AND ISNULL(IsDelete,0)=0  ";
                // Only the soft-delete filter and the like filters are fixed; the community filter
                // applies only when RoomCommID is given.
                param += Help.QuerySplitSql(dr, new string[,] { { "TenantryCustName", "like" }, { "RoomSign", "like" }, { "RoomName", "like" }, { "ContractSign", "like" }, { "CheckInUserName", "like" }, { "RentOutUserName", "like" } });
                if (dr.Table.Columns.Contains("RoomCommID") && !string.IsNullOrEmpty(dr["RoomCommID"].ToString()))
                {
                    param += " And CommID in ( SELECT ColName  FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["RoomCommID"].ToString()) + "', ',') )";
                }
                if (dr.Table.Columns.Contains("LeaseBeginTimeBegin") && !string.IsNullOrEmpty(dr["LeaseBeginTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),LeaseBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["LeaseBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("LeaseBeginTimeEnd") && !string.IsNullOrEmpty(dr["LeaseBeginTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),LeaseBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["LeaseBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("LeaseEndTimeBegin") && !string.IsNullOrEmpty(dr["LeaseEndTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),LeaseEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["LeaseEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("LeaseEndTimeEnd") && !string.IsNullOrEmpty(dr["LeaseEndTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),LeaseEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["LeaseEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentFreeEndTimeBegin") && !string.IsNullOrEmpty(dr["RentFreeEndTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),RentFreeEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentFreeEndTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentFreeEndTimeEnd") && !string.IsNullOrEmpty(dr["RentFreeEndTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),RentFreeEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentFreeEndTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PostPoneBeginTimeBegin") && !string.IsNullOrEmpty(dr["PostPoneBeginTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),PostPoneBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PostPoneBeginTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("PostPoneBeginTimeEnd") && !string.IsNullOrEmpty(dr["PostPoneBeginTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),PostPoneBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["PostPoneBeginTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("CheckInTimeBegin") && !string.IsNullOrEmpty(dr["CheckInTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),CheckInTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["CheckInTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("CheckInTimeEnd") && !string.IsNullOrEmpty(dr["CheckInTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),CheckInTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["CheckInTimeEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentOutTimeBegin") && !string.IsNullOrEmpty(dr["RentOutTimeBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),RentOutTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentOutTimeBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("RentOutTimeEnd") && !string.IsNullOrEmpty(dr["RentOutTimeEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),RentOutTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["RentOutTimeEnd"].ToString())) + "'";
                }
                // IsCheckIn '是' (yes) keeps rooms with a check-in time; any other non-empty value
                // keeps rooms without one.
                if (dr.Table.Columns.Contains("IsCheckIn") && !string.IsNullOrEmpty(dr["IsCheckIn"].ToString()))
                {
                    if (dr["IsCheckIn"].ToString() == "是")
                    {
                        param += " AND ISNULL(CheckInTime,'')<> '' ";
                    }
                    else
                    {
                        param += " AND ISNULL(CheckInTime,'')= ''";
                    }
                }
                // IsRentOut follows the same rule on RentOutTime: '是' means a time is recorded,
                // any other non-empty value means none is.
                if (dr.Table.Columns.Contains("IsRentOut") && !string.IsNullOrEmpty(dr["IsRentOut"].ToString()))
                {
                    if (dr["IsRentOut"].ToString() == "是")
                    {
                        param += " AND ISNULL(RentOutTime,'')<> '' ";
                    }
                    else
                    {
                        param += " AND ISNULL(RentOutTime,'')= ''";
                    }
                }
                string nBurstConn = "";
                // RoomCommID is read by column name, so it must exist in the row. The Read
                // connection is chosen from its value, and an empty connection falls through to
                // the empty grid below.
                nBurstConn = bp.GetBurstConnection(dr["RoomCommID"].ToString(), "CHARGE", "Read");
                if (!string.IsNullOrEmpty(nBurstConn))
                {
                    // Rows come ordered by tenant, room and lease start with flag 1, keyed on ID.
                    DataSet ds = Libraries.BaseGetData.GetList(nBurstConn, out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "TenantryCustID,RoomID,LeaseBeginTime", 1, "View_Tb_Lease_RoomHandleFilter", "ID");
                    return JSONHelper.ToEasyUiGrid(ds);
                }
                else
                {
                    // Empty grid literal: total 0 and no rows.
                    return "{\"total\":0,\"rows\":[]}";
                }
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        /// <summary>
        /// 获取租赁动态数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseDynamicData(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                //比较年份
                string StaticYear = dr["StaticYear"].ToString();
                string StaticDay = dr["StaticDay"].ToString();
                // StaticYear and StaticDay are strings placed in Int parameters, so they must
                // convert to integers when the procedure runs. The community and organ come from
                // bp.
                SqlParameter[] param = new SqlParameter[] { new SqlParameter("@CommID", SqlDbType.VarChar, 50), new SqlParameter("@OrganCode", SqlDbType.VarChar, 50), new SqlParameter("@StaticYear", SqlDbType.Int), new SqlParameter("@StaticDay", SqlDbType.Int) };
                param[0].Value = bp.LoginCommID;
                param[1].Value = bp.LoginOrganCode;
                param[2].Value = StaticYear;
                param[3].Value = StaticDay;
                string nBurstConn = bp.GetBurstConnection(bp.LoginCommID, "CHARGE", "Main");
                // An empty connection returns at once with the message '程序不允许多项目统计!' (the program
                // does not allow multi-project statistics), and result stays false.
                if (nBurstConn == "")
                {
                    result.msg = "程序不允许多项目统计!";
                    return JsonConvert.SerializeObject(result);
                }
                DataSet ds = new DbHelperSQLP(nBurstConn).RunProcedure("Proc_Tb_Lease_RoomSearchDynamicData", param, "RetDataSet");
                // At least two tables must come back. Otherwise result stays false with no message
                // and no data.
                if (ds.Tables.Count > 1)
                {
                    // PieData is the Rate of the first table's first row; an empty first table
                    // makes this throw, and the catch reports it.
                    string PieData = ds.Tables[0].Rows[0]["Rate"].ToString();
                    //遍历折叠线所需数据
                    string LineData = "";
                    string LineLegend = "";
                    foreach (DataRow drow in ds.Tables[1].Rows)
                    {
                        string Line = "{";
                        Line += "\"name\":\"" + drow["StaticYear"].ToString() + "\",";
                        // Each year row becomes one line series with twelve points, Rate1Y through
                        // Rate12Y in order, and an empty value becomes JSON null. Example: Rate1Y
                        // '0.8' and Rate2Y empty give [0.8,null,...].
                        Line += "\"data\":[" + (drow["Rate1Y"].ToString() == "" ? "null" : drow["Rate1Y"].ToString()) + "," + (drow["Rate2Y"].ToString() == "" ? "null" : drow["Rate2Y"].ToString()) + "," + (drow["Rate3Y"].ToString() == "" ? "null" : drow["Rate3Y"].ToString()) + "," + (drow["Rate4Y"].ToString() == "" ? "null" : drow["Rate4Y"].ToString()) + "," + (drow["Rate5Y"].ToString() == "" ? "null" : drow["Rate5Y"].ToString()) + "," + (drow["Rate6Y"].ToString() == "" ? "null" : drow["Rate6Y"].ToString()) + "," + (drow["Rate7Y"].ToString() == "" ? "null" : drow["Rate7Y"].ToString()) + "," + (drow["Rate8Y"].ToString() == "" ? "null" : drow["Rate8Y"].ToString()) + "," + (drow["Rate9Y"].ToString() == "" ? "null" : drow["Rate9Y"].ToString()) + "," + (drow["Rate10Y"].ToString() == "" ? "null" : drow["Rate10Y"].ToString()) + "," + (drow["Rate11Y"].ToString() == "" ? "null" : drow["Rate11Y"].ToString()) + "," + (drow["Rate12Y"].ToString() == "" ? "null" : drow["Rate12Y"].ToString()) + "],";
                        Line += "\"type\":\"line\",";
                        Line += "\"smooth\":true";
                        Line += "},";
                        LineData += Line;
                        LineLegend += "{\"name\":\"" + drow["StaticYear"].ToString() + "\",\"icon\": \"roundRect\"},";
                    }
                    // Every series and legend entry ends with a comma, and the last one is cut so
                    // the arrays are valid JSON. With no year rows, both stay empty.
                    if (LineData.Length > 0)
                    {
                        LineData = LineData.Substring(0, LineData.Length - 1);
                    }
                    if (LineLegend.Length > 0)
                    {
                        LineLegend = LineLegend.Substring(0, LineLegend.Length - 1);
                    }
                    // data holds this JSON as text, so the serialized ExecResult carries it as an
                    // escaped string that the client must parse again. PieData sits inside it
                    // quoted, as a string.
                    result.data = "{\"PieData\":\"" + PieData + "\",\"LineLegend\":[" + LineLegend + "],\"LineData\":[" + LineData + "]}";
                    result.result = true;
                }
            }
            catch (Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
        /// <summary>
        /// 查询租赁房屋租金情况列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseFeesSearchList(DataRow dr)
        {
            try
            {
                string param = " ";
                // No soft-delete filter is added, unlike the other searches; the like filters
                // cover customer name, room sign, room name and contract number.
                param += Help.QuerySplitSql(dr, new string[,] { { "CustName", "like" }, { "RoomSign", "like" }, { "RoomName", "like" }, { "ContractSign", "like" } });
                if (dr.Table.Columns.Contains("FeesCommID") && !string.IsNullOrEmpty(dr["FeesCommID"].ToString()))
                {
                    // FeesCommID, split on commas by funSplitTabel, picks the communities, as
                    // ContractCommID does for contracts.
                    param += " And CommID in ( SELECT ColName  FROM dbo.funSplitTabel ('" + AppGlobal.ChkStr(dr["FeesCommID"].ToString()) + "', ',') )";
                }
                if (dr.Table.Columns.Contains("FeesDueDateBegin") && !string.IsNullOrEmpty(dr["FeesDueDateBegin"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),FeesDueDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["FeesDueDateBegin"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("FeesDueDateEnd") && !string.IsNullOrEmpty(dr["FeesDueDateEnd"].ToString()))
                {
                    param += " And CONVERT(VARCHAR(100),FeesDueDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["FeesDueDateEnd"].ToString())) + "'";
                }
                if (dr.Table.Columns.Contains("WarningDays") && !string.IsNullOrEmpty(dr["WarningDays"].ToString()))
                {
                    // WarningDays N keeps rows whose WarningDays is between 1 and N inclusive.
                    // Example: 7 keeps 1 through 7, and never 0 or negative values.
                    param += " AND WarningDays between 1 AND " + AppGlobal.StrToInt(dr["WarningDays"].ToString());
                }
                if (dr.Table.Columns.Contains("IsDebts") && !string.IsNullOrEmpty(dr["IsDebts"].ToString()))
                {
                    // '是' (yes) keeps rows with a positive DebtsAmount; any other non-empty value
                    // keeps rows whose DebtsAmount is NULL or 0.
                    if (dr["IsDebts"].ToString() == "是")
                    {
                        param += " AND DebtsAmount > 0 ";
                    }
                    else
                    {
                        param += " AND isnull(DebtsAmount,0) = 0 ";
                    }
                }
                string nBurstConn = "";
                // FeesCommID picks the Read connection and must exist in the row. An empty
                // connection returns the empty grid literal below.
                nBurstConn = bp.GetBurstConnection(dr["FeesCommID"].ToString(), "CHARGE", "Read");
                if (!string.IsNullOrEmpty(nBurstConn))
                {
                    DataSet ds = Libraries.BaseGetData.GetList(nBurstConn, out PageCount, out Counts, param, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "CustID,RoomID,CostID,FeesStateDate", 1, "View_Tb_Lease_RoomSearchFeesFilter", "FeesID");
                    return JSONHelper.ToEasyUiGrid(ds);
                }
                else
                {
                    return "{\"total\":0,\"rows\":[]}";
                }
            }
            catch (Exception ex)
            {
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        #endregion

        #region 租赁审核
        /// <summary>
        /// 获取租赁合同审核流程
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetLeaseContractWorkFlow(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                string param = "";
                //租赁合同
                if (dr.Table.Columns.Contains("ContractType"))
                {
                    // The ContractType value must occur somewhere inside ContractTypeCode
                    // (CHARINDEX greater than 0), so one stored code string can cover several
                    // contract types.
                    param += " AND CHARINDEX('"+ SqlEscape(dr["ContractType"].ToString()) + "',ContractTypeCode )>0 ";
                }
                if (dr.Table.Columns.Contains("ContractChangeType"))
                {
                    // ContractChangeType is matched as a substring with LIKE '%...%'. ISNULL turns
                    // a NULL ChangeType into '', and an empty request value matches every row.
                    param += " AND ISNULL(ChangeType,'') like '%" + SqlEscape(dr["ContractChangeType"].ToString()) + "%' ";
                }
                // Grouping by WorkFlowId makes each workflow appear once, however many audit rows
                // point at it.
                string strSQL = "SELECT WorkFlowId FROM Tb_Lease_AuditLeaseContract WHERE 1=1 " + param + " group by WorkFlowId";
                DataTable objwork = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSQL).Tables[0];
                string WorkFlowId = "";
                foreach (DataRow drow in objwork.Rows)
                {
                    // IDs are joined with a trailing comma each, and the last comma is trimmed
                    // below. Example: workflows 5 and 9 give '5,9'.
                    WorkFlowId += drow["WorkFlowId"]?.ToString() + ",";
                }
                if (WorkFlowId.Length > 0)
                {
                    result.data = WorkFlowId.TrimEnd(',');
                    result.result = true;
                }
                else
                {
                    // No matching workflow leaves result false, with a message asking for the
                    // audit workflow to be set up.
                    result.msg = "请设置对应审核流程";
                }
                return JsonConvert.SerializeObject(result);
            }
            catch(Exception err)
            {
                result.msg = "程序异常!";
                result.data = err.ToString();
                return JsonConvert.SerializeObject(result);
            }
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value fits inside a quoted T-SQL literal; null
            // becomes the empty string. Example: a'b becomes a''b.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
