/*
 * Runs named operations for room and customer loop records, per-community setups and vacancy
 * rates, and returns each result as a string. Operate reads the first row of the incoming table
 * and passes it to one private handler chosen by the operation name. Most handlers read the Bp
 * members for the connection string, community, organisation and user code, and then either page a
 * database view into an EasyUI grid JSON string or run SQL and return "true", "false" or a
 * message. ReQuery rebuilds one loop history. It deletes the stored rows, then for each area
 * fetches encrypted room and customer data over HTTP through GetRoomCustomer, bulk-copies it back,
 * and recalculates vacancy rates.
 */
using Common;
using Dapper;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// Handlers are private and are reached only through Operate. GetRoom, GetCustomer,
    /// GetRoomCustomer, GetTimeStamp and ListToDt are public helpers that ReQuery also uses.
    /// </summary>
    public class MarketingLoop : PubInfo
    {
        #region 静态变量和转换方法
        #region 静态变量个转换方法
        /// <summary>
        /// These are read once when the type is first used. Each key must be present in
        /// AppSettings, because ToString on a missing key throws, and that failure stops the type
        /// from initialising at all.
        /// </summary>
        private static String CompanyID = ConfigurationManager.AppSettings["CompanyID"].ToString();
        private static String ChannelID = ConfigurationManager.AppSettings["ChannelID"].ToString();
        private static String KEY = ConfigurationManager.AppSettings["KEY"].ToString();
        private static String IV = ConfigurationManager.AppSettings["IV"].ToString();
        private static String MURL = ConfigurationManager.AppSettings["MURL"].ToString();
        #endregion
        #endregion
        /// <summary>
        /// 公用操作方法
        /// </summary>
        /// <param name="OpType">操作分类</param>
        /// <param name="Data">传输数据</param>
        /// <returns></returns>
        ///
        public override string Operate(string OpType, DataTable Data)//Optyp是操作分类，Data--jsondata
        {
            // An OpType that no case matches leaves returnMsg empty, so the caller gets an empty
            // string and nothing is run.
            string returnMsg = "";
            EasyUiTree m = new EasyUiTree();
            DataSet myds = new DataSet(); DataRow dr; StringBuilder sb;
            // Only the first row is used, so Data must hold at least one row. Each handler reads
            // its own columns from it and fails if a column it names is absent.
            dr = Data.Rows[0];

            #region case判断
            sb = new StringBuilder();
            switch (OpType)
                {
                case "GetRoomLoopHistory":
                    returnMsg = GetRoomLoopHistory(dr);
                    break;
                case "GetRoomLoopHistoryDetail":
                    returnMsg = GetRoomLoopHistoryDetail(dr);
                    break;
                case "LoopSure":
                    returnMsg = LoopSure(dr);
                    break;
                case "SureAdjust":
                    returnMsg = SureAdjust(dr);
                    break;

                case "CheckMarketingLoop":
                    returnMsg = CheckMarketingLoop(dr);
                    break;
                case "GetAccountedForSetup":
                    returnMsg = GetAccountedForSetup(dr);
                    break;
                case "SaveAccountedForSetup":
                    returnMsg = SaveAccountedForSetup(dr);
                    break;
                case "DelAccountedForSetup":
                    returnMsg = DelAccountedForSetup(dr);
                    break;
                case "ReQuery":
                    returnMsg = ReQuery(dr);
                    break;
                case "GetVacancyRate":
                    returnMsg = GetVacancyRate(dr);
                    break;
                case "CheckFeesBrowse":
                    returnMsg = CheckFeesBrowse(dr);
                    break;
                case "GetBuildArea":
                    returnMsg = GetBuildArea(dr);
                    break;
                case "UpdateRoomArea":
                    returnMsg = UpdateRoomArea(dr);
                    break;
                case "IsCanReport":
                    returnMsg = IsCanReport(dr);
                    break;
            }
            #endregion
            return returnMsg;
        }

        /// <summary>
        /// Doubles every single quote so the value can be placed inside a quoted SQL literal, for
        /// example O'Neil becomes O''Neil. A null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only the comma-separated parts that parse as a long and joins them with commas
        /// again. For example, "12, 7,x" gives "12,7". If no part parses, the result is empty.
        /// </summary>
        private static string SqlIdList(string ids)
        {
            long n;
            return string.Join(",", ids.Split(',').Where(s => long.TryParse(s, out n)).Select(s => s.Trim()));
        }

        /// <summary>
        /// Reporting is allowed when the login community has no active setup with IsLoop=1. When
        /// such a setup exists, reporting is allowed only if a community history for the given
        /// YearMonth already has a confirming user.
        /// </summary>
        private string IsCanReport(DataRow Row)
        {
            using (IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr))
            {
                string str = "select count(1) from  Tb_Marketing_AccountedForSetup where ISNULL(isdelete,0)=0 and IsLoop=1 and CommId=@CommID";
                int b= db.Query<int>(str, new { CommID = Bp.LoginCommID }).FirstOrDefault();
                if (b == 0)
                    return "true";
                int n = db.Query<int>("select COUNT(1) from Tb_Marketing_RoomLoopComHistory where SureUserCode is not null and YearMonth=@YearMonth and CommID=@CommID", new { YearMonth = Row["YearMonth"].ToString(), CommID = Bp.LoginCommID }).FirstOrDefault();
                if (n > 0)
                    return "true";
                return  "false";;
            }
        }

        /// <summary>
        /// Passes RoomID and Area to the stored procedure and returns a constant string whatever
        /// the procedure did.
        /// </summary>
        private string UpdateRoomArea(DataRow Row)
        {
            IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr);
            DynamicParameters p = new DynamicParameters();
            p.Add("@RoomID",Row["RoomID"].ToString());
            p.Add("@Area", Row["Area"].ToString());
            db.Execute("Proc_HSPR_UpdateRoomAreaChange", p, null, 0, CommandType.StoredProcedure);
            return"ture";
        }

        private string GetBuildArea(DataRow Row)
        {
            IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr);
            // Returns the BuildArea of the matching room, with NULL read as 0. If no room matches,
            // FirstOrDefault gives null.
            string str = db.Query<string>("select ISNULL(BuildArea,0) from Tb_HSPR_Room where RoomID=@RoomID", new { RoomID = Row["RoomID"].ToString() }).FirstOrDefault();
            return str;
        }

        #region 房间数据确认和调整
        /// <summary>
        /// Confirms or adjusts a batch of detail rows. Id holds comma-separated ids, which Dapper
        /// expands into the IN list. The ids are not trimmed.
        /// </summary>
        private string SureAdjust(DataRow Row)
        {
            var db = new SqlConnection(Bp.LoginSQLConnStr);
            int result;
            string[] ids = Row["Id"].ToString().Split(',');
                // "add" also stamps the row as confirmed, with user and time. Any other EditType
                // only rewrites the three adjustment fields and leaves confirmation untouched.
                if (Row["EditType"].ToString()=="add")
                {
                    result = db.Execute("update Tb_Marketing_RoomLoopHistoryDetail set IsSure=1,SureUserCode=@SureUserCode,SureDate=@SureDate,AdjustType=@AdjustType,AdjustReason=@AdjustReason,AdjustOtherReason=@AdjustOtherReason where Id in @Ids",
                    new { SureUserCode = Bp.LoginUserCode, SureDate = DateTime.Now, AdjustType = Row["AdjustType"].ToString(), AdjustReason = Row["Reason"].ToString(), AdjustOtherReason = Row["OrtherReson"].ToString(), Ids = ids });
                }
                else
                {
                    result = db.Execute("update Tb_Marketing_RoomLoopHistoryDetail set AdjustType=@AdjustType,AdjustReason=@AdjustReason,AdjustOtherReason=@AdjustOtherReason where Id in @Ids ",
                    new { AdjustType = Row["AdjustType"].ToString(), AdjustReason = Row["Reason"].ToString(), AdjustOtherReason = Row["OrtherReson"].ToString(), Ids = ids });
                }
                // Returns "true" when at least one row changed. An id list that matches nothing
                // returns "false".
                if (result > 0)
                    return "true";
                return "false";

        }

        //房间确认
        private string LoopSure(DataRow Row)
        {
            // The procedure returns how many detail rows under this community history are still
            // unconfirmed. The header is stamped with the confirming user only when that count is
            // 0.
            var db = new SqlConnection(Bp.LoginSQLConnStr);
            int i= db.Query<int>("exec Proc_Marketing_RoomLoopNotConfirm @ComHisId=@ComHisId", new { ComHisId = Row["Id"].ToString() }).FirstOrDefault();
            if (i == 0)
            {
                int result = db.Execute("update Tb_Marketing_RoomLoopComHistory set SureUserCode=@SureUserCode,SureDate=@SureDate where Id=@Id",
                new { SureUserCode = Bp.LoginUserCode, SureDate = DateTime.Now ,Id= Row["Id"].ToString()});
                if (result > 0)
                    return "true";
            }
            
            // Reached both when unconfirmed details remain and when the update matched no row, so
            // both cases return the same message.
            return "详情中有未确认数据不允许确认";
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetRoomLoopHistory(DataRow Row)
        {

            // Builds a WHERE fragment in which each clause starts with " and ", so the clauses
            // chain. pageCount and recordCount are filled by GetList but are not used afterwards.
            int pageCount, recordCount;
            string StrWhere = "";
            // The organisation filter applies only when the organisation code is not "01" and the
            // community id is "0". Otherwise no organisation restriction is added.
            if (Bp.LoginOrganCode != "01" && Bp.LoginCommID == "0")
            {
                StrWhere += " and OrganCode='" + SqlText(Bp.LoginOrganCode) + "'";
            }
            // CommIDs are reduced to numeric ids before they go inside the IN list, and StartDate
            // is matched exactly against YearMonth.
            if (Row["CommIDs"].ToString() != "")
            {
                StrWhere += " and CommID in (" + SqlIdList(Row["CommIDs"].ToString()) + ")";
            }
            if (Row["StartDate"].ToString() != "")
            {
                StrWhere += " and YearMonth='" + SqlText(Row["StartDate"].ToString()) + "'";
            }
            // Pages the filtered view using page number and page size from the row, sorted on
            // QueryStart, with Id given as the key column.
            DataSet QueryList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, StrWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "QueryStart", 1, "View_Marketing_RoomLoop_Filter", "Id");
            string Str = JSONHelper.ToEasyUiGrid(QueryList);
            return Str;
        }
        private string GetRoomLoopHistoryDetail(DataRow Row)
        {
            int pageCount, recordCount;
            string StrWhere = "";
            // Detail rows are limited to the login user's code. The same fragment is also stored
            // on Bp.LoginExcelSQL, so both uses share one clause.
            StrWhere += " and UserCode='" + SqlText(Bp.LoginUserCode) + "'";
            Bp.LoginExcelSQL = StrWhere;
            DataSet QueryList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, StrWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RoomId", 0, "View_Marketing_RoomLoopDetailByUser_Filter", "IID");
            string Str = JSONHelper.ToEasyUiGrid(QueryList);
            return Str;
        }
        #endregion

        /// <summary>
        /// When the community has no active setup with IsSetUp=1, the check passes at once.
        /// Otherwise the batch-confirm procedure decides.
        /// </summary>
        private string CheckMarketingLoop(DataRow Row)
        {
            IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr);
            string str = "select * from  Tb_Marketing_AccountedForSetup where ISNULL(isdelete,0)=0 and IsSetUp=1 and CommId='" + SqlText(Bp.LoginCommID) + "'";
            DataTable dt= new DbHelperSQLP(Bp.LoginSQLConnStr).Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                string confirmSql = @"exec Proc_Marketing_BatchFeesConfirm @CommID=@CommID";
                string total = db.Query<string>(confirmSql, new { CommID = Bp.LoginCommID }).FirstOrDefault();
                // Only an empty string from the procedure yields "false". A null result, such as
                // no row returned, is not equal to "" and so yields "true".
                if (total != "")
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
            else
            {
                return "true";
            }
        }

        private string CheckFeesBrowse(DataRow Row)
        {
            // An empty RoomID or CustTypeID is sent to the procedure as "0".
            string RoomId = "0";
            string CustTypeId = "0";
            if (Row["RoomID"].ToString() != "")
            {
                RoomId = Row["RoomID"].ToString();
            }
            if (Row["CustTypeID"].ToString() != "")
            {
                CustTypeId = Row["CustTypeID"].ToString();
            }
            IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr);
            string str = "select * from  Tb_Marketing_AccountedForSetup where ISNULL(isdelete,0)=0 and IsSetUp=1 and CommId='" + SqlText(Bp.LoginCommID) + "'";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(str).Tables[0];
            if (dt.Rows.Count > 0)
            {
                string confirmSql = @"exec Proc_Marketing_FeesBrowseConfirm @RoomID=@RoomID,@CommID=@CommID,@CustTypeID=@CustTypeID";
                int total = db.Query<int>(confirmSql, new { RoomID = RoomId, CommID = Bp.LoginCommID, CustTypeID = CustTypeId }).FirstOrDefault();
                // Passes when the procedure returns 0. If the procedure returns no row,
                // FirstOrDefault also gives 0, so that case passes too.
                if (total == 0)
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
            else
            {
                return "true";
            }
        }

        private string GetAccountedForSetup(DataRow Row)
        {
            int pageCount, recordCount;
            // Soft-deleted setups are always excluded. The CommID filter is added only when the
            // field is non-empty and is reduced to numeric ids first.
            string StrWhere = " and ISNULL(isdelete,0)=0 ";
            if (Row["CommID"].ToString() != "")
            {
                StrWhere += " and CommID in (" + SqlIdList(Row["CommID"].ToString()) + ")";
            }
            DataSet QueryList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, StrWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, "View_Tb_Marketing_AccountedForSetup", "SetupId");
            string Str = JSONHelper.ToEasyUiGrid(QueryList);
            return Str;
        }

        /// <summary>
        /// Inserts one setup row per numeric community id, each with a new GUID as SetupId and
        /// IsSetUp=1. Non-numeric parts are skipped, and an id repeated in the list gets a separate
        /// row each time. Returns "true" whether or not anything was inserted.
        /// </summary>
        private string SaveAccountedForSetup(DataRow Row)
        {
            if (Row["CommID"].ToString() != "")
            {
                string[] CommIds= Row["CommID"].ToString().Split(',');
                for (int i = 0; i < CommIds.Length; i++)
                {
                    long commId;
                    if (!long.TryParse(CommIds[i], out commId))
                        continue;
                    string str = "insert into Tb_Marketing_AccountedForSetup (SetupId,CommId,IsSetUp,AddUserCode,AddTime,IsDelete) values('"+ Guid.NewGuid().ToString() + "'," + commId + ",1,'"+SqlText(Bp.LoginUserCode)+"','"+DateTime.Now.ToString()+"',0)";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(str);
                }
            }
            return "true";
        }

        /// <summary>
        /// Marks the setup row as deleted and records who deleted it and when, rather than removing
        /// it. An empty SetupId does nothing, and the method returns "true" in every case.
        /// </summary>
        private string DelAccountedForSetup(DataRow Row)
        {
            if (Row["SetupId"].ToString() != "")
            {
                string str = "update Tb_Marketing_AccountedForSetup set IsDelete=1,DelUserCode='"+SqlText(Bp.LoginUserCode)+"',DelTime=GETDATE() where SetupId='"+SqlText(Row["SetupId"].ToString())+"'";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(str);
            }
            return "true";
        }
        /// <summary>
        /// Uses the same filter rules as GetRoomLoopHistory, but reads the vacancy-rate view sorted
        /// on YearMonth.
        /// </summary>
        private string GetVacancyRate(DataRow Row)
        {
            int pageCount, recordCount;
            string StrWhere = "";
            if (Bp.LoginOrganCode != "01" && Bp.LoginCommID == "0")
            {
                StrWhere += " and OrganCode='" + SqlText(Bp.LoginOrganCode) + "'";
            }
            if (Row["CommIDs"].ToString() != "")
            {
                StrWhere += " and CommID in (" + SqlIdList(Row["CommIDs"].ToString()) + ")";
            }
            if (Row["StartDate"].ToString() != "")
            {
                StrWhere += " and YearMonth='" + SqlText(Row["StartDate"].ToString()) + "'";
            }
            DataSet QueryList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, StrWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "YearMonth", 1, "View_CommVacancyRate_Filter", "Id");
            string Str = JSONHelper.ToEasyUiGrid(QueryList);
            return Str;
        }
        private string ReQuery(DataRow Row)
        {
            string ID = Row["Id"].ToString();
            IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr);
            db.Open();
            // Collects the area, community and YearMonth of every loop history under this
            // community history, before any of its rows are deleted.
            List<AreaComm> areas = db.Query<AreaComm>(@"
                        select h.AreaId,ch.CommID,ch.YearMonth from Tb_Marketing_RoomLoopHistory as h left join Tb_Marketing_RoomLoopComHistory as ch on h.ComHistoryId = ch.Id where ch.Id = @Id", new { Id = ID }).ToList();
            // Room, customer and detail rows for all histories under this community history are
            // removed up front. They stay removed even if a later area fails.
            db.Execute("delete from Tb_Marketing_Room where HistoryId in (select Id from Tb_Marketing_RoomLoopHistory where ComHistoryId=@ComHistoryId)", new { ComHistoryId = ID });
            db.Execute("delete from Tb_Marketing_RoomCustomer where HistoryId in (select Id from Tb_Marketing_RoomLoopHistory where ComHistoryId=@ComHistoryId)", new { ComHistoryId = ID });
            db.Execute("delete from Tb_Marketing_RoomLoopHistoryDetail where HistoryId in (select Id from Tb_Marketing_RoomLoopHistory where ComHistoryId=@ComHistoryId)", new { ComHistoryId = ID });

            // The community history's stored TimeStamp is later sent as both the room and the
            // customer timestamp for every area.
            string TimeStampMax = db.Query<string>("select  TimeStamp from Tb_Marketing_RoomLoopComHistory  where Id=@Id", new { Id = ID }).FirstOrDefault();
            foreach (var area in areas)
            {
                // Looks up the loop history row for this area within the community history.
                // HistoryId is then written into every room and customer row.
                string HistoryId = db.Query<string>("select h.Id from Tb_Marketing_RoomLoopHistory as h left join Tb_Marketing_RoomLoopComHistory as ch on ch.Id = h.ComHistoryId where ch.YearMonth = @YearMonth and ch.CommID =@CommID and AreaId = @AreaId and  ch.Id=@ID", new { YearMonth = area.YearMonth, CommID = area.CommID, AreaId = area.AreaId, ID = ID }).FirstOrDefault();
                db.Execute("update Tb_Marketing_RoomLoopHistory set QueryStart =@QueryStart where Id=@Id", new { QueryStart = DateTime.Now, Id = HistoryId });
                // Deserialising the empty string that GetRoomCustomer returns on no response gives
                // null, and that null sends the area to the failure branch.
                var BratarenRooms = JsonConvert.DeserializeObject<List<BRATARENRoom>>(GetRoomCustomer(area.AreaId, TimeStampMax, TimeStampMax));
                // CustomersList is left out of the room table because it is a nested list and not
                // a column. The customers are instead flattened into their own table.
                var rooms = BratarenRooms != null ? ListToDt(BratarenRooms, "CustomersList") : null;
                List<BRATARENCustomer> BratarenCustomer = new List<BRATARENCustomer>();
                if (BratarenRooms != null)
                {
                    foreach (var bratarenRoom in BratarenRooms)
                    {
                        if (bratarenRoom.CustomersList != null)
                            BratarenCustomer.AddRange(bratarenRoom.CustomersList);
                    }
                }
                var customers = ListToDt(BratarenCustomer);
                if (rooms != null)
                {
                    // CommID, AreaId and HistoryId are added after conversion because the remote
                    // objects lack them. Column names must match the target tables, since the bulk
                    // copy maps columns by name.
                    rooms.Columns.Add(new DataColumn("CommID", typeof(long)));
                    rooms.Columns.Add(new DataColumn("AreaId", typeof(string)));
                    rooms.Columns.Add(new DataColumn("HistoryId", typeof(string)));
                    customers.Columns.Add(new DataColumn("CommID", typeof(long)));
                    customers.Columns.Add(new DataColumn("AreaId", typeof(string)));
                    customers.Columns.Add(new DataColumn("HistoryId", typeof(string)));
                    foreach (DataRow dr in rooms.Rows)
                    {
                        dr["CommID"] = area.CommID;
                        dr["AreaId"] = area.AreaId;
                        dr["HistoryId"] = HistoryId;
                    }
                    foreach (DataRow dr in customers.Rows)
                    {
                        dr["CommID"] = area.CommID;
                        dr["AreaId"] = area.AreaId;
                        dr["HistoryId"] = HistoryId;
                    }

                    // The history is marked finished before the bulk copies run. An exception in
                    // the copies leaves it marked finished.
                    db.Execute("update Tb_Marketing_RoomLoopHistory set QueryEnd =@QueryEnd, State = '完成' where Id=@Id", new { QueryEnd = DateTime.Now, Id = HistoryId });
                    using (SqlConnection connection = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        connection.Open();

                        // The bulk copy opens its own connection from the connection string and
                        // commits in an internal transaction. The rows are therefore committed
                        // before the change procedure runs on the separate connection.
                        using (SqlBulkCopy bulkCopy = new SqlBulkCopy(Bp.LoginSQLConnStr, SqlBulkCopyOptions.UseInternalTransaction))
                        {
                            try
                            {
                                // 设置目标表 
                                bulkCopy.DestinationTableName = "Tb_Marketing_Room";
                                // 设置要写的列对应目标表 
                                for (int i = 0; i < rooms.Columns.Count; i++)
                                {
                                    // Each source column is mapped to a target column with the
                                    // same name. A column missing from Tb_Marketing_Room makes
                                    // WriteToServer throw.
                                    bulkCopy.ColumnMappings.Add(rooms.Columns[i].ColumnName, rooms.Columns[i].ColumnName);
                                }
                                // 将本地表批量写入目标表
                                bulkCopy.WriteToServer(rooms);
                                DynamicParameters p = new DynamicParameters();
                                p.Add("@HistoryId", HistoryId);
                                p.Add("@CommID", area.CommID);
                                // Runs after the room rows are in place and is scoped by HistoryId
                                // and CommID.
                                connection.Execute("Proc_MarketingRoomLoop_Change", p, null, 0, CommandType.StoredProcedure);
                            }
                            catch (Exception ex)
                            {
                                // 抛出异
                                throw ex;
                            }
                        }
                        // 数据插入完，将连接关闭 
                        connection.Close();
                    }

                    // Repeats the bulk-copy-then-procedure sequence for customers. Customers are
                    // written only after rooms succeed, because an exception above leaves this
                    // block.
                    using (SqlConnection connection = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        connection.Open();
                        using (SqlBulkCopy bulkCopy = new SqlBulkCopy(Bp.LoginSQLConnStr, SqlBulkCopyOptions.UseInternalTransaction))
                        {
                            try
                            {
                                // 设置目标表 
                                bulkCopy.DestinationTableName = "Tb_Marketing_RoomCustomer";
                                // 设置要写的列对应目标表 
                                for (int i = 0; i < customers.Columns.Count; i++)
                                {
                                    bulkCopy.ColumnMappings.Add(customers.Columns[i].ColumnName, customers.Columns[i].ColumnName);
                                }
                                // 将本地表批量写入目标表
                                bulkCopy.WriteToServer(customers);
                                DynamicParameters p = new DynamicParameters();
                                p.Add("@HistoryId", HistoryId);
                                p.Add("@CommID", area.CommID);
                                connection.Execute("Proc_MarketingCustomerLoop_Change", p, null, 0, CommandType.StoredProcedure);
                            }
                            catch (Exception ex)
                            {
                                // 抛出异
                                throw ex;
                            }
                        }
                        connection.Close();
                    }

                }
                else
                {
                    // Marks only this area's history as failed and returns at once. Later areas
                    // are not fetched, and the vacancy recalculation does not run.
                    db.Execute("update Tb_Marketing_RoomLoopHistory set  State = '失败',Memo='超时' where Id=@Id", new { Id = HistoryId });
                    return "false";
                }
            }
            // Builds the first day of the current month. For example, any day in March 2024 gives
            // 2024-3-1, which Convert.ToDateTime parses as that date. The vacancy-rate procedure
            // is then run for that month.
            DateTime dt = DateTime.Now;
            string dtstr = dt.Year.ToString() + "-" + dt.Month.ToString() + "-1";
            DateTime MonthDate = Convert.ToDateTime(dtstr);
            DynamicParameters s = new DynamicParameters();
            s.Add("@MonthDate", MonthDate);
            db.Execute("Proc_VacancyRate_Calc", s, null, 0, CommandType.StoredProcedure);
            db.Close();
            db.Dispose();
            return "true";
        }
        /// <summary>
        /// 获取房间信息
        /// </summary>
        /// <param name="areaid"></param>
        /// <returns></returns>
        public string GetRoom(string areaid, string timestamp = "0")
        {
            // Sends areaid and timestamp as an unquoted-key JSON-like text. The text is encrypted
            // with KEY and IV and posted with the company and channel ids, then the reply's
            // Package is decrypted and returned.
            String url = MURL + "GetRoom";
            String data = "{areaid:\"" + areaid + "\",timestamp:\"" + timestamp + "\"}";
            // The current Unix time in seconds is sent encrypted alongside the package, using the
            // same key and IV.
            var da = new { CompanyID, ChannelID, Package = BGYDES3.EncryptDES(data, KEY, IV), TimeStamp = BGYDES3.EncryptDES(GetTimeStamp().ToString(), KEY, IV) };
            string data1 = JsonConvert.SerializeObject(da);
            string str = HttpUtil.HttpPost(url, data1);
            BRATARENResult result = JsonConvert.DeserializeObject<BRATARENResult>(str);
            // result is not null-checked here, so an empty or invalid reply throws. Only
            // GetRoomCustomer guards against a null result.
            string resultstr = BGYDES3.DecryptDES(result.Package, KEY, IV);
            DataTable resultDt = JsonConvert.DeserializeObject<DataTable>(resultstr);
            return resultstr;
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="areaid"></param>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public string GetCustomer(string areaid, string timestamp = "0")
        {
            // Same request and decryption sequence as GetRoom, but posts to the customers
            // endpoint.
            String url = MURL + "GetCustomers";
            String data = "{areaid:\"" + areaid + "\",timestamp:\"" + timestamp + "\"}";
            var da = new { CompanyID, ChannelID, Package = BGYDES3.EncryptDES(data, KEY, IV), TimeStamp = BGYDES3.EncryptDES(GetTimeStamp().ToString(), KEY, IV) };
            string data1 = JsonConvert.SerializeObject(da);
            string str = HttpUtil.HttpPost(url, data1);
            BRATARENResult result = JsonConvert.DeserializeObject<BRATARENResult>(str);
            string resultstr = BGYDES3.DecryptDES(result.Package, KEY, IV);
            return resultstr;
        }

        /// <summary>
        /// 获取房间和客户信息合并
        /// </summary>
        /// <param name="areaid"></param>
        /// <param name="r_timestamp"></param>
        /// <param name="c_timestamp"></param>
        /// <returns></returns>
        public string GetRoomCustomer(string areaid, string r_timestamp = "0", string c_timestamp = "0")
        {
            // Requests rooms and customers together, with separate room and customer timestamps,
            // from the incremental endpoint.
            String url = MURL + "GetRoomAndCustomers_ByIncremental";
            String data = "{areaid:\"" + areaid + "\",room_timestamp:\"" + r_timestamp + "\",cst_timestamp:\"" + c_timestamp + "\"}";
            var da = new { CompanyID, ChannelID, Package = BGYDES3.EncryptDES(data, KEY, IV), TimeStamp = BGYDES3.EncryptDES(GetTimeStamp().ToString(), KEY, IV) };
            string data1 = JsonConvert.SerializeObject(da);
            string str = HttpUtil.HttpPost(url, data1);
            BRATARENResult result = JsonConvert.DeserializeObject<BRATARENResult>(str);
            // A reply that does not deserialise to a result object, such as an empty body, returns
            // "" instead of throwing.
            if (result != null)
            {
                // Quoted "null" values become JSON null, so a field sent as the text null
                // deserialises as null instead of failing to convert.
                var resultstr = BGYDES3.DecryptDES(result.Package, KEY, IV).Replace("\"null\"", "null");
                if (resultstr == "")
                {
                    return "";
                }
                return resultstr;
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        public long GetTimeStamp()
        {
            // Whole seconds since 1970-01-01 UTC. For example, 1970-01-01 00:01:40 UTC gives 100.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        /// <summary>
        /// 将List转换为DataTable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public DataTable ListToDt<T>(IEnumerable<T> collection, string except = "")
        {

            // Makes one column per public property of T, named and typed after the property. Each
            // item becomes a row filled with its property values in declaration order.
            var props = typeof(T).GetProperties();
            var dt = new DataTable();

            dt.Columns.AddRange(props.Select(p => new DataColumn(p.Name, p.PropertyType)).ToArray());
            if (except != "")
            {
                // except must name a property of T, because removing a column that does not exist
                // throws.
                dt.Columns.Remove(except);
            }

            if (collection.Count() > 0)
            {
                for (int i = 0; i < collection.Count(); i++)
                {
                    ArrayList tempList = new ArrayList();
                    foreach (PropertyInfo pi in props)
                    {
                        // The excluded property is skipped in the same order as the columns were
                        // built, so every value lines up with its column.
                        if (pi.Name != except)
                        {
                            object obj = pi.GetValue(collection.ElementAt(i), null);
                            tempList.Add(obj);
                        }
                    }
                    object[] array = tempList.ToArray();
                    // Passing true accepts each row as loaded, so the rows are not marked as added
                    // changes.
                    dt.LoadDataRow(array, true);
                }
            }
            return dt;

        }

    }

    /// <summary>
    /// Receives rows from the query at the start of ReQuery. Dapper fills the properties by
    /// matching the AreaId, CommID and YearMonth column names.
    /// </summary>
    public class AreaComm
    {
        private string _areaId;

        public string AreaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }
        private int _commID;

        public int CommID
        {
            get { return _commID; }
            set { _commID = value; }
        }
        private string _yearMonth;

        public string YearMonth
        {
            get { return _yearMonth; }
            set { _yearMonth = value; }
        }

    }
}
