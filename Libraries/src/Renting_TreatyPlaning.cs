/*
 * Manages rental contract-category plans for the logged-in community. It builds filtered list
 * queries, saves a plan together with its room assignments in one SQL transaction, soft-deletes
 * plans, and serves the pick-list and room lookups. Every query is scoped by LoginCommID and run
 * on the login connection string inherited from BaseClass. Inputs arrive as DataRow columns, and
 * SQL is assembled as strings with single quotes doubled. A callback class moves an examine record
 * through its audit states, and an examine class mirrors the list and delete logic against the
 * examine table and view.
 */
using Common.SystemBase;
using DapperExtensions;
using Libraries.SystemBase;
using ELBELIA.Model.Renting;
using Model.SystemBase;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// 【代码自动生成】
    /// 【生成时间：2020/07/20 18:58:59】
    /// 【更新时间：2020/07/20 18:58:59】
    /// 房屋合约类规划 - 自动构建类[Renting_TreatyPlaning.cs]
    /// </summary>
    public class Renting_TreatyPlaning : BaseClass
    {
        /// <summary>
        /// TableView is the view that GetListSqlWhere hands back as the query source, and Save uses
        /// TableName for its duplicate-type check.
        /// </summary>
        public Renting_TreatyPlaning()
        {
            TableName = "Tb_Renting_TreatyPlaning";	//表名
            TableView = "View_Tb_Renting_TreatyPlaningFilter";    //视图名
            Key = "ID"; //视图主键
        }

        #region 列表 + string GetList(DataRow dr)
        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="dr">传入参数</param>
        /// <returns></returns>

        public string GetList(DataRow dr)
        {
            // Building the filter through GetListSqlWhere means the list and the ExportModel it
            // returns share one WHERE clause. Only SqlWhere is used here.
            ExportModel pm = GetListSqlWhere(dr);

            // The row must carry SortField and SortOrder columns. A missing column makes the
            // DataRow indexer throw.
            return GetList(dr, pm.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }
        #endregion

        #region 列表2 + ExportModel GetListSqlWhere(DataRow dr)
        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel pm = new ExportModel();

            #region 高级搜索的处理
            // Each pair names an incoming column and the operator keyword passed to GetSearchSql.
            // The Start/End pairs carry num>= and num<=, so two inputs can bound one value from
            // both sides.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
                { "TreatyPlaningType","like" },
                { "ContractPeriodStart","num>=" },
                { "ContractPeriodEnd","num<=" },
                { "ChargeStandardStart","num>=" },
                { "ChargeStandardEnd","num<=" },
                { "ContPeriodStart","num>="},
                { "ContPeriodEnd","num<="},
                { "ChargeCalculation","stringin"},
                { "CalculationMethod","stringin"},
            });
            //处理房屋标识搜索
            if (dr.Table.Columns.Contains("RoomSign") && dr["RoomSign"].ToString() != "")
            {

                // A plan matches when any of its rooms in the current community has a RoomSign
                // containing the text. GROUP BY collapses several matching rooms into one plan ID.
                // Doubled quotes keep a value such as O'Hara inside the literal.
                SqlWhere += string.Format(" AND  ID IN ( SELECT t.TreatyPlaningID FROM View_Tb_Renting_TreatyPlaning_RoomFilter t WITH(NOLOCK) WHERE t.CommID='{0}' AND t.RoomSign LIKE '%{1}%' GROUP BY t.TreatyPlaningID   )", LoginCommID, dr["RoomSign"].ToString().Replace("'", "''"));
            }
            // This is appended last, so every list is limited to rows of the current community
            // that are not deleted. ISNULL counts a NULL IsDelete as not deleted.
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' ";

            // Field " *" takes every view column, and BaseConfig carries the connection the export
            // should use.
            pm.Field = " *";
            pm.SqlWhere = SqlWhere;
            pm.View = TableView;
            pm.BaseConfig = LoginSQLConnStr;
            #endregion

            return pm;
        }
        #endregion

        #region 保存 + string Save(DataRow dr)
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            //要保存的主表
            Tb_Renting_TreatyPlaning model = new Tb_Renting_TreatyPlaning();
            //执行结果返回信息实体
            ExecResult result = new ExecResult();
            string sql = string.Empty;
            try
            {
                // Copies the row's matching columns into the model. model.ID is not generated
                // anywhere in Save, so the incoming row must supply the ID that both the plan and
                // its room links use.
                Utils.DataRowToModel(model, dr);

                #region 业务验证
                //验证类型是否已存在
                sql = "SELECT COUNT(1) FROM " + TableName + " WHERE IsDelete = 0 AND CommID='" + LoginCommID + "' AND  TreatyPlaningType='" + ("" + model.TreatyPlaningType).Replace("'", "''") + "' AND ID <>'" + ("" + model.ID).Replace("'", "''") + "'  ";

                // The count covers other live plans of this community with the same
                // TreatyPlaningType. Excluding the plan's own ID lets an edit keep its type. Any
                // count above zero returns the message before anything is written.
                if (int.Parse(new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).GetSingle(sql).ToString()) > 0)
                {
                    result.msg = "合约类别【" + model.TreatyPlaningType + "】已存在,请确认! ";
                    return result.ToJson();
                }



                #endregion

                #region 执行动作
                // Only the exact value "add" inserts. Any other OpType, including an empty one,
                // takes the edit path.
                string OpType = dr["OpType"].ToString();
                if (OpType == "add") ///新增
                {
                    // A new plan gets its creator, its creation time, IsDelete 0 and the numeric
                    // community ID.
                    model.AddUserId = LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    model.CommID = AppGlobal.StrToInt(LoginCommID);

                    sql = UtilsSqlHelper.GetInsertSql(model) + ";";

                }
                else ////编辑
                {
                    //验证数据是否已更改

                    IsCheckTimeStamp(dr, ref result);
                    // IsCheckTimeStamp reports through result, so a false result returns its
                    // message untouched. The reset that follows means success is set only by the
                    // final ExecuteSql.
                    if (result.result == false) return result.ToJson();
                    result.result = false;

                    // Statements end with ";" so that the update, the room delete and the room
                    // inserts run as one batch.
                    model.UpdateUserId = LoginUserCode;
                    model.UpdateTime = DateTime.Now;

                    //修改表数据，不更新社区、新增及删除信息
                    sql = UtilsSqlHelper.GetUpdateSql(model, "ID", "", "CommID,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "") + ";";


                }

                #region 处理合约规划房屋数据
                // Room links are replaced as a whole: all existing links of this plan are deleted,
                // then re-inserted from RoomResult. An empty string or "[]" therefore leaves the
                // plan with no rooms.
                sql += " DELETE dbo.Tb_Renting_TreatyPlaning_Room WHERE CommID='" + LoginCommID + "' AND TreatyPlaningID='" + ("" + model.ID).Replace("'", "''") + "'";
                if (!string.IsNullOrEmpty(dr["RoomResult"].ToString()) && dr["RoomResult"].ToString() != "[]")
                {
                    // RoomResult is a JSON array. Each element becomes one row, and each row
                    // becomes one Tb_Renting_TreatyPlaning_Room insert.
                    DataTable Room = JSONHelper.JsonToDataTable(dr["RoomResult"].ToString());
                    string RoomIDStr = "";
                    foreach (DataRow item in Room.Rows)
                    {
                        Tb_Renting_TreatyPlaning_Room tb_Renting_TreatyPlaning_Room = new Tb_Renting_TreatyPlaning_Room();
                        Utils.DataRowToModel(tb_Renting_TreatyPlaning_Room, item);
                        // Collects quoted room IDs for the conflict check. Rooms R1 and R2 give
                        // "'R1','R2',", which the trim below turns into 'R1','R2'.
                        RoomIDStr += string.Format("'{0}',", ("" + tb_Renting_TreatyPlaning_Room.RoomID).Replace("'", "''"));
                        // Each link row gets a new GUID as its own ID, while TreatyPlaningID ties
                        // it to the plan being saved.
                        tb_Renting_TreatyPlaning_Room.ID = Guid.NewGuid().ToString();
                        tb_Renting_TreatyPlaning_Room.CommID = AppGlobal.StrToInt(LoginCommID);
                        tb_Renting_TreatyPlaning_Room.TreatyPlaningID = model.ID;
                        sql += UtilsSqlHelper.GetInsertSql(tb_Renting_TreatyPlaning_Room) + ";";
                    }
                    if(RoomIDStr!="")
                    {
                       RoomIDStr= RoomIDStr.TrimEnd(',');
                        //一个房屋只能存在一个合约规划中
                       string  CheckRoomexistsStr = "SELECT * FROM View_Tb_Renting_TreatyPlaning_RoomFilter t WHERE t.CommID=" + LoginCommID + " AND t.TreatyPlaningID<> '" + ("" + model.ID).Replace("'", "''") + "' AND t.RoomID IN (" + RoomIDStr + ")";
                        DataTable RoomTable = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(CheckRoomexistsStr).Tables[0];
                        if (RoomTable.Rows.Count>0)
                        {
                            // Only the first conflicting room is named, even if several rooms
                            // clash.
                            result.msg = String.Format("房屋【{0}】已在其他合约规划中存在,请确认! ", RoomTable.Rows[0]["RoomName"]);
                            return result.ToJson();
                        }
                      
                    }
                   
                }

                #endregion

                //最终执行
                sql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + sql + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";


                // The save counts as successful when ExecuteSql returns a positive number.
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql) > 0;



                #endregion
            }
            catch (Exception ex)
            {
                // Any failure, such as a parse error, a missing column or a SQL error, yields a
                // generic message with the full exception text in data.
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();

            }
            return result.ToJson();
        }
        #endregion

        #region 删除 - override string Del(DataRow dr)
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="dr">传入参数</param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = string.Empty;

            try
            {
                #region 执行动作
                // idList is comma-separated. For example, "a,b," has its trailing comma trimmed,
                // its quotes doubled, and becomes 'a','b' for the IN list.
                string idList = dr["idList"].ToString().TrimEnd(',').Replace("'", "''");
                idList = "'" + String.Join("','", idList.Split(',')) + "'";
                // Plans are soft-deleted by flag and stamp, while their room link rows are removed
                // outright. Both statements are limited to the current community. This method uses
                // BaseConfig as its connection, not LoginSQLConnStr.
                sql = " UPDATE Tb_Renting_TreatyPlaning SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE CommID='" + LoginCommID + "' AND ID IN(" + idList + ");" +
                    "Delete Tb_Renting_TreatyPlaning_Room WHERE CommID='" + LoginCommID + "' AND TreatyPlaningID IN(" + idList + ");";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;


                #endregion
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();

            }
            return result.ToJson();
        }
        #endregion

        #region 查询弹框合约规划数据
        /// <summary>
        /// The pick list filters only by type and room sign. It keeps plans that are live, belong
        /// to this community, and were added in the current calendar year. It reads through the
        /// view name passed to GetList.
        /// </summary>
        public string GetTreatyPlaningSelectList(DataRow dr)
        {
            #region 高级搜索的处理
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
                { "TreatyPlaningType","like" },

            });
            //处理房屋标识搜索
            if (dr.Table.Columns.Contains("RoomSign") && dr["RoomSign"].ToString() != "")
            {

                SqlWhere += string.Format(" AND ID IN ( SELECT t.TreatyPlaningID FROM View_Tb_Renting_TreatyPlaning_RoomFilter t WITH(NOLOCK) WHERE t.CommID='{0}' AND t.RoomSign LIKE '%{1}%' GROUP BY t.TreatyPlaningID   )", LoginCommID, dr["RoomSign"].ToString().Replace("'", "''"));
            }
            
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' AND YEAR(AddTime) =YEAR(GETDATE())  ";


            #endregion
            return GetList(dr, SqlWhere, "View_Tb_Renting_BusinessPlaningGetTreatyPlaningList", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }
        #endregion

        #region 查询弹框合约规划房屋数据
        /// <summary>
        /// Lists room rows from the room filter view, filtered by plan ID, room name or sign. They
        /// are sorted by RentRoomState and then RoomID, ascending, and only the named columns are
        /// returned.
        /// </summary>
        public string GetTreatyPlaningRoomList(DataRow dr)
        {
            try
            {
                #region 高级搜索的处理
                string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
                { "TreatyPlaningID","=" },
                { "RoomName","like" },
                { "RoomSign","like" },
               

            });

                // CommID is compared without quotes here, unlike the quoted comparisons elsewhere.
                SqlWhere += " AND  CommID=" + LoginCommID + " ";
                #endregion
                return GetListDataTable(SqlWhere, "View_Tb_Renting_TreatyPlaning_RoomFilter", "", "RentRoomState,RoomID", "asc", "ID,CommID,RoomID,RoomName,RoomSign,BuildArea,BuildName,ChargeStandard,RentRoomState,RentCostItemID,RentCostItemName");

            }
            catch (Exception ex)
            {
                // On failure the caller gets the same JSON error shape as Save instead of a table.
                ExecResult result = new ExecResult();
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
                return result.ToJson();

            }



        }
        #endregion


    }

    #region  合约规划回调函数

    /// <summary>
    /// 合约规划回调函数
    /// </summary>
    public class Renting_TreatyPlaningExamineCallback : Libraries.OACallBack
    {
        /// <summary>
        /// Bp supplies the login user code and connection string for every status update in this
        /// class.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// Sets the examine record to "审核不通过". It returns the string "false" when no row matched Id
        /// and "true" otherwise.
        /// </summary>
        public override string CheckNoPass(string Id)
        {
            string Sql = "  UPDATE Tb_Renting_TreatyPlaningExamine SET AuditStatus='审核不通过',UpdateTime=GETDATE(),UpdateUserId='" + Bp.LoginUserCode + "' where ID='" + ("" + Id).Replace("'", "''") + "' ";
            int count = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql);
            if (count == 0)
            {
                return "false";
            }
            else
                return "true";
        }

        /// <summary>
        /// Runs the completion procedure with the record ID and the user code first. Any exception
        /// returns "false" before the status changes, so the record is marked "已审核" only after the
        /// procedure succeeded.
        /// </summary>
        public override string Complete(string Id)
        {
            try
            {
                SqlParameter[] parameters = {
                    new SqlParameter("@ID", SqlDbType.VarChar,50),
                    new SqlParameter("@UserCode",SqlDbType.VarChar,50)
                    };
                parameters[0].Value = Id;
                parameters[1].Value = Bp.LoginUserCode;
                DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Renting_TreatyPlaningExamineCompleteCallback", parameters, "RetDataSet");
            }
            catch
            {
                return "false";
            }
            // Unlike the other callbacks, the reply here does not depend on how many rows the
            // update changed.
            string Sql = "  UPDATE Tb_Renting_TreatyPlaningExamine SET AuditStatus='已审核',UpdateTime=GETDATE(),UpdateUserId='" + Bp.LoginUserCode + "' where ID='" + ("" + Id).Replace("'", "''") + "' ";
            int count = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql);
            return "true";
        }

        /// <summary>
        /// Sets the record to "已驳回" and reports through the update count, as CheckNoPass does.
        /// </summary>
        public override string Reject(string Id)
        {
            string Sql = "  UPDATE Tb_Renting_TreatyPlaningExamine SET AuditStatus='已驳回',UpdateTime=GETDATE(),UpdateUserId='" + Bp.LoginUserCode + "' where ID='" + ("" + Id).Replace("'", "''") + "' ";
            int count = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql);
            if (count == 0)
            {
                return "false";
            }
            else
                return "true";
        }

        /// <summary>
        /// Sets the record to "审核中" when the audit starts. It returns "false" if no record has this
        /// Id.
        /// </summary>
        public override string Start(string Id)
        {
            string Sql = "  UPDATE Tb_Renting_TreatyPlaningExamine SET AuditStatus='审核中',UpdateTime=GETDATE(),UpdateUserId='" + Bp.LoginUserCode + "' where ID='" + ("" + Id).Replace("'", "''") + "' ";
            int count = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(Sql);
            if (count == 0)
            {
                return "false";
            }
            else
                return "true";
        }
    }

    #endregion

    #region 审核
    /// <summary>
    /// Mirrors the plan list and delete logic against the examine table and view. There is no Save
    /// method in this class.
    /// </summary>
    public class Renting_TreatyPlaningExamine : BaseClass
    {
        public Renting_TreatyPlaningExamine()
        {
            TableName = "Tb_Renting_TreatyPlaningExamine";	//表名
            TableView = "View_Tb_Renting_TreatyPlaningExamine";    //视图名
            Key = "ID"; //视图主键
        }



        #region 列表 + string GetList(DataRow dr)
        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="dr">传入参数</param>
        /// <returns></returns>
        
        public string GetList(DataRow dr)
        {
            ExportModel pm = GetListSqlWhere(dr);

            return GetList(dr, pm.SqlWhere, "", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }
        #endregion

        #region 列表2 + ExportModel GetListSqlWhere(DataRow dr)
        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel pm = new ExportModel();

            #region 高级搜索的处理
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {
                { "TreatyPlaningType","like" },
                { "ContractPeriodStart","num>=" },
                { "ContractPeriodEnd","num<=" },
                { "ChargeStandardStart","num>=" },
                { "ChargeStandardEnd","num<=" },
                { "ContPeriodStart","num>="},
                { "ContPeriodEnd","num<="},
                { "ChargeCalculation","stringin"},
                { "CalculationMethod","stringin"},
            });
            //处理房屋标识搜索
            if (dr.Table.Columns.Contains("RoomSign") && dr["RoomSign"].ToString() != "")
            {

                // Room-sign matching here reads the examine room view, so the search covers rooms
                // tied to examine records.
                SqlWhere += string.Format(" AND  ID IN ( SELECT t.TreatyPlaningID FROM View_Tb_Renting_TreatyPlaning_RoomFilterExamine t WITH(NOLOCK) WHERE t.CommID='{0}' AND t.RoomSign LIKE '%{1}%' GROUP BY t.TreatyPlaningID   )", LoginCommID, dr["RoomSign"].ToString().Replace("'", "''"));
            }
            // As in the plan list, rows are limited to live records of the current community.
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' ";

            pm.Field = " *";
            pm.SqlWhere = SqlWhere;
            pm.View = TableView;
            pm.BaseConfig = LoginSQLConnStr;
            #endregion

            return pm;
        }
        #endregion



        #region 删除 - override string Del(DataRow dr)
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="dr">传入参数</param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string sql = string.Empty;

            try
            {
               
                #region 执行动作
                string idList = dr["idList"].ToString().TrimEnd(',').Replace("'", "''");
                idList = "'" + String.Join("','", idList.Split(',')) + "'";
                // Soft-deletes the examine records and physically removes room links whose
                // TreatyPlaningID matches the given examine IDs. Both statements are limited to
                // the current community.
                sql = " UPDATE Tb_Renting_TreatyPlaningExamine SET IsDelete=1,DelUserId='" + LoginUserCode + "',DelTime=GETDATE() WHERE CommID='" + LoginCommID + "' AND ID IN(" + idList + ");" +
                    "Delete Tb_Renting_TreatyPlaning_Room WHERE CommID='" + LoginCommID + "' AND TreatyPlaningID IN(" + idList + ");";
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;


                #endregion
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();

            }
            return result.ToJson();
        }
        #endregion
    }
    #endregion

}
