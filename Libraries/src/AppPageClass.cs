/*
 * Serves an app's rental follow-up, rent-control, contract-renewal and fee screens. Each public
 * method takes one DataRow of request fields and builds either SQL text or stored-procedure
 * parameters. It runs them through a DbHelperSQLP created from the connection string read in the
 * constructor and returns a string, JSON wherever this class builds it. Five follow-up kinds
 * (intent, on-contract, A-level on-contract, A-level off-contract, rented-out) each get a list,
 * soft delete, save and single-record read that share one pattern but differ in table, view and
 * extra checks. Saves insert when the record ID is empty; otherwise an IsCheckTimeStamp call must
 * pass before the update is queued.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Common.SystemBase;
using ELBELIA.DBUtility;
using Model.SystemBase;
using Libraries.SystemBase;
//中介APP
namespace Libraries
{
    /// <summary>
    /// Derives from BaseClass, whose BaseConfig and Key members are set in the constructor and
    /// whose GetList, GetListDataTable and IsCheckTimeStamp helpers are called throughout. Every
    /// DbHelperSQLP in this class is created fresh from BaseConfig at the point of use, so no
    /// connection or command object is shared between methods or between calls.
    /// </summary>
    public class AppPageClass : BaseClass
    {
        public AppPageClass()
        {
            // Every statement and procedure call in this class goes to the database named by this
            // configuration entry, because each method builds its DbHelperSQLP from BaseConfig.
            BaseConfig = LTP.Common.ConfigHelper.GetConfigString("SQLContionString_AppPage");
            // Key is the column the GetModel_* reads compare against dr[Key], so a request row
            // passed to those reads must carry an ID column or the indexer throws inside their try
            // blocks.
            Key = "ID";
        }
        /// <summary>
        ///  跟进统计数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetFollowUpMySumData(DataRow dr)
        {
            // Passes CommID and UserCode as typed parameters to a stored procedure and returns the
            // first result table through ToJsonModel. Any exception, including a missing column in
            // dr, is turned into an ExecResult with errType CatchEr, a fixed "program error"
            // message and the full exception text in data, so callers must inspect the JSON
            // instead of catching.
            try
            {
                SqlParameter[] parm =
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar),
                    new SqlParameter("@UserCode", SqlDbType.VarChar)
                };
                // ToString on a DBNull field yields an empty string, so a null CommID or UserCode
                // reaches the procedure as '' rather than as SQL NULL.
                parm[0].Value = dr["CommID"].ToString();
                parm[1].Value = dr["UserCode"].ToString();

                // The third argument only names the DataSet table; just Tables[0] is read, so any
                // further result sets the procedure returns are dropped.
                DataTable dt = new DbHelperSQLP(BaseConfig).RunProcedure("Proc_Tb_Renting_PotentialCustomers_FollowUpMySumData", parm, "ds").Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        #region 意向客户跟进
        /// <summary>
        /// 取得跟进列表数据(自己-意向客户)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetMinePotentialCustomerList(DataRow dr)
        {
            // The pair array tells GetSearchSql to match CustName with like; the fixed conditions
            // appended afterwards always apply, whatever the search part produced.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustName", "like" } });//获取查询过滤条件XML           
            // SqlNumber turns a non-numeric CommID into the literal NULL, and CommID=NULL is never
            // true under default ANSI null handling, so a bad CommID yields an empty list instead
            // of all communities.
            sqlWhere += string.Format(" AND ISNULL(IsDelete,0)=0  AND CommID={0}", SqlNumber(dr["CommID"]));

            // An empty UserCode drops the owner condition, listing every live potential customer
            // of the community; a non-empty one keeps only rows whose FollowUpUserCode equals it,
            // with NULL treated as ''.
            if (dr["UserCode"].ToString() != "")
            {
                sqlWhere += string.Format(" AND ISNULL(FollowUpUserCode,'')='{0}'", SqlSafe(dr["UserCode"]));
            }
            // Lists from the _ZJ customer view ordered by AssignTime with flag "0", whereas the
            // follow-up lists below order by FollowUpTime with flag "1".
            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomersFilter_ZJ", "AssignTime", "0", "", "");
        }

        /// <summary>
        /// 取得跟进列表数据
        /// </summary>
        /// <param name="dr">返回数据</param>
        public string GetYXPotentialCustomerList(DataRow dr)
        {
            // Same CustName search as GetMinePotentialCustomerList, but against the intent
            // follow-up view.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustName", "like" } });//获取查询过滤条件XML           
            // Unlike GetMinePotentialCustomerList, the owner test is unconditional and uses
            // CurrentFollowUpUserCode and CurrentCommID, so an empty UserCode matches only rows
            // whose current follower is NULL or ''.
            sqlWhere += string.Format(" AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='{0}' AND CurrentCommID={1}", SqlSafe(dr["UserCode"]), SqlNumber(dr["CommID"]));

            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUpFilter", "FollowUpTime", "1", "", "");
        }

        /// <summary>
        /// 删除意向客户跟进
        /// </summary>
        /// <param name="dr">返回数据</param>
        public string Delete_YX(DataRow dr)
        {
            // Soft-deletes intent follow-up records: rows are flagged IsDelete=1 with the deleter
            // and server time and are never physically removed. Delete_ZY, Delete_ZYA, Delete_ABZY
            // and Delete_RentOut repeat this pattern against their own tables.
            var er = new ExecResult();
            string sqlWhere = string.Empty;

            try
            {
                var idList = dr["idList"].ToString();
                // Builds the IN list by doubling quotes, splitting on commas and quoting each
                // piece: "a,b" becomes 'a','b'. Spaces are kept, so "a, b" yields ' b', which does
                // not equal ID b; an empty idList yields '' and matches no ID other than an empty
                // one.
                idList = "'" + string.Join("','", idList.Replace("'", "''").Split(',')) + "'";

                // Placeholder {0} appears twice: the caller is written as DelUserId and is also
                // required to equal FollowUpUserCode, so IDs followed by someone else are left
                // untouched without any error.
                sqlWhere = string.Format(" UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp SET IsDelete=1,DelUserId='{0}',DelTime=GETDATE() WHERE ID IN({1}) AND FollowUpUserCode='{0}'", SqlSafe(dr["UserCode"]), idList);
                // result is true as soon as one row changed, so a call where only some IDs
                // belonged to the caller still reports success.
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;

            }
            catch (Exception ex)
            {
                // A missing idList or UserCode column or a database error ends here with result
                // false and the exception text in data.
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();

        }

        /// <summary>
        ///保存意向客户跟进数据
        /// </summary>
        /// <param name="dr"></param>
        public string Save_YX(DataRow dr)
        {
            // Saves one intent follow-up record, moves the customer's FollowUpStageID to the
            // record's stage and replaces the record's attachments. Each statement is only
            // appended to mainSqlWhere and the whole batch runs as one transaction at the end, so
            // the guard queries are the only database work done before every check has passed.
            var model = new ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp();
            var er = new ExecResult();
            string sqlWhere = string.Empty, mainSqlWhere = string.Empty;

            try
            {
                // userCode becomes the follower and creator on insert, the updater on update, the
                // owner in the ownership guard and the AddUserId of every attachment row.
                string userCode = dr["UserCode"].ToString();
                string CommID = dr["CommID"].ToString();

                //对象赋值
                model.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp>(dr);

                // Ownership guard: counts a row carrying this ID but a different FollowUpUserCode.
                // A new record still has an empty ID here, so the count is normally zero; an
                // existing record followed by another user stops the save before anything is
                // written. A row whose FollowUpUserCode is NULL is not counted, since <> against
                // NULL is not true.
                string strSql = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp WHERE ID='" + SqlSafe(model.ID) + "' AND FollowUpUserCode <>'" + SqlSafe(userCode) + "'  ";
                // COUNT(1) always returns exactly one value, so GetSingle yields a number that
                // int.Parse can read and any positive count blocks the save.
                if (int.Parse((new DbHelperSQLP(BaseConfig)).GetSingle(strSql).ToString()) > 0)
                {
                    // Only msg is set before returning; the message tells the user the record is
                    // followed by someone else and may not be changed.
                    er.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return er.ToJson();
                }


                // An empty ID selects the insert path; any other value is treated as an existing
                // record and goes through the timestamp check and an UPDATE.
                if (model.ID == "")
                {
                    model.AddUserId = userCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    // The GUID is assigned before any SQL is built, so the customer update and
                    // every attachment's AttachedID below refer to the new record.
                    model.ID = Guid.NewGuid().ToString();

                    // The saving user becomes the follower and FollowUpTime is taken from the
                    // server clock at insert; the update path excludes both columns, so they never
                    // change later.
                    model.FollowUpUserCode = userCode;
                    model.FollowUpTime = DateTime.Now;

                    // GetInsertSql only produces INSERT text from the filled model; nothing runs
                    // until the transaction batch is executed at the end.
                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(model);
                }
                else
                {
                    //检查时间戳            
                    IsCheckTimeStamp(dr, ref er);
                    // IsCheckTimeStamp reports through er.result; when it is false the method
                    // returns at once with whatever it placed in er, and no write has been queued
                    // or executed.
                    if (!er.result)
                        return er.ToJson();

                    // Clearing result after a passed check means the value finally returned comes
                    // only from the batch executed below.
                    er.result = false;

                    // Only UpdateUserId and UpdateTime are stamped on update; creation, ownership
                    // and deletion fields stay protected by the exclusion list passed to
                    // GetUpdateSql.
                    model.UpdateUserId = userCode;
                    model.UpdateTime = DateTime.Now;

                    // GetUpdateSql keys the UPDATE on ID and leaves out the listed columns, so
                    // PotentialCustomersID, the follower, FollowUpTime, the add and delete audit
                    // fields and IsDelete keep their stored values even when the request sends
                    // others.
                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetUpdateSql(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete") + ";";
                }

                //更新客户表跟进阶段,更新人
                mainSqlWhere += "UPDATE a SET a.FollowUpStageID='" + SqlSafe(model.FollowUpStageID) + "',UpdateUserId='" + SqlSafe(userCode) + "',UpdateTime=GETDATE() FROM dbo.Tb_Renting_PotentialCustomers a WHERE a.ID='" + SqlSafe(model.PotentialCustomersID) + "'; ";

                //保存附件信息
                mainSqlWhere += " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlSafe(model.ID) + "'; ";
                // Attachments are replaced, not merged: the DELETE queued just above removes every
                // attachment row of this record, then one INSERT is queued per element of the
                // FileData JSON. An empty FileData or "[]" therefore leaves the record with no
                // attachments, so the client must send the full list on every save.
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    // Each JSON object becomes one DataTable row; DataRowToModel copies its
                    // matching fields, and the lines below then overwrite the identity and audit
                    // fields.
                    DataTable dtFile = JSONHelper.JsonToDataTable(dr["FileData"].ToString());

                    foreach (DataRow drFile in dtFile.Rows)
                    {
                        var modelFile = new ELBELIA.Model.Renting.Tb_Renting_FileAnnex();
                        modelFile.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_FileAnnex>(drFile);
                        // Every attachment receives a fresh GUID on each save, so attachment IDs
                        // change even when the same files are sent again.
                        modelFile.ID = Guid.NewGuid().ToString();
                        modelFile.AttachedID = model.ID;
                        modelFile.AddUserId = userCode;
                        modelFile.AddTime = DateTime.Now;
                        modelFile.IsDelete = 0;

                        mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(modelFile) + ";";
                    }
                }

                // Wraps all queued statements in one named transaction. On any error the CATCH
                // block rolls back and RAISERROR re-raises the original message, severity and
                // state, which ExecuteSql surfaces as an exception caught below with result false.
                // The record write, the customer stage update, the attachment delete and the
                // attachment inserts therefore succeed or fail together.
                sqlWhere = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + mainSqlWhere + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                // result is true when the executed batch reports a positive affected-row count.
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;

            }
            catch (Exception ex)
            {
                // Also reached when UserCode, CommID or FileData is missing from dr or FileData is
                // not valid JSON for JsonToDataTable.
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();
        }

        /// <summary>
        /// 读取意向客户跟进记录数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModel_YX(DataRow dr)
        {
            // Reads one intent follow-up record from the follow-up view by dr[Key], optionally
            // narrowed by IsDelete, and returns it through ToJsonModel; errors come back as
            // CatchEr JSON with the exception text.
            try
            {
                // Only IsDelete is offered to GetSearchSql as an extra equality filter, letting a
                // caller ask explicitly for live or deleted records.
                var sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "IsDelete", "=" } });//获取查询过滤条件XML           
                string timeStampToBigInt = string.Empty;
                // Only the presence of a TimeStampToBigInt column in the request row matters, not
                // its value; when present, the view's LongTimeStamp is also returned converted to
                // BIGINT under that name.
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    timeStampToBigInt = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }

                // Example: for ID x with the flag column present the text becomes SELECT TOP 1 * ,
                // CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' FROM the view WHERE ID='x'
                // plus the search conditions; TOP 1 caps the result at one row.
                string strSql = string.Format("SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUpFilter WHERE {1}='{2}' {3}", timeStampToBigInt, Key, SqlSafe(dr[Key]), sqlWhere);
                DataTable dt = new DbHelperSQLP(BaseConfig).Query(strSql).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        #endregion

        #region 在约客户跟进
        /// <summary>
        /// 取得跟进列表数据(在约客户)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetZYList(DataRow dr)
        {
            // Same CustName search and owner rules as GetYXPotentialCustomerList, applied to the
            // on-contract follow-up view.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustName", "like" } });//获取查询过滤条件XML           
            sqlWhere += string.Format(" AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='{0}' AND CurrentCommID={1}", SqlSafe(dr["UserCode"]), SqlNumber(dr["CommID"]));

            // Rows come from the on-contract follow-up view with the same FollowUpTime ordering
            // and flag "1" as the intent list.
            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_OnFilter", "FollowUpTime", "1", "", "");
        }

        /// <summary>
        /// 删除在约客户跟进
        /// </summary>
        /// <param name="dr">返回数据</param>
        public string Delete_ZY(DataRow dr)
        {
            // Same soft delete as Delete_YX, applied to the on-contract follow-up table; only
            // records whose FollowUpUserCode equals the caller are flagged.
            var er = new ExecResult();
            string sqlWhere = string.Empty;

            try
            {
                var idList = dr["idList"].ToString();
                // Same quoting as Delete_YX: each comma-separated ID has its quotes doubled and is
                // wrapped in single quotes for the IN list.
                idList = "'" + string.Join("','", idList.Replace("'", "''").Split(',')) + "'";

                sqlWhere = string.Format(" UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_On SET IsDelete=1,DelUserId='{0}',DelTime=GETDATE() WHERE ID IN({1}) AND FollowUpUserCode='{0}'", SqlSafe(dr["UserCode"]), idList);
                // result is true when at least one of the listed records belonged to the caller
                // and was flagged.
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;

            }
            catch (Exception ex)
            {
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();

        }

        /// <summary>
        ///保存在约客户跟进数据
        /// </summary>
        /// <param name="dr"></param>
        public string Save_ZY(DataRow dr)
        {
            // Follows Save_YX step for step, with two differences. A second guard forbids two live
            // records for one customer in the same Year and Month, and a new record gets its
            // YearTotalSalesNumber computed inside the same transaction. This save does not touch
            // the customer's FollowUpStageID.
            var model = new ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp_On();
            var er = new ExecResult();
            string sqlWhere = string.Empty, mainSqlWhere = string.Empty;

            try
            {
                string userCode = dr["UserCode"].ToString();
                string CommID = dr["CommID"].ToString();

                //对象赋值
                model.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp_On>(dr);

                // Ownership guard as in Save_YX: any row with this ID followed by another user
                // blocks the save before the month check runs.
                string strSql = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_On WHERE ID='" + SqlSafe(model.ID) + "' AND FollowUpUserCode <>'" + SqlSafe(userCode) + "'  ";
                if (int.Parse((new DbHelperSQLP(BaseConfig)).GetSingle(strSql).ToString()) > 0)
                {
                    er.msg = "当前在约客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return er.ToJson();
                }

                // Duplicate-month guard: counts other live records (different ID, IsDelete=0) of
                // the same customer with equal Year and Month. Excluding the record's own ID lets
                // an update keep its month; for a new record the ID is still '', so every live
                // record of that month counts. Year and Month go into the text unquoted.
                strSql = string.Format("SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_On WHERE ID<>'{0}' AND PotentialCustomersID='{1}' AND Year ={2} AND Month ={3} AND IsDelete=0  ", SqlSafe(model.ID), SqlSafe(model.PotentialCustomersID), model.Year, model.Month);
                if (int.Parse((new DbHelperSQLP(BaseConfig)).GetSingle(strSql).ToString()) > 0)
                {
                    // The message names the year and month already taken and states that a second
                    // follow-up for that month is not allowed.
                    er.msg = string.Format("当前在约客户在{0}年{1}月已跟进，不允许重复跟进,请确认! ", model.Year, model.Month);
                    return er.ToJson();
                }

                // Insert path as in Save_YX: empty ID means a new record owned and followed by the
                // caller.
                if (model.ID == "")
                {
                    model.AddUserId = userCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    model.ID = Guid.NewGuid().ToString();

                    model.FollowUpUserCode = userCode;
                    model.FollowUpTime = DateTime.Now;

                    // After the INSERT, a queued UPDATE sets the new row's YearTotalSalesNumber to
                    // the sum of MonthSalesNumber over the customer's live records in the same
                    // Year with Month up to its own, NULLs counted as 0. Example: live months 1
                    // and 2 hold 10 and 20 and the new month 3 holds 5, giving 35. Only the new
                    // row is written; totals of other rows and the update path are not recomputed.
                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(model);
                    //修改本次录入的累计销售额重新计算
                    mainSqlWhere += " UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_On SET YearTotalSalesNumber=ISNULL((SELECT SUM(ISNULL(t.MonthSalesNumber,0.00)) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_On t WHERE t.PotentialCustomersID='" + SqlSafe(model.PotentialCustomersID) + "' AND t.IsDelete=0 AND t.Year=Tb_Renting_PotentialCustomers_FollowUp_On.Year AND t.Month<=Tb_Renting_PotentialCustomers_FollowUp_On.Month ),0.00) WHERE ID='" + SqlSafe(model.ID) + "' ;";
                }
                else
                {
                    //检查时间戳            
                    IsCheckTimeStamp(dr, ref er);
                    // A failed timestamp check returns before any statement runs, leaving the
                    // stored record unchanged.
                    if (!er.result)
                        return er.ToJson();

                    er.result = false;

                    model.UpdateUserId = userCode;
                    model.UpdateTime = DateTime.Now;

                    // Same exclusion list as Save_YX, so the customer link, Year/Month-independent
                    // ownership fields and audit fields stay as stored while Year, Month and the
                    // sales figures can change.
                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetUpdateSql(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete") + ";";
                }

                //保存附件信息
                mainSqlWhere += " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlSafe(model.ID) + "'; ";
                // Attachments are replaced wholesale as in Save_YX; an empty FileData or "[]"
                // clears them.
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dtFile = JSONHelper.JsonToDataTable(dr["FileData"].ToString());

                    foreach (DataRow drFile in dtFile.Rows)
                    {
                        var modelFile = new ELBELIA.Model.Renting.Tb_Renting_FileAnnex();
                        modelFile.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_FileAnnex>(drFile);
                        modelFile.ID = Guid.NewGuid().ToString();
                        modelFile.AttachedID = model.ID;
                        modelFile.AddUserId = userCode;
                        modelFile.AddTime = DateTime.Now;
                        modelFile.IsDelete = 0;

                        mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(modelFile) + ";";
                    }
                }

                // One transaction covers the record write, the year-total update on insert and the
                // attachment replacement; any failure rolls all of them back and surfaces as an
                // exception.
                sqlWhere = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + mainSqlWhere + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;


            }
            catch (Exception ex)
            {
                // Catches database errors re-raised by the batch as well as missing request
                // columns, reporting result false with the exception text.
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();
        }

        /// <summary>
        /// 读取在约客户跟进记录数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModel_ZY(DataRow dr)
        {
            try
            {
                // Only IsDelete may narrow the read beyond the ID match, as in GetModel_YX.
                var sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "IsDelete", "=" } });//获取查询过滤条件XML           
                string timeStampToBigInt = string.Empty;
                // Adds the BIGINT form of LongTimeStamp only when the request row has a
                // TimeStampToBigInt column.
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    timeStampToBigInt = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }

                // Reads at most one row from the on-contract follow-up view by ID plus any search
                // conditions.
                string strSql = string.Format("SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUp_OnFilter WHERE {1}='{2}' {3}", timeStampToBigInt, Key, SqlSafe(dr[Key]), sqlWhere);
                DataTable dt = new DbHelperSQLP(BaseConfig).Query(strSql).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        #endregion
        #region A级在约客户跟进
        /// <summary>
        /// 取得跟进列表数据(在约客户)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetZYAList(DataRow dr)
        {
            // Same owner and community filtering as the other follow-up lists, against the A-level
            // on-contract view.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustName", "like" } });//获取查询过滤条件XML           
            sqlWhere += string.Format(" AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='{0}' AND CurrentCommID={1}", SqlSafe(dr["UserCode"]), SqlNumber(dr["CommID"]));

            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter", "FollowUpTime", "1", "", "");
        }

        /// <summary>
        /// 删除A级在约客户跟进
        /// </summary>
        /// <param name="dr">返回数据</param>
        public string Delete_ZYA(DataRow dr)
        {
            // Same soft delete as Delete_YX, applied to the A-level on-contract follow-up table
            // and limited to the caller's own records.
            var er = new ExecResult();
            string sqlWhere = string.Empty;

            try
            {
                var idList = dr["idList"].ToString();
                // Each comma-separated ID has its quotes doubled and is quoted for the IN list; an
                // empty idList gives '' and flags nothing.
                idList = "'" + string.Join("','", idList.Replace("'", "''").Split(',')) + "'";

                sqlWhere = string.Format(" UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_AOn SET IsDelete=1,DelUserId='{0}',DelTime=GETDATE() WHERE ID IN({1}) AND FollowUpUserCode='{0}'", SqlSafe(dr["UserCode"]), idList);
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;

            }
            catch (Exception ex)
            {
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();

        }

        /// <summary>
        ///保存A级在约客户跟进数据
        /// </summary>
        /// <param name="dr"></param>
        public string Save_ZYA(DataRow dr)
        {
            // Same flow as Save_ZY (ownership guard, one-record-per-month guard, insert or
            // timestamp-checked update, attachment replacement, single transaction) against the
            // A-level on-contract table, but without the year-total recomputation and without
            // touching the customer's stage.
            var model = new ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp_AOn();
            var er = new ExecResult();
            string sqlWhere = string.Empty, mainSqlWhere = string.Empty;

            try
            {
                string userCode = dr["UserCode"].ToString();
                string CommID = dr["CommID"].ToString();

                //对象赋值
                model.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp_AOn>(dr);
                // Blocks the save when a row with this ID exists under a different follower.
                string strSql = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_AOn WHERE ID='" + SqlSafe(model.ID) + "' AND FollowUpUserCode <>'" + SqlSafe(userCode) + "'  ";
                if (int.Parse((new DbHelperSQLP(BaseConfig)).GetSingle(strSql).ToString()) > 0)
                {
                    er.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return er.ToJson();
                }
                // Counts other live A-level on-contract records of the same customer in the same
                // Year and Month; any hit stops the save.
                strSql = string.Format("SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_AOn WHERE ID<>'{0}' AND PotentialCustomersID='{1}' AND Year ={2} AND Month ={3} AND IsDelete=0  ", SqlSafe(model.ID), SqlSafe(model.PotentialCustomersID), model.Year, model.Month);
                if (int.Parse((new DbHelperSQLP(BaseConfig)).GetSingle(strSql).ToString()) > 0)
                {
                    er.msg = string.Format("当前A级在约客户在{0}年{1}月已跟进，不允许重复跟进,请确认! ", model.Year, model.Month);
                    return er.ToJson();
                }
                // Empty ID inserts a new record with a fresh GUID, the caller as follower and
                // creator, and IsDelete 0.
                if (model.ID == "")
                {
                    model.AddUserId = userCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    model.ID = Guid.NewGuid().ToString();

                    model.FollowUpUserCode = userCode;
                    model.FollowUpTime = DateTime.Now;

                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(model);
                }
                else
                {
                    //检查时间戳            
                    IsCheckTimeStamp(dr, ref er);
                    // When IsCheckTimeStamp sets result false the method returns before queuing
                    // any statement.
                    if (!er.result)
                        return er.ToJson();

                    er.result = false;

                    model.UpdateUserId = userCode;
                    model.UpdateTime = DateTime.Now;

                    // The update keeps the customer link, follower, follow-up time, add and delete
                    // fields and IsDelete as stored.
                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetUpdateSql(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete") + ";";
                }

                //保存附件信息
                mainSqlWhere += " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlSafe(model.ID) + "'; ";
                // Attachments for this record are deleted and re-inserted from FileData, so the
                // request must carry the complete list.
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dtFile = JSONHelper.JsonToDataTable(dr["FileData"].ToString());

                    foreach (DataRow drFile in dtFile.Rows)
                    {
                        var modelFile = new ELBELIA.Model.Renting.Tb_Renting_FileAnnex();
                        modelFile.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_FileAnnex>(drFile);
                        modelFile.ID = Guid.NewGuid().ToString();
                        modelFile.AttachedID = model.ID;
                        modelFile.AddUserId = userCode;
                        modelFile.AddTime = DateTime.Now;
                        modelFile.IsDelete = 0;

                        mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(modelFile) + ";";
                    }
                }

                // All queued statements run in one transaction; on error the rollback and
                // RAISERROR make ExecuteSql throw into the catch below.
                sqlWhere = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + mainSqlWhere + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;


            }
            catch (Exception ex)
            {
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();
        }

        /// <summary>
        /// 读取A级在约客户跟进记录数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModel_ZYA(DataRow dr)
        {
            try
            {
                // Only IsDelete is accepted as an extra filter for this single-record read.
                var sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "IsDelete", "=" } });//获取查询过滤条件XML           
                string timeStampToBigInt = string.Empty;
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    timeStampToBigInt = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }

                // Reads at most one row from the A-level on-contract view by ID, adding the BIGINT
                // timestamp column when requested.
                string strSql = string.Format("SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter WHERE {1}='{2}' {3}", timeStampToBigInt, Key, SqlSafe(dr[Key]), sqlWhere);
                DataTable dt = new DbHelperSQLP(BaseConfig).Query(strSql).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        #endregion

        #region A级不在约客户跟进
        /// <summary>
        /// 取得跟进列表数据(不在约客户)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetABZYList(DataRow dr)
        {
            // Same owner and community filtering as the other follow-up lists, against the A-level
            // off-contract view.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustName", "like" } });//获取查询过滤条件XML           
            sqlWhere += string.Format(" AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='{0}' AND CurrentCommID={1}", SqlSafe(dr["UserCode"]), SqlNumber(dr["CommID"]));

            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_ANotOnFilter", "FollowUpTime", "1", "", "");
        }

        /// <summary>
        /// 删除A级不在约客户跟进
        /// </summary>
        /// <param name="dr">返回数据</param>
        public string Delete_ABZY(DataRow dr)
        {
            // Same soft delete as Delete_YX, applied to the A-level off-contract follow-up table
            // and limited to records the caller follows.
            var er = new ExecResult();
            string sqlWhere = string.Empty;

            try
            {
                var idList = dr["idList"].ToString();
                // Builds the quoted IN list the same way as the other deletes, doubling any
                // embedded quotes first.
                idList = "'" + string.Join("','", idList.Replace("'", "''").Split(',')) + "'";

                sqlWhere = string.Format(" UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_ANotOn SET IsDelete=1,DelUserId='{0}',DelTime=GETDATE() WHERE ID IN({1}) AND FollowUpUserCode='{0}'", SqlSafe(dr["UserCode"]), idList);
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;

            }
            catch (Exception ex)
            {
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();

        }

        /// <summary>
        ///保存A级不在约客户跟进数据
        /// </summary>
        /// <param name="dr"></param>
        public string Save_ABZY(DataRow dr)
        {
            // Same flow as Save_ZYA, against the A-level off-contract table: ownership guard,
            // one-record-per-month guard, insert or timestamp-checked update, attachment
            // replacement and one transaction, with no year total and no customer stage update.
            var model = new ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp_ANotOn();
            var er = new ExecResult();
            string sqlWhere = string.Empty, mainSqlWhere = string.Empty;

            try
            {
                string userCode = dr["UserCode"].ToString();
                string CommID = dr["CommID"].ToString();

                //对象赋值
                model.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp_ANotOn>(dr);
                // Stops the save when the ID belongs to a record followed by another user.
                string strSql = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_ANotOn WHERE ID='" + SqlSafe(model.ID) + "' AND FollowUpUserCode <>'" + SqlSafe(userCode) + "'  ";
                if (int.Parse((new DbHelperSQLP(BaseConfig)).GetSingle(strSql).ToString()) > 0)
                {
                    er.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return er.ToJson();
                }
                // Rejects a second live record for the same customer, Year and Month; the record's
                // own ID is excluded so it can be re-saved.
                strSql = string.Format("SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_ANotOn WHERE ID<>'{0}' AND PotentialCustomersID='{1}' AND Year ={2} AND Month ={3} AND IsDelete=0  ", SqlSafe(model.ID), SqlSafe(model.PotentialCustomersID), model.Year, model.Month);
                if (int.Parse((new DbHelperSQLP(BaseConfig)).GetSingle(strSql).ToString()) > 0)
                {
                    er.msg = string.Format("当前A级不在约客户在{0}年{1}月已跟进，不允许重复跟进,请确认! ", model.Year, model.Month);
                    return er.ToJson();
                }
                // Empty ID inserts; otherwise the record is updated after the timestamp check.
                if (model.ID == "")
                {
                    model.AddUserId = userCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    model.ID = Guid.NewGuid().ToString();

                    model.FollowUpUserCode = userCode;
                    model.FollowUpTime = DateTime.Now;

                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(model);
                }
                else
                {
                    //检查时间戳            
                    IsCheckTimeStamp(dr, ref er);
                    // A failed timestamp check returns with IsCheckTimeStamp's result and message,
                    // writing nothing.
                    if (!er.result)
                        return er.ToJson();

                    er.result = false;

                    model.UpdateUserId = userCode;
                    model.UpdateTime = DateTime.Now;

                    // The UPDATE leaves the customer link, follower, follow-up time, creation and
                    // deletion fields as stored.
                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetUpdateSql(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete") + ";";
                }

                //保存附件信息
                mainSqlWhere += " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlSafe(model.ID) + "'; ";
                // An empty FileData or "[]" leaves the record with no attachments because the
                // delete above still runs.
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dtFile = JSONHelper.JsonToDataTable(dr["FileData"].ToString());

                    foreach (DataRow drFile in dtFile.Rows)
                    {
                        var modelFile = new ELBELIA.Model.Renting.Tb_Renting_FileAnnex();
                        modelFile.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_FileAnnex>(drFile);
                        modelFile.ID = Guid.NewGuid().ToString();
                        modelFile.AttachedID = model.ID;
                        modelFile.AddUserId = userCode;
                        modelFile.AddTime = DateTime.Now;
                        modelFile.IsDelete = 0;

                        mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(modelFile) + ";";
                    }
                }

                // Record write and attachment replacement commit together or are rolled back
                // together.
                sqlWhere = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + mainSqlWhere + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;


            }
            catch (Exception ex)
            {
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();
        }

        /// <summary>
        /// 读取A级不在约客户跟进记录数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModel_ABZY(DataRow dr)
        {
            try
            {
                // Only IsDelete is accepted as an extra filter for this read.
                var sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "IsDelete", "=" } });//获取查询过滤条件XML           
                string timeStampToBigInt = string.Empty;
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    timeStampToBigInt = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }

                // Reads at most one row from the A-level off-contract view by ID.
                string strSql = string.Format("SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUp_ANotOnFilter WHERE {1}='{2}' {3}", timeStampToBigInt, Key, SqlSafe(dr[Key]), sqlWhere);
                DataTable dt = new DbHelperSQLP(BaseConfig).Query(strSql).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        #endregion
        #region 租出客户跟进
        /// <summary>
        /// 取得跟进列表数据(租出客户)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRentOutList(DataRow dr)
        {
            // Same owner and community filtering as the other follow-up lists, against the
            // rented-out view.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustName", "like" } });//获取查询过滤条件XML           
            sqlWhere += string.Format(" AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='{0}' AND CurrentCommID={1}", SqlSafe(dr["UserCode"]), SqlNumber(dr["CommID"]));

            return GetList(dr, sqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_RentOutFilter", "FollowUpTime", "1", "", "");
        }

        /// <summary>
        /// 删除租出客户跟进
        /// </summary>
        /// <param name="dr">返回数据</param>
        public string Delete_RentOut(DataRow dr)
        {
            // Same soft delete as Delete_YX, applied to the rented-out follow-up table and limited
            // to the caller's records.
            var er = new ExecResult();
            string sqlWhere = string.Empty;

            try
            {
                var idList = dr["idList"].ToString();
                // Builds the quoted IN list from the comma-separated idList after doubling quotes.
                idList = "'" + string.Join("','", idList.Replace("'", "''").Split(',')) + "'";

                sqlWhere = string.Format(" UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_RentOut SET IsDelete=1,DelUserId='{0}',DelTime=GETDATE() WHERE ID IN({1}) AND FollowUpUserCode='{0}'", SqlSafe(dr["UserCode"]), idList);
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;

            }
            catch (Exception ex)
            {
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();

        }

        /// <summary>
        ///保存租出客户跟进数据
        /// </summary>
        /// <param name="dr"></param>
        public string Save_RentOut(DataRow dr)
        {
            // Same flow as Save_YX against the rented-out table, but without the customer stage
            // update: ownership guard, insert or timestamp-checked update, attachment replacement,
            // one transaction. There is no per-month uniqueness check here.
            var model = new ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp_RentOut();
            var er = new ExecResult();
            string sqlWhere = string.Empty, mainSqlWhere = string.Empty;

            try
            {
                string userCode = dr["UserCode"].ToString();
                string CommID = dr["CommID"].ToString();

                //对象赋值
                model.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_PotentialCustomers_FollowUp_RentOut>(dr);

                // Blocks editing a record that exists under another follower.
                string strSql = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_RentOut WHERE ID='" + SqlSafe(model.ID) + "' AND FollowUpUserCode <>'" + SqlSafe(userCode) + "'  ";
                if (int.Parse((new DbHelperSQLP(BaseConfig)).GetSingle(strSql).ToString()) > 0)
                {
                    er.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return er.ToJson();
                }


                // Empty ID inserts a new rented-out follow-up with a fresh GUID and the caller as
                // follower.
                if (model.ID == "")
                {
                    model.AddUserId = userCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    model.ID = Guid.NewGuid().ToString();

                    model.FollowUpUserCode = userCode;
                    model.FollowUpTime = DateTime.Now;

                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(model);
                }
                else
                {
                    //检查时间戳            
                    IsCheckTimeStamp(dr, ref er);
                    // Returns before queuing any statement when the timestamp check fails.
                    if (!er.result)
                        return er.ToJson();

                    er.result = false;

                    model.UpdateUserId = userCode;
                    model.UpdateTime = DateTime.Now;

                    // The UPDATE keeps the customer link, follower, follow-up time and the add and
                    // delete audit fields as stored.
                    mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetUpdateSql(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete") + ";";
                }

                //保存附件信息
                mainSqlWhere += " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlSafe(model.ID) + "'; ";
                // Attachments are fully replaced from FileData on every save.
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dtFile = JSONHelper.JsonToDataTable(dr["FileData"].ToString());

                    foreach (DataRow drFile in dtFile.Rows)
                    {
                        var modelFile = new ELBELIA.Model.Renting.Tb_Renting_FileAnnex();
                        modelFile.DataRowToModel<ELBELIA.Model.Renting.Tb_Renting_FileAnnex>(drFile);
                        modelFile.ID = Guid.NewGuid().ToString();
                        modelFile.AttachedID = model.ID;
                        modelFile.AddUserId = userCode;
                        modelFile.AddTime = DateTime.Now;
                        modelFile.IsDelete = 0;

                        mainSqlWhere += Common.SystemBase.UtilsSqlHelper.GetInsertSql(modelFile) + ";";
                    }
                }

                // The transaction wrapper makes any failing statement roll back the whole save and
                // surface as an exception.
                sqlWhere = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + mainSqlWhere + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                er.result = (new DbHelperSQLP(BaseConfig)).ExecuteSql(sqlWhere) > 0;

            }
            catch (Exception ex)
            {
                er.result = false;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();
        }

        /// <summary>
        /// 读取租出客户跟进记录数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModel_RentOut(DataRow dr)
        {
            try
            {
                // Only IsDelete is accepted as an extra filter for this read.
                var sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "IsDelete", "=" } });//获取查询过滤条件XML           
                string timeStampToBigInt = string.Empty;
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    timeStampToBigInt = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }

                // Reads at most one row from the rented-out view by ID, adding the BIGINT
                // timestamp column when requested.
                string strSql = string.Format("SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUp_RentOutFilter WHERE {1}='{2}' {3}", timeStampToBigInt, Key, SqlSafe(dr[Key]), sqlWhere);
                DataTable dt = new DbHelperSQLP(BaseConfig).Query(strSql).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        /// <summary>
        /// 获取该客户最后一次房源信息
        /// </summary>
        /// <param name="dr">PotentialCustomersID潜在客户ID</param>
        /// <returns></returns>
        public string GetCustLastRentOut(DataRow dr)
        {
            try
            {
                // Finds the most recently updated room line, by UpdateTime, among live rooms whose
                // state is moved-out and whose live contract is approved and marked rented out
                // ('是'). The customer is linked via Tb_Renting_PotentialCustomersConnect on the
                // tenant customer ID. Because the WHERE clause requires values from c and p, rows
                // without a matching contract or link are excluded, so the LEFT JOINs act like
                // inner joins.
                var strSql = string.Format(@"SELECT TOP 1
                                            r.*
                                        FROM dbo.Tb_Renting_ContractRoom r
                                             LEFT JOIN dbo.Tb_Renting_Contract c
                                                ON r.CommID = c.CommID AND r.ContractID = c.ID
                                             LEFT JOIN dbo.Tb_Renting_PotentialCustomersConnect p
                                                ON c.TenantryCustID = p.CustID
                                        WHERE ISNULL(c.IsDelete, 0) = 0
                                              AND ISNULL(r.IsDelete, 0) = 0
                                              AND ISNULL(c.AuditStatus, '') = '已审核'
                                              AND ISNULL(c.IsRentOut, '') = '是'
                                              AND ISNULL(r.RoomState, '') = '已退租'
                                              AND p.PotentialCustomersID = '{0}'
                                        ORDER BY r.UpdateTime DESC", SqlSafe(dr["PotentialCustomersID"]));
                // ToJsonModel receives at most one row; when the customer has no such room the
                // table is empty.
                DataTable dt = new DbHelperSQLP(BaseConfig).Query(strSql).Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        #endregion
        #region 租控中心
        /// <summary>
        /// 取得统计树数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRoomSumData(DataRow dr)
        {
            try
            {
                // Builds filter text for building, unit, floor and region from the request and
                // hands it to the procedure as a string parameter instead of appending it to a
                // query here.
                var sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "BuildName", "=" }, { "UnitSNum", "=" }, { "FloorSNum", "=" }, { "RegionSNum", "=" } });//获取查询过滤条件XML           

                // CommID and UserCode travel as typed parameters; only the filter text built above
                // is raw SQL for the procedure to use.
                SqlParameter[] parm =
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar),
                    new SqlParameter("@UserCode", SqlDbType.VarChar),
                    new SqlParameter("@sqlWhere", SqlDbType.VarChar)
                };
                parm[0].Value = dr["CommID"].ToString();
                parm[1].Value = dr["UserCode"].ToString();
                parm[2].Value = sqlWhere;

                // Returns the first result table of the tree summary procedure through
                // ToJsonModel.
                DataTable dt = new DbHelperSQLP(BaseConfig).RunProcedure("Proc_Tb_Renting_RentControlTable_GetTreeSumData", parm, "ds").Tables[0];
                return dt.ToJsonModel();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        /// <summary>
        /// 房间列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRoomLisData(DataRow dr)
        {
            // RoomSign is matched with like and the location and RentRoomState fields by equality.
            var sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "RoomSign", "like" }, { "BuildName", "=" }, { "UnitSNum", "=" }, { "FloorSNum", "=" }, { "RegionSNum", "=" }, { "RentRoomState", "=" } });//获取查询过滤条件XML      
            // HidBuildName is an optional extra building filter; it is applied only when the
            // column exists and is non-empty, and combines with any BuildName search by AND.
            if (dr.Table.Columns.Contains("HidBuildName") && !string.IsNullOrEmpty(dr["HidBuildName"].ToString()))
            {
                sqlWhere += string.Format(" AND BuildName = '{0}'", SqlSafe(dr["HidBuildName"]));
            }
            // A non-numeric CommID becomes CommID=NULL, which matches no rooms.
            sqlWhere += string.Format(" AND CommID={0}", SqlNumber(dr["CommID"]));
            // Pages and orders through GetList on RoomID with flag "0".
            return GetList(dr, sqlWhere, "View_Tb_Renting_RentControlTableRoomListFilter", "RoomID", "0", "", "");
        }
        /// <summary>
        /// 房间列表(取全部数据用于自动完成)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRoomLisData_ForAutoComplete(DataRow dr)
        {
            // Same location and state filters as GetRoomLisData but with no RoomSign search, since
            // the result feeds an autocomplete list.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "BuildName", "=" }, { "UnitSNum", "=" }, { "FloorSNum", "=" }, { "RegionSNum", "=" }, { "RentRoomState", "=" } });//获取查询过滤条件XML           
            sqlWhere += string.Format(" AND CommID={0}", SqlNumber(dr["CommID"]));
            // Returns every matching row from the room view in RoomID ascending order, selecting
            // only RoomSign.
            return GetListDataTable(sqlWhere, "View_Tb_Renting_RentControlTableRoomListFilter", "", "RoomID", "ASC", "RoomSign");
        }
        /// <summary>
        /// 获取房间的详细信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRoomDetailInfo(DataRow dr)
        {
            // er.result stays at its initial value unless the procedure returns at least one
            // result set.
            ExecResult er = new ExecResult();
            try
            {
                //大楼楼栋
                string commID = dr["CommID"].ToString(), roomID = dr["RoomID"].ToString();

                // RoomID and CommID are passed as typed parameters to the room detail procedure.
                SqlParameter[] parm =
                {
                    new SqlParameter("@RoomID", SqlDbType.VarChar),
                    new SqlParameter("@CommID", SqlDbType.VarChar)
                };
                parm[0].Value = roomID;
                parm[1].Value = commID;
                DataSet ds = (new DbHelperSQLP(BaseConfig)).RunProcedure("Proc_Tb_Renting_GetRentControlTableRoomDetail", parm, "ds");
                // When tables exist, the code renames Tables[0] and Tables[1], so it expects at
                // least two result sets; with only one, the second index throws and the catch
                // below reports ex.Message.
                if (ds.Tables.Count > 0)
                {
                    // The names given here become the keys the client reads in the DataSet JSON:
                    // one for the planning data, one for the contract data.
                    ds.Tables[0].TableName = "TreatyPlaningData";
                    ds.Tables[1].TableName = "ContractData";
                    er.result = true;
                    er.data = ds.ToJson();
                }

            }
            catch (Exception ex)
            {
                // Only the exception message, not the full stack text, is returned, and errType is
                // not set here.
                er.msg = ex.Message.ToString();
            }
            return er.ToJson();
        }
        #endregion
        #region 续签合同
        /// <summary>
        /// 合同列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetContractListData(DataRow dr)
        {
            // Searches tenant name, contract sign and room names with like.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "TenantryCustName", "like" }, { "ContractSign", "like" }, { "RoomNames", "like" } });//获取查询过滤条件XML           
            // Fixed conditions keep only live, approved contracts that are not rented out (NULL
            // treated as '否') and whose change type is not rent termination.
            sqlWhere += string.Format(" AND CommID={0} AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(IsRentOut,'否')='否' AND ISNULL(ContractChangeType,'')<>'退租' ", SqlNumber(dr["CommID"]));

          
            // Flag is optional; any value other than 0 to 3 adds no time filter.
            if (dr.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(dr["Flag"].ToString()))
            {
                switch (dr["Flag"].ToString())
                {
                    case "0": //即将到期
                        // "About to expire": today lies between the reminder time and the contract
                        // end time, inclusive.
                        sqlWhere += " AND GETDATE() BETWEEN ContractRemindOfExpiraTimetion AND ContractEndTime ";
                        break;
                    case "1": //1个月
                        // "Within one month": not yet ended and EndDays between 0 and 30
                        // inclusive.
                        sqlWhere += " AND GETDATE() < ContractEndTime AND EndDays BETWEEN 0 AND 30 ";
                        break;
                    case "2": //2个月
                        // "Within two months": not yet ended and EndDays from 31 to 60, so it does
                        // not overlap case 1.
                        sqlWhere += " AND GETDATE() < ContractEndTime AND EndDays> 30 AND EndDays<= 60 ";
                        break;
                    case "3": //已到期
                        // "Expired": the contract end time has been reached or passed.
                        sqlWhere += " AND GETDATE() >= ContractEndTime ";
                        break;
                }
            }
            // Pages through the contract view via GetList ordered by AddTime with flag "1".
            return GetList(dr, sqlWhere, "View_Tb_Renting_ContractFilter", "AddTime", "1", "", "");
        }
        /// <summary>
        /// 合同列表(取全部数据用于自动完成)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetContractListData_ForAutoComplete(DataRow dr)
        {
            // No try block here, so a missing CommID column or a procedure error propagates to the
            // caller instead of becoming ExecResult JSON.
            string commID = dr["CommID"].ToString();

            SqlParameter[] parm =
            {
                    new SqlParameter("@CommID", SqlDbType.VarChar)
            };
            parm[0].Value = commID;
            DataSet ds = (new DbHelperSQLP(BaseConfig)).RunProcedure("Proc_Tb_Renting_GetContractForAutoComplete", parm, "ds");
            // Renaming Tables[1] assumes the procedure returns at least two result sets whenever
            // it returns any.
            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = "ContractSignAndTenantryCustName";
                ds.Tables[1].TableName = "RoomSign";
            }
            // The whole DataSet is serialized, giving the client two named lists: contract sign
            // with tenant name, and room signs.
            return ds.ToJson();


        }
        /// <summary>
        /// 合同详细信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetContractModel(DataRow dr)
        {
            try
            {
                // CommID and ContractID select the contract whose renewal details the procedure
                // builds.
                string commID = dr["CommID"].ToString(), contractID = dr["ContractID"].ToString();

                SqlParameter[] parm =
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar),
                    new SqlParameter("@ContractID", SqlDbType.VarChar)
                };
                parm[0].Value = commID;
                parm[1].Value = contractID;

                DataSet ds = (new DbHelperSQLP(BaseConfig)).RunProcedure("Proc_Tb_Renting_GetRenewalNewContractDetail", parm, "ds");


                // Uses ToJson on the first table rather than ToJsonModel as the other
                // single-record reads do, so the row comes back in the table form ToJson produces.
                return ds.Tables[0].ToJson();
            }
            catch (Exception ex)
            {
                ExecResult er = new ExecResult();
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
                return er.ToJson();
            }
        }
        /// <summary>
        /// 续签合同首次验证
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveContractFirstValidate(DataRow dr)
        {
            // Runs the renewal pre-check procedure before submission; the outcome is carried in
            // er.result and er.msg.
            ExecResult er = new ExecResult();
            try
            {
                // Both next-contract times are read as text and given to DateTime parameters, so
                // their conversion happens when the command runs and any failure ends in the catch
                // block.
                string commID = dr["CommID"].ToString(), userCode = dr["UserCode"].ToString(), contractID = dr["ContractID"].ToString(), contractSign = dr["ContractSign"].ToString(), nextContractBeginTime = dr["NextContractBeginTime"].ToString(), nextContractEndTime = dr["NextContractEndTime"].ToString();

                SqlParameter[] parm =
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar),
                    new SqlParameter("@UserCode", SqlDbType.VarChar),
                    new SqlParameter("@ContractID", SqlDbType.VarChar),
                    new SqlParameter("@ContractSign", SqlDbType.VarChar),
                    new SqlParameter("@NextContractBeginTime", SqlDbType.DateTime),
                    new SqlParameter("@NextContractEndTime", SqlDbType.DateTime)
                };
                parm[0].Value = commID;
                parm[1].Value = userCode;
                parm[2].Value = contractID;
                parm[3].Value = contractSign;
                parm[4].Value = nextContractBeginTime;
                parm[5].Value = nextContractEndTime;

                DataSet ds = (new DbHelperSQLP(BaseConfig)).RunProcedure("Proc_Tb_Renting_RenewalNewContractFirstValidate", parm, "ds");
                // The procedure signals rejection by returning an ErrorMessage column in its first
                // table; any other shape, including no result set at all, counts as a pass.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Columns.Contains("ErrorMessage"))
                    {
                        // Only the first row's ErrorMessage is shown; an ErrorMessage table with
                        // no rows throws here and is reported as a program error.
                        er.msg = ds.Tables[0].Rows[0]["ErrorMessage"].ToString();
                    }
                    else
                    {
                        er.result = true;
                    }

                }
                else
                {
                    er.result = true;
                }

            }
            catch (Exception ex)
            {
                er.errType = ErrType.CatchEr;
                er.msg = "程序异常!";
                er.data = ex.ToString();
            }
            return er.ToJson();
        }
        /// <summary>
        /// 续签合同工作流
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRenewalContractWorkFlow(DataRow dr)
        {
            // Returns the workflow definitions the user may pick for a contract renewal, filtered
            // by contract type and flow name.
            string user_Code = dr["UserCode"].ToString(), contractType = dr["ContractType"].ToString();
            
            //显示工作流//权限//合同类型//工作流名称
            string strwhere = string.Format(@" AND ISNULL (IsDelete, 0) = 0
                                  AND (   (UseStartDate IS NULL OR UseStartDate IS NULL)
                                      OR (Datepart (day, GETDATE ()) NOT BETWEEN UseStartDate
                                                                             AND UseEndDate)
                                      OR (    (Datepart (day, GETDATE ()) BETWEEN UseStartDate
                                                                              AND UseEndDate)
                                          AND UseUserList LIKE '%{0}%'))
                                  AND Filter = '1262'
                                  AND InfoId IN
                                        (SELECT WorkFlowID
                                         FROM dbo.Tb_Renting_AuditSet a
                                         WHERE     a.AuditType = '租赁合同续签'
                                               AND ISNULL (IsDelete, 0) = 0
                                               AND charindex ('{1}', a.ContractType) > 0
                                         GROUP BY WorkFlowID)
                                  AND FlowSortName like '%{2}%'", SqlSafe(user_Code), SqlSafe(contractType), SqlSafe(dr["FlowSortName"]));
            // A flow is offered when not deleted and either UseStartDate is NULL, today's day of
            // the month is outside the UseStartDate–UseEndDate range, or today is inside it and
            // the user code appears in UseUserList. It must also carry the fixed Filter value, be
            // linked by a live renewal audit setting whose ContractType contains the requested
            // type, and have a FlowSortName like the request's. The ORDER BY travels inside this
            // condition text.
            strwhere += " AND ISNULL(IsDelete,0)=0 ORDER BY Sort ";
            // Selects all columns from the workflow table with no separate order column, relying
            // on the Sort order embedded above.
            return GetListDataTable(strwhere, "Tb_WorkFlow_FlowSort", "", "", "ASC", @"*");
        }
        /// <summary>
        /// 续签合同提交
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveContract(DataRow dr)
        {
            // Submits the renewal through one stored procedure and reports success whenever the
            // call does not throw; nothing the procedure returns is inspected.
            ExecResult er = new ExecResult();
            try
            {
                // Every value is read as text; a missing column throws and is reported through the
                // catch.
                string commID = dr["CommID"].ToString(), userCode = dr["UserCode"].ToString(), contractID = dr["ContractID"].ToString(), contractSign = dr["ContractSign"].ToString(), contractName = dr["ContractName"].ToString(), tenantryConnectpeople = dr["TenantryConnectpeople"].ToString()
                    , tenantryConnectTel = dr["TenantryConnectTel"].ToString(), nextContractBeginTime = dr["NextContractBeginTime"].ToString(), nextContractEndTime = dr["NextContractEndTime"].ToString(), rentFreeEndTime = dr["RentFreeEndTime"].ToString()
                    , postPoneBeginTime = dr["PostPoneBeginTime"].ToString(), contractRemindOfExpiraTimetion = dr["ContractRemindOfExpiraTimetion"].ToString(), wfInfoid = dr["WorkFLowID"].ToString();

                // The free-rent end, postponement start and reminder times go as VarChar while the
                // next contract begin and end times go as DateTime, so only those two are
                // converted on the client side.
                SqlParameter[] parm =
                {
                    new SqlParameter("@CommID", SqlDbType.VarChar),
                    new SqlParameter("@UserCode", SqlDbType.VarChar),
                    new SqlParameter("@ContractID", SqlDbType.VarChar),
                    new SqlParameter("@ContractSign", SqlDbType.VarChar),
                    new SqlParameter("@ContractName", SqlDbType.VarChar),
                    new SqlParameter("@TenantryConnectpeople", SqlDbType.VarChar),
                    new SqlParameter("@TenantryConnectTel", SqlDbType.VarChar),
                    new SqlParameter("@NextContractBeginTime", SqlDbType.DateTime),
                    new SqlParameter("@NextContractEndTime", SqlDbType.DateTime),
                    new SqlParameter("@RentFreeEndTime", SqlDbType.VarChar),
                    new SqlParameter("@PostPoneBeginTime", SqlDbType.VarChar),
                    new SqlParameter("@ContractRemindOfExpiraTimetion", SqlDbType.VarChar),
                    new SqlParameter("@WorkFLowID", SqlDbType.VarChar)
                };
                parm[0].Value = commID;
                parm[1].Value = userCode;
                parm[2].Value = contractID;
                parm[3].Value = contractSign;
                parm[4].Value = contractName;
                parm[5].Value = tenantryConnectpeople;
                parm[6].Value = tenantryConnectTel;
                parm[7].Value = nextContractBeginTime;
                parm[8].Value = nextContractEndTime;
                parm[9].Value = rentFreeEndTime;
                parm[10].Value = postPoneBeginTime;
                parm[11].Value = contractRemindOfExpiraTimetion;
                parm[12].Value = wfInfoid;

                // The call overload without a table name is used, and its return value is
                // discarded.
                new DbHelperSQLP(BaseConfig).RunProcedure("Proc_Tb_Renting_RenewalNewSaveAndSatrt", parm);
                er.result = true;
            }
            catch (Exception ex)
            {
                er.errType = ErrType.CatchEr;
                // The full exception text goes into msg here, unlike the other methods, which put
                // a fixed message in msg and the details in data.
                er.msg = ex.ToString();
            }
            return er.ToJson();
        }
        #endregion
        #region 费用查询
        /// <summary>
        /// 费用查询列表列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetContractFeesListData(DataRow dr)
        {
            // Searches tenant name, contract sign and room sign with like.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "TenantryCustName", "like" }, { "ContractSign", "like" }, { "RoomSign", "like" } });//获取查询过滤条件XML           
            // Keeps live, approved fee rows in the community that still have an outstanding amount
            // above zero.
            sqlWhere += string.Format(" AND CommID={0} AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND DebtsAmount>0 ", SqlNumber(dr["CommID"]));
            if (dr.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(dr["Flag"].ToString()))
            {
                switch (dr["Flag"].ToString())
                {
                    case "0": //已逾期
                        // "Overdue": the due date is now or earlier.
                        sqlWhere += " AND AccountsDueDate <= GETDATE() ";
                        break;
                    case "1": //30天
                        // "Within 30 days": due between now and 30 days ahead, both ends included.
                        sqlWhere += " AND AccountsDueDate BETWEEN GETDATE() AND DATEADD(DD,30,GETDATE()) ";
                        break;
                    case "2": //60天
                        // "30 to 60 days": both ends included, so a row due exactly at the 30-day
                        // mark matches both this case and case 1.
                        sqlWhere += " AND AccountsDueDate BETWEEN DATEADD(DD,30,GETDATE()) AND DATEADD(DD,60,GETDATE()) ";
                        break;
                }
            }
            // Orders by community, room, customer, fee name and fee period with flag "0".
            return GetList(dr, sqlWhere, "View_Tb_Renting_ContractFeesSearchFilter", "CommID,RoomName,CustName,CostName,FeesStartDate,FeesEndDate", "0", "", "");
        }
        /// <summary>
        /// 费用查询列表列表(取全部数据用于自动完成)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetContractFeesListData_ForAutoComplete(DataRow dr)
        {
            // No try block, so errors propagate to the caller; the procedure supplies the
            // autocomplete lists for the fee screen.
            string commID = dr["CommID"].ToString();

            SqlParameter[] parm =
            {
                    new SqlParameter("@CommID", SqlDbType.VarChar)
            };
            parm[0].Value = commID;
            DataSet ds = (new DbHelperSQLP(BaseConfig)).RunProcedure("Proc_Tb_Renting_GetContractFeesForAutoComplete", parm, "ds");
            // Names the two expected result sets the same way as the contract autocomplete, so the
            // client can read either response with the same keys.
            if (ds.Tables.Count > 0)
            {
                ds.Tables[0].TableName = "ContractSignAndTenantryCustName";
                ds.Tables[1].TableName = "RoomSign";
            }
            return ds.ToJson();
        }
        #endregion
        #region APP合同列表
        /// <summary>
        /// 合同列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetEmployeeContractListData(DataRow dr)
        {
            // Starts with live, approved contracts of the community; no free-text search is
            // applied.
            string sqlWhere = string.Format(" AND CommID={0} AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' ", SqlNumber(dr["CommID"]));
            //验证客户ID
            if (dr.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
            {
                sqlWhere += string.Format(" AND TenantryCustID = '{0}' ", SqlSafe(dr["CustID"]));
            }
            else
            { 
                // Without a CustID the condition 1=0 is added, so the list is empty instead of
                // showing every contract of the community.
                sqlWhere += " AND 1=0 ";
            }
            // Pages through the employee app contract view ordered by AddTime with flag "1".
            return GetList(dr, sqlWhere, "View_Tb_Renting_EmployeeApp_ContractFilter", "AddTime", "1", "", "");
        }
        #endregion
        /// <summary>
        /// 潜在客户列表(取全部数据用于自动完成)
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetMinePotentialCustomerList_ForAutoComplete(DataRow dr)
        {
            // Same base filters as GetMinePotentialCustomerList, without the CustName search,
            // returning every matching name for autocomplete.
            string sqlWhere = string.Format(" AND ISNULL(IsDelete,0)=0  AND CommID={0}", SqlNumber(dr["CommID"]));
            // An empty UserCode removes the owner filter and returns all live customers of the
            // community.
            if (dr["UserCode"].ToString() != "")
            {
                sqlWhere += string.Format(" AND ISNULL(FollowUpUserCode,'')='{0}'", SqlSafe(dr["UserCode"]));
            }
            // Selects only CustName, ordered by AssignTime ascending.
            return GetListDataTable(sqlWhere, "View_Tb_Renting_PotentialCustomersFilter_ZJ", "", "AssignTime", "ASC", "CustName");
        }
        /// <summary>
        /// 潜在客户选择对话框
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSelectCustomer_DialogData(DataRow dr)
        {
            // Owner and community filters are always applied; Flag then narrows by module.
            string sqlWhere = string.Format(" AND ISNULL(IsDelete,0)=0 AND ISNULL(FollowUpUserCode,'')='{0}' AND CommID={1}", SqlSafe(dr["UserCode"]), SqlNumber(dr["CommID"]));
            //所属模块
            if (dr.Table.Columns.Contains("Flag"))
            {
                // Flag selects which customers the picker shows: on contract, not on contract, or
                // A-level variants of each; any unlisted value adds nothing.
                switch (dr["Flag"].ToString())
                {
                    case "在约客户":
                        sqlWhere += @" AND IsOnContract_ZJ='是'";
                        break;
                    case "意向客户":
                        sqlWhere += @" AND IsOnContract_ZJ='否'";
                        break;
                    case "A级在约":
                        sqlWhere += @" AND IsOnContract_ZJ='是' AND DistributorLevel_ZJ='A' ";
                        break;
                    case "A级不在约":
                        sqlWhere += @" AND IsOnContract_ZJ='否' AND DistributorLevel_ZJ='A' ";
                        break;
                    // "Rented-out customers": at least one approved contract is linked to the
                    // customer and none of the linked contracts is marked not rented out ('否'). A
                    // contract whose IsRentOut is NULL counts as '' and does not block.
                    case "退租客户":
                        sqlWhere += @" AND EXISTS
                                         (SELECT *
                                          FROM dbo.Tb_Renting_Contract t
                                               LEFT JOIN dbo.Tb_Renting_PotentialCustomersConnect p
                                                  ON t.CommID = p.CommID AND t.TenantryCustID = p.CustID
                                          WHERE     p.PotentialCustomersID =
                                                    View_Tb_Renting_PotentialCustomersFilter_ZJ.ID
                                                AND ISNULL(t.AuditStatus,'')='已审核')
	                                      AND NOT EXISTS(
	                                      SELECT *
                                                  FROM dbo.Tb_Renting_Contract t
                                                       LEFT JOIN dbo.Tb_Renting_PotentialCustomersConnect p
                                                          ON t.CommID = p.CommID AND t.TenantryCustID = p.CustID
                                                  WHERE     p.PotentialCustomersID =
                                                            View_Tb_Renting_PotentialCustomersFilter_ZJ.ID
                                                        AND ISNULL(t.IsRentOut,'') = '否'
	                                      ) ";
                        break;
                }
            }
            //客户名称
            if (dr.Table.Columns.Contains("CustName") && !string.IsNullOrEmpty(dr["CustName"].ToString()))
            {
                // CustName is matched anywhere in the name, with quotes doubled before it is
                // placed inside the pattern.
                sqlWhere += string.Format(@" AND CustName Like '%{0}%'", SqlSafe(dr["CustName"]));
            }
            // Returns CustName and ID of all matches ordered by AssignTime ascending.
            return GetListDataTable(sqlWhere, "View_Tb_Renting_PotentialCustomersFilter_ZJ", "", "AssignTime", "ASC", "CustName,ID");

           
        }

        /// <summary>
        /// 字典表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetDictionaryListData(DataRow dr)
        {
            // Type uses the stringin operator, so several dictionary types can be requested at
            // once; Name is matched with like.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "Type", "stringin" }, { "Name", "like" } });//获取查询过滤条件XML          
            sqlWhere += " AND ISNULL(IsDelete,0)=0 ";
            // Returns only ID and Name, ordered by Sort ascending.
            return GetListDataTable(sqlWhere, "Tb_Renting_Dictionary", "", "Sort", "ASC", "ID,Name");
        }

        /// <summary>
        /// 附件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetFileAnnexListDataTable(DataRow dr)
        {
            // Lists the live attachment rows of one record through its AttachedID; this is the set
            // Save_* replaces on each save.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "AttachedID", "=" } });//获取查询过滤条件XML          
            sqlWhere += " AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(sqlWhere, "Tb_Renting_FileAnnex", "", "", "ASC", "*");
        }

        /// <summary>
        ///  片区
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRegionListDataTable(DataRow dr)
        {
            // Regions of a community with optional name search.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" }, { "RegionName", "like" } });//获取查询过滤条件XML          
            sqlWhere += " AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(sqlWhere, "Tb_HSPR_Region", "", "", "ASC", "*");
        }


        /// <summary>
        ///  楼栋
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetBuildListDataTable(DataRow dr)
        {
            // Buildings filtered by community and region with optional name search.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" }, { "RegionSNum", "=" }, { "BuildName", "like" } });//获取查询过滤条件XML          
            sqlWhere += " AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(sqlWhere, "Tb_HSPR_Building", "", "", "ASC", "*");
        }


        /// <summary>
        /// 单元
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetUnitListDataTable(DataRow dr)
        {
            // Distinct unit numbers of the rooms matching community, region and building.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" }, { "RegionSNum", "=" }, { "BuildSNum", "=" }, { "UnitSNum", "like" } });//获取查询过滤条件XML          
            // GROUP BY is appended to the condition text, which only works because UnitSNum is the
            // sole selected column.
            sqlWhere += " AND ISNULL(IsDelete,0)=0 GROUP BY UnitSNum ";
            return GetListDataTable(sqlWhere, "Tb_HSPR_Room", "", "", "ASC", "UnitSNum");
        }

        /// <summary>
        /// 楼层
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetFloorListDataTable(DataRow dr)
        {
            // Distinct floor numbers, built the same way as the unit list with the GROUP BY inside
            // the condition text.
            string sqlWhere = Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" }, { "RegionSNum", "=" }, { "BuildSNum", "=" }, { "UnitSNum", "=" }, { "FloorSNum", "like" } });//获取查询过滤条件XML          
            sqlWhere += " AND ISNULL(IsDelete,0)=0 GROUP BY FloorSNum ";
            // FloorSNum is the only selected column, matching the GROUP BY appended above.
            return GetListDataTable(sqlWhere, "Tb_HSPR_Room", "", "", "ASC", "FloorSNum");
        }

        /// <summary>
        /// 字符串值转义单引号后用于SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(object value)
        {
            // Null becomes an empty string; otherwise each single quote is doubled so the value
            // can sit inside a quoted SQL literal, for example a'b becomes a''b. DBNull prints as
            // an empty string.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 数值用于SQL,非数值时返回NULL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(object value)
        {
            // Holds the parsed value for TryParse.
            long number;
            // Returns the parsed whole number as text, or the literal NULL for null, empty,
            // fractional or out-of-range input: "12" gives 12, "12a" gives NULL. Leading and
            // trailing spaces are accepted by the default parse.
            return value != null && long.TryParse(value.ToString(), out number) ? number.ToString() : "NULL";
        }

    }
}
