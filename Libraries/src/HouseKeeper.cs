/*
 * Serves the property-housekeeper screens: one entry point takes an operation name and a parameter
 * table, then either builds SQL that reads keeper evaluations or writes keeper assignments for
 * regions, buildings and rooms. Every read filter comes from optional columns of the first
 * parameter row and is narrowed by the login's community or organisation. Grid reads return paged
 * JSON, summary reads return one-row JSON, and writes return "true|message" or "false|message".
 * Text values are quoted through SqlSafe before they are concatenated into SQL. The
 * evaluation-period setting is kept in a single settings table that is read whole and either
 * updated or inserted.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;
using ELBELIA.BLL.HSPR;
using TWTools;
using TypeRule;

namespace Libraries
{
    #region 管家管理
    public class HouseKeeper : PubInfo
    {
        /// <summary>
        /// 管家管理相关
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string vMsg = "";
            EasyUiTree vTree = new EasyUiTree();//Easyui树
            DataSet ds = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder vWhere = new StringBuilder();

            switch (OpType)
            {
                case "Add":
                    vMsg = Add(Data);
                    break;
                case "Del": //删除
                    vMsg = Del(Data);
                    break;
                case "AddBuild": 
                    vMsg = AddBuild(Data);
                    break;
                case "DelBuild": //删除
                    vMsg = DelBuild(Data);
                    break;
                case "AddRoom": 
                    vMsg = AddRoom(Data);
                    break;
                case "DelRoom": //删除
                    vMsg = DelRoom(Data);
                    break;
                case "HouseKeeperList"://管家列表
                    vMsg = HouseKeeperList(Data);
                    break;
                case "HouseKeeperDetail"://管家评价详情
                    vMsg = HouseKeeperDetail(Data);
                    break;
                case "EvaluationInfo"://管家评价详情
                    vMsg = EvaluationInfo(Data);
                    break;
                case "KeeperInfo"://管家评价详情
                    vMsg = KeeperInfo(Data);
                    break;

                // The evaluation-period handlers take the first row itself rather than the whole
                // table.
                case "GetKeeperEvaluationSet"://获取评价有效期
                    vMsg = GetKeeperEvaluationSet(Row);
                    break;
                case "SaveKeeperEvaluationSet"://保存评价有效期
                    vMsg = SaveKeeperEvaluationSet(Row);
                    break;
            }
            return vMsg;
        }

        #region 管家管理
        //管家列表
        private string HouseKeeperList(DataTable Data)
        {
            // Filled by the paging call as out parameters; only the grid JSON is returned.
            int pageCount, recordCount;
            DataRow Row = Data.Rows[0];
            // Conditions in Condition are applied to single evaluation rows before grouping, so
            // the date and keeper filters decide which evaluations feed each keeper's average and
            // count.
            string Condition = " AND ISNULL(IsDelete,0)=0";
            // Score bounds go here instead, because Score in the derived table below is the
            // per-keeper average, so they filter keepers by their average rather than by single
            // evaluations.
            string HavingCondition = " ";

            if (Row.Table.Columns.Contains("KeeperCode") && !string.IsNullOrEmpty(Row["KeeperCode"].ToString()))
            {
                Condition += " And KeeperCode = '" + SqlSafe(Row["KeeperCode"].ToString().Trim()) + "'";
            }


            if (Row.Table.Columns.Contains("KeeperName") && !string.IsNullOrEmpty(Row["KeeperName"].ToString()))
            {

                Condition += " And KeeperName like '%" + SqlSafe(Row["KeeperName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("EvaluationScoreBg") && !string.IsNullOrEmpty(Row["EvaluationScoreBg"].ToString()))
            {
                HavingCondition += " And Score >= '" + SqlSafe(Row["EvaluationScoreBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationScoreEnd") && !string.IsNullOrEmpty(Row["EvaluationScoreEnd"].ToString()))
            {
                HavingCondition += " And Score <= '" + SqlSafe(Row["EvaluationScoreEnd"].ToString().Trim()) + "'";
            }

            if (Row.Table.Columns.Contains("EvaluationDateBg") && !string.IsNullOrEmpty(Row["EvaluationDateBg"].ToString()))
            {
                Condition += " And EvaluationDate >= '" + SqlSafe(Row["EvaluationDateBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationDateEnd") && !string.IsNullOrEmpty(Row["EvaluationDateEnd"].ToString()))
            {
                // The end date is moved to the next day and formatted yyyy-MM-dd, so an evaluation
                // stamped at any time during the chosen day still passes the <= comparison against
                // midnight of the following day.
                Condition += " And EvaluationDate <= '" + DateTime.Parse(Row["EvaluationDateEnd"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            // A login community other than "0" limits results to that community; otherwise a login
            // whose organisation differs from GardaLio.BlocCode is limited to communities whose
            // OrganCode starts with its own code, and a login at the bloc code gets no community
            // filter.
            if (Bp.LoginCommID != "0")
            {
                Condition += " AND CommId =" + Bp.LoginCommID;
            }
            else if (Bp.LoginOrganCode != GardaLio.BlocCode)
            {
                Condition += " AND CommID IN (SELECT CommID FROM dbo.Tb_HSPR_Community WHERE OrganCode like '" + Bp.LoginOrganCode + "%' AND ISNULL(IsDelete,0)=0)";
            }
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                // Spaces are stripped and both sides are wrapped in commas before CHARINDEX, so
                // with CommID "3, 15" the list becomes ",3,15," and community 1 (",1,") does not
                // match inside 15.
                Condition += " And CHARINDEX(','+CONVERT(VARCHAR(10),CommId)+',',','+'" + SqlSafe(Row["CommID"].ToString().Replace(" ", "")) + "'+',')>0";
            }
            // Groups evaluations by keeper and community to get the rounded average Score and
            // EvaluationCount, then adds RoomCount: the rooms, not deleted, whose building has a
            // BuildHousekeeper row for that keeper in that community.
            var tableName = @"(SELECT CommId,CommName,
                            (
                            SELECT COUNT(1) FROM dbo.Tb_HSPR_Room AS tr WITH(NOLOCK)
                            LEFT OUTER JOIN dbo.Tb_HSPR_BuildHousekeeper AS tb WITH(NOLOCK) ON tb.CommID = tr.CommID   AND tr.BuildSNum = tb.BuildSNum--管家
                            LEFT OUTER JOIN Tb_HSPR_RoomState AS ts WITH(NOLOCK)  ON ISNULL(ts.IsDelete, 0) = 0 AND ts.RoomState = tr.RoomState--房屋状态
                            WHERE ISNULL(tr.IsDelete, 0) = 0
                            AND tb.CommID = _t.CommId
                            AND tb.UserCode = _t.KeeperCode
                            ) AS RoomCount,KeeperName, _t.Score,_t.EvaluationCount FROM(SELECT CommId, CommName, KeeperCode, KeeperName,
                            CONVERT(DECIMAL(10, 2), AVG(Score)) Score,
	                        COUNT(1) EvaluationCount
                 FROM View_Tb_HSPR_KeeperEvaluation tk where 1=1 " + Condition + " GROUP BY KeeperCode,KeeperName,CommId,CommName)_t) temp ";
            // Page number and page size come from the "page" and "rows" columns, which must be
            // present and numeric; results are sorted by KeeperName.
            DataSet setData = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, HavingCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "KeeperName", 0, tableName, "KeeperName");
            string setJson = JSONHelper.ToEasyUiGrid(setData);
            return setJson;
        }
        //管家详情
        private string HouseKeeperDetail(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow Row = Data.Rows[0];
            // Unlike the list, every filter here applies to single evaluations, including the
            // score bounds, so each row of the grid is one evaluation.
            string Condition = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("KeeperCode") && !string.IsNullOrEmpty(Row["KeeperCode"].ToString()))
            {
                Condition += " And KeeperCode = '" + SqlSafe(Row["KeeperCode"].ToString().Trim()) + "'";
            }


            if (Row.Table.Columns.Contains("KeeperName") && !string.IsNullOrEmpty(Row["KeeperName"].ToString()))
            {

                Condition += " And KeeperName like '%" + SqlSafe(Row["KeeperName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("EvaluationCustID") && !string.IsNullOrEmpty(Row["EvaluationCustID"].ToString()))
            {
                Condition += " And EvaluationCustID = '" + SqlSafe(Row["EvaluationCustID"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationScoreBg") && !string.IsNullOrEmpty(Row["EvaluationScoreBg"].ToString()))
            {
                Condition += " And Score >= '" + SqlSafe(Row["EvaluationScoreBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationScoreEnd") && !string.IsNullOrEmpty(Row["EvaluationScoreEnd"].ToString()))
            {
                Condition += " And Score <= '" + SqlSafe(Row["EvaluationScoreEnd"].ToString().Trim()) + "'";
            }

            if (Row.Table.Columns.Contains("EvaluationDateBg") && !string.IsNullOrEmpty(Row["EvaluationDateBg"].ToString()))
            {
                Condition += " And EvaluationDate >= '" + SqlSafe(Row["EvaluationDateBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationDateEnd") && !string.IsNullOrEmpty(Row["EvaluationDateEnd"].ToString()))
            {
                Condition += " And EvaluationDate <= '" + DateTime.Parse(Row["EvaluationDateEnd"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                Condition += " And CHARINDEX(','+CONVERT(VARCHAR(10),CommId)+',',','+'" + SqlSafe(Row["CommID"].ToString().Replace(" ", "")) + "'+',')>0";
            }
            if (Row.Table.Columns.Contains("EvaluationCustName") && !string.IsNullOrEmpty(Row["EvaluationCustName"].ToString()))
            {
                Condition += " And EvaluationCustName like '%" + SqlSafe(Row["EvaluationCustName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("BuildRoomName") && !string.IsNullOrEmpty(Row["BuildRoomName"].ToString()))
            {
                Condition += " And BuildRoomName like '%" + SqlSafe(Row["BuildRoomName"].ToString().Trim()) + "%'";
            }
            if (Bp.LoginCommID != "0")
            {
                Condition += " AND CommId =" + Bp.LoginCommID;
            }
            else if (Bp.LoginOrganCode != GardaLio.BlocCode)
            {
                // Here a non-bloc organisation is matched by exact OrganCode equality, not by
                // prefix as in the keeper list.
                Condition += " AND CommID IN (SELECT CommID FROM dbo.Tb_HSPR_Community WHERE OrganCode='" + Bp.LoginOrganCode + "' AND ISNULL(IsDelete,0)=0)";
            }

            // Pages the raw evaluation view newest first, with ID as the second sort key.
            DataSet setData = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Condition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "EvaluationDate desc,ID", 0, "View_Tb_HSPR_KeeperEvaluation", "ID");
            string setJson = JSONHelper.ToEasyUiGrid(setData);
            return setJson;
        }
        //评价统计信息
        private string EvaluationInfo(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // An aggregate with no GROUP BY always yields exactly one row; with no matching
            // evaluations ISNULL turns the null average into 0 and the count is 0.
            string setSql = "SELECT CONVERT(DECIMAL(10,2),ISNULL(AVG(Score),0)) Score,COUNT(1) EvaluationCount FROM View_Tb_HSPR_KeeperEvaluation WHERE 1=1 AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("EvaluationCustID") && !string.IsNullOrEmpty(Row["EvaluationCustID"].ToString()))
            {
                setSql += " And EvaluationCustID = '" + SqlSafe(Row["EvaluationCustID"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationScoreBg") && !string.IsNullOrEmpty(Row["EvaluationScoreBg"].ToString()))
            {
                setSql += " And Score >= '" + SqlSafe(Row["EvaluationScoreBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationScoreEnd") && !string.IsNullOrEmpty(Row["EvaluationScoreEnd"].ToString()))
            {
                setSql += " And Score <= '" + SqlSafe(Row["EvaluationScoreEnd"].ToString().Trim()) + "'";
            }

            if (Row.Table.Columns.Contains("EvaluationDateBg") && !string.IsNullOrEmpty(Row["EvaluationDateBg"].ToString()))
            {
                setSql += " And EvaluationDate >= '" + SqlSafe(Row["EvaluationDateBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationDateEnd") && !string.IsNullOrEmpty(Row["EvaluationDateEnd"].ToString()))
            {
                setSql += " And EvaluationDate <= '" + DateTime.Parse(Row["EvaluationDateEnd"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            if (Bp.LoginCommID != "0")
            {
                setSql += " AND CommId =" + Bp.LoginCommID;
            }
            else if (Bp.LoginOrganCode != GardaLio.BlocCode)
            {
                setSql += " AND CommID IN (SELECT CommID FROM dbo.Tb_HSPR_Community WHERE OrganCode='" + Bp.LoginOrganCode + "' AND ISNULL(IsDelete,0)=0)";
            }
            DataTable setData = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(setSql).Tables[0];
            string setJson = JSONHelper.DataTableToEasyUiJson(setData);
            return setJson;
        }
        //管家评价信息
        private string KeeperInfo(DataTable Data)
        {
            // Returns one row of average score, evaluation count and the keeper's head image.
            DataRow Row = Data.Rows[0];
            // The empty Url column is a slot that is filled with the head image after the query
            // runs.
            string setSql = "SELECT CONVERT(DECIMAL(10,2),ISNULL(AVG(Score),0)) Score,COUNT(1) EvaluationCount,'' Url FROM View_Tb_HSPR_KeeperEvaluation WHERE 1=1 AND ISNULL(IsDelete,0)=0";
            // KeeperCode is read before the column check below, so the row must carry a KeeperCode
            // column or the indexer throws.
            var pm = Row["KeeperCode"].ToString().Trim();
            if (Row.Table.Columns.Contains("KeeperCode") && !string.IsNullOrEmpty(Row["KeeperCode"].ToString()))
            {
                setSql += " And KeeperCode = '" + SqlSafe(Row["KeeperCode"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationScoreBg") && !string.IsNullOrEmpty(Row["EvaluationScoreBg"].ToString()))
            {
                setSql += " And Score >= '" + SqlSafe(Row["EvaluationScoreBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationScoreEnd") && !string.IsNullOrEmpty(Row["EvaluationScoreEnd"].ToString()))
            {
                setSql += " And Score <= '" + SqlSafe(Row["EvaluationScoreEnd"].ToString().Trim()) + "'";
            }

            if (Row.Table.Columns.Contains("EvaluationDateBg") && !string.IsNullOrEmpty(Row["EvaluationDateBg"].ToString()))
            {
                setSql += " And EvaluationDate >= '" + SqlSafe(Row["EvaluationDateBg"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("EvaluationDateEnd") && !string.IsNullOrEmpty(Row["EvaluationDateEnd"].ToString()))
            {
                setSql += " And EvaluationDate <= '" + DateTime.Parse(Row["EvaluationDateEnd"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd") + "'";
            }
            if (Bp.LoginCommID != "0")
            {
                setSql += " AND CommId =" + Bp.LoginCommID;
            }
            else if (Bp.LoginOrganCode != GardaLio.BlocCode)
            {
                setSql += " AND CommID IN (SELECT CommID FROM dbo.Tb_HSPR_Community WHERE OrganCode='" + Bp.LoginOrganCode + "' AND ISNULL(IsDelete,0)=0)";
            }
            DataTable setData = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(setSql).Tables[0];
            // The UNION ALL with an empty HeadImg guarantees at least one row, so Rows[0] does not
            // fail when no user matches the code.
            setSql = "SELECT TOP 1 HeadImg FROM dbo.Tb_Sys_User WHERE UserCode='" + SqlSafe(pm) + "' AND ISNULL(IsDelete,0)=0 UNION ALL SELECT '' HeadImg";
            var url = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(setSql).Tables[0].Rows[0][0].ToString();
            // Column 2 is the Url slot of the single aggregate row built above.
            setData.Rows[0][2] = url;
            string setJson = JSONHelper.DataTableToEasyUiJson(setData);
            return setJson;
        }

        #region ——设置管家
        //——设置房屋管家
        private string Add(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];

                // For every non-empty role code and every non-empty region ID one record is added,
                // so RoleCodes "A,B" with RegionID "1,2" adds four records; empty segments from
                // doubled or trailing commas are skipped.
                if (Row["RoleCodes"] != null && Row["RoleCodes"].AsString() != "")
                {
                    string strRoleCode = Row["RoleCodes"].ToString();
                    string[] routes = strRoleCode.Split(',');
                    foreach (var strCode in routes)
                    {
                        if (strCode != "")
                        {
                            if (Row["RegionID"] != null && Row["RegionID"].AsString() != "")
                            {
                                //——获取传入的房屋ID
                                string strRegion = Row["RegionID"].ToString();
                                string[] rts = strRegion.Split(',');
                                foreach (var strR in rts)
                                {
                                    if (strR != "")
                                    {
                                        Tb_HSPR_RegionHousekeeper tb_HSPR_RegionHousekeeper = new Tb_HSPR_RegionHousekeeper();

                                        tb_HSPR_RegionHousekeeper.IID = Guid.NewGuid();
                                        // Community comes from the login, and UserCode is the
                                        // logged-in user rather than a value from the request row.
                                        tb_HSPR_RegionHousekeeper.CommID = Bp.LoginCommID.StrToInt();
                                        tb_HSPR_RegionHousekeeper.RoleCode = strCode;
                                        tb_HSPR_RegionHousekeeper.UserCode = Bp.LoginUserCode;
                                        tb_HSPR_RegionHousekeeper.RegionID = strR.StrToLong();

                                        Bll_Tb_HSPR_RegionHousekeeper tb_HSPR_RegionHousekeeperBLL = new Bll_Tb_HSPR_RegionHousekeeper();
                                        tb_HSPR_RegionHousekeeperBLL.Add(tb_HSPR_RegionHousekeeper);
                                    }
                                }
                            }


                        }

                    }
                    // Success is reported whenever RoleCodes is non-empty, even if RegionID is
                    // empty and no record was added.
                    return "true|设置管家成功";
                }

                return "false|没有要设置的管家";
            }
            catch
            {
                return "false|设置失败";
            }
        }

        //——删除设置管家
        private string Del(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // IID is a comma-separated list of record GUIDs; each item is deleted in turn.
            string strIID = Row["IID"].ToString();
            try
            {
                Bll_Tb_HSPR_RegionHousekeeper tb_HSPR_RegionHousekeeperBll = new Bll_Tb_HSPR_RegionHousekeeper();
                if (!string.IsNullOrWhiteSpace(strIID))
                {
                    var idsArr = strIID.Split(',');
                    foreach (var item in idsArr)
                    {
                        // A malformed or empty item makes the Guid constructor throw, and the
                        // catch reports failure, though deletes for earlier items have already
                        // run.
                        tb_HSPR_RegionHousekeeperBll.Delete(new Guid(item));
                    }
                }
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }

        #endregion
        #region ——楼栋设置管家
        //——设置楼栋管家
        private string AddBuild(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];


                if (Row["RoleCodes"] != null && Row["RoleCodes"].AsString() != "")
                {
                    // The whole RoleCodes string is stored as the role of every building record;
                    // it is not split like the building list.
                    string vBuildHouseKeeperJs = Row["RoleCodes"].ToString();
                    if (vBuildHouseKeeperJs != "")
                    {
                        //——获取传入的楼栋ID
                        if (Row["BuildSNum"] != null && Row["BuildSNum"].AsString() != "")
                        {
                            // Leading and trailing commas are trimmed before splitting, and empty
                            // items left by doubled commas are skipped; each building number
                            // yields one record.
                            string strRoute = Row["BuildSNum"].ToString().Trim(',');
                            string[] routes = strRoute.Split(',');
                            foreach (var strCode in routes)
                            {
                                if (strCode != "")
                                {
                                    Tb_HSPR_BuildHousekeeper tb_HSPR_BuildHousekeeper = new Tb_HSPR_BuildHousekeeper();

                                    tb_HSPR_BuildHousekeeper.IID = Guid.NewGuid();
                                    tb_HSPR_BuildHousekeeper.CommID = Bp.LoginCommID.StrToInt();
                                    tb_HSPR_BuildHousekeeper.RoleCode = vBuildHouseKeeperJs;
                                    tb_HSPR_BuildHousekeeper.BuildSNum = strCode.StrToInt();
                                    // Tel and UserCode come from the request row, so both columns
                                    // must exist or the catch reports failure.
                                    tb_HSPR_BuildHousekeeper.Tel = Row["Tel"].ToString();
                                    tb_HSPR_BuildHousekeeper.UserCode = Row["UserCode"].ToString();

                                    Bll_Tb_HSPR_BuildHousekeeper tb_HSPR_BuildHousekeeperBLL = new Bll_Tb_HSPR_BuildHousekeeper();
                                    tb_HSPR_BuildHousekeeperBLL.Add(tb_HSPR_BuildHousekeeper);
                                }

                            }
                        }



                    }


                    return "true|设置管家成功";
                }

                return "false|没有要设置的管家";
            }
            catch
            {
                return "false|设置失败";
            }
        }

        //——删除设置管家
        private string DelBuild(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // Same GUID-list deletion as Del, applied to building assignments.
            string strIID = Row["IID"].ToString();
            try
            {
                Bll_Tb_HSPR_BuildHousekeeper tb_Bll_HSPR_BuildHousekeeper = new Bll_Tb_HSPR_BuildHousekeeper();
                if (strIID != "")
                {
                    if (!string.IsNullOrWhiteSpace(strIID))
                    {
                        var idsArr = strIID.Split(',');
                        foreach (var item in idsArr)
                        {
                            tb_Bll_HSPR_BuildHousekeeper.Delete(new Guid(item));
                        }
                    }

                }
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }
        #endregion
        #region ——设置管家
        //——设置管家
        private string AddRoom(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];


                // Needs a non-empty RoomIDs column; otherwise the method returns the "choose rooms
                // first" failure.
                if (Data.Columns.Contains("RoomIDs") && !string.IsNullOrEmpty(Row["RoomIDs"].ToString()))
                {
                    // Sets the room's UserCode for every room whose ID appears in the
                    // comma-wrapped RoomIDs list, using the same CHARINDEX matching as the
                    // community filter.
                    string sql = "UPDATE TB_HSPR_Room SET UserCode='" + SqlSafe(Row["UserCode"].ToString()) + "' " +
                        " WHERE CHARINDEX(','+CONVERT(VARCHAR(50),RoomID)+',',','+'" + SqlSafe(Row["RoomIDs"].ToString().Replace(" ", "")) + "'+',')>0";

                    int getIntResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    // Zero updated rows means none of the listed room IDs exists, which is
                    // reported as failure before any housekeeper rows are touched.
                    if (getIntResult == 0)
                    {
                        return "false|设置失败!";
                    }
                    else
                    {
                        // The per-room housekeeper table is only rewritten when a MobileTel column
                        // is sent.
                        if (Data.Columns.Contains("MobileTel"))
                        {
                             string[] strIID  = Row["RoomIDs"].ToString().Split(',');
                           
                            for (int j = 0; j < strIID.Length; j++)
                            {
                                if (strIID[j] != "")
                                {
                                    // Deleting before inserting leaves each listed room with
                                    // exactly one housekeeper row, for this user and phone.
                                    DbHelperSQL.ExecuteSql("DELETE Tb_HSPR_RoomHousekeeper WHERE RoomID='" + SqlSafe(strIID[j].ToString()) + "'");  

                                    string strISQL = "INSERT INTO [dbo].[Tb_HSPR_RoomHousekeeper]([RoomHousekeeperID],[RoomID],[UserCode],[Tel])" +
                                                            "values(newid(),'" + SqlSafe(strIID[j].ToString()) + "','" + SqlSafe(Row["UserCode"].ToString()) + "','" + SqlSafe(Row["MobileTel"].ToString()) + "')";
                                    DbHelperSQL.ExecuteSql(strISQL);  

                                }
                            }
                        }

                        return "true|设置成功!";
                    }
                }
                return "false|设置失败,请先选择房屋!";

            }
            catch
            {
                return "false|设置失败!";
            }
        }

        //删除设置管家
        private string DelRoom(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];


                // The housekeeper rows are deleted first, then the rooms' UserCode is cleared; the
                // result reports only the count from the room update.
                if (Data.Columns.Contains("RoomIDs") && !string.IsNullOrEmpty(Row["RoomIDs"].ToString()))
                {
                    string sql = "UPDATE TB_HSPR_Room SET UserCode=''" +
                        " WHERE CHARINDEX(','+CONVERT(VARCHAR(50),RoomID)+',',','+'" + SqlSafe(Row["RoomIDs"].ToString().Replace(" ", "")) + "'+',')>0";

                    // Uses the same comma-wrapped CHARINDEX match as the update, so both
                    // statements act on the same room IDs.
                    DbHelperSQL.ExecuteSql("DELETE Tb_HSPR_RoomHousekeeper WHERE CHARINDEX(','+CONVERT(VARCHAR(50),RoomID)+',',','+'" + SqlSafe(Row["RoomIDs"].ToString().Replace(" ", "")) + "'+',')>0");

                    int getIntResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    if (getIntResult == 0)
                    {
                        return "false|删除失败!";
                    }
                    else
                    {

                        return "true|删除成功!";
                    }
                }
                return "false|删除失败,请先选择房屋!";
            }
            catch
            {
                return "false|删除失败!";
            }
        }
        #endregion
        #region 评价设置

        /// <summary>
        /// 获取管家评价设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetKeeperEvaluationSet(DataRow Row)
        {
            // Returns every row of the settings table as JSON; the row argument is not read.
            var getSql = "SELECT * FROM dbo.Tb_HSPR_KeeperEvaluationSet";
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(getSql).Tables[0];
            string jsonmsg = JSONHelper.FromDataTable(dt);
            return jsonmsg;
        }
        /// <summary>
        /// 保存管家评价设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveKeeperEvaluationSet(DataRow Row)
        {
            var strSql = "";
            string EvaluationPeriod = "";//评价有效期天数
            // When no EvaluationPeriod column is sent, the empty string is stored as the period.
            if (Row.Table.Columns.Contains("EvaluationPeriod"))
            {
                EvaluationPeriod = Row["EvaluationPeriod"].ToString();
            }
            //先查询管家评价设置表是否有数据
            var checkSql = "SELECT COUNT(1) FROM dbo.Tb_HSPR_KeeperEvaluationSet";
            // The count comes back as text; only exactly "1" selects the update path.
            var getInt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(checkSql).Tables[0].Rows[0][0].ToString();
            // With one settings row the period is updated in place; with zero rows (or any other
            // count) a new row with a fresh id is inserted.
            if (getInt == "1")
            {
                // The UPDATE has no WHERE clause, so it rewrites the period on every row of the
                // table.
                strSql = "UPDATE dbo.Tb_HSPR_KeeperEvaluationSet SET EvaluationPeriod='" + SqlSafe(EvaluationPeriod) + "' ";
            }
            else
            {
                strSql = "INSERT INTO dbo.Tb_HSPR_KeeperEvaluationSet(Id,EvaluationPeriod)VALUES(NEWID(),'" + SqlSafe(EvaluationPeriod) + "')";
            }
            // Returns bare "true" or "false", not the "flag|message" form used by the other
            // writes.
            int getIntResult = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
            if (getIntResult > 0)
                return "true";
            else
                return "false";
        }
        #endregion
        #endregion

        //转义SQL字符串中的单引号
        private static string SqlSafe(string value)
        {
            // Null becomes the empty string; otherwise each single quote is doubled, so O'Neil
            // becomes O''Neil and stays inside the SQL string literal it is placed in.
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }
    }
    #endregion
}
