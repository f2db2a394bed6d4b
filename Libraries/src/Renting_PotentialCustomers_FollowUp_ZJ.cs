/*
 * Handles listing, export conditions, detail reads, saves and soft deletes for five kinds of
 * customer follow-up records, plus a list of the caller's own potential customers and a summary
 * read through a stored procedure. Each request arrives as one DataRow, and each result leaves as
 * a JSON string. For every kind, a GetListSqlWhere_* builder scopes rows to the logged-in user and
 * community and returns an ExportModel, and the matching GetList_* passes that condition to the
 * inherited GetList. Save_* methods first check that the record belongs to the caller, and for the
 * three monthly kinds that the customer has no other live record that month. They then build
 * insert or update, attachment replacement and any extra statements into one text batch run inside
 * a transaction. Delete_* mark rows deleted instead of removing them, and GetModel_* fetch one row
 * by ID from the kind's filter view, with quoted request values passed through SqlEscape.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ELBELIA.DBUtility;
using Model;
using Model.SystemBase;
using ELBELIA.Model.Renting;

using Common.SystemBase;

///<summary>
///客户跟进
///</summary>
namespace Libraries
{
    /// <summary>
    /// Adds no fields of its own: every method works from the request row and from base-class
    /// members such as LoginUserCode, LoginCommID, LoginSQLConnStr, BaseConfig and Key.
    /// </summary>
    public class Renting_PotentialCustomers_FollowUp_ZJ : SystemBase.BaseClass
    {
        /// <summary>
        /// Sets the base-class table, view and key names. Key "ID" is the request column that every
        /// GetModel_* reads and matches in its WHERE clause, so detail requests must carry an ID
        /// column.
        /// </summary>
        public Renting_PotentialCustomers_FollowUp_ZJ()
            : base()
        {
            TableName = "Tb_Renting_PotentialCustomers_FollowUp";

            TableView = "View_Tb_Renting_PotentialCustomers_FollowUpFilter";

            Key = "ID";
        }

        #region 新增客户跟进

        public string GetList_YX(DataRow dr)
        {

            // The list reuses the export builder, so the screen list and an export of it apply
            // identical conditions.
            ExportModel exportModel = GetListSqlWhere_YX(dr);

            // SortField and SortOrder are read straight from the request row, so both columns must
            // exist or the DataRow indexer throws before any query runs.
            return GetList(dr, exportModel.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUpFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// Builds the filter for new-customer follow-ups. The search pairs add optional
        /// request-driven conditions, and the fixed clauses appended after them limit rows to live
        /// records whose current follow-up user and community are the caller's.
        /// </summary>
        public ExportModel GetListSqlWhere_YX(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();

            // Each pair gives a request column and a match kind that GetSearchSql interprets.
            // FollowUpTimeStart and FollowUpTimeEnd are two separate request columns that together
            // bound FollowUpTime from both ends.
            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]
            { 
              {"CustTypeID","stringin"},
              {"CustName","like"},
              {"FollowUpStageID","stringin"},
              {"DistributorLevel_ZJ","stringin"},
              {"FollowUpTimeStart","date>="},
              {"FollowUpTimeEnd","date<="},
              {"CustMeetPeople","like"},
              {"CustMeetPeoplePosition","like"},
              {"CustMeetPeopleTel","like"},
              {"FollowUpUserName","like"},
            });
            // ISNULL turns a NULL delete flag into 0, so rows never given a flag still count as
            // live. The user test is against CurrentFollowUpUserCode, not the original
            // FollowUpUserCode that Save_YX checks ownership against.
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='" + this.LoginUserCode + "' AND CurrentCommID=" + this.LoginCommID + " ";

            // When the request carries a DataColumnFields column, the condition ends with an ORDER
            // BY. Nothing can be appended after it, and any caller must put the condition last in
            // its query.
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                sqlWhere += " ORDER BY FollowUpTime DESC";
            }

            // The ExportModel bundles select list, condition, view name and connection string, so
            // an export can rebuild the same query the list ran.
            exportModel.Field = " *";
            exportModel.SqlWhere = sqlWhere;
            exportModel.View = "View_Tb_Renting_PotentialCustomers_FollowUpFilter";
            // Exports and saves run on LoginSQLConnStr, while the delete updates and detail reads
            // in this class use BaseConfig.
            exportModel.BaseConfig = this.LoginSQLConnStr;

            return exportModel;
        }




        /// <summary>
        /// Adds or edits one new-customer follow-up. In the same transaction it copies the
        /// follow-up's stage onto the parent potential customer and replaces the record's
        /// attachments, returning ExecResult JSON with the outcome.
        /// </summary>
        public string Save_YX(DataRow dr)
        {
            Tb_Renting_PotentialCustomers_FollowUp model = new Tb_Renting_PotentialCustomers_FollowUp();
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                // Copies request columns onto matching model properties. No ID is generated for an
                // add, so the request supplies model.ID in both cases; it keys the ownership
                // check, the annex delete and every annex link.
                Utils.DataRowToModel<Tb_Renting_PotentialCustomers_FollowUp>(model, dr);
                // Counts rows with this ID owned by a different follow-up user. A new ID matches
                // nothing and passes, and so does a row with a NULL FollowUpUserCode, because a <>
                // comparison with NULL is never true.
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp WHERE ID='" + SqlEscape(model.ID) + "' AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                // Any count above zero returns the refusal at once, before any write SQL is built,
                // so nothing is changed.
                if (ufile > 0)
                {
                    eResult.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                // Only the exact value "add" inserts; any other OpType value, empty included,
                // takes the edit branch with its timestamp check.
                string opType = dr["OpType"].ToString();

                if (opType == "add")
                {
                    // Creation fields are set only on insert. The delete flag starts at 0, which
                    // keeps the new row inside the list filter's ISNULL(IsDelete,0)=0.
                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomers_FollowUp>(model);

                }
                else
                {
                    // Edits must pass the inherited timestamp check, which reports through
                    // eResult; a false result returns at once with whatever message the check set.
                    IsCheckTimeStamp(dr, ref eResult, "", "");
                    if (eResult.result == false)
                        return UtilsExtension.ToJson(eResult);

                    // Clears the flag the passed check left set, so the reported result depends
                    // only on executing the batch below.
                    eResult.result = false;

                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // The comma list names the parent link, owner, creation and deletion columns,
                    // none of which this branch sets on the model. FollowUpTime is not in it here,
                    // unlike the other Save_* methods, so an edit can change it.
                    sql = sql + UtilsSqlHelper.GetUpdateSql<Tb_Renting_PotentialCustomers_FollowUp>(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "") + ";";

                }

                // Runs for both add and edit. The Tb_Renting_PotentialCustomers row named by
                // PotentialCustomersID takes this follow-up's stage, so editing an older follow-up
                // also overwrites the customer's current stage, whatever its FollowUpTime.
                sql = sql + "UPDATE a SET a.FollowUpStageID='" + SqlEscape(model.FollowUpStageID) + "',UpdateUserId='" + LoginUserCode + "',UpdateTime=GETDATE() FROM dbo.Tb_Renting_PotentialCustomers a WHERE a.ID='" + SqlEscape(model.PotentialCustomersID) + "'; ";


                // Attachments are replaced wholesale: every annex row for this ID is deleted
                // first. An empty or "[]" FileData therefore leaves the record with no
                // attachments.
                sql = sql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlEscape(model.ID) + "'; ";
                // The "[]" test skips parsing when the client sends an empty JSON array, so no
                // empty table needs handling.
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    // Each JSON array element becomes one row whose columns fill an annex model by
                    // name; the fields set next overwrite anything the client sent for them.
                    DataTable dt_files = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                    foreach (DataRow itemFile in dt_files.Rows)
                    {
                        Tb_Renting_FileAnnex fileAnnex = new Tb_Renting_FileAnnex();
                        Utils.DataRowToModel<Tb_Renting_FileAnnex>(fileAnnex, itemFile);
                        // Every save gives each attachment a fresh GUID, so annex IDs change even
                        // for files that were kept unchanged.
                        fileAnnex.ID = Guid.NewGuid().ToString();
                        // Links the annex to the same ID the DELETE above matched, which is why
                        // re-saving does not leave duplicates.
                        fileAnnex.AttachedID = model.ID;
                        fileAnnex.AddUserId = LoginUserCode;
                        fileAnnex.AddTime = DateTime.Now;
                        fileAnnex.IsDelete = 0;
                        // Each annex insert is appended after the DELETE, so removal comes before
                        // re-insertion inside the one batch.
                        sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_FileAnnex>(fileAnnex) + ";";
                    }
                }



                // Wraps every statement in one transaction. On any error, CATCH rolls back and
                // re-raises the message with RAISERROR, which reaches the client as a SQL error
                // and lands in the catch below. The follow-up, customer stage and attachments are
                // saved together or not at all.
                sql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + sql + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                // The result is true only when ExecuteSql reports more than zero for the whole
                // batch; a batch reporting zero comes back false with no message.
                eResult.result = new DbHelperSQLP(this.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                // Parse, conversion and database errors all end here as a generic message, with
                // the full exception text in data.
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            // Refusals, failures and successes all leave through this one JSON return, so callers
            // tell them apart by result and msg, not by exceptions.
            return UtilsExtension.ToJson(eResult);

        }


        /// <summary>
        /// Soft-deletes the follow-ups listed comma-separated in idList, all or nothing: if any
        /// listed row belongs to another follow-up user, none is marked.
        /// </summary>
        public string Delete_YX(DataRow dr)
        {
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                string idList = dr["idList"].ToString();
                // Quotes are escaped first, then the list is split on commas and rejoined inside
                // quotes, so "a1,b2" becomes IN('a1','b2'). Spaces stay part of an ID, so "a1, b2"
                // looks for ' b2'.
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp WHERE ID IN('" + string.Join("','", SqlEscape(idList).Split(',')) + "') AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                // COUNT returns a single row even when no ID matches, so the parse gets 0 for
                // unknown IDs and the delete proceeds.
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                // Rebuilds the same quoted list for the update; with "a1,b2" it holds 'a1','b2'.
                idList = "'" + string.Join("','", SqlEscape(idList).Split(',')) + "'";
                // Sets IsDelete=1 with the deleter and server time instead of removing rows. Annex
                // rows and the parent customer's stage are left as they were.
                sql = " UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ID IN(" + idList + ")";
                // Runs on BaseConfig, while the ownership check above used LoginSQLConnStr. The
                // result is true when at least one row was reported changed.
                eResult.result = new DbHelperSQLP(this.BaseConfig).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);
        }
        /// <summary>
        /// Returns one new-customer follow-up from the filter view as a JSON model, found by the
        /// request's ID. An IsDelete column in the request adds an equality condition through
        /// GetSearchSql.
        /// </summary>
        public string GetModel_YX(DataRow dr)
        {
            try
            {
                string where = UtilsSqlHelper.GetSearchSql(dr, new string[,] 
                {
                  {"IsDelete","="}  
                });

                string time_stamp = string.Empty;
                // Only when the request has a TimeStampToBigInt column does the select list add
                // LongTimeStamp converted to BIGINT under that name. Otherwise only the view's own
                // columns come back.
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    time_stamp = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }
                // With ID "abc" and no timestamp column, the text reads SELECT TOP 1 * FROM
                // View_Tb_Renting_PotentialCustomers_FollowUpFilter WHERE ID='abc' followed by the
                // search condition. TOP 1 keeps a single row even if the view yields several.
                string _sqlSearch = string.Format(@"SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUpFilter WHERE {1}='{2}' {3}", time_stamp, Key, SqlEscape(dr[Key]), where);

                // An unmatched ID gives an empty table, which is handed to ToJsonModel unchanged.
                DataTable dt_Model = new DbHelperSQLP(this.BaseConfig).Query(_sqlSearch).Tables[0];
                return UtilsExtension.ToJsonModel(dt_Model);
            }
            catch (Exception e)
            {
                // Failures here set errType to Exception, which the save and delete failures in
                // this class do not do.
                ExecResult eResult = new ExecResult();
                eResult.errType = ErrType.Exception;
                eResult.msg = "程序异常!";
                eResult.data = e.ToString();
                return UtilsExtension.ToJson(eResult);
            }
        }
        #endregion


        #region  在约客户跟进

        /// <summary>
        /// 客户跟进.在约客户跟进
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList_On(DataRow dr)
        {

            // Uses the in-contract builder, so the list and its export share conditions, as in
            // GetList_YX.
            ExportModel exportModel = GetListSqlWhere_On(dr);

            // Lists against the in-contract view with the request's sort columns, which must be
            // present.
            return GetList(dr, exportModel.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_OnFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// Same scoping as GetListSqlWhere_YX over the in-contract view. Year and Month request
        /// filters replace the meeting-contact filters.
        /// </summary>
        public ExportModel GetListSqlWhere_On(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();

            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]
            { 
              {"CustTypeID","stringin"},
              {"CustName","like"},
              {"FollowUpStageID","stringin"},
              {"DistributorLevel_ZJ","stringin"},
              {"FollowUpTimeStart","date>="},
              {"FollowUpTimeEnd","date<="},
              {"Year","like"},
              {"Month","like"},
              {"FollowUpUserName","like"},
            });
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='" + this.LoginUserCode + "' AND CurrentCommID=" + this.LoginCommID + " ";

            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                sqlWhere += " ORDER BY FollowUpTime DESC";
            }

            exportModel.Field = " *";
            exportModel.SqlWhere = sqlWhere;
            // The export reads the same in-contract view that GetList_On passes, on the login
            // connection string.
            exportModel.View = "View_Tb_Renting_PotentialCustomers_FollowUp_OnFilter";
            exportModel.BaseConfig = this.LoginSQLConnStr;

            return exportModel;
        }




        /// <summary>
        /// Saves one monthly follow-up for an in-contract customer. Besides the ownership check, it
        /// allows one live record per customer per Year and Month and fills the year-to-date sales
        /// total on insert. Unlike Save_YX, it leaves the parent customer's stage alone.
        /// </summary>
        public string Save_On(DataRow dr)
        {
            Tb_Renting_PotentialCustomers_FollowUp_On model = new Tb_Renting_PotentialCustomers_FollowUp_On();
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                // Year, Month, MonthSalesNumber and PotentialCustomersID all come from the request
                // here and feed the month rule and the total below.
                Utils.DataRowToModel<Tb_Renting_PotentialCustomers_FollowUp_On>(model, dr);
                // Ownership test as in Save_YX, against the in-contract table.
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_On WHERE ID='" + SqlEscape(model.ID) + "' AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前在约客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                // Counts other live rows for the same customer, Year and Month; Year and Month go
                // in unquoted as numbers. It runs for edits too: moving a record onto a taken
                // month is refused, while re-saving it in its own month passes because its own ID
                // is excluded. Rows with NULL IsDelete are not counted, because this test has no
                // ISNULL.
                sql_ucheck = string.Format("SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_On WHERE ID<>'{0}' AND PotentialCustomersID='{1}' AND Year ={2} AND Month ={3} AND IsDelete=0  ", SqlEscape(model.ID), SqlEscape(model.PotentialCustomersID), model.Year, model.Month);
                ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = string.Format("当前在约客户在{0}年{1}月已跟进，不允许重复跟进,请确认! ", model.Year, model.Month);
                    return UtilsExtension.ToJson(eResult);
                }


                // OpType is read only after both checks, so a refused add or edit never reaches
                // SQL building.
                string opType = dr["OpType"].ToString();

                if (opType == "add")
                {
                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    // The insert comes first in the batch, so the new row exists when the total
                    // below is computed.
                    sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomers_FollowUp_On>(model);

                    // Sets only the new row's YearTotalSalesNumber: the sum of MonthSalesNumber
                    // over the customer's rows with IsDelete=0 in the same Year, up to and
                    // including its Month, with NULLs counted as 0. January 10 and February 5 with
                    // a new March 7 give 22. A back-dated insert does not refresh later months'
                    // totals.
                    sql = sql + " UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_On SET YearTotalSalesNumber=ISNULL((SELECT SUM(ISNULL(t.MonthSalesNumber,0.00)) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_On t WHERE t.PotentialCustomersID='" + SqlEscape(model.PotentialCustomersID) + "' AND t.IsDelete=0 AND t.Year=Tb_Renting_PotentialCustomers_FollowUp_On.Year AND t.Month<=Tb_Renting_PotentialCustomers_FollowUp_On.Month ),0.00) WHERE ID='" + SqlEscape(model.ID) + "' ;";


                }
                else
                {
                    // Edits pass the inherited timestamp check first, and the flag is cleared
                    // after it, as in Save_YX.
                    IsCheckTimeStamp(dr, ref eResult, "", "");
                    if (eResult.result == false)
                        return UtilsExtension.ToJson(eResult);

                    eResult.result = false;

                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // FollowUpTime joins the link, owner, creation and deletion columns in the
                    // list here. No YearTotalSalesNumber recalculation follows an edit, so
                    // changing MonthSalesNumber leaves stored totals as they were.
                    sql = sql + UtilsSqlHelper.GetUpdateSql<Tb_Renting_PotentialCustomers_FollowUp_On>(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "") + ";";

                }

                // Attachment replacement matches Save_YX: delete every annex row for the ID, then
                // insert each FileData entry under a new GUID.
                sql = sql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlEscape(model.ID) + "'; ";
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dt_files = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                    foreach (DataRow itemFile in dt_files.Rows)
                    {
                        Tb_Renting_FileAnnex fileAnnex = new Tb_Renting_FileAnnex();
                        Utils.DataRowToModel<Tb_Renting_FileAnnex>(fileAnnex, itemFile);
                        fileAnnex.ID = Guid.NewGuid().ToString();
                        fileAnnex.AttachedID = model.ID;
                        fileAnnex.AddUserId = LoginUserCode;
                        fileAnnex.AddTime = DateTime.Now;
                        fileAnnex.IsDelete = 0;
                        sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_FileAnnex>(fileAnnex) + ";";
                    }
                }



                // Same transaction wrapper as Save_YX, so the insert and its total commit or roll
                // back together.
                sql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + sql + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                // Result true when the batch reports affected rows; a RAISERROR from the CATCH
                // block ends in the handler below.
                eResult.result = new DbHelperSQLP(this.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);

        }


        /// <summary>
        /// Soft-deletes in-contract follow-ups from idList, refused as a whole if any belongs to
        /// another user. Stored YearTotalSalesNumber values of later months are not recalculated
        /// and still include the deleted month's sales.
        /// </summary>
        public string Delete_On(DataRow dr)
        {
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                string idList = dr["idList"].ToString();
                // IN list built as in Delete_YX: escape, split on commas, re-quote each part.
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_On WHERE ID IN('" + string.Join("','", SqlEscape(idList).Split(',')) + "') AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前在约客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                idList = "'" + string.Join("','", SqlEscape(idList).Split(',')) + "'";
                sql = " UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_On SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ID IN(" + idList + ")";
                // Marks the rows deleted on BaseConfig, leaving their attachments in place.
                eResult.result = new DbHelperSQLP(this.BaseConfig).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);
        }
        /// <summary>
        /// Same lookup as GetModel_YX, against the in-contract view.
        /// </summary>
        public string GetModel_On(DataRow dr)
        {
            try
            {
                string where = UtilsSqlHelper.GetSearchSql(dr, new string[,] 
                {
                  {"IsDelete","="}  
                });

                string time_stamp = string.Empty;
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    time_stamp = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }
                // Only the view name differs from GetModel_YX's query; the optional timestamp
                // column and the IsDelete filter behave the same.
                string _sqlSearch = string.Format(@"SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUp_OnFilter WHERE {1}='{2}' {3}", time_stamp, Key, SqlEscape(dr[Key]), where);

                DataTable dt_Model = new DbHelperSQLP(this.BaseConfig).Query(_sqlSearch).Tables[0];
                return UtilsExtension.ToJsonModel(dt_Model);
            }
            catch (Exception e)
            {
                ExecResult eResult = new ExecResult();
                eResult.errType = ErrType.Exception;
                eResult.msg = "程序异常!";
                eResult.data = e.ToString();
                return UtilsExtension.ToJson(eResult);
            }
        }
        #endregion

        #region A级在约客户跟进

        /// <summary>
        /// 客户跟进.在约A级客户跟进
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList_OnA(DataRow dr)
        {

            // A-grade in-contract list; the builder supplies the condition and the request
            // supplies the sort columns.
            ExportModel exportModel = GetListSqlWhere_OnA(dr);

            return GetList(dr, exportModel.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// Conditions identical to GetListSqlWhere_On; the view decides which rows are A-grade
        /// in-contract, and the builder adds no fixed grade test beyond the optional
        /// DistributorLevel_ZJ request filter.
        /// </summary>
        public ExportModel GetListSqlWhere_OnA(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();

            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]
            { 
              {"CustTypeID","stringin"},
              {"CustName","like"},
              {"FollowUpStageID","stringin"},
              {"DistributorLevel_ZJ","stringin"},
              {"FollowUpTimeStart","date>="},
              {"FollowUpTimeEnd","date<="},
              {"Year","like"},
              {"Month","like"},
              {"FollowUpUserName","like"},
            });
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='" + this.LoginUserCode + "' AND CurrentCommID=" + this.LoginCommID + " ";

            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                sqlWhere += " ORDER BY FollowUpTime DESC";
            }

            exportModel.Field = " *";
            exportModel.SqlWhere = sqlWhere;
            // Export view matches the one GetList_OnA passes.
            exportModel.View = "View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter";
            exportModel.BaseConfig = this.LoginSQLConnStr;

            return exportModel;
        }




        /// <summary>
        /// Follows Save_On against the A-grade in-contract table: ownership check, month rule,
        /// insert or timestamp-checked edit, attachment replacement, one transaction. Unlike
        /// Save_On, it computes no year-to-date sales total on insert.
        /// </summary>
        public string Save_OnA(DataRow dr)
        {
            Tb_Renting_PotentialCustomers_FollowUp_AOn model = new Tb_Renting_PotentialCustomers_FollowUp_AOn();
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                Utils.DataRowToModel<Tb_Renting_PotentialCustomers_FollowUp_AOn>(model, dr);
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_AOn WHERE ID='" + SqlEscape(model.ID) + "' AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                // The month rule looks only at this A-grade table, so the same customer may still
                // hold a same-month record in the in-contract table.
                sql_ucheck = string.Format("SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_AOn WHERE ID<>'{0}' AND PotentialCustomersID='{1}' AND Year ={2} AND Month ={3} AND IsDelete=0  ", SqlEscape(model.ID), SqlEscape(model.PotentialCustomersID), model.Year, model.Month);
                ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = string.Format("当前A级在约客户在{0}年{1}月已跟进，不允许重复跟进,请确认! ",model.Year,model.Month);
                    return UtilsExtension.ToJson(eResult);
                }

                string opType = dr["OpType"].ToString();

                if (opType == "add")
                {
                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    // Insert for a new A-grade record, with creation fields and a zero delete flag
                    // set just above.
                    sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomers_FollowUp_AOn>(model);

                }
                else
                {
                    IsCheckTimeStamp(dr, ref eResult, "", "");
                    if (eResult.result == false)
                        return UtilsExtension.ToJson(eResult);

                    eResult.result = false;

                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // Same excluded column list as Save_On, FollowUpTime included, so an edit
                    // cannot move the follow-up time.
                    sql = sql + UtilsSqlHelper.GetUpdateSql<Tb_Renting_PotentialCustomers_FollowUp_AOn>(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "") + ";";
                }

                // Attachments are replaced exactly as in the other Save_* methods.
                sql = sql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlEscape(model.ID) + "'; ";
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dt_files = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                    foreach (DataRow itemFile in dt_files.Rows)
                    {
                        Tb_Renting_FileAnnex fileAnnex = new Tb_Renting_FileAnnex();
                        Utils.DataRowToModel<Tb_Renting_FileAnnex>(fileAnnex, itemFile);
                        fileAnnex.ID = Guid.NewGuid().ToString();
                        fileAnnex.AttachedID = model.ID;
                        fileAnnex.AddUserId = LoginUserCode;
                        fileAnnex.AddTime = DateTime.Now;
                        fileAnnex.IsDelete = 0;
                        sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_FileAnnex>(fileAnnex) + ";";
                    }
                }



                // One transaction holds the follow-up and its annex rows.
                sql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + sql + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                eResult.result = new DbHelperSQLP(this.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);

        }


        /// <summary>
        /// Soft delete for A-grade in-contract follow-ups, with the same all-or-nothing ownership
        /// check as Delete_YX.
        /// </summary>
        public string Delete_OnA(DataRow dr)
        {
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                string idList = dr["idList"].ToString();
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_AOn WHERE ID IN('" + string.Join("','", SqlEscape(idList).Split(',')) + "') AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                idList = "'" + string.Join("','", SqlEscape(idList).Split(',')) + "'";
                sql = " UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_AOn SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ID IN(" + idList + ")";
                // Runs on BaseConfig like the other delete updates.
                eResult.result = new DbHelperSQLP(this.BaseConfig).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);
        }
        /// <summary>
        /// Reads one A-grade in-contract follow-up the way GetModel_YX does, from its own filter
        /// view.
        /// </summary>
        public string GetModel_OnA(DataRow dr)
        {
            try
            {
                string where = UtilsSqlHelper.GetSearchSql(dr, new string[,] 
                {
                  {"IsDelete","="}  
                });

                string time_stamp = string.Empty;
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    time_stamp = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }
                // For ID "abc" this becomes SELECT TOP 1 * FROM
                // View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter WHERE ID='abc' plus any
                // IsDelete condition.
                string _sqlSearch = string.Format(@"SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter WHERE {1}='{2}' {3}", time_stamp, Key, SqlEscape(dr[Key]), where);

                DataTable dt_Model = new DbHelperSQLP(this.BaseConfig).Query(_sqlSearch).Tables[0];
                return UtilsExtension.ToJsonModel(dt_Model);
            }
            catch (Exception e)
            {
                ExecResult eResult = new ExecResult();
                eResult.errType = ErrType.Exception;
                eResult.msg = "程序异常!";
                eResult.data = e.ToString();
                return UtilsExtension.ToJson(eResult);
            }
        }
        #endregion

            
         #region  A级不在约客户跟进

        /// <summary>
        /// 客户跟进.A级不在约客户跟进
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList_NotOnA(DataRow dr)
        {

            // A-grade out-of-contract list, built from GetListSqlWhere_NotOnA with the request's
            // sort columns.
            ExportModel exportModel = GetListSqlWhere_NotOnA(dr);

            return GetList(dr, exportModel.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_ANotOnFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// Same conditions as the other monthly lists, against the A-grade out-of-contract view,
        /// including the ORDER BY added for export requests.
        /// </summary>
        public ExportModel GetListSqlWhere_NotOnA(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();

            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]
            { 
              {"CustTypeID","stringin"},
              {"CustName","like"},
              {"FollowUpStageID","stringin"},
              {"DistributorLevel_ZJ","stringin"},
              {"FollowUpTimeStart","date>="},
              {"FollowUpTimeEnd","date<="},
              {"Year","like"},
              {"Month","like"},
              {"FollowUpUserName","like"},
            });
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='" + this.LoginUserCode + "' AND CurrentCommID=" + this.LoginCommID + "  ";

            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                sqlWhere += " ORDER BY FollowUpTime DESC";
            }

            exportModel.Field = " *";
            exportModel.SqlWhere = sqlWhere;
            exportModel.View = "View_Tb_Renting_PotentialCustomers_FollowUp_ANotOnFilter";
            exportModel.BaseConfig = this.LoginSQLConnStr;

            return exportModel;
        }




        /// <summary>
        /// Same steps as Save_OnA against the A-grade out-of-contract table, including the
        /// one-record-per-customer-per-month rule and the absence of a sales total.
        /// </summary>
        public string Save_NotOnA(DataRow dr)
        {
            Tb_Renting_PotentialCustomers_FollowUp_ANotOn model = new Tb_Renting_PotentialCustomers_FollowUp_ANotOn();
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                Utils.DataRowToModel<Tb_Renting_PotentialCustomers_FollowUp_ANotOn>(model, dr);
                // Ownership is checked against FollowUpUserCode in this table; a different user's
                // row stops the save before any write.
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_ANotOn WHERE ID='" + SqlEscape(model.ID) + "' AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                // The month rule covers this table alone: a customer can hold one live record here
                // and another in each other monthly table for the same Year and Month.
                sql_ucheck = string.Format("SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_ANotOn WHERE ID<>'{0}' AND PotentialCustomersID='{1}' AND Year ={2} AND Month ={3} AND IsDelete=0  ", SqlEscape(model.ID), SqlEscape(model.PotentialCustomersID), model.Year, model.Month);
                ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = string.Format("当前A级不在约客户在{0}年{1}月已跟进，不允许重复跟进,请确认! ",model.Year,model.Month);
                    return UtilsExtension.ToJson(eResult);
                }


                // Add or edit is chosen only after both checks pass.
                string opType = dr["OpType"].ToString();

                if (opType == "add")
                {
                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomers_FollowUp_ANotOn>(model);

                }
                else
                {
                    IsCheckTimeStamp(dr, ref eResult, "", "");
                    if (eResult.result == false)
                        return UtilsExtension.ToJson(eResult);

                    eResult.result = false;

                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // Link, owner, follow-up time, creation and deletion columns stay out of an
                    // edit here too.
                    sql = sql + UtilsSqlHelper.GetUpdateSql<Tb_Renting_PotentialCustomers_FollowUp_ANotOn>(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "") + ";";

                }

                sql = sql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlEscape(model.ID) + "'; ";
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dt_files = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                    foreach (DataRow itemFile in dt_files.Rows)
                    {
                        Tb_Renting_FileAnnex fileAnnex = new Tb_Renting_FileAnnex();
                        Utils.DataRowToModel<Tb_Renting_FileAnnex>(fileAnnex, itemFile);
                        fileAnnex.ID = Guid.NewGuid().ToString();
                        fileAnnex.AttachedID = model.ID;
                        fileAnnex.AddUserId = LoginUserCode;
                        fileAnnex.AddTime = DateTime.Now;
                        fileAnnex.IsDelete = 0;
                        sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_FileAnnex>(fileAnnex) + ";";
                    }
                }



                // Follow-up and attachments commit together or roll back together.
                sql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + sql + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                eResult.result = new DbHelperSQLP(this.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);

        }


        /// <summary>
        /// Soft-deletes A-grade out-of-contract follow-ups, refusing the whole list if any row has
        /// another owner.
        /// </summary>
        public string Delete_NotOnA(DataRow dr)
        {
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                string idList = dr["idList"].ToString();
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_ANotOn WHERE ID IN('" + string.Join("','", SqlEscape(idList).Split(',')) + "') AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                idList = "'" + string.Join("','", SqlEscape(idList).Split(',')) + "'";
                // Only IsDelete, DelUserId and DelTime change; attachments remain.
                sql = " UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_ANotOn SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ID IN(" + idList + ")";
                eResult.result = new DbHelperSQLP(this.BaseConfig).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);
        }
        /// <summary>
        /// Detail read against the A-grade out-of-contract view, same shape as GetModel_YX.
        /// </summary>
        public string GetModel_NotOnA(DataRow dr)
        {
            try
            {
                string where = UtilsSqlHelper.GetSearchSql(dr, new string[,] 
                {
                  {"IsDelete","="}  
                });

                string time_stamp = string.Empty;
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    time_stamp = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }
                string _sqlSearch = string.Format(@"SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUp_ANotOnFilter WHERE {1}='{2}' {3}", time_stamp, Key, SqlEscape(dr[Key]), where);

                DataTable dt_Model = new DbHelperSQLP(this.BaseConfig).Query(_sqlSearch).Tables[0];
                return UtilsExtension.ToJsonModel(dt_Model);
            }
            catch (Exception e)
            {
                ExecResult eResult = new ExecResult();
                eResult.errType = ErrType.Exception;
                eResult.msg = "程序异常!";
                eResult.data = e.ToString();
                return UtilsExtension.ToJson(eResult);
            }
        }
        #endregion


        #region 租客退租跟进

        /// <summary>
        /// Lists follow-ups of customers who have moved out, filtered by GetListSqlWhere_RentOut
        /// and sorted by the request's sort columns.
        /// </summary>
        public string GetList_RentOut(DataRow dr)
        {

            ExportModel exportModel = GetListSqlWhere_RentOut(dr);

            return GetList(dr, exportModel.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_RentOutFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// StartRentOutTime and EndRentOutTime bound a date range in place of Year and Month.
        /// Scoping to the current user and community, and the export ORDER BY, follow the other
        /// builders.
        /// </summary>
        public ExportModel GetListSqlWhere_RentOut(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();

            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]
            { 
              {"CustTypeID","stringin"},
              {"CustName","like"},
              {"FollowUpStageID","stringin"},
              {"DistributorLevel_ZJ","stringin"},
              {"FollowUpTimeStart","date>="},
              {"FollowUpTimeEnd","date<="},
              {"StartRentOutTime","date>="},
              {"EndRentOutTime","date<="},
              {"FollowUpUserName","like"},
            });
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0 AND ISNULL(CurrentFollowUpUserCode,'')='" + this.LoginUserCode + "' AND CurrentCommID=" + this.LoginCommID + " ";

            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                sqlWhere += " ORDER BY FollowUpTime DESC";
            }

            exportModel.Field = " *";
            exportModel.SqlWhere = sqlWhere;
            // Export reads the move-out view on the login connection string.
            exportModel.View = "View_Tb_Renting_PotentialCustomers_FollowUp_RentOutFilter";
            exportModel.BaseConfig = this.LoginSQLConnStr;

            return exportModel;
        }




        /// <summary>
        /// Saves a move-out follow-up with the ownership check only. There is no month rule, so
        /// several records per customer per month are accepted, and the parent customer's stage is
        /// not changed.
        /// </summary>
        public string Save_RentOut(DataRow dr)
        {
            Tb_Renting_PotentialCustomers_FollowUp_RentOut model = new Tb_Renting_PotentialCustomers_FollowUp_RentOut();
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                Utils.DataRowToModel<Tb_Renting_PotentialCustomers_FollowUp_RentOut>(model, dr);
                
                // The only guard before building SQL: a row with this ID owned by another
                // follow-up user refuses the save.
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_RentOut WHERE ID='" + SqlEscape(model.ID) + "' AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                string opType = dr["OpType"].ToString();

                if (opType == "add")
                {
                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_PotentialCustomers_FollowUp_RentOut>(model);

                }
                else
                {
                    // Edits pass the timestamp check and then clear its flag, as in the other
                    // Save_* methods.
                    IsCheckTimeStamp(dr, ref eResult, "", "");
                    if (eResult.result == false)
                        return UtilsExtension.ToJson(eResult);

                    eResult.result = false;

                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // Same excluded column list as the monthly kinds, so an edit keeps the
                    // original follow-up time.
                    sql = sql + UtilsSqlHelper.GetUpdateSql<Tb_Renting_PotentialCustomers_FollowUp_RentOut>(model, "ID", "", "PotentialCustomersID,FollowUpUserCode,FollowUpTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "") + ";";

                }

                // Attachments are replaced wholesale for this ID, then re-inserted from FileData.
                sql = sql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlEscape(model.ID) + "'; ";
                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dt_files = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                    foreach (DataRow itemFile in dt_files.Rows)
                    {
                        Tb_Renting_FileAnnex fileAnnex = new Tb_Renting_FileAnnex();
                        Utils.DataRowToModel<Tb_Renting_FileAnnex>(fileAnnex, itemFile);
                        fileAnnex.ID = Guid.NewGuid().ToString();
                        fileAnnex.AttachedID = model.ID;
                        fileAnnex.AddUserId = LoginUserCode;
                        fileAnnex.AddTime = DateTime.Now;
                        fileAnnex.IsDelete = 0;
                        sql = sql + UtilsSqlHelper.GetInsertSql<Tb_Renting_FileAnnex>(fileAnnex) + ";";
                    }
                }



                // One transaction; a failure rolls back both the follow-up and its attachments.
                sql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + sql + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                eResult.result = new DbHelperSQLP(this.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);

        }


        /// <summary>
        /// Soft-deletes move-out follow-ups from idList with the all-or-nothing ownership check.
        /// </summary>
        public string Delete_RentOut(DataRow dr)
        {
            ExecResult eResult = new ExecResult();
            string sql = string.Empty;
            try
            {
                string idList = dr["idList"].ToString();
                string sql_ucheck = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_FollowUp_RentOut WHERE ID IN('" + string.Join("','", SqlEscape(idList).Split(',')) + "') AND FollowUpUserCode <>'" + LoginUserCode + "'  ";
                int ufile = int.Parse(new DbHelperSQLP(this.LoginSQLConnStr).GetSingle(sql_ucheck).ToString());
                if (ufile > 0)
                {
                    eResult.msg = "当前客户跟进记录不是本人跟进，不允许修改,请确认! ";
                    return UtilsExtension.ToJson(eResult);
                }

                idList = "'" + string.Join("','", SqlEscape(idList).Split(',')) + "'";
                // Marks the rows deleted with the caller and server time on BaseConfig.
                sql = " UPDATE dbo.Tb_Renting_PotentialCustomers_FollowUp_RentOut SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE ID IN(" + idList + ")";
                eResult.result = new DbHelperSQLP(this.BaseConfig).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                eResult.result = false;
                eResult.msg = "程序异常!";
                eResult.data = ex.ToString();
            }
            return UtilsExtension.ToJson(eResult);
        }
        /// <summary>
        /// Detail read for a move-out follow-up from its filter view.
        /// </summary>
        public string GetModel_RentOut(DataRow dr)
        {
            try
            {
                string where = UtilsSqlHelper.GetSearchSql(dr, new string[,] 
                {
                  {"IsDelete","="}  
                });

                string time_stamp = string.Empty;
                if (dr.Table.Columns.Contains("TimeStampToBigInt"))
                {
                    time_stamp = ", CONVERT(BIGINT, LongTimeStamp) AS 'TimeStampToBigInt' ";
                }
                // Only the view name differs from GetModel_YX's query.
                string _sqlSearch = string.Format(@"SELECT TOP 1 * {0} FROM View_Tb_Renting_PotentialCustomers_FollowUp_RentOutFilter WHERE {1}='{2}' {3}", time_stamp, Key, SqlEscape(dr[Key]), where);

                DataTable dt_Model = new DbHelperSQLP(this.BaseConfig).Query(_sqlSearch).Tables[0];
                return UtilsExtension.ToJsonModel(dt_Model);
            }
            catch (Exception e)
            {
                ExecResult eResult = new ExecResult();
                eResult.errType = ErrType.Exception;
                eResult.msg = "程序异常!";
                eResult.data = e.ToString();
                return UtilsExtension.ToJson(eResult);
            }
        }


        /// <summary>
        /// Returns, as a JSON model, the contract-room row that has been vacated and was most
        /// recently updated for the potential customer named by the request's PotentialCustomersID
        /// column.
        /// </summary>
        public string GetCustLastRentOut(DataRow dr)
        {
            try
            {
                // Joins rooms to their contract in the same community, and the contract's tenant
                // to potential customers through Tb_Renting_PotentialCustomersConnect. Although
                // the joins are LEFT, the WHERE tests on contract status and
                // p.PotentialCustomersID drop rows without a contract or link. The contract must
                // be undeleted with AuditStatus '已审核' and IsRentOut '是', and the room must have
                // RoomState '已退租'. TOP 1 with r.UpdateTime DESC picks the latest, returning only
                // r.* columns.
                string _sqlGet = string.Format(@"SELECT TOP 1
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
                                        ORDER BY r.UpdateTime DESC", SqlEscape(dr["PotentialCustomersID"]));

                // No vacated room gives an empty table; an exception instead returns ExecResult
                // JSON with errType Exception.
                DataTable dt_Model = new DbHelperSQLP(this.BaseConfig).Query(_sqlGet).Tables[0];
                return UtilsExtension.ToJsonModel(dt_Model);
            }
            catch (Exception e)
            {
                ExecResult eResult = new ExecResult();
                eResult.errType = ErrType.Exception;
                eResult.msg = "程序异常!";
                eResult.data = e.ToString();
                return UtilsExtension.ToJson(eResult);
            }
        }

        #endregion

      
        #region 我的客户

        /// <summary>
        /// Lists the caller's own potential customers from the customer filter view, optionally
        /// narrowed to a group by the Flag column.
        /// </summary>
        public string GetMinePotentialCustomerList(DataRow dr)
        {

            ExportModel exportModel = GetMinePotentialCustomerListSqlWhere(dr);

            // Sorts by the request's SortField and SortOrder, which must be present, over
            // View_Tb_Renting_PotentialCustomersFilter_ZJ.
            return GetList(dr, exportModel.SqlWhere, "View_Tb_Renting_PotentialCustomersFilter_ZJ", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// Builds the condition for the caller's customers. Unlike the follow-up lists, it filters
        /// on FollowUpUserCode and CommID rather than the Current* columns, and it never appends an
        /// ORDER BY for exports.
        /// </summary>
        public ExportModel GetMinePotentialCustomerListSqlWhere(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();
            // Search pairs cover customer type, name and paper code, grade, brand, agent level,
            // main vehicle type, business address, representative and contact names and phones,
            // follow-up and assigning users, an assignment date range, stage and the contract
            // flag.
            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]
            { 
              {"CustTypeID","stringin"},
              {"CustName","like"},
              {"PaperCode","like"},
              {"DistributorLevel_ZJ","stringin"},
              {"BusinessBrand_ZJ","stringin"},
              {"BrandAgentLevel_ZJ","stringin"},
              {"MainCarType_ZJ","stringin"},
              {"MainBussinessAddress_ZJ","stringin"},
              {"LegalRepr","like"},
              {"LegalReprTel","like"},
              {"ActualChargePeople_ZJ","like"},
              {"ActualChargePeopleTel_ZJ","like"},
              {"ConnectPeople","like"},
              {"ConnectPeopleTel","like"},
              {"FollowUpUserName","like"},
              {"AssignUserName","like"},
              {"AssignTimeStart","date>="},
              {"AssignTimeEnd","date<="},
              {"FollowUpStageID","stringin"},
             
              {"IsOnContract_ZJ","="},
            });

            // These fixed clauses apply whether or not a Flag is given.
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0 AND ISNULL(FollowUpUserCode,'')='" + this.LoginUserCode + "' AND CommID=" + this.LoginCommID;

            // A Flag value outside the five listed cases adds nothing. The groups combine with any
            // IsOnContract_ZJ or DistributorLevel_ZJ request filter, so conflicting choices can
            // return no rows.
            if (dr.Table.Columns.Contains("Flag"))
            {
                switch (dr["Flag"].ToString())
                {
                    // The "在约客户" group keeps customers whose IsOnContract_ZJ is '是'.
                    case "在约客户":
                        sqlWhere += " AND IsOnContract_ZJ='是'";
                        break;
                    // The "意向客户" group keeps customers whose IsOnContract_ZJ is '否'.
                    case "意向客户":
                        sqlWhere += " AND IsOnContract_ZJ='否'";
                        break;
                    // The A-grade groups add an exact DistributorLevel_ZJ='A' match to the
                    // contract flag.
                    case "A级在约":
                        sqlWhere += " AND IsOnContract_ZJ='是' AND DistributorLevel_ZJ='A' ";
                        break;
                    case "A级不在约":
                        sqlWhere += " AND IsOnContract_ZJ='否' AND DistributorLevel_ZJ='A' ";
                        break;
                    // For "退租客户", the customer needs at least one contract with AuditStatus '已审核'
                    // and no contract of any audit status with IsRentOut '否'. A NULL IsRentOut
                    // does not block, since ISNULL makes it an empty string. Both subqueries reach
                    // the outer row through the view's own name rather than an alias, and match
                    // contracts on community and tenant, not the caller's community.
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

            exportModel.Field = " *";
            exportModel.SqlWhere = sqlWhere;
            // Exports read the same customer view the list uses.
            exportModel.View = "View_Tb_Renting_PotentialCustomersFilter_ZJ";
            exportModel.BaseConfig = this.LoginSQLConnStr;
            return exportModel;
        }

        #endregion

        #region 招商跟进统计

        /// <summary>
        /// Returns the caller's follow-up summary from
        /// Proc_Tb_Renting_PotentialCustomers_FollowUpMySumData, with the first result table
        /// converted to a JSON model.
        /// </summary>
        public string GetFollowUpMySumData(DataRow dr)
        {
            try
            {
                // The two values are sent as parameters, not spliced into text, so they need no
                // SqlEscape; as VarChar(50) parameters, longer values are cut to 50 characters by
                // SqlParameter.
                SqlParameter[] parameters ={
                                  new SqlParameter("@CommID", SqlDbType.VarChar,50),
                                  new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                                   };
                parameters[0].Value = this.LoginCommID;
                parameters[1].Value = this.LoginUserCode;

                // "ds" names the result table in the DataSet; only table 0 is read, so any further
                // result sets the procedure returns are ignored.
                DataTable dt_Model = new DbHelperSQLP(this.LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_PotentialCustomers_FollowUpMySumData", parameters, "ds").Tables[0];
                return UtilsExtension.ToJsonModel(dt_Model);
            }
            catch (Exception e)
            {
                // Failures return ExecResult JSON with errType Exception, the same shape as the
                // GetModel_* failures.
                ExecResult eResult = new ExecResult();
                eResult.errType = ErrType.Exception;
                eResult.msg = "程序异常!";
                eResult.data = e.ToString();
                return UtilsExtension.ToJson(eResult);
            }
        }

        #endregion

        /// <summary>
        /// Prepares a value to sit between single quotes in SQL text. Values placed unquoted, such
        /// as Year and Month, do not pass through it.
        /// </summary>
        private static string SqlEscape(object value)
        {
            // Doubles each single quote, so a'b becomes a''b. Null gives an empty string, and
            // DBNull.Value also becomes an empty string through its ToString.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }

   
}
