/*
 * Serves parking-lot list, tree and sync-task requests. Operate reads its parameters from the
 * first row of the passed DataTable and dispatches on the operation name to one handler. List
 * handlers build SQL conditions or full SELECT text scoped to Bp.LoginCommID. They page the result
 * through BaseGetData using the row's page and rows values and return EasyUI grid JSON. Task and
 * save handlers check required columns, build an EXEC or upsert statement and report an ExecResult
 * serialized to JSON. The fields PageCount and Counts receive the out values of each paging call
 * and are overwritten on every request.
 */
using System;
using System.Linq;
using System.Text;
namespace Libraries
{
    /// <summary>
    /// Subclass of PubInfo whose Operate override is the entry point. Every paging handler writes
    /// into the two instance fields below, so calls that overlap on one instance overwrite each
    /// other's counts.
    /// </summary>
    public class BangDao_Park : PubInfo
    {
        /// <summary>
        /// Out target for the page count of each paged query; every GetList or GetDataList call
        /// overwrites it.
        /// </summary>
        private int PageCount;
        /// <summary>
        /// Out target for the total row count of each paged query; like PageCount, it is
        /// overwritten per call.
        /// </summary>
        private int Counts;
        /// <summary>
        /// 操作类别
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            // Stays empty, and is returned as such, when OpType matches none of the cases below.
            string result = string.Empty;
            // Only the first row carries parameters and later rows are ignored. An empty table
            // makes Rows[0] throw, and Operate has no catch, so that exception reaches the caller.
            System.Data.DataRow DataRow = Data.Rows[0];

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Data.DataTable Temp = new System.Data.DataTable();

            // Matching is exact and case-sensitive on the operation name. Each case calls the
            // handler of the same name, except the cost-tree case noted below.
            switch (OpType)
            {
                case "GetBangDao_ParkAsyncHand":
                    result = GetBangDao_ParkAsyncHand(DataRow);
                    break;
                case "GetBangDao_ParkRenewHand":
                    result = GetBangDao_ParkRenewHand(DataRow);
                    break;
                case "GetKeTuo_ParkConfigList":
                    result = GetKeTuo_ParkConfigList(DataRow);
                    break;
                case "GetKeTuo_ParkFeesList":
                    result = GetKeTuo_ParkFeesList(DataRow);
                    break;
                case "GetBangDao_ParkTaskList":
                    result = GetBangDao_ParkTaskList(DataRow);
                    break;
                case "GetBangDao_ParkTaskLogList":
                    result = GetBangDao_ParkTaskLogList(DataRow);
                    break;
                case "BangDao_ParkTaskAdd":
                    result = BangDao_ParkTaskAdd(DataRow);
                    break;
                case "GetKeTuo_ParkTaskLogList":
                    result = GetKeTuo_ParkTaskLogList(DataRow);
                    break;
                case "GetKeTuo_ParkList":
                    result = GetKeTuo_ParkList(DataRow);
                    break;
                case "GetBangDao_ParkList":
                    result = GetBangDao_ParkList(DataRow);
                    break;
                case "KeTuo_ParkTaskAdd":
                    result = KeTuo_ParkTaskAdd(DataRow);
                    break;
                case "GetKeTuo_ParkConfig":
                    result = GetKeTuo_ParkConfig(DataRow);
                    break;
                case "GetKeTuo_ChargeMeal":
                    result = GetKeTuo_ChargeMeal(DataRow);
                    break;
                // This operation name is served by GetKeTuo_CostStanTree, which in turn runs the
                // Proc_Carpark_BangDao_ChargeMeal_CostStanTree procedure through CostStanTree.
                case "GetBangDao_CostStanTree":
                    result = GetKeTuo_CostStanTree(DataRow);
                    break;
                case "SaveChargeMeals":
                    result = SaveChargeMeals(DataRow);
                    break;
                case "GetBangDao_ParkConfig":
                    result = GetBangDao_ParkConfig(DataRow);
                    break;
                case "GetBangDao_ChargeMeal":
                    result = GetBangDao_ChargeMeal(DataRow);
                    break;
                case "GetBangDao_TemporaryStopSearch":
                    result = GetBangDao_TemporaryStopSearch(DataRow);
                    break;
            };
            return result;
        }

        #region 邦道 -- 获取车场区域套餐数据集
        /// <summary>
        /// Pages the undeleted View_Tb_Carpark_BangDao_ChargeMeal rows of Bp.LoginCommID,
        /// optionally narrowed by a park-name prefix and an exact park code. It returns grid JSON,
        /// or on any exception an ExecResult JSON carrying the message.
        /// </summary>
        public string GetBangDao_ChargeMeal(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                // Every condition starts with ' AND ' so the optional ones below can be appended
                // in any order without adjusting joins between them.
                strWhere += " AND IsDelete = 0  And CommID = '" + Bp.LoginCommID + "' ";
                // Used only when the column exists and its text is non-empty. For ParkName A'1
                // this appends AND ParkName like 'A''1%' once ToSqlText doubles the quote. Only
                // quotes are escaped, so a % or _ typed into the name still acts as a LIKE
                // wildcard.
                if (dr.Table.Columns.Contains("ParkName") && !string.IsNullOrEmpty(dr["ParkName"].ToString()))
                {
                    strWhere += string.Format(" AND ParkName like '{0}%' ", ToSqlText(dr["ParkName"]));
                }
                // Exact match on park code, unlike the prefix match used for the name.
                if (dr.Table.Columns.Contains("ParkCode") && !string.IsNullOrEmpty(dr["ParkCode"].ToString()))
                {
                    strWhere += string.Format(" AND ParkCode = '{0}' ", ToSqlText(dr["ParkCode"]));
                }

                // The view name goes to GetList separately from the condition text built above.
                string strView = "View_Tb_Carpark_BangDao_ChargeMeal";

                // page and rows are required. A missing column, DBNull or non-numeric text makes
                // Convert.ToInt32 throw, and the catch turns that into the error JSON. ParkCode
                // serves as both the sort column and the key column.
                System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ParkCode", 1, strView, "ParkCode");

                // Only the DataSet is handed to ToEasyUiGrid; the PageCount and Counts values
                // written just above are not passed along.
                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                // Failures return a different JSON shape from the grid output: result false, with
                // the exception text in data.
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 邦道 -- 临停查询
        /// <summary>
        /// 邦道 -- 临停查询
        /// </summary>
        /// <param name="dr"></param>
        public string GetBangDao_TemporaryStopSearch(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                // Aliased so the paging call below reads page and rows from the same row that was
                // passed in.
                System.Data.DataRow para = dr;
                System.Data.DataTable dt = new System.Data.DataTable();
                System.Data.DataSet ds = new System.Data.DataSet();
                StringBuilder sb = new StringBuilder();
                string commid = Bp.LoginCommID, userCode = Bp.LoginUserCode;

                string parkId = "";//车场ID
                string reqId = "";//请求ID
                string plateNo = "";//车牌号码
                string billId = "";//账单ID

                // Limits stops to parks whose ParkCode is listed in Tb_Carpark_KeTuo_ParkConfig
                // for this community. commid is written into the subquery without quotes, so it
                // has to be numeric text for the statement to parse.
                sb.Append(" AND parkId in (select ParkCode from Tb_Carpark_KeTuo_ParkConfig where commid=" + commid + ") ");
                // Each optional filter is appended only when its value is non-blank after Trim.
                // The value is passed through AppGlobal.ChkStr and wrapped in % on both sides,
                // giving a substring match.
                if (parkId.Trim() != "")
                {
                    sb.Append(" and parkId like '%" + AppGlobal.ChkStr(parkId.ToString().Trim()) + "%'");
                }
                if (reqId.Trim() != "")
                {
                    sb.Append(" and ReqId like '%" + AppGlobal.ChkStr(reqId.ToString().Trim()) + "%'");
                }
                if (plateNo.Trim() != "")
                {
                    sb.Append(" and PlateNo like '%" + AppGlobal.ChkStr(plateNo.ToString().Trim()) + "%'");
                }
                if (billId.Trim() != "")
                {
                    sb.Append(" and BillId like '%" + AppGlobal.ChkStr(billId.ToString().Trim()) + "%'");
                }

                // A table name rather than a view; GetList takes it the same way as the view names
                // used elsewhere.
                string strView = "Tb_KeTuo_TemporaryStop";

                // Pages Tb_KeTuo_TemporaryStop ordered on payTime, with ID as the key column. The
                // paging contract is the same as in the other handlers: page and rows must be
                // numeric.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), Convert.ToInt32(para["page"]), Convert.ToInt32(para["rows"].ToString()),
                    "payTime", 1, strView, "ID");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 邦道 -- 车场区域获取
        /// <summary>
        /// 邦道 -- 获取车场区域数据集
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetBangDao_ParkConfig(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                // Scoped to undeleted rows of Bp.LoginCommID. The only optional filter is the
                // ParkName prefix, built the same way as in GetBangDao_ChargeMeal.
                strWhere += " AND IsDelete = 0  And CommID = '" + Bp.LoginCommID + "' ";
                if (dr.Table.Columns.Contains("ParkName") && !string.IsNullOrEmpty(dr["ParkName"].ToString()))
                {
                    strWhere += string.Format(" AND ParkName like '{0}%' ", ToSqlText(dr["ParkName"]));
                }

                // The zone-config view is queried through GetList with the condition fragment
                // above.
                string strView = "View_Carpark_BangDao_ParkZoneConfig";

                // Same paging contract as the other GetList callers: numeric page and rows are
                // required, and ParkCode is used for both sort and key.
                System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ParkCode", 1, strView, "ParkCode");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 邦道 -- 人工同步任务
        /// <summary>
        /// 邦道 -- 人工同步任务
        /// </summary>
        /// <param name="dr"></param>
        public string BangDao_ParkTaskAdd(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                string Service = string.Empty;
                string ParkCode = string.Empty;
                string ParkID = string.Empty;
                string CommId = string.Empty;
                string FeesID = string.Empty;


                // Checks run in a fixed order: CommId, then SourceType, then the fields each
                // service needs. The first missing value ends the call with result false and its
                // own message, and no SQL runs until every check has passed.
                if (!dr.Table.Columns.Contains("CommId") || string.IsNullOrEmpty(dr["CommId"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入项目信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                // Doubling quotes keeps a CommId that contains ' inside the '...' literal of the
                // EXEC text.
                CommId = ToSqlText(dr["CommId"]);
                if (!dr.Table.Columns.Contains("SourceType") || string.IsNullOrEmpty(dr["SourceType"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入推送类型!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                // The SourceType text is itself the service name. It is not escaped, but only
                // values that match a case label below ever reach the SQL.
                Service = dr["SourceType"].ToString();

                string sql = string.Empty;

                // Each service decides which of ParkCode, ParkID and FeesID it requires, and the
                // rest are sent as SQL NULL. @SourceType is always the literal 1 here, whatever
                // SourceType held, and @UserCode comes from Bp.LoginUserCode.
                switch (Service)
                {
                    // Pull services need only the park code and pass the service text through
                    // unchanged as @Service.
                    case "拉取区域":
                    case "拉取套餐":
                        if (!dr.Table.Columns.Contains("ParkCode") || string.IsNullOrEmpty(dr["ParkCode"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入车场编码!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        ParkCode = ToSqlText(dr["ParkCode"]);
                        sql = " EXEC [Proc_Tb_Carpark_BangDao_TaskCarryOut] @CommID = '" + CommId + "',@Service='" + Service + "',@ParkID=NULL,@FeesID=NULL,@UserCode = '" + Bp.LoginUserCode + "',@SourceType=1,@ParkCode='" + ParkCode + "' ";
                        break;
                    // These space-level services need only the space id. The service text passes
                    // through unchanged, and @ParkCode is NULL.
                    case "车位同步":
                    case "车位强制退费删除":
                    case "车位编辑":
                        if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入车位id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        ParkID = ToSqlText(dr["ParkID"]);
                        sql = " EXEC [Proc_Tb_Carpark_BangDao_TaskCarryOut] @CommID = '" + CommId + "',@Service='" + Service + "',@ParkID='" + ParkID + "',@FeesID=NULL,@UserCode = '" + Bp.LoginUserCode + "',@SourceType=1,@ParkCode=NULL ";
                        break;
                    // Refund requires a space id and then a fee id, checked in that order, and
                    // names its service explicitly in the EXEC.
                    case "车位退费":
                        if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入车位id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        ParkID = ToSqlText(dr["ParkID"]);
                        if (!dr.Table.Columns.Contains("FeesID") || string.IsNullOrEmpty(dr["FeesID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入费用id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        FeesID = ToSqlText(dr["FeesID"]);
                        sql = " EXEC [Proc_Tb_Carpark_BangDao_TaskCarryOut] @CommID = '" + CommId + "',@Service='车位退费',@ParkID='" + ParkID + "',@FeesID='" + FeesID + "',@UserCode = '" + Bp.LoginUserCode + "',@SourceType=1,@ParkCode=NULL ";
                        break;
                    // Top-up also needs space and fee ids but is sent with @Service set to 收费
                    // rather than its own name. For example, ParkID P1 with FeesID F9 gives
                    // @Service='收费',@ParkID='P1',@FeesID='F9',@ParkCode=NULL.
                    case "车位充值":
                        if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入车位id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        ParkID = ToSqlText(dr["ParkID"]);
                        if (!dr.Table.Columns.Contains("FeesID") || string.IsNullOrEmpty(dr["FeesID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入费用id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        FeesID = ToSqlText(dr["FeesID"]);
                        sql = " EXEC [Proc_Tb_Carpark_BangDao_TaskCarryOut] @CommID = '" + CommId + "',@Service='收费',@ParkID='" + ParkID + "',@FeesID='" + FeesID + "',@UserCode = '" + Bp.LoginUserCode + "',@SourceType=1,@ParkCode=NULL ";
                        break;
                    // Any other SourceType is rejected before any SQL is built.
                    default:
                        resultMessage.result = false;
                        resultMessage.data = "请传入正确推送类型!";
                        return Common.JsonExtensions.ToJson(resultMessage);
                }

                // Runs on the login connection. result is true only when ExecuteSql reports more
                // than zero affected rows, and on this path data is not assigned.
                resultMessage.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                // Exceptions, including database errors raised by the EXEC, end up here with their
                // message in data. The single return below serves both the success and the error
                // path.
                resultMessage.result = false;
                resultMessage.data = e.Message;
            }

            return Common.JsonExtensions.ToJson(resultMessage);
        }
        #endregion

        #region 可托_人工同步任务
        /// <summary>
        /// 可拓 -- 人工同步任务
        /// </summary>
        /// <param name="dr"></param>
        public string KeTuo_ParkTaskAdd(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                string Service = string.Empty;
                string ParkCode = string.Empty;
                string ParkID = string.Empty;
                string CommId = string.Empty;
                string FeesID = string.Empty;


                // Validation order, messages and statement shapes match BangDao_ParkTaskAdd, and
                // only the procedure name Proc_Tb_Carpark_KeTuo_TaskCarryOut differs. The two
                // methods stay consistent only when they are edited together.
                if (!dr.Table.Columns.Contains("CommId") || string.IsNullOrEmpty(dr["CommId"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入项目信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                // Escaped so a quote in CommId stays inside its literal in the EXEC text.
                CommId = ToSqlText(dr["CommId"]);
                if (!dr.Table.Columns.Contains("SourceType") || string.IsNullOrEmpty(dr["SourceType"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入推送类型!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                // As in the other task method, only values that match a case label below reach the
                // SQL.
                Service = dr["SourceType"].ToString();

                string sql = string.Empty;

                // Same routing as BangDao_ParkTaskAdd: ParkCode for pulls, ParkID for space
                // services, and ParkID plus FeesID for refund and top-up.
                switch (Service)
                {
                    case "拉取区域":
                    case "拉取套餐":
                        if (!dr.Table.Columns.Contains("ParkCode") || string.IsNullOrEmpty(dr["ParkCode"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入车场编码!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        ParkCode = ToSqlText(dr["ParkCode"]);
                        sql = " EXEC [Proc_Tb_Carpark_KeTuo_TaskCarryOut] @CommID = '" + CommId + "',@Service='" + Service + "',@ParkID=NULL,@FeesID=NULL,@UserCode = '" + Bp.LoginUserCode + "',@SourceType=1,@ParkCode='" + ParkCode + "' ";
                        break;
                    case "车位同步":
                    case "车位强制退费删除":
                    case "车位编辑":
                        if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入车位id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        ParkID = ToSqlText(dr["ParkID"]);
                        sql = " EXEC [Proc_Tb_Carpark_KeTuo_TaskCarryOut] @CommID = '" + CommId + "',@Service='" + Service + "',@ParkID='" + ParkID + "',@FeesID=NULL,@UserCode = '" + Bp.LoginUserCode + "',@SourceType=1,@ParkCode=NULL ";
                        break;
                    case "车位退费":
                        if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入车位id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        ParkID = ToSqlText(dr["ParkID"]);
                        if (!dr.Table.Columns.Contains("FeesID") || string.IsNullOrEmpty(dr["FeesID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入费用id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        FeesID = ToSqlText(dr["FeesID"]);
                        sql = " EXEC [Proc_Tb_Carpark_KeTuo_TaskCarryOut] @CommID = '" + CommId + "',@Service='车位退费',@ParkID='" + ParkID + "',@FeesID='" + FeesID + "',@UserCode = '" + Bp.LoginUserCode + "',@SourceType=1,@ParkCode=NULL ";
                        break;
                    // Top-up is again sent with @Service='收费' instead of its own name.
                    case "车位充值":
                        if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入车位id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        ParkID = ToSqlText(dr["ParkID"]);
                        if (!dr.Table.Columns.Contains("FeesID") || string.IsNullOrEmpty(dr["FeesID"].ToString()))
                        {
                            resultMessage.result = false;
                            resultMessage.data = "请传入费用id!";
                            return Common.JsonExtensions.ToJson(resultMessage);
                        }
                        FeesID = ToSqlText(dr["FeesID"]);
                        sql = " EXEC [Proc_Tb_Carpark_KeTuo_TaskCarryOut] @CommID = '" + CommId + "',@Service='收费',@ParkID='" + ParkID + "',@FeesID='" + FeesID + "',@UserCode = '" + Bp.LoginUserCode + "',@SourceType=1,@ParkCode=NULL ";
                        break;
                    // Unknown service text is rejected before anything runs.
                    default:
                        resultMessage.result = false;
                        resultMessage.data = "请传入正确推送类型!";
                        return Common.JsonExtensions.ToJson(resultMessage);
                }

                // result is true only when the EXEC reports more than zero affected rows; data
                // stays unassigned on success.
                resultMessage.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
            }

            return Common.JsonExtensions.ToJson(resultMessage);
        }
        #endregion

        #region 可拓 -- 获取费用列表
        /// <summary>
        /// 可托 -- 获取费用列表
        /// </summary>
        /// <param name="dr"></param>
        public string GetKeTuo_ParkFeesList(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                string CommId = string.Empty;
                string ParkID = string.Empty;

                // Both CommId and ParkID are required. CommId also selects the database connection
                // further down.
                if (!dr.Table.Columns.Contains("CommId") || string.IsNullOrEmpty(dr["CommId"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入项目信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }

                // Stored raw: the connection lookup below takes it as is, and the query escapes it
                // separately with ToSqlText.
                CommId = dr["CommId"].ToString();

                if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入车位信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }

                // Escaped once here and then reused in both the fee filter and the exclusion
                // subquery.
                ParkID = ToSqlText(dr["ParkID"]);


                //能退费的订单列表
                string sqlQuery = @"SELECT   
	                                t.FeesID,CONVERT(VARCHAR(50),t.FeesStateDate,23)+ ' 00:00:00' startDate,CONVERT(VARCHAR(50),t.FeesEndDate,23)+ ' 23:59:59' AS endDate,      
                                   ISNULL(c.TotalAmount,0.00)+ISNULL((t.WaivAmount),0.00)+ISNULL((t.precamount),0.00) AS price,  --金额      
                                   ISNULL(c.ChargeMode,'其他') AS payType,  --收款方式      
                                   t.ParkID,t.HandID,t.CommID,t.CustID       
                                   FROM Tb_HSPR_Fees AS t  WITH(NOLOCK)  --费用表    
                                   LEFT OUTER JOIN Tb_HSPR_FeesDetail as a WITH(NOLOCK) ON a.CommID = t.CommID AND a.FeesID=t.FeesID  --实收明细    
                                   LEFT OUTER JOIN Tb_HSPR_PreCostsDetail as b WITH(NOLOCK) ON b.CommID = t.CommID AND b.FeesID=t.FeesID   --预收明细    
                                   LEFT OUTER JOIN Tb_HSPR_FeesReceipts AS c WITH(NOLOCK) ON c.CommID = t.CommID AND (c.ReceID=a.ReceID OR  c.ReceID=b.ReceID)  --实收票据表    
                                   WHERE  (ischarge=1 or isnull(isprec,0)=1) AND t.CommID = '" + ToSqlText(CommId) + @"'   AND t.ParkID = '" + ParkID + @"'  
                                   AND t.FeesID NOT IN (SELECT task.FeesID FROM PMS_Base..Tb_Carpark_KeTuo_ParkingSpace_PayRecord AS task WHERE task.ParkID = '" + ParkID + @"' 
			                                AND task.FeesID IS NOT NULL AND task.IsDelete = 0 AND task.ReturnsTime IS NULL)
                                ";
                // The query above lists fees that are charged or prepaid for this community and
                // space. It drops any FeesID that already has a live record in
                // PMS_Base..Tb_Carpark_KeTuo_ParkingSpace_PayRecord, meaning IsDelete 0 and
                // ReturnsTime NULL. price adds receipt TotalAmount, WaivAmount and precamount with
                // NULLs counted as 0.00, so 100 + NULL + 20 gives 120. Dates use CONVERT style 23
                // (yyyy-mm-dd) plus 00:00:00 or 23:59:59 to cover whole days.
                string ConnStr = 核心.Burst.GetCommBurstConnectonStr(CommId.ToString(), Bp.LoginCorpID);

                // Uses the connection looked up from CommId and Bp.LoginCorpID, not the login
                // connection. GetDataList pages the full SELECT, sorting and keying on FeesID. The
                // joins are not grouped, so a fee matched by more than one receipt row comes back
                // once per match.
                System.Data.DataSet ds = BaseGetData.GetDataList(ConnStr, out PageCount, out Counts, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FeesID", 0, sqlQuery, "FeesID");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;



            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 邦道 -- 异步车位同步
        /// <summary>
        /// 邦道 -- 异步车位同步
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetBangDao_ParkAsyncHand(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            try
            {

                string CommId = "";//项目id

                // Requires CommId and ParkID; the row's HandID and FeesID are not read here.
                if (!dr.Table.Columns.Contains("CommId") || string.IsNullOrEmpty(dr["CommId"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入项目信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                CommId = dr["CommId"].ToString();

                string ParkId = "";// 车位id

                if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入车位信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                ParkId = dr["ParkID"].ToString();


                // The parameters are positional and are filled by index below, so the order here
                // and the order of the assignments must stay aligned.
                System.Data.SqlClient.SqlParameter[] para = new System.Data.SqlClient.SqlParameter[5]{
                    new System.Data.SqlClient.SqlParameter("@CommID",System.Data.SqlDbType.Int),
                    new System.Data.SqlClient.SqlParameter("@Service",System.Data.SqlDbType.NVarChar),
                    new System.Data.SqlClient.SqlParameter("@ParkID",System.Data.SqlDbType.NVarChar),
                    new System.Data.SqlClient.SqlParameter("@HandID",System.Data.SqlDbType.NVarChar),
                    new System.Data.SqlClient.SqlParameter("@FeesID",System.Data.SqlDbType.NVarChar)
                };
                // @CommID is typed Int, so CommId must be numeric text; otherwise the call throws
                // and the catch reports the message.
                para[0].Value = CommId;
                // Fixed service text for a space sync, with HandID and FeesID left null.
                para[1].Value = "车位同步";
                para[2].Value = ParkId;
                para[3].Value = null;
                para[4].Value = null;

                // Runs Proc_Tb_Carpark_BangDao_TaskCarryOut on PubConstant.PrivateConnectionString
                // rather than the login connection that BangDao_ParkTaskAdd uses. The returned
                // DataSet is not inspected.
                System.Data.DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Carpark_BangDao_TaskCarryOut", para, "ds");

                // Success is reported whenever the procedure call returns without throwing,
                // whatever it did.
                resultMessage.result = true;
                resultMessage.data = "操作成功";
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
            }

            return Common.JsonExtensions.ToJson(resultMessage);
        }
        #endregion

        #region 邦道 -- 异步办理同步
        /// <summary>
        /// 邦道 -- 异步办理同步
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetBangDao_ParkRenewHand(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            try
            {
                string CommId = "";//项目id

                // Same checks as GetBangDao_ParkAsyncHand, plus a HandID that is checked third.
                if (!dr.Table.Columns.Contains("CommId") || string.IsNullOrEmpty(dr["CommId"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入项目信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                CommId = dr["CommId"].ToString();

                string ParkId = "";// 车位id

                if (!dr.Table.Columns.Contains("ParkID") || string.IsNullOrEmpty(dr["ParkID"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入车位信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                ParkId = dr["ParkID"].ToString();

                string HandId = "";//办理编号

                if (!dr.Table.Columns.Contains("HandID") || string.IsNullOrEmpty(dr["HandID"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "请传入办理信息!";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                HandId = dr["HandID"].ToString();

                // Positional parameter array; indexes must match the assignments below, exactly as
                // in the space sync.
                System.Data.SqlClient.SqlParameter[] para = new System.Data.SqlClient.SqlParameter[5]{
                    new System.Data.SqlClient.SqlParameter("@CommID",System.Data.SqlDbType.Int),
                    new System.Data.SqlClient.SqlParameter("@Service",System.Data.SqlDbType.NVarChar),
                    new System.Data.SqlClient.SqlParameter("@ParkID",System.Data.SqlDbType.NVarChar),
                    new System.Data.SqlClient.SqlParameter("@HandID",System.Data.SqlDbType.NVarChar),
                    new System.Data.SqlClient.SqlParameter("@FeesID",System.Data.SqlDbType.NVarChar)
                };
                // @CommID is typed Int, so non-numeric CommId text makes the call throw, and the
                // catch reports it.
                para[0].Value = CommId;
                // Sends the 收费 service together with the HandID, with FeesID null, to the same
                // procedure and connection as the space sync.
                para[1].Value = "收费";
                para[2].Value = ParkId;
                para[3].Value = HandId;
                para[4].Value = null;

                System.Data.DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Carpark_BangDao_TaskCarryOut", para, "ds");

                // As with the space sync, success means only that no exception was thrown.
                resultMessage.result = true;
                resultMessage.data = "操作成功";
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
            }

            return Common.JsonExtensions.ToJson(resultMessage);
        }
        #endregion

        #region 可拓 -- 获取参数配置数据集
        /// <summary>
        /// 可拓 -- 获取参数数据集
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetKeTuo_ParkConfigList(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                // Lists every undeleted Tb_Carpark_KeTuo_ParkConfig row of the community. No
                // filter columns are read from the row, only page and rows.
                string resultSql = @" SELECT * FROM Tb_Carpark_KeTuo_ParkConfig as t
                                        WHERE t.IsDelete = 0 And CommID = '" + Bp.LoginCommID + "' ";


                // GetDataList takes a full SELECT rather than a WHERE fragment. Rows are sorted on
                // ParkName with ParkCode as the key.
                System.Data.DataSet ds = BaseGetData.GetDataList(Bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ParkName", 0, resultSql, "ParkCode");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 可拓 -- 获取车场列表
        /// <summary>
        /// 可拓 -- 获取车场列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetKeTuo_ParkList(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                // The LEFT JOIN keeps parking spaces whose carpark has no Tb_HSPR_Carpark row; for
                // those, KeTuo_ParkCode and KeTuo_areaId come back NULL.
                string resultSql = @"SELECT 
                                    b.KeTuo_ParkCode,
                                    b.KeTuo_areaId,
                                t.*
                                FROM view_HSPR_ParkingSel_Filter AS t WITH(NOLOCK)
                                LEFT JOIN Tb_HSPR_Carpark b ON b.CommID = t.CommID  AND b.CarparkID = t.CarparkID  
                                WHERE t.IsDelete = 0 And t.CommID = '" + Bp.LoginCommID + "' ";


                // Name and phone use prefix matches and car sign uses a substring match; for
                // example, CarSign 88 adds AND t.CarSign like '%88%'. Each filter applies only
                // when its column exists and is non-empty.
                if (dr.Table.Columns.Contains("ParkName") && !string.IsNullOrEmpty(dr["ParkName"].ToString()))
                {
                    resultSql += string.Format(" AND t.ParkName like '{0}%' ", ToSqlText(dr["ParkName"]));
                }
                if (dr.Table.Columns.Contains("Phone") && !string.IsNullOrEmpty(dr["Phone"].ToString()))
                {
                    resultSql += string.Format(" AND t.Phone like '{0}%' ", ToSqlText(dr["Phone"]));
                }
                if (dr.Table.Columns.Contains("CarSign") && !string.IsNullOrEmpty(dr["CarSign"].ToString()))
                {
                    resultSql += string.Format(" AND t.CarSign like '%{0}%' ", ToSqlText(dr["CarSign"]));
                }


                // Sorted on ParkName and keyed on ParkCode. The result is grid JSON, or error JSON
                // from the catch.
                System.Data.DataSet ds = BaseGetData.GetDataList(Bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ParkName", 0, resultSql, "ParkCode");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 邦道 -- 获取车场列表
        /// <summary>
        /// 邦道 -- 获取邦道车场列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetBangDao_ParkList(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                // Same query and filters as GetKeTuo_ParkList, except that BangDao_ParkCode and
                // BangDao_areaId are the joined columns.
                string resultSql = @"SELECT 
                                    b.BangDao_ParkCode,
                                    b.BangDao_areaId,
                                t.*
                                FROM view_HSPR_ParkingSel_Filter AS t WITH(NOLOCK)
                                LEFT JOIN Tb_HSPR_Carpark b ON b.CommID = t.CommID  AND b.CarparkID = t.CarparkID  
                                WHERE t.IsDelete = 0 And t.CommID = '" + Bp.LoginCommID + "' ";


                if (dr.Table.Columns.Contains("ParkName") && !string.IsNullOrEmpty(dr["ParkName"].ToString()))
                {
                    resultSql += string.Format(" AND t.ParkName like '{0}%' ", ToSqlText(dr["ParkName"]));
                }
                if (dr.Table.Columns.Contains("Phone") && !string.IsNullOrEmpty(dr["Phone"].ToString()))
                {
                    resultSql += string.Format(" AND t.Phone like '{0}%' ", ToSqlText(dr["Phone"]));
                }
                if (dr.Table.Columns.Contains("CarSign") && !string.IsNullOrEmpty(dr["CarSign"].ToString()))
                {
                    resultSql += string.Format(" AND t.CarSign like '%{0}%' ", ToSqlText(dr["CarSign"]));
                }


                // Paging arguments are the same as in GetKeTuo_ParkList.
                System.Data.DataSet ds = BaseGetData.GetDataList(Bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ParkName", 0, resultSql, "ParkCode");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 邦道 -- 获取车场车位同步任务列表
        /// <summary>
        /// 邦道 -- 获取车场车位同步任务列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetBangDao_ParkTaskList(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                string SelParkID = string.Empty;
                // A missing or empty SelParkID returns an ExecResult with only data set; result is
                // not assigned on this path.
                if (!dr.Table.Columns.Contains("SelParkID") || string.IsNullOrEmpty(dr["SelParkID"].ToString()))
                {
                    resultMessage.data = "请传入车位信息！";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                SelParkID = dr["SelParkID"].ToString();
                // -1 returns the bare text 无需加载 rather than JSON, so callers have to handle a
                // non-JSON reply.
                if (SelParkID == "-1")
                {
                    return "无需加载";
                }

                // Tasks are limited to undeleted rows of Bp.LoginCommID.
                string resultSql = @"SELECT 
                                        t.* 
                                        FROM dbo.Tb_Carpark_BangDao_Task AS t WITH(NOLOCK)
                                        WHERE  t.IsDelete = 0 And CommID = '" + Bp.LoginCommID + "' ";


                // Always true at this point because of the check above, so the ParkID filter is
                // always added.
                if (dr.Table.Columns.Contains("SelParkID") && !string.IsNullOrEmpty(dr["SelParkID"].ToString()))
                {
                    resultSql += string.Format(" AND t.ParkID = '{0}' ", ToSqlText(dr["SelParkID"]));
                }

                // Sorted on AddTime and keyed on TaskID, with the same page and rows requirements
                // as the other handlers.
                System.Data.DataSet ds = BaseGetData.GetDataList(Bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "AddTime", 1, resultSql, "TaskID");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 邦道 -- 获取车场车位同步日志
        /// <summary>
        /// 邦道 -- 获取车场车位同步日志
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetBangDao_ParkTaskLogList(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                string SelTaskCode = string.Empty;
                // SelTaskCode follows the rules SelParkID follows in the task list: missing gives
                // an ExecResult with only data set, and -1 gives the plain text 无需加载.
                if (!dr.Table.Columns.Contains("SelTaskCode") || string.IsNullOrEmpty(dr["SelTaskCode"].ToString()))
                {
                    resultMessage.data = "请传入任务信息！";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                SelTaskCode = dr["SelTaskCode"].ToString();
                if (SelTaskCode == "-1")
                {
                    return "无需加载";
                }

                // The log query has no CommID condition; rows are narrowed only by TaskID below.
                string resultSql = @"SELECT 
                                        t.LogID,
                                        t.TaskID,
                                        t.ServiceType,
                                        t.JoinExample,
                                        t.RequestDescribe,
                                        t.RequestTime,
                                        t.ResultTime,
t.CarryTime,
                                        t.IsSuccess,
ResultDescribe,ResultExample
                                        FROM dbo.Tb_Carpark_BangDao_Log AS t WITH(NOLOCK) WHERE 1=1 ";


                // Always true after the check above, so the logs are always limited to the one
                // task.
                if (dr.Table.Columns.Contains("SelTaskCode") && !string.IsNullOrEmpty(dr["SelTaskCode"].ToString()))
                {
                    resultSql += string.Format(" AND t.TaskID = '{0}' ", ToSqlText(dr["SelTaskCode"]));
                }

                // Sorted on ResultTime with LogID as the key.
                System.Data.DataSet ds = BaseGetData.GetDataList(Bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ResultTime", 1, resultSql, "LogID");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 可拓 -- 获取车场车位同步任务列表
        /// <summary>
        /// 可拓 -- 获取车场车位同步任务列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetKeTuo_ParkTaskList(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                string SelParkID = string.Empty;
                // Mirrors GetBangDao_ParkTaskList against Tb_Carpark_KeTuo_Task, including the
                // data-only reply for a missing id and the plain-text reply for -1.
                if (!dr.Table.Columns.Contains("SelParkID") || string.IsNullOrEmpty(dr["SelParkID"].ToString()))
                {
                    resultMessage.data = "请传入车位信息！";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                SelParkID = dr["SelParkID"].ToString();
                if (SelParkID == "-1")
                {
                    return "无需加载";
                }

                string resultSql = @"SELECT 
                                        t.* 
                                        FROM dbo.Tb_Carpark_KeTuo_Task AS t WITH(NOLOCK)
                                        WHERE  t.IsDelete = 0 And CommID = '" + Bp.LoginCommID + "' ";


                // Always true here given the check above, so every result is limited to one
                // ParkID.
                if (dr.Table.Columns.Contains("SelParkID") && !string.IsNullOrEmpty(dr["SelParkID"].ToString()))
                {
                    resultSql += string.Format(" AND t.ParkID = '{0}' ", ToSqlText(dr["SelParkID"]));
                }

                // Sorted on AddTime and keyed on TaskID.
                System.Data.DataSet ds = BaseGetData.GetDataList(Bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "AddTime", 1, resultSql, "TaskID");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 可拓 -- 获取车场车位同步日志
        /// <summary>
        /// 可拓 -- 获取车场车位同步日志
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetKeTuo_ParkTaskLogList(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                string SelTaskCode = string.Empty;
                // Mirrors GetBangDao_ParkTaskLogList against Tb_Carpark_KeTuo_Log, again with no
                // CommID condition.
                if (!dr.Table.Columns.Contains("SelTaskCode") || string.IsNullOrEmpty(dr["SelTaskCode"].ToString()))
                {
                    resultMessage.data = "请传入任务信息！";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                SelTaskCode = dr["SelTaskCode"].ToString();
                if (SelTaskCode == "-1")
                {
                    return "无需加载";
                }

                string resultSql = @"SELECT 
                                        t.LogID,
                                        t.TaskID,
                                        t.ServiceType,
                                        t.JoinExample,
                                        t.RequestDescribe,
                                        t.RequestTime,
                                        t.ResultTime,
t.CarryTime,
                                        t.IsSuccess,
ResultDescribe,ResultExample
                                        FROM dbo.Tb_Carpark_KeTuo_Log AS t WITH(NOLOCK) WHERE 1=1 ";


                // Always true after the check above, so the results are limited to one TaskID.
                if (dr.Table.Columns.Contains("SelTaskCode") && !string.IsNullOrEmpty(dr["SelTaskCode"].ToString()))
                {
                    resultSql += string.Format(" AND t.TaskID = '{0}' ", ToSqlText(dr["SelTaskCode"]));
                }

                // Sorted on ResultTime with LogID as the key.
                System.Data.DataSet ds = BaseGetData.GetDataList(Bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ResultTime", 1, resultSql, "LogID");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 可拓 -- 获取车场区域数据集
        /// <summary>
        /// 可拓 -- 获取车场区域数据集
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetKeTuo_ParkConfig(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                // Same as GetBangDao_ParkConfig but reads View_Carpark_KeTuo_ParkZoneConfig, with
                // the same ParkName prefix filter.
                strWhere += " AND IsDelete = 0  And CommID = '" + Bp.LoginCommID + "' ";
                if (dr.Table.Columns.Contains("ParkName") && !string.IsNullOrEmpty(dr["ParkName"].ToString()))
                {
                    strWhere += string.Format(" AND ParkName like '{0}%' ", ToSqlText(dr["ParkName"]));
                }

                string strView = "View_Carpark_KeTuo_ParkZoneConfig";

                // ParkCode is both the sort column and the key; page and rows must be numeric.
                System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ParkCode", 1, strView, "ParkCode");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }

        }
        #endregion

        #region 可拓 -- 获取车场区域套餐数据集
        /// <summary>
        /// Counterpart of GetBangDao_ChargeMeal that reads View_Tb_Carpark_KeTuo_ChargeMeal, with
        /// the same name-prefix and exact-code filters and the same error JSON.
        /// </summary>
        public string GetKeTuo_ChargeMeal(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                strWhere += " AND IsDelete = 0  And CommID = '" + Bp.LoginCommID + "' ";
                if (dr.Table.Columns.Contains("ParkName") && !string.IsNullOrEmpty(dr["ParkName"].ToString()))
                {
                    strWhere += string.Format(" AND ParkName like '{0}%' ", ToSqlText(dr["ParkName"]));
                }
                if (dr.Table.Columns.Contains("ParkCode") && !string.IsNullOrEmpty(dr["ParkCode"].ToString()))
                {
                    strWhere += string.Format(" AND ParkCode = '{0}' ", ToSqlText(dr["ParkCode"]));
                }

                string strView = "View_Tb_Carpark_KeTuo_ChargeMeal";

                // Same paging contract as the other GetList callers, sorting and keying on
                // ParkCode.
                System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                    "ParkCode", 1, strView, "ParkCode");

                string retValue = JSONHelper.ToEasyUiGrid(ds);
                return retValue;
            }
            catch (Exception e)
            {
                resultMessage.result = false;
                resultMessage.data = e.Message;
                return Common.JsonExtensions.ToJson(resultMessage);
            }
        }
        #endregion

        #region 获取标准树
        /// <summary>
        /// 获取标准树
        /// </summary>
        /// <returns></returns>
        private string GetKeTuo_CostStanTree(System.Data.DataRow Row)
        {
            // Every filter defaults to empty text, and CostStanTree passes it to the procedure
            // that way rather than as NULL.
            string ParentCostCode = "";//父级费用编号，如果为空的话则在顶级开始查找
            string CostName = "";
            string Incidentid = "";
            string SysCostSign = "";
            string IsParking = "";
            string MeterTypes = "";
            string CostGeneType = "";
            string IsHis = "";

            // If any of these columns is present, even with an empty value, the tree root switches
            // to 0. When none of them is present, the root stays empty.
            if (Row.Table.Columns.Contains("CostName"))
            {
                ParentCostCode = "0";//父级费用编号，如果为空的话则在顶级开始查找
                CostName = Row["CostName"].ToString();
            }

            if (Row.Table.Columns.Contains("CostGeneType"))
            {
                ParentCostCode = "0";//父级费用编号，如果为空的话则在顶级开始查找
                CostGeneType = Row["CostGeneType"].ToString();
            }

            if (Row.Table.Columns.Contains("IsHis"))
            {
                ParentCostCode = "0";//父级费用编号，如果为空的话则在顶级开始查找
                IsHis = Row["IsHis"].ToString();
            }

            // SysCostSign is chosen by the checks in the order IncidentID, IsParking, MeterTypes,
            // and each later non-empty value overwrites the earlier one. For example, IncidentID
            // 5, IsParking parktax and MeterTypes s1 end with TWSysCost.Water.
            if (Row.Table.Columns.Contains("IncidentID"))
            {
                ParentCostCode = "0";//父级费用编号，如果为空的话则在顶级开始查找
                Incidentid = Row["IncidentID"].ToString();
                if (Incidentid != "")
                {
                    // A non-empty IncidentID selects the incident-fee sign, unless IsParking or
                    // MeterTypes overrides it below.
                    SysCostSign = TypeRule.TWSysCost.IncidentFee;
                }
            }

            if (Row.Table.Columns.Contains("IsParking"))
            {
                ParentCostCode = "0";//父级费用编号，如果为空的话则在顶级开始查找
                IsParking = Row["IsParking"].ToString();
                if (IsParking != "")
                {
                    // Case-insensitive. parktax puts the property-right tax sign between the car
                    // and property fee signs, joined with commas; any other non-empty value gives
                    // only the car and property fee signs.
                    if (IsParking.ToLower() == "parktax")
                    {
                        SysCostSign = TypeRule.TWSysCost.CarFee + "," + TypeRule.TWSysCost.PropertyRightTaxFee + "," + TypeRule.TWSysCost.PropFee;
                    }
                    else
                    {
                        SysCostSign = TypeRule.TWSysCost.CarFee + "," + TypeRule.TWSysCost.PropFee;
                    }
                }
            }

            if (Row.Table.Columns.Contains("MeterTypes"))
            {
                ParentCostCode = "0";//父级费用编号，如果为空的话则在顶级开始查找
                MeterTypes = Row["MeterTypes"].ToString();
                if (MeterTypes != "")
                {
                    // Upper-cased first, so g1 and G1 match alike. A code outside G1–G4 and S1–S4
                    // keeps whatever SysCostSign the earlier checks set.
                    switch (MeterTypes.ToUpper())
                    {
                        case "G1":
                            SysCostSign = TypeRule.TWSysCost.WaterPublic;
                            break;
                        case "G2":
                            SysCostSign = TypeRule.TWSysCost.ElectPublic;
                            break;
                        case "G3":
                            SysCostSign = TypeRule.TWSysCost.GasPublic;
                            break;
                        case "G4":
                            SysCostSign = TypeRule.TWSysCost.WarmPublic;
                            break;
                        case "S1":
                            SysCostSign = TypeRule.TWSysCost.Water;
                            break;
                        case "S2":
                            SysCostSign = TypeRule.TWSysCost.Eletricity;
                            break;
                        case "S3":
                            SysCostSign = TypeRule.TWSysCost.Gas;
                            break;
                        case "S4":
                            SysCostSign = TypeRule.TWSysCost.Heating;
                            break;
                    }
                }
            }


            // Bp.LoginCommID must be numeric text, or Convert.ToInt32 throws. This method has no
            // catch, so the exception leaves Operate.
            System.Data.DataTable AgreeCostTable = CostStanTree(Convert.ToInt32(Bp.LoginCommID), CostName, SysCostSign, CostGeneType, IsHis);
            EasyUiTree tree = new EasyUiTree();
            // Builds nested nodes with CostCode as id, CostName as text and PrentCostCode as
            // parent, starting from ParentCostCode. The long list names the columns copied into
            // each node, so a column renamed in the procedure output must be renamed here as well.
            string strJsonData = tree.GetTreeJsonByTable(
                AgreeCostTable,
                "CostCode",
                "CostName",
                "PrentCostCode",
                ParentCostCode,
                "CorpCostID,CostCode,CostSNum,CostName,CostType,IsTreeRoot,PrentCostCode,CostID,StanID,StanFormulaName,StanName,StanAmount,ChargeCycle,DelinRates,StanExplain,StanEndHit,SysCostSign,StanFormula,ParentCostName,parkName,ChargeMealName,packageId,parkCode,CarparkID,CarparkName");
            // The total passed is the flat row count of the table, not the number of top-level
            // nodes.
            string JsonDataResult = JSONHelper.TreeGridStrToEasyUiJson(AgreeCostTable.Rows.Count, strJsonData);
            return JsonDataResult;

        }

        /// <summary>
        /// 邦道 接话 查询构建费用标准树
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="CostName"></param>
        /// <param name="SysCostSign"></param>
        /// <param name="CostGeneType"></param>
        /// <param name="IsHis"></param>
        /// <returns></returns>
        private System.Data.DataTable CostStanTree(int CommID, string CostName, string SysCostSign, string CostGeneType, string IsHis)
        {
            // Parameter order matches the index-based assignments below, and the types must match
            // what the procedure declares.
            System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[]{
			        new System.Data.SqlClient.SqlParameter("@CommID",System.Data.SqlDbType.Int),
			        new System.Data.SqlClient.SqlParameter("@CostName",System.Data.SqlDbType.NVarChar),
			        new System.Data.SqlClient.SqlParameter("@SysCostSign",System.Data.SqlDbType.NVarChar),
                    new System.Data.SqlClient.SqlParameter("@CostGeneType",System.Data.SqlDbType.NVarChar),
                    new System.Data.SqlClient.SqlParameter("@IsHis",System.Data.SqlDbType.NVarChar),
                    };
            parameters[0].Value = CommID;
            parameters[1].Value = CostName;
            parameters[2].Value = SysCostSign;
            parameters[3].Value = CostGeneType;
            parameters[4].Value = IsHis;
            // Runs Proc_Carpark_BangDao_ChargeMeal_CostStanTree on
            // PubConstant.PrivateConnectionString, not the login connection.
            System.Data.DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Carpark_BangDao_ChargeMeal_CostStanTree", parameters, "ds");
            // Only the first result table is used; a procedure that returns no result set makes
            // Tables[0] throw.
            return ds.Tables[0];
        }
        #endregion

        #region 邦道 -- 保存标准套餐绑定
        /// <summary>
        /// 邦道 -- 保存标准套餐绑定
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveChargeMeals(System.Data.DataRow dr)
        {
            Model.SystemBase.ExecResult resultMessage = new Model.SystemBase.ExecResult();
            string strWhere = string.Empty;
            try
            {
                // All four ids are required and are checked in the order packageId, StanID,
                // CostID, CarparkID. The first missing one returns its own message with result
                // false.
                if (!dr.Table.Columns.Contains("packageId") || string.IsNullOrEmpty(dr["packageId"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "套餐为空！";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                if (!dr.Table.Columns.Contains("StanID") || string.IsNullOrEmpty(dr["StanID"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "费用为空！";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                if (!dr.Table.Columns.Contains("CostID") || string.IsNullOrEmpty(dr["CostID"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "标准为空！";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }
                if (!dr.Table.Columns.Contains("CarparkID") || string.IsNullOrEmpty(dr["CarparkID"].ToString()))
                {
                    resultMessage.result = false;
                    resultMessage.data = "区域为空！";
                    return Common.JsonExtensions.ToJson(resultMessage);
                }

                // The community comes from Bp.LoginCommID, not from the row, so a binding is
                // always saved under the current login's community.
                string CommID = Bp.LoginCommID;
                string packageId = ToSqlText(dr["packageId"]);
                string StanID = ToSqlText(dr["StanID"]);
                string CostID = ToSqlText(dr["CostID"]);
                string CarparkID = ToSqlText(dr["CarparkID"]);


                // Upsert keyed on CommID, CostID, StanID and CarparkID. An existing binding gets a
                // new packageId and a fresh AddTime; otherwise a row is inserted with NEWID() as
                // its ID. Saving the same key twice with different packages therefore replaces the
                // package rather than adding a second row.
                strWhere = @" IF EXISTS(SELECT * FROM Tb_Carpark_BangDao_ChargeMealBind WHERE CommID = '" + CommID + @"' AND CostID = '" + CostID + "' AND StanID = '" + StanID + "' AND CarparkID = '" + CarparkID + @"')
                            BEGIN
	                            UPDATE Tb_Carpark_BangDao_ChargeMealBind SET packageId = '" + packageId + "',CarparkID = '" + CarparkID + "',AddTime = GETDATE() WHERE CommID = '" + CommID + "' AND CostID = '" + CostID + "' AND StanID = '" + StanID + "' AND CarparkID = '" + CarparkID + @"'
                            END 
                            ELSE
                            BEGIN
	                            INSERT INTO Tb_Carpark_BangDao_ChargeMealBind
	                            (ID,CommID,CostID,StanID,CarparkID,packageId,AddTime)
	                            VALUES
	                            (NEWID(),'" + CommID + "','" + CostID + "','" + StanID + "','" + CarparkID + "','" + packageId + @"',GETDATE())
                            END 
                             ";

                // result is true when ExecuteSql reports more than zero affected rows. data is set
                // to 保存成功！ on this path regardless of that count.
                resultMessage.result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strWhere) > 0;
                resultMessage.data = "保存成功！";
            }
            catch (Exception e)
            {
                // Database or conversion errors replace the message, so data holds the exception
                // text instead.
                resultMessage.result = false;
                resultMessage.data = e.Message;
            }

            return Common.JsonExtensions.ToJson(resultMessage);
        }
        #endregion

        /// <summary>
        /// 转为可放入SQL字符串常量的文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlText(object value)
        {
            // Convert.ToString turns null and DBNull into empty text. Doubling each single quote
            // keeps the value inside a '...' literal, so A'B becomes A''B; % and _ are left as
            // they are.
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
