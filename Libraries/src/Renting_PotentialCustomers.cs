/*
 * Manages potential-customer records for the logged-in community: it builds filtered list queries,
 * validates and saves one record, deletes through a stored procedure, and lists a record's
 * assignment and follow-up history. Save first runs its duplicate checks as separate queries and
 * returns early on the first hit. It then appends the insert or update, assignment history,
 * customer link, formal-customer sync and attachment statements into one string and runs it as a
 * single SQL transaction. SqlSafe doubles single quotes in values written into that SQL text.
 */
using System;
using Dapper;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model.Renting;
using Model.SystemBase;
using Common.SystemBase;
using ELBELIA.DBUtility;
namespace Libraries
{
    //潜在客户
    public class Renting_PotentialCustomers : SystemBase.BaseClass
    {
        public Renting_PotentialCustomers()
        {
            // TableView names the filter view that GetListSqlWhere returns as the export view, and
            // Key names the primary-key column, ID.
            TableName = "Tb_Renting_PotentialCustomers";//查询表默认根据这个表名操作
            TableView = "View_Tb_Renting_PotentialCustomersFilter";
            Key = "ID";
        }

        #region 获取列表
        //获取列表
        public string GetList(DataRow dr)
        {

            // The list and its export share one WHERE clause, because both go through
            // GetListSqlWhere.
            ExportModel exportModel = GetListSqlWhere(dr);

            return GetList(dr, exportModel.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();
            // Each pair maps a request column to a match operator; the date>= and date<= pairs
            // give an assignment-time range taken from the two bound fields.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
            {"CustTypeID","stringin"},
            {"CustName","like"},
            {"PaperCode","like"},
            {"LegalRepr","like"},
            {"LegalReprTel","like"},
            {"ConnectPeople","like"},
            {"ConnectPeopleTel","like"},
            {"TradeStateID","stringin"},
            {"BusinessBrand","like"},
            {"BusinessLevel","like"},
            {"FollowUpUserName","like"},
            {"AssignUserName","like"},
            {"AssignTimeStart","date>="},
            {"AssignTimeEnd","date<="},
            {"FollowUpStageID","stringin"},
        });
            // Soft-deleted rows (IsDelete 1) are always hidden, and rows from other communities
            // are never returned.
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' ";

            // A row linked to an organisation passes only when IsActive is '是'; a row with no
            // organisation link always passes. For example, an organisation-linked row with
            // IsActive NULL evaluates to 0 and is filtered out.
            SqlWhere += " AND (CASE WHEN PotentialCustomers_OrganID IS NOT NULL AND ISNULL(IsActive,'')='是' THEN 1 WHEN PotentialCustomers_OrganID IS NULL THEN 1 ELSE 0  END) >0 ";
            exportModel.Field = " *";
            exportModel.SqlWhere = SqlWhere;
            exportModel.View = TableView;
            exportModel.BaseConfig = LoginSQLConnStr;
            return exportModel;
        }
        #endregion



        #region 保存数据行
        /// <summary>
        /// Returns ExecResult JSON. A validation failure returns early with only msg set, a success
        /// sets result from the executed batch, and an exception returns the generic message with
        /// the exception text in data.
        /// </summary>
        public string Save(DataRow dr)
        {
            //传入的数据行对应的实体
            Tb_Renting_PotentialCustomers model = new Tb_Renting_PotentialCustomers();
            ExecResult exec = new ExecResult();
            string strSql = string.Empty;
            try
            {
                Utils.DataRowToModel(model, dr);

                //检查客户是否已存在
                string sqlstr = string.Format("SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomersConnect WHERE CommID='{0}' AND  CustID='{1}' AND PotentialCustomersID <>'{2}'  ", LoginCommID, model.CustID, SqlSafe(model.ID));


                // CustID 0 or below means no formal customer is linked, so the linked-customer
                // check is skipped.
                if (model.CustID > 0)
                {
                    // Rejects the save when this formal customer is already linked to a different
                    // potential customer in the same community.
                    int rows = int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(sqlstr).ToString());
                    if (rows > 0)
                    {
                        exec.msg = "当前选择的正式客户已在潜在客户中存在,请确认! ";
                        return exec.ToJson();
                    }
                }

                // The ID <> condition lets a record keep its own PaperCode on edit while blocking
                // the same code on any other potential customer.
                sqlstr = "SELECT COUNT(1) FROM dbo.Tb_Renting_PotentialCustomers WHERE CommID='" + LoginCommID + "' AND  PaperCode='" + SqlSafe(model.PaperCode) + "' AND ID <>'" + SqlSafe(model.ID) + "'  ";

                int rowsa = int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(sqlstr).ToString());
                if (rowsa > 0)
                {
                    exec.msg = "证件号码在潜在客户中存在,请确认! ";
                    return exec.ToJson();
                }

                if (model.CustID > 0)
                {
                    // With a linked customer, that customer's own PaperCode is allowed; any other
                    // formal customer holding the code blocks the save.
                    sqlstr = string.Format("SELECT COUNT(1) FROM dbo.Tb_HSPR_Customer WHERE CommID='{0}' AND  PaperCode='{1}' AND CustID <>'{2}' ", LoginCommID, SqlSafe(model.PaperCode), model.CustID);

                    int rowsb = int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(sqlstr).ToString());
                    if (rowsb > 0)
                    {
                        exec.msg = "证件号码在正式客户中存在,请确认! ";
                        return exec.ToJson();
                    }
                }
                else
                {
                    // Without a CustID, formal customers already linked to this potential customer
                    // through the connect table are left out of the check. Other formal customers
                    // with the same PaperCode still block the save.
                    sqlstr = "SELECT COUNT(1) FROM dbo.Tb_HSPR_Customer WHERE CommID='" + LoginCommID + "' AND  PaperCode='" + SqlSafe(model.PaperCode) + "' AND CustID NOT IN (SELECT CustID FROM dbo.Tb_Renting_PotentialCustomersConnect WHERE PotentialCustomersID='" + SqlSafe(model.ID) + "' ) ";

                    int rowsb = int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(sqlstr).ToString());
                    if (rowsb > 0)
                    {
                        exec.msg = "证件号码在正式客户中存在,请确认! ";
                        return exec.ToJson();
                    }
                }

                string OpType = dr["OpType"].ToString();//获取操作类型，是修改还是增加
                // Any OpType other than "add" is handled as an edit.
                if (OpType == "add")    //增加模式
                {

                    // model.ID is not generated here, so an add relies on the ID supplied in the
                    // row. The assignment and link rows below reference it.
                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    model.CommID = AppGlobal.StrToInt(LoginCommID);
                    // Choosing a follow-up user when creating the record also stamps the creator
                    // as assigner and writes the first assignment-history row.
                    if (!string.IsNullOrEmpty(model.FollowUpUserCode))
                    {
                        model.AssignUserCode = LoginUserCode;
                        model.AssignTime = DateTime.Now;

                        Tb_Renting_PotentialCustomers_Assign ModelAssign = new Tb_Renting_PotentialCustomers_Assign();
                        ModelAssign.AddUserId = LoginUserCode;
                        ModelAssign.AddTime = DateTime.Now;
                        ModelAssign.IsDelete = 0;
                        ModelAssign.ID = Guid.NewGuid().ToString();
                        ModelAssign.AssignUserCode = LoginUserCode;
                        ModelAssign.AssignTime = DateTime.Now;
                        ModelAssign.FollowUpUserCode = model.FollowUpUserCode;
                        ModelAssign.AssignRemark = model.AssignRemark;
                        ModelAssign.PotentialCustomersID = model.ID;
                        strSql = strSql + UtilsSqlHelper.GetInsertSql(ModelAssign) + "";
                    }

                    // Links the new potential customer to the chosen formal customer through a
                    // connect row scoped to this community.
                    if (model.CustID > 0)
                    {
                        Tb_Renting_PotentialCustomersConnect ModelCon = new Tb_Renting_PotentialCustomersConnect();
                        ModelCon.ID = Guid.NewGuid().ToString();
                        ModelCon.CommID = AppGlobal.StrToLong(LoginCommID);
                        ModelCon.CustID = model.CustID;
                        ModelCon.PotentialCustomersID = model.ID;

                        strSql = strSql + UtilsSqlHelper.GetInsertSql(ModelCon) + "";
                    }

                    //执行语句
                    strSql = strSql + UtilsSqlHelper.GetInsertSql(model) + "";
                }
                else//修改模式
                {

                    // IsCheckTimeStamp reports through exec.result. After it passes, result is
                    // reset to false so that the final value comes only from executing the batch.
                    IsCheckTimeStamp(dr, ref exec);
                    if (!exec.result) return exec.ToJson();
                    exec.result = false;


                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;

                    strSql = strSql + UtilsSqlHelper.GetUpdateSql(model, "ID", "", "CommID,CustID,AssignUserCode,AssignTime,AddUserId,AddTime,DelUserId,DelTime,IsDelete")
                         + ";";

                    if (!string.IsNullOrEmpty(model.FollowUpUserCode))
                    {
                        string CheckStrsql;
                        // Runs now, before the batched UPDATE executes, so it compares the new
                        // FollowUpUserCode with the stored one. A stored NULL counts as '' and
                        // therefore differs from any non-empty code.
                        CheckStrsql = "SELECT COUNT(*) FROM dbo.Tb_Renting_PotentialCustomers WHERE ID='" + SqlSafe(model.ID) + "' AND ISNULL(FollowUpUserCode,'')<>'" + SqlSafe(model.FollowUpUserCode) + "' ";

                        // An assignment-history row is written and the assigner stamped only when
                        // the follow-up user actually changes. Saving with the same user adds no
                        // history.
                        if (int.Parse(new DbHelperSQLP(LoginSQLConnStr).GetSingle(CheckStrsql).ToString()) > 0)
                        {
                            Tb_Renting_PotentialCustomers_Assign ModelAssign = new Tb_Renting_PotentialCustomers_Assign();
                            ModelAssign.AddUserId = LoginUserCode;
                            ModelAssign.AddTime = DateTime.Now;
                            ModelAssign.IsDelete = 0;
                            ModelAssign.ID = Guid.NewGuid().ToString();
                            ModelAssign.AssignUserCode = LoginUserCode;
                            ModelAssign.AssignTime = DateTime.Now;
                            ModelAssign.FollowUpUserCode = model.FollowUpUserCode;
                            ModelAssign.AssignRemark = model.AssignRemark;
                            ModelAssign.PotentialCustomersID = model.ID;
                            strSql = strSql + UtilsSqlHelper.GetInsertSql(ModelAssign) + ";";

                            model.AssignUserCode = LoginUserCode;
                            model.AssignTime = DateTime.Now;
                            strSql = strSql + UtilsSqlHelper.GetUpdateSql(model, "ID", "", "", "AssignUserCode,AssignTime,UpdateUserId,UpdateTime") + ";";

                        }
                    }

                }

                // Runs after the insert or update in the same batch, so the formal customer
                // receives the values just written.
                if (model.CustID > 0)
                {
                    //潜在客户信息同步到正式客户	字段映射
                    strSql = strSql + " UPDATE a SET a.IsUnit =(CASE WHEN b.UnitType = '单位' THEN 1 ELSE 0 END), a.CustName = b.CustName, a.CustTypeID = b.CustTypeID, a.PaperName = p.DictionaryName, a.PaperCode = b.PaperCode, a.[Address] = b.Address, a.LegalRepr = b.LegalRepr, a.LegalReprTel = b.LegalReprTel, a.Recipient = b.ConnectPeople, a.MobilePhone = b.ConnectPeopleTel, a.PostCode = b.PostCode, a.EMail = b.EMail  FROM dbo.Tb_HSPR_Customer a INNER JOIN dbo.Tb_Renting_PotentialCustomers b ON a.CommID=b.CommID AND a.CustID=b.CustID   INNER JOIN dbo.Tb_Dictionary_PaperName p ON b.PaperNameID=p.DictionaryCode " + string.Format(" WHERE a.CommID = {0} AND a.CustID = {1} AND b.ID='{2}' ;",
                    LoginCommID, model.CustID, SqlSafe(model.ID));

                }

                //附件处理,采用先删除后增加
                strSql = strSql + " DELETE dbo.Tb_Renting_FileAnnex WHERE AttachedID='" + SqlSafe(model.ID) + "'; ";

                if (!string.IsNullOrEmpty(dr["FileData"].ToString()) && dr["FileData"].ToString() != "[]")
                {

                    DataTable dtqq = JSONHelper.JsonToDataTable(dr["FileData"].ToString());

                    foreach (DataRow drq in dtqq.Rows)
                    {
                        Tb_Renting_FileAnnex ModelD = new Tb_Renting_FileAnnex();
                        Utils.DataRowToModel(ModelD, drq);
                        // Each attachment row from the JSON gets a fresh ID and is re-owned by
                        // this record, whatever ID the client sent.
                        ModelD.ID = Guid.NewGuid().ToString();
                        ModelD.AttachedID = model.ID;
                        ModelD.AddUserId = LoginUserCode;
                        ModelD.AddTime = DateTime.Now;
                        ModelD.IsDelete = 0;
                        strSql = strSql + UtilsSqlHelper.GetInsertSql(ModelD) + ";";
                    }
                }

                // If any statement fails, everything is rolled back and the error is re-raised.
                // That surfaces here as an exception, so no partial save is kept.
                strSql = "BEGIN TRAN  ADD_Tran  "
           + " BEGIN TRY  " + strSql + " COMMIT TRAN; END TRY BEGIN CATCH  "
            + " ROLLBACK TRAN; "
             + " DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);"
               + "SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();"
       + "RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); "
        + "END CATCH  ";

                // Success requires ExecuteSql to return a positive count.
                exec.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(strSql) > 0;
            }
            catch (System.Exception ex)
            {
                exec.result = false;
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }

        #endregion

        #region 删除数据行
        /// <summary>
        /// Deletion rules live in Proc_Tb_Renting_PotentialCustomersDel, which receives the raw
        /// idList and the current user code.
        /// </summary>
        public override string Del(DataRow dr)
        {

            ExecResult exec = new ExecResult();
            string strSql = string.Empty;
            try
            {
                string PotentialCustomersID = dr["idList"].ToString();


                //执行事务操作
                SqlParameter[] paras =
            {
                new SqlParameter("@idList", SqlDbType.VarChar),
                new SqlParameter("@UserCode", SqlDbType.VarChar, 50)};
                paras[0].Value = PotentialCustomersID;
                paras[1].Value = LoginUserCode;
                DataSet ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_PotentialCustomersDel", paras, "ds");
                // Any result table from the procedure is read as an error: the first row's
                // ErrorMessage becomes msg and result is not set to true. A returned table with no
                // rows throws and ends in the generic error message.
                if (ds.Tables.Count > 0)
                {
                    exec.msg = ds.Tables[0].Rows[0]["ErrorMessage"].ToString();
                }
                else
                {
                    exec.result = true;
                }

            }
            catch (System.Exception ex)
            {
                exec.result = false;
                exec.msg = "程序异常!";
                exec.data = ex.ToString();
            }
            return exec.ToJson();
        }
        #endregion

        // 潜在客户列表分配数据列表

        public string GetCustomerAssignList(DataRow dr)
        {

            string CustomerAssignListSqlWhere = "";

            CustomerAssignListSqlWhere = " AND ISNULL(IsDelete,0)=0";

            if (dr.Table.Columns.Contains("PotentialCustomersID") && dr["PotentialCustomersID"].ToString() != "")
            {
                CustomerAssignListSqlWhere = CustomerAssignListSqlWhere + string.Format(" AND PotentialCustomersID='{0}'", SqlSafe(dr["PotentialCustomersID"]));
            }
            else
            {
                // Without a PotentialCustomersID the clause is forced false, so an empty list
                // comes back instead of every assignment.
                CustomerAssignListSqlWhere = CustomerAssignListSqlWhere + " AND 1=0";
            }

            return GetList(dr, CustomerAssignListSqlWhere, "View_Tb_Renting_PotentialCustomers_AssignFilter", "AddTime", "1");
        }


        // 潜在客户列表跟进数据列表

        public string GetCustomerFollowUpList(DataRow dr)
        {

            string CustomerFollowUpListSqlWhere = "";

            CustomerFollowUpListSqlWhere = " AND ISNULL(IsDelete,0)=0";

            if (dr.Table.Columns.Contains("PotentialCustomersID") && dr["PotentialCustomersID"].ToString() != "")
            {
                CustomerFollowUpListSqlWhere = CustomerFollowUpListSqlWhere + string.Format(" AND PotentialCustomersID='{0}'", SqlSafe(dr["PotentialCustomersID"]));
            }
            else
            {
                CustomerFollowUpListSqlWhere = CustomerFollowUpListSqlWhere + " AND 1=0";
            }

            return GetList(dr, CustomerFollowUpListSqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUpFilter", "AddTime", "1");
        }

        // SQL 字符串值转义
        private static string SqlSafe(object value)
        {
            // A null value becomes an empty string, and every ' becomes '', so O'Neil is written
            // as O''Neil inside a quoted literal.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

    }
}
