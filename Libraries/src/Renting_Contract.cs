/*
 * Serves the renting-contract pages. Each public method takes a DataRow of request fields, reads
 * or changes contract data in SQL Server, and answers with JSON text: either an ExecResult
 * (result, msg, data) or a data table's JSON. Values spliced into SQL text first pass through
 * SqlSafe, while the stored procedures get SqlParameter arrays. Listing goes through
 * GetListSqlWhere, which turns search fields into a WHERE clause limited to the logged-in project.
 * ContractFeesCalc will not run its procedure until the contract row is saved. Most methods catch
 * failures and return a fixed message, with the exception text in data.
 */
using System;
using System.Linq;
using System.Data;
using Model.SystemBase;
using ELBELIA.Model.Renting;
using Common.SystemBase;
using Libraries.SystemBase;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// 合同管理
    /// </summary>
    public class Renting_Contract : BaseClass
    {
        /// <summary>
        /// Sets the table, view and key column that the inherited members work against;
        /// GetListSqlWhere also passes TableView on as the export view.
        /// </summary>
        public Renting_Contract()
        {
            TableName = "Tb_Renting_Contract";
            TableView = "View_Tb_Renting_ContractFilter";
            Key = "ID";
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(object value)
        {
            // Doubles each single quote so the text can sit inside a '...' SQL literal: it's
            // becomes it''s. Convert.ToString turns both null and DBNull into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            // Builds the WHERE text from the search fields and hands it, with the row's SortField
            // and SortOrder, to the inherited GetList with an empty view argument. There is no try
            // here, so a row missing SortField or SortOrder throws to the caller.
            ExportModel Export = GetListSqlWhere(dr);
            return GetList(dr, Export.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }
        /// <summary>
        /// 根据页面条件获取SQL语句
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel Export = new ExportModel();
            // Each pair maps a request column to an operator string that GetSearchSql interprets.
            // Columns named StartX/EndX or ...Start/...End give the lower and upper ends of a date
            // range on the same field.
            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "TenantryCustName", "like" }, { "RoomNames", "like" }, { "TenantryConnectpeople", "like" }, { "TenantryConnectTel", "like" },
                { "ContractTypeName", "like" }, { "ContractSign", "like" }, { "ContractName", "like" }, { "StartContractBeginTime", "date>=" }, { "EndContractBeginTime", "date<=" }, { "StartContractEndTime", "date>=" }, { "EndContractEndTime", "date<=" },
                { "DutyDepCode", "=" }, { "DutyUserCode", "=" }, { "SignUpTimeStart", "date>=" }, { "SignUpTimeEnd", "date<=" }, { "WorkStartUserName", "like" }, { "StartWorkStartDate", "date>=" }, { "EndWorkStartDate", "date<=" },
                { "AuditStatus", "stringin" }, { "ContractChangeType", "stringin" }, { "IsRentOut", "=" }
            });
            // Appended after the search clauses so that every listing leaves out soft-deleted rows
            // (a null IsDelete counts as 0) and stays within the logged-in project, whatever the
            // search fields held.
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' ";
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                // The ordering is fixed to newest AddTime first only when the row carries a
                // DataColumnFields column. It sits at the very end, so nothing can be appended to
                // the WHERE text after it.
                sqlWhere += " ORDER BY AddTime desc";
            }
            // The export description selects all columns of TableView on the login connection
            // string.
            Export.Field = " *";
            Export.SqlWhere = sqlWhere;
            Export.View = TableView;
            Export.BaseConfig = LoginSQLConnStr;
            return Export;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult exec = new ExecResult();
            string sql = string.Empty;
            try
            {
                // Quotes are doubled before splitting, and then each trimmed id is wrapped in
                // quotes: an idList of "a1, b2" becomes 'a1','b2' for the IN lists. An empty
                // idList gives a single '' entry.
                string idList = string.Join(",", SqlSafe(dr["idList"]).Split(',').Select(s => "'" + s.Trim() + "'"));
                // One batch soft-deletes the contracts and, by the same id list, their rooms,
                // their file attachments (matched on AttachedID) and their change records,
                // stamping the current user and time. Rows already deleted are skipped, so their
                // original DelUserId and DelTime stay.
                sql = " UPDATE dbo.Tb_Renting_Contract SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID in (" + idList + "); "+
                      " UPDATE dbo.Tb_Renting_ContractRoom SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID IN (" + idList + "); " +
                      " UPDATE dbo.Tb_Renting_FileAnnex SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND AttachedID IN (" + idList + "); "+
                      " UPDATE dbo.Tb_Renting_ContractChange SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ContractID IN (" + idList + ");";

                // result is true when ExecuteSql returns a positive count for the whole
                // four-statement batch.
                exec.result = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                // Any failure while building or running the batch is reported with a fixed
                // message, and the exception text goes into data.
                exec.result = false;
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        /// <summary>
        /// 验证合同编号唯一性
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ValidateContractSign(DataRow dr)
        {
            ExecResult exec = new ExecResult();
            try
            {
                // ID, ContractSign, CommID and CommName must all be columns of the row; if one is
                // missing, the indexer throws and the catch answers.
                string ID = dr["ID"].ToString();
                string ContractSign = dr["ContractSign"].ToString();
                string CommID = dr["CommID"].ToString();
                string CommName = dr["CommName"].ToString();
                // Looks for another non-deleted contract in the same project with the same number.
                // Excluding ID keeps a contract that is being edited from matching itself; a new
                // contract with an empty ID is compared against all of them.
                string strSQL = "SELECT * FROM dbo.Tb_Renting_Contract WHERE ISNULL(IsDelete,0)=0 AND ID<>'" + SqlSafe(ID) + "' AND CommID='" + SqlSafe(CommID) + "' AND ContractSign='" + SqlSafe(ContractSign) + "'";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(strSQL).Tables[0];
                // A hit only fills msg and leaves result as it was constructed; only a search with
                // no hit sets result to true.
                if (dt.Rows.Count > 0)
                    exec.msg = "合同编号【" + ContractSign + "】在项目【" + CommName + "】中已存在，请确认！";
                else
                    exec.result = true;
            }
            catch (Exception ex)
            {
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        /// <summary>
        /// 描述：判断房屋是否已被其它合同占用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ValidateContractRoom(DataRow dr)
        {
            ExecResult exec = new ExecResult();
            try
            {
                string sqlw = "";
                string ID = dr["ID"].ToString();
                string RentalContractID = dr["RentalContractID"].ToString();
                string RoomData = dr["RoomData"].ToString();
                // Only the exact text "[]" counts as no rooms; it passes without touching the
                // database.
                if (RoomData == "[]")
                {
                    exec.result = true;
                }
                else
                {
                    // Each room row must carry CommID, RoomID, RentBeginTime, RentEndTime and
                    // RoomSign, all of which are spliced into the checks below.
                    DataTable dt = JSONHelper.JsonToDataTable(RoomData);
                    foreach (DataRow items in dt.Rows)
                    {
                        // The first check is against rental agreements: another agreement (not
                        // RentalContractID) on the same room that is approved or under review, not
                        // formally signed and has both rent dates set. A conflict needs new begin
                        // <= existing end and new end >= existing begin. New days 10–20 against
                        // existing 15–30 conflict (10<=30, 20>=15); against 21–30 they do not
                        // (20<21).
                        sqlw += string.Format(@"     IF EXISTS
                                                  (SELECT *
                                                   FROM dbo.Tb_Renting_RentalContractRoom t
                                                        LEFT JOIN dbo.Tb_Renting_RentalContract c
                                                           ON t.RentalContractID = c.ID
                                                   WHERE     ISNULL (t.IsDelete, 0) = 0
                                                         AND ISNULL (c.IsDelete, 0) = 0
                                                         AND ISNULL (c.AuditStatus, '') IN ('已审核', '审核中')
                                                         AND t.RentBeginTime IS NOT NULL
                                                         AND t.RentEndTime IS NOT NULL
                                                         AND t.CommID = '{0}'
                                                         AND t.RoomID = '{1}'
                                                         AND ISNULL(c.IsFormalSignUp,'否') = '否'
                                                         AND c.ID <> '{2}'
                                                         AND (   '{3}' <= t.RentEndTime
                                                              AND '{4}' >= t.RentBeginTime))
                                               BEGIN
                                                  SELECT '房屋【{5}】的租赁开始时间、结束时间和已生效的认租协议存在冲突，请确认!' AS ErorrMessage;
                                                  RETURN;
                                               END ", SqlSafe(items["CommID"]), SqlSafe(items["RoomID"]), SqlSafe(RentalContractID), SqlSafe(items["RentBeginTime"]), SqlSafe(items["RentEndTime"]), SqlSafe(items["RoomSign"]));

                        // The second check is against other contracts: approved or under review,
                        // not rented out (a null IsRentOut counts as 否), not this contract's ID,
                        // in the same project and room, with an overlapping period by the same
                        // test.
                        sqlw += string.Format(@" IF EXISTS
                                              (SELECT *
                                               FROM dbo.Tb_Renting_ContractRoom t
                                                    LEFT JOIN dbo.Tb_Renting_Contract c ON t.ContractID = c.ID
                                               WHERE     ISNULL (t.IsDelete, 0) = 0
                                                     AND ISNULL (c.IsDelete, 0) = 0
                                                     AND ISNULL (c.AuditStatus, '') IN ('已审核', '审核中')
                                                     AND ISNULL (c.IsRentOut,'否')='否'
                                                     AND c.ID <> '{0}'
                                                     AND t.CommID =  '{1}'
                                                     AND t.RoomID =  '{2}'
                                                     AND (   '{3}' <= t.RentEndTime
                                                          AND '{4}' >= t.RentBeginTime))
                                           BEGIN
                                              SELECT '房屋【{5}】的租赁开始时间、结束时间和已生效的合同存在冲突，请确认!' AS ErorrMessage;
                                              RETURN;
                                           END ", SqlSafe(ID), SqlSafe(items["CommID"]), SqlSafe(items["RoomID"]), SqlSafe(items["RentBeginTime"]), SqlSafe(items["RentEndTime"]), SqlSafe(items["RoomSign"]));
                        // The third check is against contract changes still under review. It
                        // matches change rooms through ContractID, leaves out changes to this
                        // contract, and applies the same room and period-overlap test.
                        sqlw += string.Format(@" IF EXISTS
                                              (SELECT *
                                               FROM dbo.Tb_Renting_ContractChangeRoom t
                                                    LEFT JOIN dbo.Tb_Renting_ContractChange c
                                                       ON t.ContractID = c.ContractID
                                               WHERE     ISNULL (t.IsDelete, 0) = 0
                                                     AND ISNULL (c.IsDelete, 0) = 0
                                                     AND ISNULL (c.AuditStatus, '') = '审核中'
                                                     AND c.ContractID <> '{0}'
                                                     AND t.CommID = '{1}'
                                                     AND t.RoomID = '{2}'
                                                     AND (   '{3}' <= t.RentEndTime
                                                          AND '{4}' >= t.RentBeginTime))
                                           BEGIN
                                              SELECT '房屋【{5}】的租赁开始时间、结束时间和正在审核的合同变更存在冲突，请确认!' AS ErorrMessage;
                                              RETURN;
                                           END ", SqlSafe(ID), SqlSafe(items["CommID"]), SqlSafe(items["RoomID"]), SqlSafe(items["RentBeginTime"]), SqlSafe(items["RentEndTime"]), SqlSafe(items["RoomSign"]));
                    }
                    // Each room adds three IF blocks, so two rooms give six. The first block that
                    // matches selects its message and RETURN ends the batch. A SQL error in the
                    // TRY is rolled back and re-raised with RAISERROR, so it reaches the C# catch
                    // as an exception.
                    sqlw = @"BEGIN TRAN  ADD_Tran  BEGIN TRY  " + sqlw + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";


                    var ds = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(sqlw);
                    // When there is no conflict, nothing is selected and no table comes back, so
                    // the rooms pass. A conflict returns one table, and its first row holds the
                    // ErorrMessage text.
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            exec.msg = ds.Tables[0].Rows[0]["ErorrMessage"].ToString();
                            exec.result = false;
                        }
                    }
                    else
                    {
                        exec.result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        /// <summary>
        /// 修改合同实际签约日期和地点
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string UpdateSignUpTimeAndAddress(DataRow dr)
        {
            ExecResult exec = new ExecResult();
            string sql = "";
            try
            {
                Tb_Renting_Contract lm = new Tb_Renting_Contract();
                // Copies the row's matching columns into the model. The update is keyed by ID and
                // lists only SignUpTime, SignUpAddress, UpdateUserId and UpdateTime, so the row
                // must supply those values.
                AppGlobal.FillModel(dr, lm);
                sql = UtilsSqlHelper.GetUpdateSql<Tb_Renting_Contract>(lm, "ID", "", "", "SignUpTime,SignUpAddress,UpdateUserId,UpdateTime");
                // result is true only when ExecuteSql returns a positive count, so an ID that
                // matches no contract gives false.
                exec.result = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        /// <summary>
        /// 获取客户基本信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetCustomerDetailInfo(DataRow dr)
        {
            ExecResult exec = new ExecResult();
            try
            {
                string CustID = dr["CustID"].ToString();
                string CommID = dr["CommID"].ToString();
                // Reads the customer from view_HSPR_Customer_LiveFilter, whereas
                // GetCustomerDetailInformation reads View_Tb_Renting_HSPR_Customer_LiveFilter with
                // the same filter.
                string sqlw = " SELECT * FROM view_HSPR_Customer_LiveFilter t WHERE CommID='" + SqlSafe(CommID) + "' AND CustID='" + SqlSafe(CustID) + "' ";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(sqlw).Tables[0];
                // On success the answer is the table's JSON itself rather than an ExecResult; only
                // errors come back as ExecResult, so callers must handle both shapes.
                return dt.FromDataTable();
            }
            catch (Exception ex)
            {
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
                return exec.ToJson();
            }
        }
        /// <summary>
        /// 获取合同费用项目列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetContractFeesList(DataRow dr)
        {
            try
            {
                string ContID = dr["ContID"].ToString();
                string CommID = dr["CommID"].ToString();
                string IsMerge = dr["IsMerge"].ToString();
                // A contract not yet saved has no ContID, so the empty grid shape is returned
                // without calling the procedure.
                if (ContID == "")
                {
                    return "{\"total\":0,\"rows\":[] }";
                }
                SqlParameter[] parameters =
                {
                    new SqlParameter("@ContID", SqlDbType.VarChar,50),
                    new SqlParameter("@IsMerge", SqlDbType.Int)
                 };
                parameters[0].Value = ContID;
                // IsMerge goes to an Int parameter as text, so it must be numeric; any other text
                // fails when the procedure runs and ends in the catch.
                parameters[1].Value = IsMerge;
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_ContractFeesMerge", parameters, "dt").Tables[0];
                // Rows are shaped as grid JSON with total and rows, the same shape as the empty
                // answer above.
                return JSONHelper.DataTableToEasyUiJson(dt);
            }
            catch (Exception ex)
            {
                ExecResult exec = new ExecResult();
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
                return exec.ToJson();
            }
        }
        /// <summary>
        /// 获取除房租收费外，其它费用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetOtherFeesList(DataRow dr)
        {
            try
            {
                string CommID = dr["CommID"].ToString();
                // Starts from the project's fees that are not yet charged (IsCharge = 0).
                string sqlw = @" AND CommID =" + "'" + SqlSafe(CommID) + "'" + " AND IsCharge = 0 ";
                if (dr.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
                {
                    sqlw += string.Format(@" AND CustID= '{0}' ", SqlSafe(dr["CustID"]));
                }
                else
                {
                    // Without a customer, the clause 1=0 returns an empty list instead of every
                    // customer's fees.
                    sqlw += @" AND 1=0 ";
                }
                // 在修改合同时，剔除数据库中已给本合同拆分的费用
                if (dr.Table.Columns.Contains("ContID") && !string.IsNullOrEmpty(dr["ContID"].ToString()))
                {
                  // When editing, fees already split to this contract are left out; fees with no
                  // LeaseContID stay in.
                  sqlw += string.Format(@" AND ISNULL(LeaseContID,'') <> '{0}' ", SqlSafe(dr["ContID"]));
                }
                // Reads view_HSPR_Fees_SearchFilter sorted by CustID, RoomID and CostID instead of
                // this class's own view and the row's sort fields.
                return this.GetList(dr, sqlw, "view_HSPR_Fees_SearchFilter", "CustID,RoomID,CostID", "0", "FeesID", "");
            }
            catch (Exception ex)
            {
                ExecResult exec = new ExecResult();
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
                return exec.ToJson();
            }
        }
        /// <summary>
        /// 更新缴费截止日期
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string UpdateContractSettingDueDate(DataRow dr)
        {
            ExecResult exec = new ExecResult();
            try
            {
                string ContractID = dr["ContractID"].ToString();
                SqlParameter[] parameters =
                {
                    new SqlParameter("@ContractID", SqlDbType.VarChar,50)
                 };
                parameters[0].Value = ContractID;
                // The due-date procedure runs on PrivateConnectionString, and the settings are
                // read back below on the login connection. The read comes after the procedure, so
                // it reflects whatever the procedure changed.
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Renting_ContractSettingUpdateDueDate", parameters, "RetDataSet");
                // Returns the contract's fee settings ordered by project, customer and room.
                string sql = "SELECT ID,ContractID,ContID,CommID,CommName,CustID,CustName,RoomID,RoomSign,BeginDate,EndDate,DueDate,CostID,CostName,ChargeCalculation,CalculationMethod,ContPeriod,ContPrice,ChargeNumber,GuaranteeAmount,BusinessRoyaltyRatio,ContractDelinAmountStandard,ContractDelinBeginDay,ContractDelinBeginMonth FROM View_Tb_Renting_ContractSettingFilter WHERE ContractID='" + SqlSafe(ContractID) + "' ORDER BY CommID,CustID,RoomID";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(sql).Tables[0];
                // The settings travel as JSON text inside exec.data, and result is set to true
                // only after both calls succeed.
                exec.data = dt.FromDataTable();
                exec.result = true;
            }
            catch (Exception ex)
            {
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        /// <summary>
        /// 合同费用计算
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractFeesCalc(DataRow dr)
        {
            ExecResult exec = new ExecResult();
            try
            {
                string ContID = dr["ContID"].ToString();
                string ContractID = dr["ContractID"].ToString();
                // ID and ContID must both match one non-deleted contract; an unsaved contract or a
                // mismatched ContID gets the save-first message before the procedure runs.
                string sqlw = "SELECT * FROM dbo.Tb_Renting_Contract t WHERE ISNULL(t.IsDelete,0)=0 AND ID='" + SqlSafe(ContractID) + "' AND ContID='" + SqlSafe(ContID) + "'"; ;
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(sqlw).Tables[0];
                if (dt.Rows.Count < 1)
                {
                    exec.msg = "没有有效合同，请先保存租赁合同!";
                    return exec.ToJson();
                }
                SqlParameter[] parameters =
                {
                    new SqlParameter("@ContractID", SqlDbType.VarChar,50)
                 };
                parameters[0].Value = ContractID;
                // The calculation runs on PrivateConnectionString with only ContractID. Its result
                // set is not read, and success is reported whenever it does not throw.
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Renting_Contract_Calc", parameters, "RetDataSet");
                exec.result = true;
                exec.msg = "租赁合同费用计算成功";
            }
            catch (Exception ex)
            {
                // Calculation failures use their own message instead of the generic one used
                // elsewhere.
                exec.msg = "计算失败!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        /// <summary>
        /// 删除一条费用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractDeleteOneFees(DataRow dr)
        {
            ExecResult exec = new ExecResult();
            string sql = "";
            try
            {
                string CommID = dr["CommID"].ToString();
                string ContID = dr["ContID"].ToString();
                string ID = dr["ID"].ToString();
                // Requiring ContID as well as ID limits the delete to a detail row of the given
                // contract.
                sql = " DELETE dbo.Tb_Renting_ContractFeesDetail WHERE  ContID='" + SqlSafe(ContID) + "' AND ID ='" + SqlSafe(ID) + "'";
                // This is a physical delete; result is false when no row matched.
                exec.result = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        /// <summary>
        /// 清空费用明细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ContractDeleteFees(DataRow Row)
        {
            ExecResult exec = new ExecResult();
            string sql = "";
            try
            {
                string CommID = Row["CommID"].ToString();
                string ContID = Row["ContID"].ToString();
                // Physically removes every fee detail row of the contract. A contract with no
                // details gives result false even though nothing failed.
                sql = " DELETE dbo.Tb_Renting_ContractFeesDetail WHERE ContID ='" + SqlSafe(ContID) + "'";
                exec.result = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        /// <summary>
        /// 获取客户其它合同
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetCustomerOtherContract(DataRow dr)
        {
            try
            {
                // The customer comes from the contract's TenantryCustID column, not from CustID.
                string CustID = dr["TenantryCustID"].ToString();
                string CommID = dr["CommID"].ToString();
                string ContractID = dr["ContractID"].ToString();
                string sqlw = "";
                if (CustID == "")
                {
                    // When no tenant is chosen, 1=0 yields an empty list.
                    sqlw = " AND 1=0 ";
                }
                else
                {
                    // Same project and tenant, not deleted, and not the contract being viewed; a
                    // null TenantryCustID counts as empty.
                    sqlw = " AND CommID='" + SqlSafe(CommID) + "' AND ISNULL(TenantryCustID,'')='" + SqlSafe(CustID) + "' AND ID <>'" + SqlSafe(ContractID) + "' AND ISNULL(IsDelete,0)=0 ";
                }
                // Uses the inherited GetList with this class's defaults, like GetList(dr), so
                // SortField and SortOrder must be in the row.
                return GetList(dr, sqlw, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
            }
            catch (Exception ex)
            {
                ExecResult exec = new ExecResult();
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
                return exec.ToJson();
            }
        }
        /// <summary>
        /// 获取客户基本信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetCustomerDetailInformation(DataRow dr)
        {
            try
            {
                string CustID = dr["CustID"].ToString();
                string CommID = dr["CommID"].ToString();
                string sqlw = " SELECT * FROM View_Tb_Renting_HSPR_Customer_LiveFilter t WHERE CommID='" + SqlSafe(CommID) + "' AND CustID='" + SqlSafe(CustID) + "' ";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(sqlw).Tables[0];
                // Like GetCustomerDetailInfo, success returns the table's JSON and failure returns
                // ExecResult JSON.
                return dt.FromDataTable();
            }
            catch (Exception ex)
            {
                ExecResult exec = new ExecResult();
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
                return exec.ToJson();
            }
        }

        /// <summary>
        /// 描述：合同保存后计算管理费优惠天数优惠金额
        /// </summary>
        /// <returns></returns>
        public string CalcPerDaysDiscount(DataRow dr)
        {
            try
            {
                string ContractID = dr["ContractID"].ToString();
                string CostIDs = dr["CostIDs"].ToString();
                // DiscountDays must parse as Int32; empty or non-numeric text throws, and the
                // method answers "false".
                string DiscountDays = dr["DiscountDays"].ToString();
                SqlParameter[] parameters =
                {
                    new SqlParameter("@ContractID", SqlDbType.VarChar){Value=ContractID},
                    new SqlParameter("@CostIDs", SqlDbType.VarChar){Value=CostIDs},
                    new SqlParameter("@DiscountDays", SqlDbType.VarChar){Value=Convert.ToInt32(DiscountDays)}
                };
                // Runs on the login connection, unlike the fee-calculation procedures above, which
                // use PrivateConnectionString.
                new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Renting_CalcDaysDiscount", parameters); 
                // Answers plain "true" or "false" text rather than ExecResult JSON, and exception
                // details are dropped.
                return "true";
            }
            catch 
            {
                return "false";
            }
        }
    }
}
