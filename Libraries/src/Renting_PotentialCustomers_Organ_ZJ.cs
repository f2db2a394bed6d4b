/*
 * Manages organization-level potential customer records. It lists them by search fields within the
 * login organization, saves them with their file attachments, deletes them through a stored
 * procedure, and lists or saves the communities a record is sent to. Save builds one batch of SQL
 * text, wraps it in a transaction and runs it in a single call. On add, the batch copies the
 * record into one community-level customer per community ID and links each copy through a send
 * row. On edit, it pushes the changes to every copy found through those send rows. The login
 * organization code, user code and connection string come from the base class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Common.SystemBase;
using Model.SystemBase;
using ELBELIA.Model.Renting;

namespace Libraries
{
    public class Renting_PotentialCustomers_Organ_ZJ : SystemBase.BaseClass
    {

        public Renting_PotentialCustomers_Organ_ZJ()
        {
            // Lists read from the filter view, while writes go to the base table; the key name is
            // handed to the base class with them.
            TableName = Tb_Renting_PotentialCustomers_Organ._tableName;
            TableView = "View_Tb_Renting_PotentialCustomers_OrganFilter_ZJ";
            Key = Tb_Renting_PotentialCustomers_Organ._keyName;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public string GetList(DataRow dr)
        {
            // The where clause comes from GetListSqlWhere, so every caller of that method filters
            // exactly as this list does; sort field and order are taken from the request row as
            // given.
            ExportModel exportModel = GetListSqlWhere(dr);
            return GetList(dr, exportModel.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString());

        }

        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel m = new ExportModel();
            // Each pair names a request column and the match mode GetSearchSql applies to it;
            // taking the names from the model's column list keeps the filter in step with the
            // table.
            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
           {Tb_Renting_PotentialCustomers_Organ._columns.CustTypeID , "stringin"}
           ,{Tb_Renting_PotentialCustomers_Organ._columns.CustName , "like"}
           ,{Tb_Renting_PotentialCustomers_Organ._columns.PaperCode , "like"}
           ,{Tb_Renting_PotentialCustomers_Organ._columns.DistributorLevel_ZJ , "stringin"}
           ,{Tb_Renting_PotentialCustomers_Organ._columns.BusinessBrand_ZJ , "stringin"}
           ,{Tb_Renting_PotentialCustomers_Organ._columns.BrandAgentLevel_ZJ , "stringin"}
           ,{Tb_Renting_PotentialCustomers_Organ._columns.MainCarType_ZJ , "stringin"}
           ,{Tb_Renting_PotentialCustomers_Organ._columns.MainBussinessAddress_ZJ , "stringin"}
            ,{Tb_Renting_PotentialCustomers_Organ._columns.LegalRepr , "like"}
            ,{Tb_Renting_PotentialCustomers_Organ._columns.LegalReprTel , "like"}
            ,{Tb_Renting_PotentialCustomers_Organ._columns.ActualChargePeople_ZJ , "like"}
            ,{Tb_Renting_PotentialCustomers_Organ._columns.ActualChargePeopleTel_ZJ , "like"}
            ,{Tb_Renting_PotentialCustomers_Organ._columns.ConnectPeople , "like"}
            ,{Tb_Renting_PotentialCustomers_Organ._columns.ConnectPeopleTel , "like"}

            });
            // Rows whose IsDelete is NULL count as not deleted (ISNULL turns NULL into 0), and
            // only rows of the login organization are kept; the text starts with AND, so it joins
            // onto the fragment from GetSearchSql.
            sqlWhere += " AND ISNULL(IsDelete,0)=0 AND OrganCode='" + LoginOrganCode + "' ";
            m.Field = @" *";
            m.SqlWhere = sqlWhere;
            m.View = TableView;
            // The connection string travels with the model, so whoever uses it queries the same
            // database as this class.
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }
        /// <summary>
        /// 保存
        /// </summary>
        public string Save(DataRow dr)
        {
            Tb_Renting_PotentialCustomers_Organ m = new Tb_Renting_PotentialCustomers_Organ();
            ExecResult result = new ExecResult();
            string strSql = string.Empty;
            try
            {
                // The record model is filled from the request row; later steps override the
                // session-owned fields.
                Utils.DataRowToModel(m, dr);

                // Duplicate check: counts other records in the same organization with this
                // PaperCode, leaving out the record's own ID, so an edit that keeps its paper code
                // is not rejected; a null code or ID is compared as an empty string.
                string strSqlPaper = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers_Organ WHERE OrganCode='" + LoginOrganCode + "' AND  PaperCode='" + (m.PaperCode ?? "").Replace("'", "''") + "' AND ID <>'" + (m.ID ?? "").Replace("'", "''") + "'  ";
                // A single match stops the save and returns the message before any SQL is built or
                // run.
                if (int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(strSqlPaper).ToString()) > 0)
                {
                    result.msg = "证件号码在潜在客户中存在,请确认! ";
                    return result.ToJson();
                }

                string OpType = dr["OpType"].ToString();
                // Only "add" inserts; any other OpType, including an empty one, is handled as an
                // edit.
                if (OpType == "add")
                {
                    // Creator, time, delete flag and organization come from the session,
                    // overriding whatever the request sent.
                    m.AddUserId = LoginUserCode;
                    m.AddTime = System.DateTime.Now;
                    m.IsDelete = (int)Utils.DeleteStatus.NotDelete;
                    m.OrganCode = LoginOrganCode;
                    strSql = strSql + UtilsSqlHelper.GetInsertSql(m);
                }
                else
                {
                    // An edit must pass the timestamp check first; it returns at once when the
                    // check fails, and result.result is then reset so the outcome depends only on
                    // the batch run below.
                    IsCheckTimeStamp(dr, ref result);
                    if (!result.result) return result.ToJson();

                    result.result = false;

                    m.UpdateUserId = LoginUserCode;
                    m.UpdateTime = System.DateTime.Now;
                    // The column list passed last holds the fields set only on add (organization,
                    // creator, deletion), which the update is told to skip.
                    strSql = strSql + UtilsSqlHelper.GetUpdateSql(m, Tb_Renting_PotentialCustomers_Organ._keyName, "", "OrganCode,AddUserId,AddTime,DelUserId,DelTime,IsDelete") + ";";
                }
                // Attachments are replaced, not merged: the record's existing rows are deleted and
                // FileData is inserted anew, so FileData that is empty or "[]" leaves the record
                // with none.
                strSql = strSql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + (m.ID ?? "").Replace("'", "''") + "'; ";

                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {
                    DataTable dtFileAnnex = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                    foreach (DataRow drF in dtFileAnnex.Rows)
                    {
                        Tb_Renting_FileAnnex mF = new Tb_Renting_FileAnnex();
                        Utils.DataRowToModel(mF, drF);
                        // Each attachment gets a fresh ID and is tied to the organization record
                        // through AttachedID.
                        mF.ID = Guid.NewGuid().ToString();
                        mF.AttachedID = m.ID;
                        mF.AddUserId = LoginUserCode;
                        mF.AddTime = System.DateTime.Now;
                        mF.IsDelete = (int)Utils.DeleteStatus.NotDelete;
                        strSql = strSql + UtilsSqlHelper.GetInsertSql(mF) + ";";
                    }
                }

                if (OpType == "add")
                {
                    string CommIDs = dr["CommIDs"].ToString();
                    // With no CommIDs supplied, every non-deleted community whose OrganCode starts
                    // with the login code is used; login "01" matches both "01" and "0102".
                    if (string.IsNullOrEmpty(CommIDs))
                    {
                        // FOR XML PATH joins the IDs with a leading comma and STUFF removes the
                        // first character: 3, 7, 12 gives ",3,7,12" and then "3,7,12".
                        string strSqlGetComm = @"SELECT CommIDs =
                                                  STUFF (
                                                     (SELECT ',' + CONVERT (VARCHAR (20), CommID)
                                                      FROM dbo.Tb_HSPR_Community c
                                                      WHERE c.OrganCode LIKE '" + LoginOrganCode + @"%' AND ISNULL (c.IsDelete, 0) = 0
                                                      FOR XML PATH(''), TYPE).value ('.', 'NVARCHAR(MAX)'),
                                                     1,
                                                     1,
                                                     '')";
                        DataTable dtc = new DbHelperSQLP(LoginSQLConnStr).Query(strSqlGetComm).Tables[0];
                        // The aggregate always yields one row; with no communities its value is
                        // NULL, which reads as an empty string, and Split still returns one empty
                        // entry for the loop below.
                        if (dtc.Rows.Count > 0)
                        {
                            CommIDs = dtc.Rows[0]["CommIDs"].ToString();
                        }
                    }
                    // One community-level customer is built per entry, each copied from the same
                    // request row.
                    foreach (string CommID in CommIDs.Split(','))
                    {
                        Tb_Renting_PotentialCustomers mC = new Tb_Renting_PotentialCustomers();
                        Utils.DataRowToModel(mC, dr);
                        mC.ID = Guid.NewGuid().ToString();
                        // The copy points back to the organization record and gets a fixed
                        // IsActive flag value.
                        mC.PotentialCustomers_OrganID = m.ID;
                        mC.AddUserId = LoginUserCode;
                        mC.AddTime = System.DateTime.Now;
                        mC.IsDelete = (int)Utils.DeleteStatus.NotDelete;
                        mC.IsActive = "是";
                        mC.CommID = AppGlobal.StrToLong(CommID);
                        strSql = strSql + UtilsSqlHelper.GetInsertSql(mC);
                        // The send row records which community received which copy; edits find the
                        // copies again through this table.
                        strSql = strSql + @" INSERT INTO Tb_Renting_PotentialCustomers_OrganSend(ID,PotentialCustomers_OrganID,SendCommID,PotentialCustomers_CommID)
                                       VALUES(NEWID(),'" + (m.ID ?? "").Replace("'", "''") + "','" + CommID.Replace("'", "''") + "','" + mC.ID + "')";
                        // The copied CustTypeID holds a CustTypeSign value; this UPDATE swaps it
                        // for that community's own CustTypeID (TOP 1 if several, NULL if none) and
                        // must follow the copy's INSERT in the batch.
                        strSql = strSql + @" UPDATE a 
                                        SET a.CustTypeID=(SELECT TOP 1 t.CustTypeID FROM Tb_HSPR_CustType t WHERE t.CustTypeSign=a.CustTypeID AND t.CommID='" + CommID.Replace("'", "''") + "')\r\n                                        FROM Tb_Renting_PotentialCustomers a\r\n                                            WHERE a.ID='" + mC.ID + "'; ";
                        // Each community copy receives its own set of the same attachments, with
                        // new IDs.
                        if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                        {
                            DataTable dtFileAnnex = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                            foreach (DataRow drF in dtFileAnnex.Rows)
                            {
                                Tb_Renting_FileAnnex mF = new Tb_Renting_FileAnnex();
                                Utils.DataRowToModel(mF, drF);
                                mF.ID = Guid.NewGuid().ToString();
                                mF.AttachedID = mC.ID;
                                mF.AddUserId = LoginUserCode;
                                mF.AddTime = System.DateTime.Now;
                                mF.IsDelete = (int)Utils.DeleteStatus.NotDelete;
                                strSql = strSql + UtilsSqlHelper.GetInsertSql(mF) + ";";
                            }
                        }
                    }
                }
                else
                {
                    //同步修改各小区客户
                    string strSqlSend = "SELECT * FROM  dbo.Tb_Renting_PotentialCustomers_OrganSend t WHERE t.PotentialCustomers_OrganID='" + (m.ID ?? "").Replace("'", "''") + "'";
                    // Send rows are read now, before the batch runs, so the edit reaches only
                    // communities already linked; each copy keeps the ID stored in
                    // PotentialCustomers_CommID.
                    DataTable dtSend = new DbHelperSQLP(LoginSQLConnStr).Query(strSqlSend).Tables[0];
                    foreach (DataRow drS in dtSend.Rows)
                    {
                        Tb_Renting_PotentialCustomers mC = new Tb_Renting_PotentialCustomers();
                        Utils.DataRowToModel(mC, dr);
                        mC.ID = drS["PotentialCustomers_CommID"].ToString();
                        mC.UpdateUserId = LoginUserCode;
                        mC.UpdateTime = System.DateTime.Now;
                        // Skipped columns keep what belongs to each community copy: its community,
                        // customer link, assignment, creator, deletion state, organization link
                        // and active flag.
                        strSql = strSql + UtilsSqlHelper.GetUpdateSql(mC, Tb_Renting_PotentialCustomers._keyName, "", "CommID,CustID,AssignUserCode,AssignTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete,PotentialCustomers_OrganID,IsActive") + ";";
                        // The type is re-mapped through the copy's SendCommID, as on add, because
                        // the request carries the CustTypeSign value.
                        strSql = strSql + string.Format(@" UPDATE a 
                                        SET a.CustTypeID=(SELECT TOP 1 t.CustTypeID FROM Tb_HSPR_CustType t WHERE t.CustTypeSign=a.CustTypeID AND t.CommID='{0}' )\r\n                                        FROM Tb_Renting_PotentialCustomers a\r\n                                            WHERE a.ID='{1}'; ", drS["SendCommID"], mC.ID);
                        // Each copy's attachments are replaced the same way as the organization
                        // record's.
                        strSql = strSql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + mC.ID + "'; ";
                        if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                        {
                            DataTable dtFileAnnex = JSONHelper.JsonToDataTable(dr["FileData"].ToString());
                            foreach (DataRow drF in dtFileAnnex.Rows)
                            {
                                Tb_Renting_FileAnnex mF = new Tb_Renting_FileAnnex();
                                Utils.DataRowToModel(mF, drF);
                                mF.ID = Guid.NewGuid().ToString();
                                mF.AttachedID = mC.ID;
                                mF.AddUserId = LoginUserCode;
                                mF.AddTime = System.DateTime.Now;
                                mF.IsDelete = (int)Utils.DeleteStatus.NotDelete;
                                strSql = strSql + UtilsSqlHelper.GetInsertSql(mF) + ";";
                            }
                        }
                    }
                }

                // All statements run in one transaction; any error rolls back the whole batch, and
                // RAISERROR passes the message on so ExecuteSql throws into the catch below.
                strSql = @"BEGIN TRAN  ADD_Tran  BEGIN TRY  " + strSql + @" COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";

                // Success means the batch reported more than zero affected rows.
                result.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(strSql) > 0;
            }
            catch (Exception ex)
            {
                // Failures return a generic message, with the full exception text in data.
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }

        /// <summary>
        /// Passes the raw ID list and the login user to the procedure named after the table plus
        /// "Del"; no rows are touched here.
        /// </summary>
        public override string Del(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string strSql = string.Empty;
            try
            {
                string idList = dr["idList"].ToString();

                SqlParameter[] paras = { 
            		new SqlParameter("@idList",SqlDbType.VarChar)
            		,new SqlParameter("@UserCode",SqlDbType.VarChar,50)
            		};
                paras[0].Value = idList;
                paras[1].Value = LoginUserCode;

                DataSet ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_" + Tb_Renting_PotentialCustomers_Organ._tableName + "Del", paras, "ds");
                // Any result set is read as an error report: its first row's ErrorMessage becomes
                // msg and result stays unset; no result set means success, and an empty table
                // throws on Rows[0] into the catch.
                if (ds.Tables.Count > 0)
                {
                    result.msg = ds.Tables[0].Rows[0]["ErrorMessage"].ToString();
                }
                else
                {
                    result.result = true;
                }
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }

        /// <summary>
        /// 获取发送小区列表
        /// </summary>
        public string GetSendList(DataRow dr)
        {
            // Only the organization record ID filters the send list, using the "null=" mode; rows
            // come back ordered by SendCommID ascending, with four columns.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
           {"PotentialCustomers_OrganID" ,"null="}
            });
            return GetListDataTable(strWhere, "View_Tb_Renting_PotentialCustomers_OrganSendFilter", "", "SendCommID", "asc", "ID,PotentialCustomers_OrganID,SendCommID,SendCommName");
        }

        /// <summary>
        /// 保存发送小区
        /// </summary>
        public string SaveSend(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string strSql = string.Empty;
            try
            {
                // The record ID and the community string go to the save procedure unchanged, and
                // the procedure decides what changes.
                string ID = dr["ID"].ToString();
                string CommIDstr = dr["CommIDstr"].ToString();

                SqlParameter[] paras = { 
            		new SqlParameter("@PotentialCustomers_OrganID",SqlDbType.VarChar,50)
            		,new SqlParameter("@CommIDs",SqlDbType.VarChar)
            		,new SqlParameter("@UserCode",SqlDbType.VarChar,50)
            		};
                paras[0].Value = ID;
                paras[1].Value = CommIDstr;
                paras[2].Value = LoginUserCode;

                DataSet ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_PotentialCustomers_OrganSaveSend", paras, "ds");
                // Success is reported whenever the procedure call returns; its DataSet is not
                // read.
                result.result = true;
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }

    }
}
