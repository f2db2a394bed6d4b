/*
 * Handles the renovation, room-rental and lease screens of this partial class. Each private
 * handler takes a DataTable and reads the request fields from its first row, then either builds a
 * filter for a paged list or performs a delete, insert or update. List handlers read optional
 * columns and append " and ..." conditions. Community-wide lists begin with the login community
 * id, while detail lists filter by RenoID, contract or file id. They then call BaseGetData.GetList
 * with the page and rows values from the same row and serialise the result for an EasyUI grid.
 * Write handlers mostly call VelneRo procedures and report "true|..." or "false|...", or fill
 * _resultMsgTemplate.
 */
using BusinessRule;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Dapper;


namespace Libraries
{
    /// <summary>
    /// 租赁管理
    /// </summary>
    public partial class RoomRental : PubInfo
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal, for example
            // O'Neil becomes O''Neil; null is passed back unchanged rather than turned into an
            // empty string.
            return value == null ? value : value.Replace("'", "''");
        }

        #region 装修办理
        #region 装修办理搜索
        /// <summary>
        /// 获取装修办理搜索list
        /// </summary>
        /// <returns></returns>
        private string GetZXBLSearchList(DataTable Data)
        {
            // Only the first row carries the request. An empty table throws here, before any
            // filter is built.
            DataRow row = Data.Rows[0];
            // Each search field defaults to an empty string when its column is absent, and an
            // empty field adds no condition, so a request with none of these columns lists every
            // pass row of the community.
            string CustName3 = "", PassSign = "", RoomSign3 = "", PassMan = "";
            if (Data.Columns.Contains("CustName3"))  CustName3 = row["CustName3"].ToString();
            if (Data.Columns.Contains("PassSign")) PassSign = row["PassSign"].ToString();
            if (Data.Columns.Contains("RoomSign3")) RoomSign3 = row["RoomSign3"].ToString();
            if (Data.Columns.Contains("PassMan")) PassMan = row["PassMan"].ToString();
            // The filter is a chain of " and ..." fragments that GetList receives as its where
            // text. Bp.LoginCommID is concatenated as it stands, without quotes or escaping.
            string Excelsql = " And CommID = " + Bp.LoginCommID + " ";
            if (CustName3 != "")
            {
                // Customer name, pass sign, room sign and pass man are exact-match comparisons,
                // not LIKE searches.
                Excelsql = Excelsql + " and CustName = '" + SqlEscape(CustName3) + "' ";
            }
            if (PassSign != "")
            {
                Excelsql = Excelsql + " and PassSign = '" + SqlEscape(PassSign) + "'";
            }
            if (RoomSign3 != "")
            {
                Excelsql = Excelsql + " and RoomSign = '" + SqlEscape(RoomSign3) + "'";
            }
            if (PassMan != "")
            {
                Excelsql = Excelsql + " and PassMan = '" + SqlEscape(PassMan) + "'";
            }
            //开始时间
            string AcceptDateStart3 = "";
            if (Data.Columns.Contains("AcceptDateStart3")) AcceptDateStart3 = row["AcceptDateStart3"].ToString();
            //结束时间
            string AcceptDateEnd3 = "";
            if (Data.Columns.Contains("AcceptDateEnd3")) AcceptDateEnd3 = row["AcceptDateEnd3"].ToString();
            //起止时间
            if (AcceptDateStart3 != "")
            {
                // Appending a time makes the range cover whole days: a start day D becomes "D
                // 0:00:00" and an end day E becomes "E 23:59:59", so passes on both boundary days
                // are included.
                AcceptDateStart3 += " 0:00:00";
                Excelsql = Excelsql + " and PassDate >= '" + SqlEscape(AcceptDateStart3) + "' ";
            }
            if (AcceptDateEnd3 != "")
            {
                AcceptDateEnd3 += " 23:59:59";
                Excelsql = Excelsql + " and PassDate <= '" + SqlEscape(AcceptDateEnd3) + "' ";
            }
            int pageCount, recordCount;
            string TableName = "view_HSPR_Pass_Filter";
            // Paging reads the "Page" and "rows" columns with no Contains check, so a request
            // without them throws. RenoID is passed both as the sort field and as the key field.
            DataSet dsResult = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Excelsql.ToString(), Convert.ToInt32(row["Page"]), Convert.ToInt32(row["rows"].ToString()), "RenoID", 0, TableName, "RenoID");
            return JSONHelper.ToEasyUiGrid(dsResult);
        }

        #endregion 装修办理搜索
        #region 未装修办理搜索
        /// <summary>
        /// 获取未装修办理搜索list
        /// </summary>
        /// <returns></returns>
        private string GetWzxSearchList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string BuildSNum = "", RegionSNum = "", RoomSign2 = "", RoomState = "";
            if (Data.Columns.Contains("BuildSNum"))  BuildSNum = row["BuildSNum"].ToString();
            if (Data.Columns.Contains("RegionSNum")) RegionSNum = row["RegionSNum"].ToString();
            if (Data.Columns.Contains("RoomSign2")) RoomSign2 = row["RoomSign2"].ToString();
            if (Data.Columns.Contains("RoomState")) RoomState = row["RoomState"].ToString();

            // Starts from non-deleted rooms of the login community and leaves out rooms whose
            // IsSplitUnite is 1 or 3.
            string Excelsql = " and CommID = " + Bp.LoginCommID + " and Isdelete = 0  and IsSplitUnite <> 1 and IsSplitUnite <> 3";
            if (RegionSNum != "")//小区
            {
                Excelsql = Excelsql + " and RegionSNum = '" + SqlEscape(RegionSNum) + "'";
            }
            if (BuildSNum != "")//楼栋
            {
                Excelsql = Excelsql + " and BuildSNum = '" + SqlEscape(BuildSNum) + "'";
            }
            if (RoomSign2 != "")//房号
            {
                // Room sign is a substring match: the value goes through AppGlobal.ToWildcard
                // instead of SqlEscape and is wrapped in % on both sides.
                Excelsql = Excelsql + " and RoomSign like '%" + AppGlobal.ToWildcard(RoomSign2) + "%' ";
            }
            if (RoomState != "")//房间状态
            {
                Excelsql = Excelsql + " and RoomState = '" + SqlEscape(RoomState) + "'";
            }
            int pageCount, recordCount;
            string TableName = "view_HSPR_Room_NoRenoFilter";
            // This handler reads the page number from a lower-case "page" column, as the later
            // list handlers do.
            DataSet dsResult = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Excelsql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "RoomID", 0, TableName, "RoomID");
            return JSONHelper.ToEasyUiGrid(dsResult);
        }
        #endregion 未装修办理搜索
        #region 装修作业拆除详细删除
        /// <summary>
        /// 装修作业拆除详细删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DismantlingDelete(DataTable Data)
        {
            try
            {
                DataRow row = Data.Rows[0];
                // Defaults to "0" when the column is missing, so the delete procedure is still
                // called, with the converted value of "0".
                string DismantlingID = "0";
                if (Data.Columns.Contains("DismantlingID"))
                {
                    DismantlingID = row["DismantlingID"].ToString();
                }
                // Any exception from the conversion or the procedure is caught below and reported
                // only as "false|删除失败", without details.
                new VelneRo(Bp.LoginSQLConnStr).HSPR_Dismantling_Delete(AppGlobal.StrToLong(DismantlingID));
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
        }
        #endregion
        #endregion 装修办理
        #region 装修登记
        #region 装修详情
        /// <summary>
        /// 获取装修作业申请审批
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetSpqkList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int pageCount, recordCount;
            string RenoID = "";
            // A missing RenoID column leaves an empty string, which is still converted and used as
            // the filter value.
            if (Data.Columns.Contains("RenoID")) RenoID = row["RenoID"].ToString();
            // The id goes through AppGlobal.StrToLong and is written unquoted, so only a numeric
            // value reaches the SQL text.
            string Excelsql = " and RenoID = " + AppGlobal.StrToLong(RenoID).ToString();
            string TableName = "view_Tb_HSPR_RenoCustAudit_Filter";
            DataSet dsResult = BaseGetData.GetList(
                Bp.LoginSQLConnStr,
                out pageCount, out recordCount,
                Excelsql.ToString(),
                Convert.ToInt32(row["page"]),
                Convert.ToInt32(row["rows"].ToString()),
                "IID", 0, TableName, "IID");
            // Audit rows are sorted and keyed by IID.
            return JSONHelper.ToEasyUiGrid(dsResult);
        }
        #endregion

        #region 收费情况
        private string GelSfqkList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int pageCount, recordCount;
            string RenoID = "";
            if (Data.Columns.Contains("RenoID")) RenoID = row["RenoID"].ToString();

            // Keeps only fees where both IsCharge and IsPrec are 0. isnull maps a NULL flag to 0,
            // so rows with NULL flags are listed too.
            string Excelsql = " and RenoID = " + AppGlobal.StrToLong(RenoID).ToString() + " and isnull(IsCharge,0) = 0 and isnull(IsPrec,0) = 0";
            string TableName = "View_HSPR_RenoFees_Filter";

            DataSet dsResult = BaseGetData.GetList(
                Bp.LoginSQLConnStr,
                out pageCount, out recordCount,
                Excelsql.ToString(),
                Convert.ToInt32(row["page"]),
                Convert.ToInt32(row["rows"].ToString()),
                "RenoFeesID", 0, TableName, "RenoFeesID");

            return JSONHelper.ToEasyUiGrid(dsResult);
        }
        #endregion

        #region 办证情况
        private string GelBzqkList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int pageCount, recordCount;
            string RenoID = "";
            if (Data.Columns.Contains("RenoID")) RenoID = row["RenoID"].ToString();

            string Excelsql = " and RenoID = " + AppGlobal.StrToLong(RenoID).ToString();
            // Uses the same pass view as the renovation pass search, but filtered by renovation id
            // only, with no community or date condition.
            string TableName = "view_HSPR_Pass_Filter";

            DataSet dsResult = BaseGetData.GetList(
                 Bp.LoginSQLConnStr,
                 out pageCount, out recordCount,
                 Excelsql.ToString(),
                 Convert.ToInt32(row["page"]),
                 Convert.ToInt32(row["rows"].ToString()),
                 "PassID", 0, TableName, "PassID");

            return JSONHelper.ToEasyUiGrid(dsResult);
        }

        /// <summary>
        /// Returns plain "true" or "false" rather than the "flag|message" form of the other delete
        /// handlers.
        /// </summary>
        private string DelBzqkList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string restlut = "false";
            // Both PassID and CommID must be columns of the request. However, the CommID value in
            // the delete comes from Bp.LoginCommID, not from the row.
            if (Data.Columns.Contains("PassID") && Data.Columns.Contains("CommID"))
            {
                IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                string sql = " delete tb_HSPR_Pass where PassID = @PassID and CommID=@CommID";
                // Dapper binds PassID and CommID as parameters. PassID is sent as the row's text
                // value.
                conn.Execute(sql, new { PassID = row["PassID"].ToString(), CommID = Bp.LoginCommID });
                // Set to "true" once Execute returns, whether or not any row matched; an exception
                // from Execute is not caught here.
                restlut = "true";

            }
            return restlut;
        }

        #endregion

        #region 违章情况
        private string GetWzqkList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int pageCount, recordCount;
            string RenoID = "";
            if (Data.Columns.Contains("RenoID")) RenoID = row["RenoID"].ToString();

            // Violation records for one renovation, sorted and keyed by IID like the audit and
            // acceptance lists.
            string Excelsql = " and RenoID = " + AppGlobal.StrToLong(RenoID).ToString();
            string TableName = "view_HSPR_RenoCustRule_filter";

            DataSet dsResult = BaseGetData.GetList(
                   Bp.LoginSQLConnStr,
                   out pageCount, out recordCount,
                   Excelsql.ToString(),
                   Convert.ToInt32(row["page"]),
                   Convert.ToInt32(row["rows"].ToString()),
                   "IID", 0, TableName, "IID");

            return JSONHelper.ToEasyUiGrid(dsResult);
        }

        #endregion

        #region 验收情况
        private string GetYsqkList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int pageCount, recordCount;
            string RenoID = "";
            if (Data.Columns.Contains("RenoID")) RenoID = row["RenoID"].ToString();

            // Acceptance records for one renovation, read from View_HSPR_RenoCustAccept_Filter.
            string Excelsql = " and RenoID = " + AppGlobal.StrToLong(RenoID).ToString();
            string TableName = "View_HSPR_RenoCustAccept_Filter";

            DataSet dsResult = BaseGetData.GetList(
                   Bp.LoginSQLConnStr,
                   out pageCount, out recordCount,
                   Excelsql.ToString(),
                   Convert.ToInt32(row["page"]),
                   Convert.ToInt32(row["rows"].ToString()),
                   "IID", 0, TableName, "IID");

            return JSONHelper.ToEasyUiGrid(dsResult);
        }
        #endregion

        #region 装修文件

        /// <summary>
        /// Saves one renovation file record built from the request row and reports the outcome
        /// through _resultMsgTemplate with a flag, a message and an empty third value.
        /// </summary>
        private string EditRenoCustFile(DataRow row)
        {

            string msg = "";

            ELBELIA.HSPR.Tb_HSPR_RenoCust_File model = new ELBELIA.HSPR.Tb_HSPR_RenoCust_File();
            // AppGlobal.FillModel copies the row's values into the model first. The ID is then
            // overwritten with a new GUID, so any ID sent by the client is ignored.
            AppGlobal.FillModel(row, model);
            model.ID = Guid.NewGuid().ToString();


            // Counts the files of this renovation that already have the contract-photo type.
            // RenoID is quoted as text.
            string sql = "SELECT count(1) FROM Tb_HSPR_RenoCust_File WHERE RenoID = '" + SqlEscape(model.RenoID) + "' AND FileType='" + TypeRule.RenoFileType.RenoConstractPic + "'";
            //如果是装修合同照片，数量最多10个
            if (model.FileType == TypeRule.RenoFileType.RenoConstractPic && int.Parse(new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).GetSingle(sql).ToString()) == 10)
            {
                msg = "最多上传10个类型为[" + TypeRule.RenoFileType.RenoConstractPic + "]的文件!";
            }

            // Stays 0 when the limit message is set, so a blocked upload reports "false" together
            // with that message.
            int Result = 0;
            if (string.IsNullOrWhiteSpace(msg))
            {
                string sqlfilecount = "SELECT COUNT(1) FROM Tb_HSPR_RenoCust_File WHERE RenoID = '" + SqlEscape(model.RenoID) + "'";
                // FileCode is one more than the number of files of this renovation of any type:
                // with 3 existing files the new record gets FileCode "4".
                int fileCount = int.Parse(new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).GetSingle(sqlfilecount).ToString());
                model.FileCode = (fileCount + 1).ToString();

                string sqlname = "Proc_Tb_HSPR_RenoCust_File_Insert";
                // The insert procedure's parameters are generated from the model's properties; its
                // output fills Result, and a value above 0 counts as success.
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).RunProcedure(sqlname, Help.GetParameter<ELBELIA.HSPR.Tb_HSPR_RenoCust_File>(model), out Result);
            }

            // When no limit message is set, the text is "保存成功!" even if Result is 0. In that case
            // only the flag shows the failure.
            return string.Format(_resultMsgTemplate, Result > 0 ? "true" : "false", msg == "" ? "保存成功!" : msg, "");
        }

        private string DelRenoCustFile(DataRow row)
        {
            // Deletes by the file's ID alone, quoted as text. The request row must contain an ID
            // column or this line throws.
            string delSql = "DELETE  [Tb_HSPR_RenoCust_File] WHERE  ID='" + SqlEscape(row["ID"].ToString()) + "'";
            int index = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).ExecuteSql(delSql);
            string msg = "";
            // The count returned by ExecuteSql decides both the flag and the message: above 0
            // gives "删除成功!", otherwise "删除失败!".
            return string.Format(_resultMsgTemplate, index > 0 ? "true" : "false", msg == "" ? (index > 0 ? "删除成功!" : "删除失败!") : msg, "");
        }

        //装修文件列表
        private string GetListZxfj(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            // The renovation id is quoted as text here, while the other renovation sub-lists
            // convert it to a number.
            string strWhere = string.Format(" AND RenoID = '{0}'  ", SqlEscape(row["RenoID"].ToString()));
            // The same filter is also stored in Bp.LoginExcelSQL, shared page state that other
            // code may read.
            Bp.LoginExcelSQL = strWhere.ToString();
            int pageCount = 0, recordCount = 0;

            // Queries the file table directly, sorted by FileCode with 1 as the sort argument
            // where the other lists pass 0. The connection string comes from a new BasePage
            // instead of Bp, and the extra "*" argument is passed as well.
            DataSet dsResult = BaseGetData.GetList(
                new BasePage().LoginSQLConnStr,
                out pageCount, out recordCount,
                strWhere,
                Convert.ToInt32(row["page"]),
                Convert.ToInt32(row["rows"].ToString()),
                "FileCode", 1, "Tb_HSPR_RenoCust_File", "ID", "*");
            return JSONHelper.ToEasyUiGrid(dsResult);

        }
        #endregion
        #region 删除验收情况
        private string DelYsqkList(DataTable Data)
        {
            try
            {
                DataRow row = Data.Rows[0];
                // Defaults to 0 when the column is missing. A non-numeric IID makes
                // Convert.ToInt32 throw, and the catch below turns that into a failure message.
                int IID = 0;
                if (Data.Columns.Contains("IID"))
                {
                    IID = Convert.ToInt32(row["IID"]);
                }
                new VelneRo(Bp.LoginSQLConnStr).HSPR_RenoCustAccept_Base_Delete(IID);
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }

        }
        #endregion
        #region 装修作业申请审批删除
        /// <summary>
        /// 装修作业申请审批删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DelshqkList(DataTable Data)
        {
            try
            {
                DataRow row = Data.Rows[0];
                // Same shape as the acceptance delete, but it calls the audit delete procedure.
                int IID = 0;
                if (Data.Columns.Contains("IID"))
                {
                    IID = Convert.ToInt32(row["IID"]);
                }
                new VelneRo(Bp.LoginSQLConnStr).HSPR_RenoCustAudit_Base_Delete(IID);
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }

        }

        #endregion
        #region 装修作业删除
        /// <summary>
        /// 装修作业删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RenoCustDelete(DataTable Data)
        {
            try
            {
                DataRow row = Data.Rows[0];
                string RoomID = "";
                if (Data.Columns.Contains("RoomID"))
                {
                    // The id read from the request is named RoomID and is used for both calls
                    // below.
                    RoomID = row["RoomID"].ToString();
                }
                // The two procedures run in order inside one try. If the second one throws, the
                // first delete has already run and the caller still gets "false|删除失败".
                new VelneRo(Bp.LoginSQLConnStr).HSPR_RenoCust_Base_Delete(AppGlobal.StrToLong(RoomID));

                // Passes the login community id, the converted RoomID and the constant 4 to
                // HSPR_CommunityBosom_DeleteMostly.
                new VelneRo(Bp.LoginSQLConnStr).HSPR_CommunityBosom_DeleteMostly(
                     AppGlobal.StrToInt(Bp.LoginCommID),
                     AppGlobal.StrToLong(RoomID),
                     4
                     );
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }

        }
        #endregion
        #endregion
        #region 房间租赁设置
        /// <summary>
        /// 房源信息列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RoomRentalSettingList(DataTable Data)
        {
            // Every filter column is optional and becomes an empty string when absent, so the base
            // conditions alone list every active room of the community.
            DataRow row = Data.Rows[0];
            //楼宇类型
            string BuildType = "";
            if (Data.Columns.Contains("BuildType")) BuildType = row["BuildType"].ToString();

            //小区
            string RegionSNum = "";
            if (Data.Columns.Contains("RegionSNum")) RegionSNum = row["RegionSNum"].ToString();

            //产权类型
            string PropertyRights = "";
            if (Data.Columns.Contains("PropertyRights")) PropertyRights = row["PropertyRights"].ToString();

            //物业用途
            string PropertyUses = "";
            if (Data.Columns.Contains("PropertyUses")) PropertyUses = row["PropertyUses"].ToString();

            //使用状况
            string UsesState = "";
            if (Data.Columns.Contains("UsesState")) UsesState = row["UsesState"].ToString();

            //房间状态
            string RoomState = "";
            if (Data.Columns.Contains("RoomState")) RoomState = row["RoomState"].ToString();

            //楼栋
            string BuildSNum = "";
            if (Data.Columns.Contains("BuildSNum")) BuildSNum = row["BuildSNum"].ToString();

            //房号
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign")) RoomSign = row["RoomSign"].ToString();

            //套内面积起始
            string PropertyStartArea = "";
            if (Data.Columns.Contains("PropertyStartArea")) PropertyStartArea = row["PropertyStartArea"].ToString();

            //套内面积结束
            string PropertyEndArea = "";
            if (Data.Columns.Contains("PropertyEndArea")) PropertyEndArea = row["PropertyEndArea"].ToString();

            //建筑面积起始
            string BuildStartArea = "";
            if (Data.Columns.Contains("BuildStartArea")) BuildStartArea = row["BuildStartArea"].ToString();

            //建筑面积结束
            string BuildEndArea = "";
            if (Data.Columns.Contains("BuildEndArea")) BuildEndArea = row["BuildEndArea"].ToString();

            //进户面积起始
            string InteriorStartArea = "";
            if (Data.Columns.Contains("InteriorStartArea")) InteriorStartArea = row["InteriorStartArea"].ToString();


            //进户面积结束
            string InteriorEndArea = "";
            if (Data.Columns.Contains("InteriorEndArea")) InteriorEndArea = row["InteriorEndArea"].ToString();

            //公摊面积起始
            string CommonStartArea = "";
            if (Data.Columns.Contains("CommonStartArea")) CommonStartArea = row["CommonStartArea"].ToString();

            //公摊面积结束
            string CommonEndArea = "";
            if (Data.Columns.Contains("CommonEndArea")) CommonEndArea = row["CommonEndArea"].ToString();

            //当前状态
            string RoomCurrentStatusName = "";
            if (Data.Columns.Contains("RoomCurrentStatusName")) RoomCurrentStatusName = row["RoomCurrentStatusName"].ToString();
            //是否出租(面板查询功能)
            string SIsRental = "";
            if (Data.Columns.Contains("SIsRental")) SIsRental = row["SIsRental"].ToString();
            //户型
            string hsPlanFormat = "";
            if (Data.Columns.Contains("hsPlanFormat")) hsPlanFormat = row["hsPlanFormat"].ToString();
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // Base conditions match the not-yet-renovated room search: the login community, not
            // deleted, and IsSplitUnite not 1 or 3.
            string Excelsql = " and CommID = " + CommID.ToString() + " and IsDelete = 0  and IsSplitUnite <> 1 and IsSplitUnite <> 3";


            if (BuildType != "" && BuildType != null)
            {
                Excelsql = Excelsql + " and BuildType = '" + SqlEscape(BuildType) + "'";
            }
            if (RegionSNum != "" && RegionSNum != null)
            {
                Excelsql = Excelsql + " and RegionSNum = '" + SqlEscape(RegionSNum) + "'";
            }
            if (PropertyRights != "" && PropertyRights != null)
            {
                Excelsql = Excelsql + " and PropertyRights = '" + SqlEscape(PropertyRights) + "'";
            }
            if (PropertyUses != "" && PropertyUses != null)
            {
                Excelsql = Excelsql + " and PropertyUses = '" + SqlEscape(PropertyUses) + "'";
            }
            if (UsesState != "" && UsesState != null)
            {
                Excelsql = Excelsql + " and UsesState = '" + SqlEscape(UsesState) + "'";
            }
            if (RoomState != "" && RoomState != null)
            {
                Excelsql = Excelsql + " and RoomState = '" + SqlEscape(RoomState) + "'";
            }
            if (BuildSNum != "" && BuildSNum != null)
            {
                Excelsql = Excelsql + " and BuildSNum = '" + SqlEscape(BuildSNum) + "'";
            }
            if (RoomSign != "" && RoomSign != null)//房号
            {
                Excelsql = Excelsql + " and RoomSign like '%" + AppGlobal.ToWildcard(RoomSign) + "%' ";
            }
            if (PropertyStartArea != "" && PropertyStartArea != null) //套内面积起始
            {
                // Area bounds go through AppGlobal.StrToDec and are written as unquoted numbers.
                // Each start and end is applied on its own, so a single bound gives an open range,
                // for example only PropertyArea >= 50.
                Excelsql = Excelsql + " and PropertyArea >= " + AppGlobal.StrToDec(PropertyStartArea).ToString() + " ";
            }
            if (PropertyEndArea != "" && PropertyEndArea != null) //套内面积结束
            {
                Excelsql = Excelsql + " and  PropertyArea <= " + AppGlobal.StrToDec(PropertyEndArea).ToString() + " ";
            }
            if (BuildStartArea != "" && BuildStartArea != null) //建筑面积起始
            {
                Excelsql = Excelsql + " and BuildArea >= " + AppGlobal.StrToDec(BuildStartArea).ToString() + " ";
            }
            if (BuildEndArea != "" && BuildEndArea != null) //建筑面积结束
            {
                Excelsql = Excelsql + " and BuildArea <= " + AppGlobal.StrToDec(BuildEndArea).ToString() + " ";
            }
            if (InteriorStartArea != "" && InteriorStartArea != null) //进户面积起始
            {
                Excelsql = Excelsql + " and InteriorArea >= " + AppGlobal.StrToDec(InteriorStartArea).ToString() + " ";
            }
            if (InteriorEndArea != "" && InteriorEndArea != null) //进户面积结束
            {
                Excelsql = Excelsql + " and InteriorArea <= " + AppGlobal.StrToDec(InteriorEndArea).ToString() + " ";
            }
            if (CommonStartArea != "" && CommonStartArea != null) //公摊面积起始
            {
                Excelsql = Excelsql + " and CommonArea >= " + AppGlobal.StrToDec(CommonStartArea).ToString() + " ";
            }
            if (CommonEndArea != "" && CommonEndArea != null) //公摊面积结束
            {
                Excelsql = Excelsql + " and CommonArea <= " + AppGlobal.StrToDec(CommonEndArea).ToString() + " ";
            }
            if (RoomCurrentStatusName != "" && RoomCurrentStatusName != null) //当前状态
            {
                Excelsql = Excelsql + " and RoomCurrentStatusName = '" + SqlEscape(RoomCurrentStatusName) + "' ";
            }
            if (SIsRental != "" && SIsRental != null) //是否出租(面板查询功能)
            {
                // The rental flag is compared as a quoted string against IsRental, not converted
                // to a number.
                Excelsql = Excelsql + " and IsRental= '" + SqlEscape(SIsRental) + "' ";
            }
            if (hsPlanFormat != "" && hsPlanFormat != null) //户型
            {
                Excelsql = Excelsql + " and PlanFormat= '" + SqlEscape(hsPlanFormat) + "' ";
            }
            int pageCount, recordCount;
            string TableName = "view_HSPR_RoomRentalSetting_Filter";
            // Rooms are sorted and keyed by RoomID.
            DataSet dsResult = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Excelsql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "RoomID", 0, TableName, "RoomID");
            return JSONHelper.ToEasyUiGrid(dsResult);
        }
        /// <summary>
        /// 房源设置功能（批量）
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string RoomRentalSettingIns(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // AllData holds a JSON array of the selected rooms. It is read before the column
            // checks and outside the try, so a request without AllData throws to the caller.
            DataTable dt = JSONHelper.JsonToDataTable(row["AllData"].ToString());
            string IsRental = "";
            // The rental flag, price, plan format and memo are read once and applied to every
            // selected room. Note that the plan format is read from the "hPlanFormat" column.
            if (Data.Columns.Contains("IsRental")) IsRental = row["IsRental"].ToString();
            string StandardPrice = "";
            if (Data.Columns.Contains("StandardPrice")) StandardPrice = row["StandardPrice"].ToString();
            string PlanFormat = "";
            if (Data.Columns.Contains("hPlanFormat")) PlanFormat = row["hPlanFormat"].ToString();
            string Memo = "";
            if (Data.Columns.Contains("Memo")) Memo = row["Memo"].ToString();
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Inserts one setting per room. If a later room fails, the earlier inserts
                    // stay, and the method returns "false|设置失败".
                    foreach (DataRow dr in dt.Rows)
                    {


                        TbHSPRRoomRentalSetting model = new TbHSPRRoomRentalSetting();
                        // RoomRentalID 0 and the ref call let HSPR_RoomRentalSetting_Insert return
                        // values into the model.
                        model.RoomRentalID = 0;
                        model.RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                        model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        model.IsRental = AppGlobal.StrToInt(IsRental);
                        // The price is converted to a decimal and back to text, so every room
                        // stores the same normalised form of the input.
                        model.StandardPrice = AppGlobal.StrToDec(StandardPrice.ToString()).ToString();
                        model.PlanFormat = PlanFormat;
                        model.Memo = Memo.ToString();
                        model.RentalUserCode = Bp.LoginUserCode;
                        // Each row is stamped with the server's local time in the format the
                        // procedure receives.
                        model.RentalDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomRentalSetting_Insert(ref model);
                    }
                    return "true|设置成功";
                }
                catch
                {
                    return "false|设置失败";
                }
            }
            else
            {
                // Reached when AllData is an empty array; nothing is written.
                return "false|没有可设置的房号";
            }
        }
        #endregion
        #region 租赁单file
        #region 租赁单list
        /// <summary>
        /// 租赁单列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LeaseContractNewFilterList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            //IsEnd
            string IsEnd = "";
            if (Data.Columns.Contains("IsEnd")) IsEnd = row["IsEnd"].ToString();

            //编码
            string ContSign = "";
            if (Data.Columns.Contains("ContSign")) ContSign = row["ContSign"].ToString();

            //客户名称
            string CustName = "";
            if (Data.Columns.Contains("CustName")) CustName = row["CustName"].ToString();

            //固定电话
            string FixedTel = "";
            if (Data.Columns.Contains("FixedTel")) FixedTel = row["FixedTel"].ToString();

            //移动电话
            string MobilePhone = "";
            if (Data.Columns.Contains("MobilePhone")) MobilePhone = row["MobilePhone"].ToString();

            //证件号码
            string PaperCode = "";
            if (Data.Columns.Contains("PaperCode")) PaperCode = row["PaperCode"].ToString();

            //房号
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign")) RoomSign = row["RoomSign"].ToString();

            string IsLeaseContract = "";
            if (Data.Columns.Contains("IsLeaseContract")) IsLeaseContract = row["IsLeaseContract"].ToString();

            //报批状态
            string IsAuditing = "";
            if (Data.Columns.Contains("IsAuditing")) IsAuditing = row["IsAuditing"].ToString();

            //合同状态
            string SignStatus = "";
            if (Data.Columns.Contains("SignStatus")) SignStatus = row["SignStatus"].ToString();

            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);

            string Excelsql = "  and CommID = " + CommID.ToString() + " ";
            // Any non-empty IsEnd value switches the list to ended or deleted contracts. Without
            // it, only contracts with IsDelete = 0 are shown.
            if (IsEnd != "")
            {
                //显示退租和未生效
                Excelsql += "  and( IsEnd = 1 or isdelete = 1) ";

            }
            else
            {
                //不显示已删除,未生效的租赁合同
                Excelsql += " and IsDelete = 0 ";
            }
            // Text fields are trimmed. Contract sign, customer name and room signs use
            // AppGlobal.ToWildcard, while the phone and paper-code searches use SqlEscape inside
            // the same %...% pattern.
            if (ContSign.ToString().Trim() != "")
            {
                Excelsql = Excelsql + " And ContSign like '%" + AppGlobal.ToWildcard(ContSign.ToString().Trim()) + "%'";
            }
            if (CustName.ToString().Trim() != "")
            {
                Excelsql = Excelsql + " And CustName like '%" + AppGlobal.ToWildcard(CustName.ToString().Trim()) + "%'";
            }
            if (FixedTel.ToString().Trim() != "")
            {
                Excelsql = Excelsql + " And FixedTel like '%" + SqlEscape(FixedTel.ToString().Trim()) + "%'";
            }
            if (MobilePhone.ToString().Trim() != "")
            {
                Excelsql = Excelsql + " And MobilePhone like '%" + SqlEscape(MobilePhone.ToString().Trim()) + "%'";
            }
            if (PaperCode.ToString().Trim() != "")
            {
                Excelsql = Excelsql + " And PaperCode like '%" + SqlEscape(PaperCode.ToString().Trim()) + "%'";
            }
            if (RoomSign.ToString().Trim() != "")
            {
                // Matches against RoomSigns, the contract's combined room-sign field, so a
                // contract covering several rooms is found by any one of them.
                Excelsql = Excelsql + " And RoomSigns like '%" + AppGlobal.ToWildcard(RoomSign.ToString().Trim()) + "%'";
            }
            if (IsLeaseContract != "")
            {
                Excelsql = Excelsql + " And IsLeaseContract = " + AppGlobal.StrToInt(IsLeaseContract).ToString() + " ";
            }
            if (IsAuditing != "")
            {
                // isnull makes a NULL auditing state compare as 0, so filtering on 0 also returns
                // contracts that never had a state set.
                Excelsql = Excelsql + " And isnull(IsAuditing,0) = " + AppGlobal.StrToInt(IsAuditing).ToString() + " ";
            }
            if (SignStatus != "")
            {
                Excelsql = Excelsql + " And SignStatus = '" + SqlEscape(SignStatus.ToString()) + "' ";
            }


            //获取小区对应的连接字符串

            string subcommid = Bp.LoginCommID;
            string connstr = Bp.ContionString_Burst_Charge_Main;//默认连接字符串
            // After this step subcommid is never "0". It is either the replacement id or a non-"0"
            // login id, so the lookup below always runs and the default connection string is
            // overwritten.
            if (Bp.LoginCommID == "0")
            {
                subcommid = "601413";//防止没有逻辑关系 本子公司也可以使用总公司
            }
            // The CommID condition in the filter still uses the login id, even when a replacement
            // id chose the connection.
            if (subcommid != "0")
            {
                //有小区id，获取小区的连接字符串
                connstr = 核心.Burst.GetCommBurstConnectonStr(subcommid, Bp.LoginCorpID);
            }

            int pageCount, recordCount;
            string TableName = "view_HSPR_LeaseContractNew_Filter";
            DataSet dsResult = BaseGetData.GetList(
                connstr,
               out pageCount,
                out recordCount,
               Excelsql.ToString(),
               Convert.ToInt32(row["page"]),
               Convert.ToInt32(row["rows"].ToString()),
               "RoomID", 0, TableName, "RoomID");

            return JSONHelper.ToEasyUiGrid(dsResult);
        }
        #endregion
        #region 楼宇对应的房间
        /// <summary>
        /// 楼宇对应的房间
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LeaseRoomList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            //楼栋
            string BuildSNum = "";
            if (Data.Columns.Contains("BuildSNum")) BuildSNum = row["BuildSNum"].ToString();
            //房号
            string RoomSign = "";
            if (Data.Columns.Contains("RoomSign")) RoomSign = row["RoomSign"].ToString();
            //房名
            string RoomName = "";
            if (Data.Columns.Contains("RoomName")) RoomName = row["RoomName"].ToString();
            //房间状态
            string RoomState = "";
            if (Data.Columns.Contains("RoomState")) RoomState = row["RoomState"].ToString();
            //单元
            string UnitSNum = "";
            if (Data.Columns.Contains("UnitSNum")) UnitSNum = row["UnitSNum"].ToString();
            //楼层
            string FloorSNum = "";
            if (Data.Columns.Contains("FloorSNum")) FloorSNum = row["FloorSNum"].ToString();
            // Only active, unsplit rooms of the community whose LiveType is the owner type are
            // offered for leasing.
            string Excelsql = "  and IsDelete = 0 and CommID = " + Bp.LoginCommID + " and IsSplitUnite <> 1 and IsSplitUnite <> 3 ";
            Excelsql = Excelsql + " and LiveType = " + TypeRule.TWLiveType.Owner.ToString() + " ";
            //出租情况类型(0：自用，1：光租，2：带租金，3：带服务，4：带服务租金（全租），5：租贷服务分离)
            Excelsql += "  and (IsRental = 1 or  IsRental = 3)";
            // Building, unit and floor filters apply only when no room sign is given; a room-sign
            // search ignores the location fields.
            if (RoomSign.ToString().Trim() == "")
            {
                if (BuildSNum != "")
                {
                    Excelsql = Excelsql + " and BuildSNum = '" + SqlEscape(BuildSNum.ToString()) + "' ";
                }
                else
                {
                    // When BuildSNum is empty, HBuildSNum is used as the building filter instead.
                    string HBuildSNum = "";
                    if (Data.Columns.Contains("HBuildSNum")) HBuildSNum = row["HBuildSNum"].ToString();
                    if (HBuildSNum != "" && HBuildSNum != null)
                    {
                        Excelsql = Excelsql + " and BuildSNum = '" + SqlEscape(HBuildSNum.ToString()) + "' ";
                    }
                }
                if (UnitSNum != "")
                {
                    Excelsql = Excelsql + " and UnitSNum = '" + SqlEscape(UnitSNum.ToString()) + "' ";
                }
                if (FloorSNum != "")
                {
                    Excelsql = Excelsql + " and FloorSNum = '" + SqlEscape(FloorSNum.ToString()) + "' ";
                }
            }

            if (RoomName.ToString().Trim() != "")
            {
                Excelsql = Excelsql + " And RoomName like '%" + AppGlobal.ToWildcard(RoomName.ToString().Trim()) + "%'";
            }
            if (RoomSign.ToString().Trim() != "")
            {
                Excelsql = Excelsql + " And RoomSign like '%" + AppGlobal.ToWildcard(RoomSign.ToString().Trim()) + "%'";
            }
            // RoomState is always non-null here because it comes from ToString. The state filter
            // is added only when the value converts to a number above 0, so "" or "0" list every
            // state and "2" adds RoomState = 2.
            if (RoomState != null)
            {
                int RoomState_Int = AppGlobal.StrToInt(RoomState);
                if (RoomState_Int > 0)
                {
                    if (RoomState != "")
                    {

                        Excelsql = Excelsql + " And RoomState = " + RoomState_Int.ToString() + " ";
                    }
                }
            }
            string TableName = "view_HSPR_Room_LeaseFilter";


            int pageCount, recordCount;


            DataSet dsResult = BaseGetData.GetList(
                          Bp.LoginSQLConnStr,
                           out pageCount,
                           out recordCount,
                           Excelsql.ToString(),
                          Convert.ToInt32(row["page"]),
                          Convert.ToInt32(row["rows"].ToString()),
                          "RoomID", 0, TableName, "RoomID");

            return JSONHelper.ToEasyUiGrid(dsResult);
        }
        #endregion
        #region 抄表读数(对房间进行选择，获取费用情况)
        /// <summary>
        /// 抄表读数(对房间进行选择，获取费用情况)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LeaseRoomCostStanList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs")) RoomIDs = row["RoomIDs"].ToString();
            // Each comma-separated id goes through AppGlobal.StrToLong and is joined again, so the
            // IN list holds only numbers; for example "12,30" stays "12,30".
            string SafeRoomIDs = string.Join(",", Array.ConvertAll(RoomIDs.ToString().Split(','), id => AppGlobal.StrToLong(id).ToString()));
            string Excelsql = "  and IsDelete = 0 and CommID = " + Bp.LoginCommID.ToString() + " ";
            Excelsql = Excelsql + " And RoomID in (" + SafeRoomIDs + ") ";
            int pageCount, recordCount;
            string TableName = "view_HSPR_CostStanSetting_Filter";
            // Rows are sorted by RoomID but keyed by IID, so one room can appear once for each of
            // its cost standards.
            DataSet dsResult = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Excelsql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "RoomID", 0, TableName, "IID");
            return JSONHelper.ToEasyUiGrid(dsResult);

        }
        #endregion
        #region 合同下人员
        /// <summary>
        /// 合同下人员
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LeaseCustomerLive(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int pageCount, recordCount;
            long ContID = 0;
            int IsDelLive = 0;
            string RoomSign = "";
            // The contract id and the IsDelLive flag default to 0 when their columns are missing,
            // so IsDelLive defaults to filtering rows with IsDelLive = 0.
            if (Data.Columns.Contains("ContID")) ContID = AppGlobal.StrToLong(row["ContID"].ToString());
            if (Data.Columns.Contains("IsDelLive")) IsDelLive = AppGlobal.StrToInt(row["IsDelLive"].ToString());
            if (Data.Columns.Contains("RoomSign")) RoomSign = row["RoomSign"].ToString();

            // Only resident records of the client LiveType that are linked to this lease contract
            // are listed.
            string Excelsql = " and IsDelLive = " + IsDelLive.ToString() + " and LeaseContID = " + ContID.ToString() + " and LiveType = " + TypeRule.TWLiveType.Client.ToString() + " ";
            if (RoomSign != "")//房间号过来的时候
            {
                // The room sign uses SqlEscape instead of AppGlobal.ToWildcard, unlike the other
                // room-sign searches.
                Excelsql = Excelsql + " and RoomSign like '%" + SqlEscape(RoomSign) + "%'";
            }
            string TableName = "view_HSPR_CustomerLive_Filter";
            // Sorted by the two fields "CustID,RoomID" and keyed by LiveID.
            DataSet dsResult = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Excelsql.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CustID,RoomID", 0, TableName, "LiveID");
            DataTable dt = dsResult.Tables[0];
            foreach (DataRow r in dt.Rows)
            {

                // Non-empty date values are replaced with AppGlobal.StrToDate's conversion before
                // serialising; empty ones are left unchanged.
                if (r["StartDate"].AsString() != "")
                {
                    r["StartDate"] = AppGlobal.StrToDate(r["StartDate"].ToString());
                }

                if (r["EndDate"].AsString() != "")
                {
                    r["EndDate"] = AppGlobal.StrToDate(r["EndDate"].ToString());
                }

                if (r["ReletDate"].AsString() != "")
                {
                    r["ReletDate"] = AppGlobal.StrToDate(r["ReletDate"].ToString());
                }

            }

            // The grid total is the number of rows on this page, not recordCount. The Replace
            // strips " 0:00:00" anywhere in the JSON text, so midnight values show as date only.
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt).Replace(" 0:00:00", "");
        }
        #endregion
        #region 跟新房间信息  入住日期 退房日期  续租日期
        /// <summary>
        /// 跟新房间信息  入住日期 退房日期  续租日期
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LeaseRoomUpdate(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // AllData is a JSON array with LiveID, StartDate, EndDate and ReletDate for each
            // resident row; it is read outside the try.
            DataTable dt = JSONHelper.JsonToDataTable(row["AllData"].ToString());
            if (dt.Rows.Count > 0)
            {
                try
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        long LiveID = AppGlobal.StrToLong(dr["LiveID"].ToString());
                        string StartDate = dr["StartDate"].ToString();
                        string EndDate = dr["EndDate"].ToString();
                        string ReletDate = dr["ReletDate"].ToString();
                        // Every updated row is given IsDelLive 1 and the current time as its
                        // IsDelLive date, whatever the incoming values.
                        string IsDelLive = "1";
                        string IsDelLiveDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // One procedure call per row. If a call throws, the earlier rows stay
                        // updated and "false|更新失败" is returned.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_CustomerLive_UpdateDate(LiveID, StartDate, EndDate, ReletDate, AppGlobal.StrToInt(IsDelLive), IsDelLiveDate);
                    }
                    return "true|更新成功";
                }
                catch
                {
                    return "false|更新失败";
                }
            }
            else
            {
                return "false|没有可更新的数据";
            }
        }
        /// <summary>
        /// 对人员和日期信息进行批量修改并记录日志
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LeaseRoomReletDetailInsert(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            try
            {
                string CustID = "";
                if (Data.Columns.Contains("CustID")) CustID = row["CustID"].ToString();
                string RoomIDs = "";
                if (Data.Columns.Contains("RoomIDs")) RoomIDs = row["RoomIDs"].ToString();
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                // One customer id applies to every room in the list.
                long LastCustID = AppGlobal.StrToLong(CustID.ToString());
                // The old end date, new end date and last live date are passed to the procedure as
                // empty strings.
                string ReletOldEndDate = "";
                string LastLiveDate = "";
                string ReletNewEndDate = "";
                //修改租赁日志
                string RoomIDsNew = RoomIDs.ToString();
                long ContID = 0;
                if (Data.Columns.Contains("ContID")) ContID = AppGlobal.StrToLong(row["ContID"].ToString());
                long LeaseContID = ContID;
                long RoomID = 0;
                string[] Arr_RoomIDNew = RoomIDsNew.Split(',');
                foreach (var RoomIDValue in Arr_RoomIDNew)
                {
                    // Rooms whose id converts to 0 are skipped, so empty entries such as the one
                    // left by a trailing comma add no detail row.
                    RoomID = AppGlobal.StrToLong(RoomIDValue);
                    if (RoomID != 0)
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_LeaseContract_ReletDetailInsert(CommID, LeaseContID, RoomID, LastCustID, ReletOldEndDate, ReletNewEndDate, LastLiveDate, Bp.LoginUserCode);
                    }
                }
                // After all detail rows are written, the customer's and the contract's combined
                // room-sign fields are recalculated for the community. These run inside the same
                // try, so a failure here still returns "false|保存失败".
                Customer_UpdateRoomSigns(CommID, LastCustID, Bp.LoginSQLConnStr);
                LeaseContract_UpdateRoomSigns(CommID, LeaseContID, Bp.LoginSQLConnStr);
                return "true|保存成功";
            }
            catch
            {
                return "false|保存失败";
            }
        }
        #endregion
        #region 相关数据批量更新

        #region Customer_UpdateRoomSigns（更新客户列表的房间合并字段）
        /// <summary>
        /// 更新客户列表的房间合并字段
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="CustID"></param>
        /// <param name="SQLConnStr"></param>
        private void Customer_UpdateRoomSigns(int CommID, long CustID, string SQLConnStr)
        {
            // Forwards to the four-argument overload with 0 as the third argument.
            Customer_UpdateRoomSigns(CommID, CustID,0, SQLConnStr);
        }
        #endregion

        #endregion
        #endregion

    }
}
