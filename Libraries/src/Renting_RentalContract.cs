/*
 * Serves the rental-subscription contract screens: each public method reads its inputs from a
 * DataRow, runs SQL on the login's connection string, and returns a JSON string, either a
 * serialized table or an ExecResult carrying result, msg and data. The constructor sets the table,
 * filter view and key used by the inherited listing, and GetListSqlWhere builds the filter behind
 * GetList. Del and Abandonment turn a comma-separated idList into parameters through IdParams. The
 * two Validate methods check sign-number uniqueness and room-period overlaps. Apart from GetList
 * and GetListSqlWhere, every method catches exceptions and reports 程序异常! with the exception text
 * in data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using ELBELIA.Model.Renting;
using Common;
using Common.SystemBase;
using Dapper;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using Model.SystemBase;
using Newtonsoft.Json;
using Libraries.SystemBase;

namespace Libraries
{
    //认租合同 模块
    public class Renting_RentalContract : BaseClass
    {

        /// <summary>
        /// Sets the inherited TableName, TableView and Key; GetListSqlWhere reads TableView back,
        /// so changing the view name here also changes the listing and its model.
        /// </summary>
        public Renting_RentalContract()
        {
            TableName = "Tb_Renting_RentalContract";  //表名
            TableView = "View_Tb_Renting_RentalContractFilter";
            Key = "ID"; //主键
        }


        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            ExportModel exportModel = GetListSqlWhere(dr);
            // Delegates to the inherited GetList with the filter built below. The row must hold
            // SortField and SortOrder columns, because the DataRow indexer throws on a missing
            // column and nothing here catches it.
            return GetList(dr, exportModel.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();

            // Each pair names an input column and the comparison kind handed to GetSearchSql: like
            // for partial text, date>= and date<= for the two ends of a date range, = for exact
            // codes, and stringin for AuditStatus.
            string sqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { 
                    { "TenantryCustName", "like" }, { "RoomNames", "like" }, { "TenantryConnectpeople", "like" },
                    { "TenantryConnectTel","like" }, { "TenantryLegalPeople", "like" }, { "ContractTypeName", "like" },
                    { "ContractSign", "like" }, { "StartRentBeginTime", "date>=" }, { "EndRentBeginTime", "date<=" },
                    { "StartRentEndTime", "date>=" }, { "EndRentEndTime", "date<=" }, { "DutyDepCode", "=" },
                    { "DutyUserCode", "=" }, { "SignUpTimeStart", "date>=" }, { "SignUpTimeEnd", "date<=" },
                    { "WorkStartUserName","like" }, { "StartWorkStartDate", "date>=" }, { "EndWorkStartDate", "date<=" },
                    { "AuditStatus", "stringin" }, { "IsFormalSignUp", "=" }
            });
            // 添加默认过滤条件
            sqlWhere = sqlWhere + " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' ";
            // By now the filter also excludes soft-deleted rows and keeps only the login's CommID,
            // so every listing is scoped to the current project. The model carries that same where
            // clause together with the view, the field list and the connection string, which makes
            // it match exactly what GetList queries.
            exportModel.Field = " *";
            exportModel.SqlWhere = sqlWhere;
            exportModel.View = TableView;
            exportModel.BaseConfig = LoginSQLConnStr;
            return exportModel;
        }



        /// <summary>
        /// 删除记录 软删除
        /// </summary>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = string.Empty;
            try
            {
                // @UserCode goes into the list first so that its name cannot clash with the @Id0,
                // @Id1… names that IdParams appends to the same list, which is then passed whole
                // to ExecuteSql.
                List<SqlParameter> parameters = new List<SqlParameter> { new SqlParameter("@UserCode", LoginUserCode) };
                string idList = IdParams(dr["idList"].ToString(), parameters);
                //认租主表软删除,认租合同房屋表软删除,附件软删除
                sql = @" UPDATE dbo.Tb_Renting_RentalContract SET IsDelete=1,DelUserId=@UserCode,DelTime=GETDATE() " +
                        "WHERE ISNULL(IsDelete,0)=0 AND ID in (" + idList + "); " +

                        "UPDATE dbo.Tb_Renting_RentalContractRoom SET IsDelete=1,DelUserId=@UserCode,DelTime=GETDATE() " +
                        "WHERE ISNULL(IsDelete,0)=0 AND RentalContractID IN (" + idList + "); " +

                        "UPDATE dbo.Tb_Renting_FileAnnex SET IsDelete=1,DelUserId=@UserCode,DelTime=GETDATE() " +
                        "WHERE ISNULL(IsDelete,0)=0 AND AttachedID IN (" + idList + ");";

                // One batch soft-deletes the contracts, their room rows and their attachments, and
                // records who deleted them and when. Rows already marked IsDelete=1 are skipped,
                // so repeating a delete changes nothing that is already gone. The result is true
                // only when the helper reports more than zero affected rows.
                result.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql, parameters.ToArray()) > 0;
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
        /// 放弃认租
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Abandonment(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = string.Empty;
            try
            {
                List<SqlParameter> parameters = new List<SqlParameter> { new SqlParameter("@UserCode", LoginUserCode) };
                string idList = IdParams(dr["idList"].ToString(), parameters);

                // Abandoning deletes nothing. It sets AuditStatus to 审核不通过, the same value
                // CheckNoPass in the callback class writes. That status is outside the two that
                // ValidateContractRoom counts as occupying a room, so the abandoned contract no
                // longer blocks its rooms.
                sql = @" UPDATE dbo.Tb_Renting_RentalContract SET AuditStatus='审核不通过',UpdateUserId=@UserCode,UpdateTime=GETDATE() " +
                       "WHERE ISNULL(IsDelete,0)=0 AND ID in (" + idList + ")";

                result.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql, parameters.ToArray()) > 0;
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
        /// 逗号分隔的ID各成一个参数 @Id0,@Id1…,返回参数名列表
        /// </summary>
        private static string IdParams(string idList, List<SqlParameter> parameters)
        {
            // Example: "5, 7" splits to "5" and " 7", adds @Id0='5' and @Id1='7' after trimming,
            // and returns "@Id0,@Id1" for the IN list. An empty string still yields one parameter
            // @Id0 with an empty value, and duplicate ids simply repeat inside IN.
            string[] ids = idList.Split(',');
            for (int i = 0; i < ids.Length; i++)
            {
                parameters.Add(new SqlParameter("@Id" + i, ids[i].Trim()));
            }
            return string.Join(",", ids.Select((id, i) => "@Id" + i));
        }

        /// <summary>
        /// 获取认租合同对应的自定义信息字段详细信息
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetContractTypeFieldSetDetail(DataRow dr)
        {
            try
            {
                string criteria = "";
                List<SqlParameter> parameters = new List<SqlParameter>();
                // With no ContractType column, or an empty value, AND 1=0 makes the query return
                // an empty table that still has the view's columns, instead of the fields of every
                // type.
                if (dr.Table.Columns.Contains("ContractType") && dr["ContractType"].ToString() != "")
                {
                    criteria = " AND ContractTypeID=@ContractTypeID";
                    parameters.Add(new SqlParameter("@ContractTypeID", dr["ContractType"].ToString()));
                }
                else
                {
                    criteria = " AND 1=0";
                }
                string sql = "SELECT * FROM dbo.View_Tb_Renting_ContractFieldSetDetailFilter WHERE ISNULL(IsDelete,0)=0 " + criteria + " Order By FieldSort";

                DataTable dt = new DbHelperSQLP(LoginSQLConnStr).Query(sql, parameters.ToArray()).Tables[0];
                return dt.ToJson();
            }
            catch (Exception ex)
            {
                // On failure the caller gets ExecResult JSON instead of a serialized table, so it
                // has to tell the two shapes apart.
                ExecResult result = new ExecResult();
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return result.ToJson();
            }

        }

        /// <summary>
        /// 验证同一租赁项目下，单据下认租签约编号是否重复
        /// </summary>
        /// <param name="dr">入参</param>
        /// <returns>true--未重复，false--重复</returns>
        public string ValidateContractSign(DataRow dr)
        {
            //返回值
            ExecResult result = new ExecResult();
            try
            {
                string ID = dr["ID"].ToString();
                string ContractSign = dr["ContractSign"].ToString();
                string CommID = dr["CommID"].ToString();
                string CommName = dr["CommName"].ToString();

                // Leaving out the row's own ID lets an edited contract keep its sign number.
                // Uniqueness is scoped to the CommID sent in the row, not to the login's CommID,
                // and soft-deleted contracts don't count.
                string sql = "SELECT * FROM dbo.Tb_Renting_RentalContract " +
                    "WHERE ISNULL(IsDelete,0)=0 AND ID<>@ID AND CommID=@CommID AND ContractSign=@ContractSign";
                var dt = new DbHelperSQLP(LoginSQLConnStr).Query(sql,
                    new SqlParameter("@ID", ID),
                    new SqlParameter("@CommID", CommID),
                    new SqlParameter("@ContractSign", ContractSign)).Tables[0];
                // result.result becomes true only when no other row matches. On a duplicate or an
                // exception it is never set here, and msg explains why. CommName is used only
                // inside this message.
                if (dt.Rows.Count > 0)
                    result.msg = "认租签约编号【" + ContractSign + "】在项目【" + CommName + "】中已存在，请确认！";
                else
                    result.result = true;
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }

        /// <summary>
        /// 校验认租合同中的房屋租赁时间是否与存量认租合同冲突
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ValidateContractRoom(DataRow dr)
        {
            //返回值
            ExecResult result = new ExecResult();
            try
            {
                string ID = dr["ID"].ToString();
                string RoomData = dr["RoomData"].ToString();
                // Only the exact text [] means no rooms and passes at once. Any other value is
                // parsed as a JSON array of rooms, each supplying CommID, RoomID, RentBeginTime,
                // RentEndTime and RoomSign.
                if (RoomData == "[]")
                {
                    result.result = true;
                }

                else
                {
                    DataTable roomTable = JSONHelper.JsonToDataTable(RoomData);
                    string batchSql = "";
                    foreach (DataRow item in roomTable.Rows)
                    {
                        // For each room, an IF EXISTS looks for a live room row of another live
                        // contract that is in status 已审核 or 审核中, not formally signed, has both
                        // dates set, and overlaps the new period. The overlap test is inclusive,
                        // so a new period that starts on the day an existing one ends is a
                        // conflict. Values are inlined with single quotes doubled so each stays
                        // inside its literal.
                        batchSql = batchSql + string.Format(@"     IF EXISTS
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
                                               END ",
                            item["CommID"].ToString().Replace("'", "''"),
                            item["RoomID"].ToString().Replace("'", "''"),
                            ID.Replace("'", "''"),
                            item["RentBeginTime"].ToString().Replace("'", "''"),
                            item["RentEndTime"].ToString().Replace("'", "''"),
                            item["RoomSign"].ToString().Replace("'", "''"));
                    }

                    // On a hit, the matching block selects one message row and RETURN ends the
                    // batch, so only the first conflicting room is reported. A SQL error lands in
                    // CATCH, which rolls back and re-raises the error with its message, severity
                    // and state, and the catch below then reports it.
                    batchSql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + batchSql + " COMMIT TRAN; END TRY BEGIN CATCH  " +
                       "ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";

                    DataSet ds = new DbHelperSQLP(LoginSQLConnStr).Query(batchSql);

                    // A result table exists only when some room's SELECT ran, that is, when a
                    // conflict was found. No tables at all means every room passed.
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            result.msg= ds.Tables[0].Rows[0]["ErorrMessage"].ToString();
                            result.result = false;
                        }
                        
                    }
                    else
                    {
                        result.result = true;
                    }

                }

            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }
        /// <summary>
        /// 更新认租合同生成时间和地点
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string UpdateSignUpTimeAndAddress(DataRow dr)
        {
            //返回值
            ExecResult result = new ExecResult();
            string sql = "";
            try
            {
                Tb_Renting_RentalContract param = new Tb_Renting_RentalContract();
                // FillModel copies the row's values onto the model. The last argument names
                // SignUpTime, SignUpAddress, UpdateUserId and UpdateTime as the columns to write,
                // keyed on ID, so those values, including the updater and the time, have to come
                // from the row.
                AppGlobal.FillModel(dr, param);
                sql = UtilsSqlHelper.GetUpdateSql<Tb_Renting_RentalContract>(param, "ID", "", "", "SignUpTime,SignUpAddress,UpdateUserId,UpdateTime");
                result.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }
        /// <summary>
        /// 查询承租方客户资料
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetCustomerDetailInfo(DataRow dr)
        {
            //返回值
            ExecResult result = new ExecResult();
            try
            {
                string CustID = dr["CustID"].ToString();
                string CommID = dr["CommID"].ToString();
                // Selects the customer view rows matching both CommID and CustID and serializes
                // them with FromDataTable rather than ToJson. If an exception occurs, ExecResult
                // JSON comes back instead.
                string sql =
                    @" SELECT * FROM View_Tb_Renting_HSPR_Customer_LiveFilter t WHERE CommID=@CommID AND CustID=@CustID ";
                var dt = new DbHelperSQLP(LoginSQLConnStr).Query(sql,
                    new SqlParameter("@CommID", CommID),
                    new SqlParameter("@CustID", CustID)).Tables[0];

                return JSONHelper.FromDataTable(dt);
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return result.ToJson();
            }
        }
        /// <summary>
        /// 保存客户资料
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveCustomer(DataRow dr)
        {

            ExecResult result = new ExecResult();
            string sql = string.Empty;
            try
            {
                // Every column read below must exist in the row. Otherwise the indexer throws and
                // the save reports 程序异常!
                string CustID = dr["CustID"].ToString();
                string CommID = dr["CommID"].ToString();

                string PaperName = dr["PaperName"].ToString();
                string PaperCode = dr["PaperCode"].ToString();
                string Address = dr["Address"].ToString();
                string Linkman = dr["Linkman"].ToString();
                string LinkmanTel = dr["LinkmanTel"].ToString();
                string LegalRepr = dr["LegalRepr"].ToString();
                string LegalReprTel = dr["LegalReprTel"].ToString();
                string Charge = dr["Charge"].ToString();
                string ChargeTel = dr["ChargeTel"].ToString();
                string VATName = dr["VATName"].ToString();
                string VATNumber = dr["VATNumber"].ToString();
                string VATAddLinkTel = dr["VATAddLinkTel"].ToString();
                string VATBankAccoutNumber = dr["VATBankAccoutNumber"].ToString();
                string IsUnit = dr["IsUnit"].ToString();
                // The customer update matches on CommID and CustID together, while the VAT block
                // below matches only on CustID through VATCustID.
                sql +=
                    @" UPDATE a SET a.PaperName = @PaperName, a.PaperCode = @PaperCode, a.[Address] = @Address, a.Linkman = @Linkman, a.LinkmanTel = @LinkmanTel, a.LegalRepr = @LegalRepr, a.LegalReprTel = @LegalReprTel, a.Charge = @Charge, a.ChargeTel = @ChargeTel, a.IsUnit = @IsUnit  " +

                      "FROM dbo.Tb_HSPR_Customer a WHERE a.CommID = @CommID AND a.CustID = @CustID ;";
                // Upserts the customer's VAT settings: it updates the row when one exists and
                // otherwise inserts one with a fresh NEWID() as VATCode. The existence check reads
                // WITH(NOLOCK).
                sql += @" IF EXISTS(SELECT * FROM dbo.Tb_HSPR_CustVATSetting WITH(NOLOCK) WHERE VATCustID=@CustID)
                                    BEGIN
                                        UPDATE a SET
                                        a.VATName=@VATName,a.VATNumber=@VATNumber,a.VATAddLinkTel=@VATAddLinkTel,a.VATBankAccoutNumber=@VATBankAccoutNumber
                                        FROM dbo.Tb_HSPR_CustVATSetting a
                                        WHERE a.VATCustID=@CustID
                                    END
                                    ELSE
                                    BEGIN
                                        INSERT INTO dbo.Tb_HSPR_CustVATSetting([VATCode],[VATCustID],[VATName],[VATNumber],[VATAddLinkTel],[VATBankAccoutNumber])
                                        VALUES(NEWID(),@CustID,@VATName,@VATNumber,@VATAddLinkTel,@VATBankAccoutNumber)
                                    END";
                SqlParameter[] parameters =
                {
                    new SqlParameter("@CustID", CustID),
                    new SqlParameter("@CommID", CommID),
                    new SqlParameter("@PaperName", PaperName),
                    new SqlParameter("@PaperCode", PaperCode),
                    new SqlParameter("@Address", Address),
                    new SqlParameter("@Linkman", Linkman),
                    new SqlParameter("@LinkmanTel", LinkmanTel),
                    new SqlParameter("@LegalRepr", LegalRepr),
                    new SqlParameter("@LegalReprTel", LegalReprTel),
                    new SqlParameter("@Charge", Charge),
                    new SqlParameter("@ChargeTel", ChargeTel),
                    new SqlParameter("@IsUnit", IsUnit),
                    new SqlParameter("@VATName", VATName),
                    new SqlParameter("@VATNumber", VATNumber),
                    new SqlParameter("@VATAddLinkTel", VATAddLinkTel),
                    new SqlParameter("@VATBankAccoutNumber", VATBankAccoutNumber)
                };
                // Both statements run as one batch that shares the parameter array, and result is
                // true when the helper reports more than zero affected rows.
                result.result = new DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql, parameters) > 0;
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
