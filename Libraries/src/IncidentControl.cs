/*
 * Handles incident (fault ticket) requests: each call reads the first row of Data, and OpType
 * picks what to do with it. add and update save a model mapped from that row. search and three
 * history lookups return paged EasyUI grid JSON. CloseIncident and BackIncident change an
 * incident's close state and then send pushes. GetIsCloseIncident counts pending abnormal-close
 * applications. Columns the row lacks leave their variables as empty strings, and the session
 * community from Bp is applied to models and filters.
 */
using ELBELIA.BLL.HSPR;
using ELBELIA.BLL.Sys;
using BusinessRule;
using Common;
using Dapper;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using ELBELIA.Model.Sys;
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// Incident handler that plugs into the PubInfo Operate dispatch; all of its work happens
    /// inside one Operate call, and no state is kept between calls.
    /// </summary>
    class IncidentControl : PubInfo
    {
        /// <summary>
        /// 事件处理管理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Result stays empty if OpType matches no case. Write branches set "true" or "false",
            // and read branches set grid JSON or "false".
            string Result = string.Empty;
            EasyUiTree em = new EasyUiTree();
            DataSet ds = new DataSet();
            // Only the first row is used, and an empty table makes this line throw before any
            // OpType is handled.
            DataRow dr = Data.Rows[0];
            StringBuilder SB = new StringBuilder();
            string IncidentID = string.Empty;
            string TypeName = string.Empty;
            string IncidentNum = string.Empty;
            string CustID = string.Empty;
            string DispType = string.Empty;
            string InfoSource = string.Empty;

            // Each field is optional; reading it only when its column exists avoids an
            // ArgumentException from the DataRow indexer.
            if (Data.Columns.Contains("IncidentID"))
            {
                IncidentID = dr["IncidentID"].ToString();
            }
            if (Data.Columns.Contains("TypeName"))
            {
                TypeName = dr["TypeName"].ToString();
            }
            if (Data.Columns.Contains("IncidentNum"))
            {
                IncidentNum = dr["IncidentNum"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                CustID = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("DispType"))
            {
                DispType = dr["DispType"].ToString();
            }
            if (Data.Columns.Contains("InfoSource"))
            {
                InfoSource = dr["InfoSource"].ToString();
            }
            TbHSPRIncidentAccept Model = new TbHSPRIncidentAccept();

            // Runs for every OpType before the switch, so a row that cannot be mapped fails every
            // operation and throws to the caller, not into a catch.
            Model = BaseModel<TbHSPRIncidentAccept>.ToModel(Data.Rows[0]);
            // Replaces any CommID that came in the row with the logged-in community.
            Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);

            switch (OpType)
            {
                case "add":
                    try
                    {
                        // The RegionalPlace and LocationName columns carry numeric IDs; a missing
                        // column gives 0.
                        Model.RegionalID = Data.Columns.Contains("RegionalPlace") ? AppGlobal.StrToLong(dr["RegionalPlace"].ToString()) : 0; 
                        Model.LocationID = Data.Columns.Contains("LocationName") ? AppGlobal.StrToLong(dr["LocationName"].ToString()) : 0;
                        VelneRo BLL = new VelneRo(Bp.LoginSQLConnStr);
                        // Model is passed by ref, so the call can change or replace it. Any
                        // exception from mapping or saving is turned into "false".
                        BLL.HSPR_IncidentAccept_Insert(ref Model);
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }

                    break;
                case "update":
                    try
                    {
                        Model.RegionalID = Data.Columns.Contains("RegionalPlace") ? AppGlobal.StrToLong(dr["RegionalPlace"].ToString()) : 0;
                        Model.LocationID = Data.Columns.Contains("LocationName") ? AppGlobal.StrToLong(dr["LocationName"].ToString()) : 0;
                        VelneRo BLL = new VelneRo(Bp.LoginSQLConnStr);
                        BLL.HSPR_IncidentAccept_Update(ref Model);

                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
                // search is not inside a try, so a bad DispType or missing page/rows column throws
                // to the caller. The base clause limits results to undeleted, open rows of this
                // community with DealState=1 and DrClass=1, and each filter below is appended with
                // AND.
                case "search":
                    //存储过程参数
                    SB.Append(string.Format(" AND IsDelete = 0 And CommID = {0} AND DealState=1 AND DrClass=1 AND IsClose=0", Bp.LoginCommID));

                    if (!string.IsNullOrEmpty(IncidentNum))
                    {
                        // Contains-match on the trimmed incident number after ChkStr.
                        SB.Append(" AND IncidentNum like '%" + AppGlobal.ChkStr(IncidentNum.Trim()) + "%'");
                    }
                    //新增故障类型(不含子类故障)
                    if (Data.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(dr["TypeCode"].ToString()))
                    {
                        // TypeCode is a comma list, e.g. 12, 'A1' becomes IN (12,'A1') through
                        // ToInList; only the listed codes match, not their child types.
                        SB.Append(" AND TypeCode in (" + ToInList(AppGlobal.replaceStr(dr["TypeCode"].ToString())) + ")");
                    }
                    if (DispType != "")
                    {
                        // int.Parse turns the value into plain digits before it is appended; a
                        // non-numeric DispType throws FormatException.
                        SB.Append(" and DispType = " + int.Parse(DispType).ToString());
                    }

                    if (InfoSource != "")
                    {
                        SB.Append(" and  InfoSource like '%" + AppGlobal.ToWildcard(InfoSource) + "%' ");
                    }

                    // 投诉模块故障单需要参数
                    var IsTousu = "";
                    // dr.Table is the same table as Data, so this is the same column check as
                    // above.
                    if (dr.Table.Columns.Contains("IsTousu"))
                    {
                        IsTousu = dr["IsTousu"].ToString();
                    }
                    if (IsTousu != "")
                    {
                        // isnull makes rows with no IsTousu value compare as 0, e.g. IsTousu "0"
                        // matches both 0 and NULL.
                        SB.Append(" and isnull(IsTousu,0) ='" + IsTousu.Replace("'", "''") + "'");
                    }

                    int searchPageCount = 0;
                    int searchRecordCount = 0;
                    BasePage bp = new BasePage();
                    bp.LoginExcelSQL = SB.ToString();

                    // page and rows must exist in the row; the list is read from
                    // view_HSPR_IncidentProcessing_Filter, keyed by IncidentID and sorted by
                    // IncidentDate with flag 1. The page and record counts are not returned.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out searchPageCount, out searchRecordCount, SB.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IncidentDate", 1, "view_HSPR_IncidentProcessing_Filter", "IncidentID");
                    Result = JSONHelper.ToEasyUiGrid(ds);

                    break;

                // Closes an incident; a new model is built so that only the close fields and IDs
                // are sent to the update.
                case "CloseIncident": //完成故障
                    string CutContext = "";
                    if (Data.Columns.Contains("CutContext"))
                    {
                        CutContext = dr["CutContext"].ToString();
                    }
                    string CloseType = "";
                    if (Data.Columns.Contains("CloseType"))
                    {
                        CloseType = dr["CloseType"].ToString();
                    }
                    string IsCosed = "";
                    if (Data.Columns.Contains("IsCosed"))
                    {
                        IsCosed = dr["IsCosed"].ToString();
                    }
                    string CloseReasons = "";
                    if (Data.Columns.Contains("CloseReasons"))
                    {
                        CloseReasons = dr["CloseReasons"].ToString();
                    }
                    string InfoId = "";
                    if (Data.Columns.Contains("InfoId"))
                    {
                        InfoId = dr["InfoId"].ToString();
                    }
                    try
                    {
                        TbHSPRIncidentAccept Models = new TbHSPRIncidentAccept();
                        Models.IncidentID = AppGlobal.StrToLong(IncidentID);
                        Models.CloseUserCode = Bp.LoginUserCode;
                        Models.CloseUser = Bp.LoginUserName;
                        Models.CloseSituation = CutContext;
                        // int.Parse throws on an empty or missing CloseType or IsCosed, which
                        // yields "false" before any update runs.
                        Models.CloseType = int.Parse(CloseType);
                        Models.IsClose = int.Parse(IsCosed);
                        // The close time is the server's local time, formatted by the current
                        // culture.
                        Models.CloseTime = DateTime.Now.ToString();
                        Models.NoNormalCloseReasons = CloseReasons;
                        Models.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        VelneRo BLL = new VelneRo(Bp.LoginSQLConnStr);

                        // Once this update has run, a later exception (for example an unknown push
                        // user) still sets "false", although the close is already saved.
                        BLL.HSPR_IncidentCloseDeal_Update(ref Models);
                        // The push has its own empty catch, so its failure does not change Result;
                        // the session user is copied into Global_Var before the call.
                        try
                        {

                            //添加集客企业派单方式：工单完成推送
                            Global_Var.LoginUserCode = Bp.LoginUserCode;
                            Global_Var.LoginUserName = Bp.LoginUserName;
                            IncidentAcceptPush_JH.SynchPushWhenClosed(IncidentID);
                        }
                        catch { }
                        // Only when a message ID is given: the message is marked done, and the
                        // users configured for this incident are notified.
                        if (!string.IsNullOrEmpty(InfoId))
                        {
                            BLL.HK_MessageHis_Update(InfoId); //根据消息ID已办掉此条消息   已处理未回访_

                            #region 已处理未回访晚报推送   -待办越来越多，看不到。改为已处理未回访推送
                            var title = "标题:已处理未回访_" + IncidentID + "_ 已办";
                            var content = "已处理未回访_" + IncidentID + "_已处理";
                            // Selects the warning-push configuration row for step 1 of this
                            // incident.
                            var sql = " and IncidentID=" + AppGlobal.StrToLong(IncidentID) + " and IncidentStep=1";
                            //推送人
                            DataTable dt2 = BLL.HSPR_IncidentWarningPush_Filter(sql);
                            if (dt2.Rows.Count > 0)
                            {
                                //推送人
                                var user = dt2.Rows[0]["PushUsers"].ToString().Trim(',').Split(',');
                                // PushUsers is a comma list with outer commas trimmed, e.g.
                                // ",U1,U2," gives U1 and U2, and each user is sent one to-do
                                // notice.
                                foreach (var item in user)
                                {
                                    var userFilter = " and UserCode='" + item.Replace("'", "''") + "'";
                                    DataTable dt3 = BLL.Sys_User_Filter(userFilter);
                                    // Rows[0] throws if no user has this code, which stops the
                                    // loop and makes the case return "false".
                                    var LoginCode = dt3.Rows[0]["LoginCode"].ToString();
                                    //推送至待办事宜
                                    AppGlobal.SendLanlingOAToDone(title, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), LoginCode, content);

                                }
                            }
                            #endregion
                        }
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }

                    break;
                // Sends a finished or replied incident back a step; the backType value decides
                // which one.
                case "BackIncident":   //返回完成故障
                    try
                    {
                        string backReasons = "";
                        if (Data.Columns.Contains("BackReasons"))
                        {
                            backReasons = dr["BackReasons"].ToString();
                        }
                        string lastTime = "";
                        if (Data.Columns.Contains("LastTime"))
                        {
                            lastTime = dr["LastTime"].ToString();
                        }
                        string lastUserCode = "";
                        if (Data.Columns.Contains("LastUserCode"))
                        {
                            lastUserCode = dr["LastUserCode"].ToString();
                        }
                        string lastUser = "";
                        if (Data.Columns.Contains("LastUser"))
                        {
                            lastUser = dr["LastUser"].ToString();
                        }
                        string backType = "";
                        if (Data.Columns.Contains("BackType"))
                        {
                            backType = dr["BackType"].ToString();
                        }

                        int commID = AppGlobal.StrToInt(Bp.LoginCommID);
                        // A non-empty CommID in the row overrides the session community for the
                        // update calls below.
                        if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                        {
                            commID = AppGlobal.StrToInt(dr["CommID"].ToString());
                        }
                        //获取IncidentID的受理表中数据
                        TbHSPRIncidentAcceptNew model = new SqlConnection(Bp.LoginSQLConnStr).Query<TbHSPRIncidentAcceptNew>("SELECT * FROM Tb_HSPR_IncidentAccept WHERE IncidentID=@IncidentID", new { IncidentID = AppGlobal.StrToLong(IncidentID) }).FirstOrDefault();
                        // The model loaded just above is null when no row has this IncidentID, and
                        // reading model fields then throws, so the case returns "false".
                        string User = Bp.LoginUserCode;
                        string UserName = Bp.LoginUserName;
                        // Only CancleFinished and CancleCut do anything; any other backType
                        // changes nothing but still returns "true".
                        if (backType == "CancleFinished")   //返回已完成转回的解决及修复措施
                        {

                            VelneRo BLL = new VelneRo(Bp.LoginSQLConnStr);
                            // Convert.ToDateTime throws on an empty LastTime. The stored
                            // DealSituation is passed along with the back reason and the previous
                            // handler.
                            BLL.HSPR_IncidentCancleFinish_Update(AppGlobal.StrToLong(IncidentID), commID, backReasons, User, UserName, Convert.ToDateTime(lastTime), lastUserCode, lastUser, model.DealSituation);

                            Global_Var.LoginUserName = Bp.LoginUserName;
                            // This push is not wrapped in its own catch, so its failure turns
                            // Result into "false" even after the update.
                            IncidentAcceptPush_JH.SyschPushWhenCloseButReturn(IncidentID);
                        }
                        else if(backType == "CancleCut") //返回已完成转回的初步判断及上报
                        {
                            VelneRo BLL = new VelneRo(Bp.LoginSQLConnStr);
                            // Passes the stored CloseSituation, not DealSituation, for the
                            // cut-back path.
                            BLL.HSPR_IncidentCancleCut_Update(AppGlobal.StrToLong(IncidentID), commID, backReasons, User, UserName, Convert.ToDateTime(lastTime), lastUserCode, lastUser, model.CloseSituation);

                            Global_Var.LoginUserName = Bp.LoginUserName;
                            // The push is given the user who closed the incident, taken from the
                            // row read before the update.
                            IncidentAcceptPush_JH.SynchPushWhenReplyButReturn(IncidentID, model.CloseUser);
                        }
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
                // Returns paged close-return history for one incident in this community,
                // newest-sort key CloseGoBackTime.
                case "GetCloseBackInfo":
                    try
                    {
                        int commID = AppGlobal.StrToInt(Bp.LoginCommID);
                        // The IncidentID is parsed as a long before concatenation, so only a
                        // number reaches the clause.
                        string whereString = " AND CommID=" + commID.ToString() + " AND IncidentID=" + AppGlobal.StrToLong(IncidentID);
                        int pageCount = 0;
                        int recordCount = 0;

                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereString.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CloseGoBackTime", 1, "Tb_HSPR_IncidentCloseGoBack", "GoBackIID");
                        Result = JSONHelper.ToEasyUiGrid(ds);
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
                // Returns the count as text, e.g. "0" or "1", of abnormal-close applications still
                // in the 审核中 state for this incident.
                case "GetIsCloseIncident":
                    try
                    {
                        //判断此工单是否已提交过非正常归档申请
                        string strSql = string.Format(@"    select count(1) as CloseCount from Tb_HSPR_IncidentUnnormalClose
                                                              where AuditState = '审核中' and IncidentID = '{0}' ", Data.Rows[0]["IncidentID"].ToString().Trim().Replace("'", "''"));
                        // Queries through PubConstant.PrivateConnectionString, not the login
                        // connection used by the other cases.
                        DataTable dtClose = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
                        Result = dtClose.Rows[0]["CloseCount"].ToString();
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
                // Paged reply records for the incident, sorted by ReplyDate and keyed by IID.
                case "GetIncidentReplyInfo":
                    try
                    {
                        int commID = AppGlobal.StrToInt(Bp.LoginCommID);
                        string whereString = " AND CommID=" + commID.ToString() + " AND IncidentID=" + AppGlobal.StrToLong(IncidentID);
                        int pageCount = 0;
                        int recordCount = 0;
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereString.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReplyDate", 1, "Tb_HSPR_IncidentReply", "IID");
                        Result = JSONHelper.ToEasyUiGrid(ds);
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
                // Paged reply-return records for the incident, sorted by ReplyGoBackTime and keyed
                // by ReplyGoBackIID.
                case "GetIncidentReplyGoBackInfo":
                    try
                    {
                        int commID = AppGlobal.StrToInt(Bp.LoginCommID);
                        string whereString = " AND CommID=" + commID.ToString() + " AND IncidentID=" + AppGlobal.StrToLong(IncidentID);
                        int pageCount = 0;
                        int recordCount = 0;

                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, whereString.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReplyGoBackTime", 1, "Tb_HSPR_IncidentReplyGoBack", "ReplyGoBackIID");
                        Result = JSONHelper.ToEasyUiGrid(ds);
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

            }
            return Result;
        }

        /// <summary>
        /// Turns a comma list into SQL IN items: numbers stay bare, and every other item is quoted
        /// with inner quotes doubled. For example 12, 'ab', x'y becomes 12,'ab','x''y'.
        /// </summary>
        private static string ToInList(string list)
        {
            var items = list.Split(',').Select(s => s.Trim()).Select(s =>
            {
                long n;
                // An item already wrapped in single quotes is unwrapped first and then re-quoted
                // by the return below, so '12' stays a quoted string and is not made bare.
                if (s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'"))
                {
                    s = s.Substring(1, s.Length - 2);
                }
                else if (long.TryParse(s, out n))
                {
                    // Only items that parse as long are returned without quotes.
                    return s;
                }
                // A lone ' is shorter than 2 characters, so it is not unwrapped and becomes ''''.
                return "'" + s.Replace("'", "''") + "'";
            });
            return string.Join(",", items);
        }
    }
}
