/*
 * Serves the renovation screens. Operate takes an operation name and a one-row DataTable, hands
 * the row to the handler for that name, and returns the handler's string. That string is grid
 * JSON, a serialized DataTable or DataSet, a ResultMsg reply, or bare "true" or error text.
 * Handlers build SQL text by joining row values, quoted by SqlEscape or by the Help and SqlHelper
 * splicing helpers, and run it through DbHelperSQLP on the login, private or charge-read
 * connection. Applications, changes, stoppages and delays share one audit scheme: a comma list of
 * "role|sort" entries, plus Tb_Reno_AuditingWorkFlow steps keyed by KeyIID and AuditType (1
 * renovation, 2 change, 3 stoppage, 4 delay).
 */
using System;
using System.Data;
using System.Linq;
using Common;
using Newtonsoft.Json;
using System.Text;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using ELBELIA.Model;
using ELBELIA.Model.Reno;
using Newtonsoft.Json.Converters;
using System.Drawing;

namespace Libraries
{
    ///<summary>
    ///描	述：装修
    ///</summary>
    public class Renovation : PubInfo
    {
        /// <summary>
        /// 客户端用户操作对象
        /// </summary>
        private BasePage bp = new BasePage();
        /// <summary>
        /// Instance fields that receive the page count and total row count as out arguments from
        /// BaseGetData.GetList in the list handlers that pass them. Each such call overwrites the
        /// values from the previous call on the same instance. Other list handlers use local
        /// variables for these out values instead.
        /// </summary>
        private int PageCount;
        private int Counts;
        /// <summary>
        /// 操作接口
        /// </summary>
        /// <param name="opType">类型</param>
        /// <param name="data">数据集</param>
        /// <returns>操作结果</returns>
        public override string Operate(string opType, DataTable data)
        {
            // Each handler writes its whole reply into this string. An opType that matches no case
            // leaves it empty, so the caller gets an empty string rather than an error.
            string resMessage = string.Empty;
            // Only the first row is read, and an empty table makes Rows[0] throw before any
            // dispatch. Every handler receives this same DataRow, so the columns the client sent
            // decide which filters and fields each handler can see.
            DataRow dr = data.Rows[0];
            switch (opType)
            {
                #region 装修审核(房屋租露)
                case "GetListRenoAuditAllHTML5": resMessage = GetListRenoAuditAllHTML5(dr); break; //查询共有的装修审核
                case "GetListRenoAuditAllHTML5Index": resMessage = GetListRenoAuditAllHTML5Index(dr); break; //查询共有的装修审核
                #endregion
                #region 面板打印其他设置
                case "GetModelPrintDate": resMessage = GetModelPrintDate(dr); break; //获取打印设置
                case "SavePrintDate": resMessage = SavePrintDate(dr); break; //保存打印设置
                #endregion
                #region 区域
                case "GetListRegion": resMessage = GetListRegion(dr); break; //查询区域
                #endregion
                #region 楼宇
                case "GetListBuild": resMessage = GetListBuild(dr); break; //查询楼宇
                #endregion
                #region 未完工装修
                case "GetListRenovationDidnot": resMessage = GetListRenovationDidnot(dr); break; //查询未完工装修
                #endregion
                #region 房屋
                case "GetModelRoom": resMessage = GetModelRoom(dr); break; //获取房屋
                #endregion
                #region 装修管理
                case "GetListRenovation": resMessage = GetListRenovation(dr); break; //查询装修
                case "GetListRoomState": resMessage = GetListRoomState(dr); break; //查询房屋状态
                case "GetModelRenovation": resMessage = GetModelRenovation(dr); break; //获取装修
                case "IsCheckRenovation": resMessage = IsCheckRenovation(dr); break; //检查装修
                case "SaveRenovation": resMessage = SaveRenovation(dr); break; //保存装修
                case "CheckFileIsNull": resMessage = CheckFileIsNull(dr); break; //检查附件
                case "SaveRenovationAuditing": resMessage = SaveRenovationAuditing(dr); break; //保存装修审核
                case "DelRenovation": resMessage = DelRenovation(dr); break; //删除装修
                case "SaveRenoCheckPass": resMessage = SaveRenoCheckPass(dr); break; //保存装修_审批通过
                case "SaveRenoCheckNoPass": resMessage = SaveRenoCheckNoPass(dr); break; //保存装修_审批不通过
                case "SaveRenoReturn": resMessage = SaveRenoReturn(dr); break; //保存装修_退回
                #endregion
                #region 装修附件
                case "GetListAttachedFile": resMessage = GetListAttachedFile(dr); break; //查询装修附件
                case "SaveAttachedFile": resMessage = SaveAttachedFile(dr); break; //保存装修附件
                case "DelAttachedFile": resMessage = DelAttachedFile(dr); break; //删除装修附件
                #endregion
                #region 装修许可证办理
                case "GetModelHandleCertificate": resMessage = GetModelHandleCertificate(dr); break; //获取装修许可证办理
                case "GetListHandleCertificateDataTable": resMessage = GetListHandleCertificateDataTable(dr); break; //查询装修许可证办理--返回DataTable
                case "GetListHandleCertificate": resMessage = GetListHandleCertificate(dr); break; //查询装修许可证办理
                case "SaveHandleCertificate": resMessage = SaveHandleCertificate(dr); break; //保存装修许可证办理
                case "DelHandleCertificate": resMessage = DelHandleCertificate(dr); break; //删除装修许可证办理
                #endregion
                #region 人员放行
                case "GetListReleasePeople": resMessage = GetListReleasePeople(dr); break; //查询人员放行
                case "DelReleasePeople": resMessage = DelReleasePeople(dr); break; //删除人员放行
                #endregion
                #region 装修材料放行
                case "GetModelReleaseMaterial": resMessage = GetModelReleaseMaterial(dr); break; //获取装修材料放行
                case "GetListReleaseMaterial": resMessage = GetListReleaseMaterial(dr); break; //查询装修材料放行
                case "SaveReleaseMaterial": resMessage = SaveReleaseMaterial(dr); break; //保存装修材料放行
                case "DelReleaseMaterial": resMessage = DelReleaseMaterial(dr); break; //删除装修材料放行
                #endregion
                #region 装修巡查
                case "GetModelPatrol": resMessage = GetModelPatrol(dr); break; //获取装修巡查
                case "GetListPatrol": resMessage = GetListPatrol(dr); break; //查询装修巡查
                case "SavePatrol": resMessage = SavePatrol(dr); break; //保存装修巡查
                case "DelPatrol": resMessage = DelPatrol(dr); break; //删除装修巡查
                #endregion
                #region 验收
                case "GetModelCompletionAcceptance": resMessage = GetModelCompletionAcceptance(dr); break; //获取验收
                case "GetListCompletionAcceptance": resMessage = GetListCompletionAcceptance(dr); break; //查询验收
                case "SaveCompletionAcceptance": resMessage = SaveCompletionAcceptance(dr); break; //保存验收
                case "DelCompletionAcceptance": resMessage = DelCompletionAcceptance(dr); break; //删除验收
                case "CheckUnreturned": resMessage = CheckUnreturned(dr); break; //检查未退款项
                #endregion
                #region 归档
                case "GetListFees": resMessage = GetListFees(dr); break; //查询费用
                case "SaveFees": resMessage = SaveFees(dr); break; //保存费用
                case "DelFees": resMessage = DelFees(dr); break; //删除费用
                #endregion
                #region  装修审核设置
                case "GetRenoAuditSetList":
                    resMessage = GetRenoAuditSetList(dr);
                    break;
                case "SaveRenoAuditSet":
                    resMessage = SaveRenoAuditSet(dr);
                    break;
                case "GetRenoAuditSetDetail":
                    resMessage = GetRenoAuditSetDetail(dr);
                    break;
                case "DelAdutiSeting":
                    resMessage = DelAdutiSeting(dr);
                    break;
                #endregion
                #region 装修申请(业主资料)
                case "GetRenoApplyAuditList":
                    resMessage = GetRenoApplyAuditList(dr);
                    break;
                #endregion
                #region 变更
                case "GetRenoChangeAuditList": resMessage = GetRenoChangeAuditList(dr); break; //查询变更审核
                case "GetListRenoChangeAuditByRenoID": resMessage = GetListRenoChangeAuditByRenoID(dr); break; //查询变更审核
                case "IsCheckDataCanEnterRenoChange": resMessage = IsCheckDataCanEnterRenoChange(dr); break; //检查数据是否允许操作
                case "DelRenoChange": resMessage = DelRenoChange(dr); break; //删除变更
                case "GetModelRenoChangeAudit": resMessage = GetModelRenoChangeAudit(dr); break; //获取变更审核
                case "GetModelRenoChangeAuditHTML5": resMessage = GetModelRenoChangeAuditHTML5(dr); break; //获取变更审核
                case "RenoChangeAuditHTML5": resMessage = RenoChangeAuditHTML5(dr); break; //变更审核 
                #endregion
                #region 停工
                case "GetRenoStoppageAuditList": resMessage = GetRenoStoppageAuditList(dr); break; //查询停工审核
                case "GetListRenoStoppageAuditByRenoID": resMessage = GetListRenoStoppageAuditByRenoID(dr); break; //查询停工审核
                case "IsCheckDataCanEnterRenoStoppage": resMessage = IsCheckDataCanEnterRenoStoppage(dr); break; //检查数据是否允许操作
                case "DelRenoStoppage": resMessage = DelRenoStoppage(dr); break; //删除停工
                case "GetModelRenoStoppageAudit": resMessage = GetModelRenoStoppageAudit(dr); break; //获取停工审核
                case "GetModelRenoStopAuditHTML5": resMessage = GetModelRenoStopAuditHTML5(dr); break; //获取停工审核
                case "RenoStopAuditHTML5": resMessage = RenoStopAuditHTML5(dr); break; //停工审核 
                #endregion
                #region 延期
                case "GetRenoDelayAuditList": resMessage = GetRenoDelayAuditList(dr); break; //查询延期审核
                case "GetListRenoDelayAuditByRenoID": resMessage = GetListRenoDelayAuditByRenoID(dr); break; //查询延期审核
                case "IsCheckDataCanEnterRenoDelay": resMessage = IsCheckDataCanEnterRenoDelay(dr); break; //检查数据是否允许操作
                case "DelRenoDelay": resMessage = DelRenoDelay(dr); break; //删除延期
                case "GetModelRenoDelayAudit": resMessage = GetModelRenoDelayAudit(dr); break; //获取延期审核
                case "GetModelRenoDelayAuditHTML5": resMessage = GetModelRenoDelayAuditHTML5(dr); break; //获取延期审核
                case "RenoDelayAuditHTML5": resMessage = RenoDelayAuditHTML5(dr); break; //延期审核 
                #endregion
            }

            return resMessage;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(object value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal: a'b
            // becomes a''b. A null reference yields an empty string, and DBNull.Value also ends up
            // empty because its ToString returns an empty string. Most handlers in this class pass
            // user values through this helper before splicing them into SQL.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        #region 装修审核(房屋租露)
        /// <summary>
        /// 查询共有的装修审核
        /// </summary>
        /// <returns></returns>
        private string GetListRenoAuditAllHTML5(DataRow dr)
        {
            // 返回结果集
            Model.SystemBase.ExecResult execResult = new Model.SystemBase.ExecResult();
            // 查询sql
            string sqlText = string.Empty;
            try
            {

                #region sql拼接
                // 查询条件
                string sqlWhere = string.Empty;
                // GetSearchSql turns the row's CommID column into an equality condition. The query
                // below appends that condition after WHERE 1=1, so each condition can be added the
                // same way without one of them having to be the first term.
                sqlWhere += Common.SqlHelper.GetSearchSql(
                    dr,
                    new string[,] { { "CommID", "=" } });
                // 获取查詢sql語句
                sqlText = "SELECT * FROM View_Tb_Reno_Audit_All WHERE 1=1 " + sqlWhere;
                #endregion


                // 实例化查询对象
                DbHelperSQLP dbHelper = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // 查询数据
                DataTable dt = dbHelper.Query(sqlText).Tables[0];
                // 数据格式化
                execResult.result = true;
                // The converter fixes DateTime output to year-month-day hour:minute:second with a
                // space, replacing Json.NET's default ISO text with its T separator.
                IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
                timeConverter.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
                // The table is serialized with indentation into execResult.data. The whole
                // ExecResult is serialized again on return, so the client receives the rows as a
                // JSON string nested inside a JSON object.
                execResult.data = JsonConvert.SerializeObject(
                    dt,
                    Formatting.Indented,
                    timeConverter);
            }
            catch (Exception ex)
            {
                // On any failure result is not set to true here. data carries the full exception
                // text instead of the table, and the same outer serialization follows.
                execResult.msg = "程序异常!";
                execResult.data = ex.ToString();
            }

            return JsonConvert.SerializeObject(execResult);
        }
        /// <summary>
        /// 查询共有的装修审核
        /// </summary>
        /// <returns></returns>
        private string GetListRenoAuditAllHTML5Index(DataRow dr)
        {
            // 返回结果集
            Model.SystemBase.ExecResult execResult = new Model.SystemBase.ExecResult();
            // 查询sql
            string sqlText = string.Empty;
            // Works like GetListRenoAuditAllHTML5, except that sqlWhere stays empty. The query
            // therefore returns every row of View_Tb_Reno_Audit_All with no CommID restriction,
            // and the row passed in is never read.
            try
            {

                #region sql拼接
                // 查询条件
                string sqlWhere = string.Empty;
                // 获取查詢sql語句
                sqlText = "SELECT * FROM View_Tb_Reno_Audit_All WHERE 1=1 " + sqlWhere;
                #endregion


                // 实例化查询对象
                DbHelperSQLP dbHelper = new DbHelperSQLP(Bp.LoginSQLConnStr);
                // 查询数据
                DataTable dt = dbHelper.Query(sqlText).Tables[0];
                // 数据格式化
                execResult.result = true;
                IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
                timeConverter.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
                execResult.data = JsonConvert.SerializeObject(
                    dt,
                    Formatting.Indented,
                    timeConverter);
            }
            catch (Exception ex)
            {
                execResult.msg = "程序异常!";
                execResult.data = ex.ToString();
            }

            return JsonConvert.SerializeObject(execResult);
        }
        #endregion

        

        #region  装修申请审核设置
        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <returns></returns>
        private string GetRenoAuditSetList(DataRow Row)
        {
            // rows is the page size and page is the page index, both as sent by the grid. Both
            // must be numeric, or Convert throws; this method has no try block, so the exception
            // leaves it unchanged.
            int PageSize = Convert.ToInt32(Row["rows"].ToString());//每页行数
            int PageIndex = Convert.ToInt32(Row["page"]);//页数
            string swhere = "";
            // The AuditType condition is added even when the value is empty, and an empty value
            // matches only rows whose AuditType is the empty string. ISNULL makes a NULL IsDelete
            // count as a live setting.
            swhere += " And AuditType = '" + SqlEscape(Row["AuditType"]) + "' AND ISNULL(IsDelete,0)=0 ";
            if (Row["RoleName"].ToString().Trim() != "")
            {
                // RoleName is trimmed and cleaned by DataSecurity.FilteSQLStr, not by SqlEscape.
                // It is then wrapped in % on both sides for a contains match, and a blank name
                // adds no filter.
                swhere += " And RoleName like '%" + DataSecurity.FilteSQLStr(Row["RoleName"].ToString().Trim()) + "%'";
            }

            string sTableName = "View_Tb_Reno_AuditingSetFilter";
            // Pages View_Tb_Reno_AuditingSetFilter sorted on OrderId with order flag 0, keyed by
            // AuditID; the other list handlers pass flag 1. ToEasyUiGrid turns the returned page
            // into the grid's JSON shape.
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, swhere.ToString(), PageIndex, PageSize, " OrderId", 0, sTableName, "AuditID");
            String content = JSONHelper.ToEasyUiGrid(records);
            return content;
        }

        /// <summary>
        /// 数据保存
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SaveRenoAuditSet(DataRow Row)
        {
            try
            {
                // The AuditID, OrderId, AuditType and RoleCode values are quote-escaped before
                // splicing, because they all end up inside string literals below.
                string AuditID = SqlEscape(Row["AuditID"]);
                string OrderId = SqlEscape(Row["OrderId"]);
                string AuditType = SqlEscape(Row["AuditType"]);
                string RoleCode = SqlEscape(Row["RoleCode"]);
                // With OpType edit, the AuditID row is updated and its AuditType is left
                // unchanged. Any other OpType inserts a new row with a server-made newid() key,
                // ignores the AuditID sent in, and starts with IsDelete 0.
                if (Row["OpType"].ToString() == "edit")
                {
                    string savequery = "update Tb_Reno_AuditingSet set OrderId='" + OrderId + "',RoleCode='" + RoleCode + "',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where AuditID='" + AuditID + "'";
                    // Writes to audit settings go through PubConstant.PrivateConnectionString,
                    // while GetRenoAuditSetList reads through Bp.LoginSQLConnStr.
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(savequery);
                }
                else
                {
                    string savequery = "insert into Tb_Reno_AuditingSet(AuditID,OrderId,AuditType,RoleCode,IsDelete,AddUserCode,AddTime) values(newid(),'" + OrderId + "','" + AuditType + "','" + RoleCode + "',0,'" + bp.LoginUserCode + "',getdate()) ";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(savequery);
                }
            }
            catch (Exception err)
            {
                return err.Message.ToString();
            }
            // Success is the literal text "true" and failure is the bare exception message, not
            // the ResultMsg format used by most other handlers. Callers of SaveRenoAuditSet and
            // DelAdutiSeting must compare against that text.
            return "true";
        }
        /// <summary>
        /// 查询详细信息
        /// </summary>
        /// <returns></returns>
        private string GetRenoAuditSetDetail(DataRow Row)
        {
            try
            {
                // Returns every row of the filtered view with this AuditID as JSON through
                // JSONHelper.FromDataTable. The catch only rethrows, so database errors reach the
                // caller unchanged.
                string sql = "select * from View_Tb_Reno_AuditingSetFilter where  AuditID='" + SqlEscape(Row["AuditID"]) + "'";
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                string content = JSONHelper.FromDataTable(dt);
                return content;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <returns></returns>
        private string DelAdutiSeting(DataRow Row)
        {
            try
            {
                // Soft delete: the row stays, flagged with IsDelete=1 and the deleter and time,
                // which is why readers filter on ISNULL(IsDelete,0)=0. An unknown AuditID updates
                // nothing, and the method still returns "true".
                string sql = "update Tb_Reno_AuditingSet set IsDelete=1,DeleteUserCode='" + bp.LoginUserCode + "',DeleteTime=getdate() where AuditID ='" + SqlEscape(Row["AuditID"]) + "'";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
            }
            catch (Exception err)
            {
                return err.Message.ToString();
            }
            return "true";
        }
        #endregion

        #region 装修申请(业主资料)

        /// <summary>
        /// 根据条件查询
        /// </summary>
        /// <returns></returns>
        private string GetRenoApplyAuditList(DataRow Row)
        {
            #region sql拼接
            StringBuilder strWhere = new StringBuilder();
            // Each filter is added only when the row has that column and its value is non-empty.
            // This lets callers that send different column sets share the handler. The values are
            // quote-escaped and compared for equality.
            if (Row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(Row["CustID"].ToString()))
            {
                strWhere.Append(" AND CustID ='" + SqlEscape(Row["CustID"]) + "'");
            }
            if (Row.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                strWhere.Append(" and RoomID ='" + SqlEscape(Row["RoomID"]) + "'");
            }
            // 查询装修公司
            if (Row.Table.Columns.Contains("BuildCompany") && !string.IsNullOrEmpty(Row["BuildCompany"].ToString()))
            {
                strWhere.Append(" and BuildCompany ='" + SqlEscape(Row["BuildCompany"]) + "'");
            }
            //查询开工时间-开始
            if (Row.Table.Columns.Contains("StartDateBegin") && !string.IsNullOrEmpty(Row["StartDateBegin"].ToString()))
            {
                // Dates are compared as text in style 23 (yyyy-mm-dd), which sorts correctly as a
                // string and drops the time part, so the end bound includes that whole day. The
                // input passes through AppGlobal.ChkStr and AppGlobal.StrDateToDate before it is
                // spliced in.
                strWhere.Append(" And CONVERT(VARCHAR(100),StartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["StartDateBegin"].ToString())) + "'");
            }
            //查询开工时间-结束
            if (Row.Table.Columns.Contains("StartDateEnd") && !string.IsNullOrEmpty(Row["StartDateEnd"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),StartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["StartDateEnd"].ToString())) + "'");
            }
            // 查询审核状态
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                // A concrete state other than 全部 selects exactly that state, and a NULL state is
                // compared as an empty string.
                strWhere.Append(" and ISNULL(AuditState,'')='" + SqlEscape(Row["AuditState"]) + "'");
            }
            else
            {
                // With no state, or with 全部, rows whose state is 未送审 are hidden, and so are rows
                // with a NULL state, because ISNULL maps NULL to 未送审. Applications that were never
                // submitted therefore never show up in the audit list.
                strWhere.Append(" and ISNULL(AuditState,'未送审') <> '未送审' ");
            }
            //查询预计完工时间-开始
            if (Row.Table.Columns.Contains("EstimateEndDateBegin") && !string.IsNullOrEmpty(Row["EstimateEndDateBegin"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),EstimateEndDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["EstimateEndDateBegin"].ToString())) + "'");
            }
            //查询预计完工时间-结束
            if (Row.Table.Columns.Contains("EstimateEndDateEnd") && !string.IsNullOrEmpty(Row["EstimateEndDateEnd"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),EstimateEndDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["EstimateEndDateEnd"].ToString())) + "'");
            }

            // The community filter is added only when the login CommID is set and is not 0. A
            // login whose CommID is 0 or empty sees rows from every community.
            if (Bp.LoginCommID.ToString() != "0" && Bp.LoginCommID.ToString() != "")
            {
                strWhere.AppendFormat(" AND CommID ='{0}' ", Bp.LoginCommID);
            }
            // The role check appended next shows a row when at least one code in its
            // comma-separated FeesRoleCodes, split by dbo.funSplit, equals the SysRoleCode of a
            // role linked to the login user. A row whose FeesRoleCodes is an empty string also
            // shows. Example: FeesRoleCodes R1,R2 and a user whose role maps to R2 give a count of
            // 1, so the row is shown.
            strWhere.AppendFormat(" AND ISNULL(IsDelete,0)=0 ");
            // 根据登录角色查询只有允许的角色才能查询到
            strWhere.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '" + Bp.LoginUserCode + @"'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )");
            #endregion

            string sTableName = "View_Tb_Reno_Renovation";
            // Pages View_Tb_Reno_Renovation on the login connection, newest AddDate first under
            // flag 1, keyed by ID, and returns grid JSON.
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddDate", 1, sTableName, "ID");
            String content = JSONHelper.ToEasyUiGrid(records);
            return content;
        }
        #endregion

        #region 变更

        /// <summary>
        /// Lists change requests for auditing with the same pattern as GetRenoApplyAuditList. The
        /// filters are optional equality and contains filters, a style-23 range on ChargeTime, the
        /// default that hides 未送审 rows, the conditional community filter and the FeesRoleCodes
        /// visibility check. The result pages View_Tb_Reno_ChangeFilter by AddTime.
        /// </summary>
        private string GetRenoChangeAuditList(DataRow Row)
        {
            #region sql拼接
            StringBuilder strWhere = new StringBuilder();
            if (Row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(Row["CustID"].ToString()))
            {
                strWhere.Append(" AND CustID ='" + SqlEscape(Row["CustID"]) + "'");
            }
            if (Row.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                strWhere.Append(" and RoomID ='" + SqlEscape(Row["RoomID"]) + "'");
            }
            // 查询变更项目
            if (Row.Table.Columns.Contains("ChangeItem") && !string.IsNullOrEmpty(Row["ChangeItem"].ToString()))
            {
                // ChangeItem and ChargePerson use LIKE with % on both ends after quote escaping.
                // Escaping only touches quotes, so a % or _ typed by the user still acts as a
                // wildcard.
                strWhere.Append(" and ChangeItem like '%" + SqlEscape(Row["ChangeItem"]) + "%'");
            }
            // 查询变更责任人
            if (Row.Table.Columns.Contains("ChargePerson") && !string.IsNullOrEmpty(Row["ChargePerson"].ToString()))
            {
                strWhere.Append(" and ChargePerson like '%" + SqlEscape(Row["ChargePerson"]) + "%'");
            }
            // 查询审核状态
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                strWhere.Append(" and ISNULL(AuditState,'')='" + SqlEscape(Row["AuditState"]) + "'");
            }
            else
            {
                strWhere.Append(" and ISNULL(AuditState,'未送审') <> '未送审' ");
            }
            //查询变更日期-开始
            if (Row.Table.Columns.Contains("ChargeTimeBegin") && !string.IsNullOrEmpty(Row["ChargeTimeBegin"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),ChargeTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["ChargeTimeBegin"].ToString())) + "'");
            }
            //查询变更日期-结束
            if (Row.Table.Columns.Contains("ChargeTimeEnd") && !string.IsNullOrEmpty(Row["ChargeTimeEnd"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),ChargeTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["ChargeTimeEnd"].ToString())) + "'");
            }

            if (Bp.LoginCommID.ToString() != "0" && Bp.LoginCommID.ToString() != "")
            {
                strWhere.AppendFormat(" AND CommID ='{0}' ", Bp.LoginCommID);
            }
            // 根据登录角色查询只有允许的角色才能查询到
            strWhere.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '" + Bp.LoginUserCode + @"'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )");
            // The soft-delete filter comes after the role check here, while GetRenoApplyAuditList
            // adds it before. The conditions are joined by AND, so the order does not change the
            // result.
            strWhere.AppendFormat(" AND ISNULL(IsDelete,0)=0 ");
            #endregion
            string sTableName = "View_Tb_Reno_ChangeFilter";
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, sTableName, "ID");
            String content = JSONHelper.ToEasyUiGrid(records);
            return content;
        }

        /// <summary>
        /// 根据装修ID查询变更审核
        /// </summary>
        /// <returns></returns>
        private string GetListRenoChangeAuditByRenoID(DataRow dr)
        {
            // Help.GetSqlParamSplicing receives pairs of a row column name and a match keyword,
            // and returns a WHERE fragment built from the row's values. RID is matched exactly,
            // and the other keywords (repeatlike, date>=, date<=, repeatstring=) are interpreted
            // inside that helper.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "RID","="},// 必须精确查询
            { "CustName_Change","repeatlike"},
            { "RoomSign_Change", "repeatlike" },
            { "StartChargeTime_Change", "date>=" },
            { "EndChargeTime_Change", "date<=" },
            { "AuditState_Change","repeatstring=" }// 必须精确查询
        });
            // Unlike GetRenoChangeAuditList, the community condition here is always added and
            // compares ISNULL(CommID,0). A login CommID of 0 therefore selects the rows that have
            // no community.
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            // The finished clause is also stored in Bp.LoginExcelSQL, so the filters of this list
            // outlive the call.
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            // Local variables take the page and row counts here, so the PageCount and Counts
            // fields are left untouched.
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddTime", 1, "View_Tb_Reno_ChangeFilter", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }

        /// <summary>
        /// 查询变更审核详细信息
        /// </summary>
        /// <returns></returns>
        public string GetModelRenoChangeAudit(DataRow dr)
        {
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "ID","="}// 必须精确查询
        });
            // TOP 1 returns at most one live change. The reply is a JSON array of that row, or an
            // empty array when nothing matches.
            string sqlText = "SELECT TOP 1 * FROM  View_Tb_Reno_ChangeFilter WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            return JsonConvert.SerializeObject(dt);
        }

        /// <summary>
        /// 检查数据是否允许操作
        /// </summary>
        /// <returns></returns>
        public string IsCheckDataCanEnterRenoChange(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                // The AuditState column is matched with the splicing helper's charindex keyword,
                // next to an exact RID.
                String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
        {
            { "RID","="},// 必须精确查询
            { "AuditState","charindex"}
        });
                strSql = "SELECT Count(1) FROM  Tb_Reno_Change WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
                // Any count above 0 gives a true reply. Any error leaves resInt at 0 and gives
                // false with the message 程序异常!.
                resInt = int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(strSql).ToString());
            }
            catch
            {
                msg = "程序异常!";
            }

            return ResultMsg(resInt > 0, msg, "");
        }

        /// <summary>
        /// 删除变更
        /// </summary>
        /// <returns></returns>
        public string DelRenoChange(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string cmdText = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Worked example: the idList a,b is escaped, split on commas and rejoined with ','
                // to give a','b. The quotes around it in the command then make IN('a','b').
                // Escaping does not touch commas, so the split sees the same separators. An empty
                // idList gives IN(''), which matches nothing.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                cmdText = " UPDATE Tb_Reno_Change SET IsDelete=1,DeleteUserCode='" + Bp.LoginUserCode + "',DeleteTime=GETDATE() WHERE ID IN('" + idList + "')";
                // Success means at least one row was flagged. Change, stoppage and delay tables
                // record the deleter in DeleteUserCode and DeleteTime, not in the DelUserId and
                // DelDate columns used by the renovation tables.
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(cmdText);

            }
            catch
            {
                msg = "程序异常!";
            }

            return ResultMsg(resInt > 0, msg, "");
        }

        /// <summary>
        /// 查询变更审核详细信息
        /// </summary>
        /// <returns></returns>
        public string GetModelRenoChangeAuditHTML5(DataRow dr)
        {
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "ID","="}// 必须精确查询
        });
            // Gathers three named tables into one DataSet so a single JSON object carries them:
            // ChangeData, AttachedFileData and RoleCodeData.
            DataSet ds = new DataSet();
            string sqlText = "SELECT TOP 1 * FROM  View_Tb_Reno_ChangeFilter WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "ChangeData";
            // Query returns a table that already belongs to its own DataSet, and a DataTable can
            // belong to only one DataSet, so a copy is added instead.
            ds.Tables.Add(dt.Copy());

            // Needs a live match for ID, because dt.Rows[0] throws when the first query found
            // nothing. The attachments are looked up by the parent renovation's RID, not by the
            // change ID.
            sqlText = string.Format(@"SELECT * FROM dbo.Tb_Reno_AttachedFile WHERE ISNULL(IsDelete,0)=0 AND RID = '{0}'", dt.Rows[0]["RID"]);
            dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "AttachedFileData";
            ds.Tables.Add(dt.Copy());

            // AuditType 2 selects the change workflow steps. They come back ordered by Sort, with
            // audited steps first within each Sort. CommID and ID are read straight from the row,
            // so the row must carry CommID here as well.
            sqlText = string.Format(@"SELECT *
                        FROM View_Tb_Reno_AuditingWorkFlow a
                        WHERE     AuditType = 2
                              AND CommID = '{0}'
                              AND KeyIID = '{1}'
                        ORDER BY Sort, IsAudit DESC; ", SqlEscape(dr["CommID"]), SqlEscape(dr["ID"]));
            dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "RoleCodeData";
            ds.Tables.Add(dt.Copy());

            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
            return JsonConvert.SerializeObject(ds, Formatting.Indented, timeConverter);
        }

        /// <summary>
        /// 变更审核
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string RenoChangeAuditHTML5(DataRow dr)
        {
            // This ID is the change record's ID, despite the comment on this line. It keys the
            // view, the Tb_Reno_Change row and the workflow steps through KeyIID.
            string h_CKID = SqlEscape(dr["ID"]); //审核设置ID

            string RenoID = string.Empty;  //装修ID
            string FeesRoleCodes = string.Empty; //数据允许编辑的角色
            string FeesRoleSortCodes = string.Empty; //数据允许编辑的角色级别

            // Reads the parent renovation ID and both role lists from the filtered view. When no
            // row matches, they stay empty: the method then takes the branch with no audit flow,
            // and the renovation update matches ID ''.
            string strsql = " select * from View_Tb_Reno_ChangeFilter t where t.ID='" + h_CKID + "'";
            DataTable dtAppInfo1 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strsql).Tables[0];
            if (dtAppInfo1.Rows.Count > 0)
            {
                RenoID = dtAppInfo1.Rows[0]["RID"].ToString();
                FeesRoleCodes = dtAppInfo1.Rows[0]["FeesRoleCodes"].ToString();
                FeesRoleSortCodes = dtAppInfo1.Rows[0]["FeesRoleSortCodes"].ToString();
            }

            string sql = "";
            string sql1 = "";
            string EstimateEndDate = "";
            string EstimateEndDay = "";

            // The new estimated end date and day count come from the base table on the private
            // connection. They are copied as raw text onto the renovation when the change is
            // approved.
            string strsql1 = "select * from Tb_Reno_Change t where t.ID='" + h_CKID + "'";
            DataTable dtAppInfo = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strsql1).Tables[0];
            if (dtAppInfo.Rows.Count > 0)
            {
                EstimateEndDate = dtAppInfo.Rows[0]["NewEstimateEndDate"].ToString();
                EstimateEndDay = dtAppInfo.Rows[0]["NewEstimateEndDay"].ToString();
            }

            // 校验是否存在多个审核流程,如果存在,则先判断是否为最小顺序号的审核人,否则说明当前审核人无法审核
            if (!string.IsNullOrEmpty(FeesRoleSortCodes))
            {
                // FeesRoleSortCodes is a comma list of role|sort entries. An entry without '|'
                // makes Split('|')[1] throw, so every entry needs one, even when its sort part is
                // empty.
                string[] FeesRoleCodeArray = FeesRoleSortCodes.ToString().Split(',');

                //默认值以FeesRoleSortCodes第一个级别排序号为准
                bool isPowerAudit = false;
                bool isFirstAudit = true;
                string RoleSortNumber = string.Empty;
                // When the first entry has an empty sort, permission is a substring test of that
                // whole entry, trailing '|' included, against bp.LoginRoles. In that case the
                // record state is written only when the list has a single entry.
                if (string.IsNullOrEmpty(FeesRoleCodeArray[0].Split('|')[1]))
                {
                    isPowerAudit = bp.LoginRoles.IndexOf(FeesRoleCodeArray[0]) > -1;
                    isFirstAudit = FeesRoleCodeArray.Length == 1 ? true : false;
                }
                else
                //级别排序号不为空时,FeesRoleSortCodes必须满足以下规则: 
                //1.格式固定,角色编号|级别排序号
                //2.必须从小到大排序
                {
                    //以拥有当前登录角色编号中最小级别排序号为准
                    RoleSortNumber = FeesRoleCodeArray[0].Split('|')[1];
                    // Permission needs a login role, compared after removing its single quotes,
                    // that appears in the list with the same sort number as the first entry.
                    // Example: for A|1,B|1,C|2, login roles 'B','D' qualify through B|1, but a
                    // user holding only C cannot audit.
                    foreach (string currLoginRole in bp.LoginRoles.Split(','))
                    {
                        foreach (string item in FeesRoleSortCodes.Split(','))
                        {
                            if (item.Split('|')[0] == currLoginRole.Replace("'", "") && item.Split('|')[1] == RoleSortNumber)
                            {
                                isPowerAudit = true;
                                break;
                            }
                        }
                        if (isPowerAudit)
                        {
                            break;
                        }
                    }

                    //以当前登录角色编号中最小角色级别为准判断是否为第一个审核人
                    foreach (string item in FeesRoleSortCodes.Split(','))
                    {
                        // isFirstAudit turns false when any entry has a higher sort number than
                        // the first entry. With A|1,B|1,C|2, an approval therefore only stamps the
                        // Sort 1 steps and leaves the change state alone. The state is written
                        // only when all entries share the first sort number. A non-numeric sort
                        // part makes Convert.ToInt32 throw.
                        if (Convert.ToInt32(item.Split('|')[1]) > Convert.ToInt32(RoleSortNumber))
                        {
                            isFirstAudit = false;
                        }
                    }
                }
                if (isPowerAudit)
                {
                    // Only the exact text 审批通过 counts as approval; any other ExamineType, empty
                    // included, takes the rejection branch.
                    if (dr["ExamineType"].ToString() == "审批通过")
                    {
                        // The steps stamped below are those with the first entry's sort number.
                        // When that sort is empty, they are the steps whose RoleCode equals the
                        // whole first entry.
                        string strWhereSort = !string.IsNullOrEmpty(RoleSortNumber) ? " and Sort='" + RoleSortNumber + "'" : " and rolecode='" + FeesRoleCodeArray[0] + "' ";
                        //第一个审核人允许回写状态,非第一个审核人仅作为审批记录,不写对应表即可
                        if (isFirstAudit)
                        {
                            // Approval writes 已审核 to the change and then copies NewEstimateEndDate
                            // and NewEstimateEndDay onto the parent renovation.
                            sql = "update Tb_Reno_Change set AuditState='已审核',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                            sql1 = "update Tb_Reno_Renovation set EstimateEndDate='" + EstimateEndDate + "',EstimateEndDay='" + EstimateEndDay + "',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + RenoID + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql1);
                        }
                        //非第一个审核也更新工作流状态
                        string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='2' " + strWhereSort + " ";
                        // Every change step (AuditType 2) that matches the sort or role condition
                        // gets the login user, the time and IsAudit=1, whether or not the record
                        // state was written above.
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
                    }
                    else
                    //不管有几个审核,只要出现不通过的情况,直接审核不通过,不再进入其他流程步骤
                    {
                        // A rejection by any permitted auditor ends the flow. The change becomes
                        // 审核不通过, and every step still open is closed with the rejecting user, so
                        // later auditors have nothing left to act on.
                        sql = "update Tb_Reno_Change set AuditState='审核不通过',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);

                        //审核不通过,把未审核的审核人日志都更新了
                        string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='2' AND ISNULL(IsAudit,0)=0  ";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
                    }
                }
                else
                {
                    // Without permission nothing has been written, and the reply is false with the
                    // permission message.
                    return ResultMsg(false, "审核失败,没有权限!", "");
                }
            }
            else  //没有设置审核流程的,直接走审核通过
            {
                // With no role list, the outcome goes straight to the records: approval also moves
                // the estimated end date onto the renovation, and rejection only marks the change.
                if (dr["ExamineType"].ToString() == "审批通过")
                {
                    sql = "update Tb_Reno_Change set AuditState='已审核',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    sql1 = "update Tb_Reno_Renovation set EstimateEndDate='" + EstimateEndDate + "',EstimateEndDay='" + EstimateEndDay + "',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + RenoID + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql1);
                }
                else
                {
                    sql = "update Tb_Reno_Change set AuditState='审核不通过',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                }
                //把未审核的审核人日志都更新了
                string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='2' AND ISNULL(IsAudit,0)=0 ";
                // On either outcome of this branch, every open step of this change is closed with
                // the login user.
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
            }
            // Every write path ends here, so success is reported even when the updates matched no
            // rows.
            return ResultMsg(true, "审核成功!", "");
        }
        #endregion

        #region 停工
        /// <summary>
        /// Lists stoppage requests for auditing with exactly the filters and visibility rules of
        /// GetRenoChangeAuditList, read from View_Tb_Reno_StoppageFilter and paged by AddTime.
        /// </summary>
        private string GetRenoStoppageAuditList(DataRow Row)
        {
            #region sql拼接
            StringBuilder strWhere = new StringBuilder();
            // 查询客户ID
            if (Row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(Row["CustID"].ToString()))
            {
                strWhere.Append(" AND CustID ='" + SqlEscape(Row["CustID"]) + "'");
            }
            // 查询房屋ID
            if (Row.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                strWhere.Append(" and RoomID ='" + SqlEscape(Row["RoomID"]) + "'");
            }
            // 查询变更项目
            if (Row.Table.Columns.Contains("ChangeItem") && !string.IsNullOrEmpty(Row["ChangeItem"].ToString()))
            {
                strWhere.Append(" and ChangeItem like '%" + SqlEscape(Row["ChangeItem"]) + "%'");
            }
            // 查询变更责任人
            if (Row.Table.Columns.Contains("ChargePerson") && !string.IsNullOrEmpty(Row["ChargePerson"].ToString()))
            {
                strWhere.Append(" and ChargePerson like '%" + SqlEscape(Row["ChargePerson"]) + "%'");
            }
            // 查询审核状态
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                strWhere.Append(" and ISNULL(AuditState,'')='" + SqlEscape(Row["AuditState"]) + "'");
            }
            else
            {
                strWhere.Append(" and ISNULL(AuditState,'未送审') <> '未送审' ");
            }
            //查询变更日期-开始
            if (Row.Table.Columns.Contains("ChargeTimeBegin") && !string.IsNullOrEmpty(Row["ChargeTimeBegin"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),ChargeTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["ChargeTimeBegin"].ToString())) + "'");
            }
            //查询变更日期-结束
            if (Row.Table.Columns.Contains("ChargeTimeEnd") && !string.IsNullOrEmpty(Row["ChargeTimeEnd"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),ChargeTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["ChargeTimeEnd"].ToString())) + "'");
            }

            if (Bp.LoginCommID.ToString() != "0" && Bp.LoginCommID.ToString() != "")
            {
                strWhere.AppendFormat(" AND CommID ='{0}' ", Bp.LoginCommID);
            }
            // 根据登录角色查询只有允许的角色才能查询到
            strWhere.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '" + Bp.LoginUserCode + @"'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )");
            strWhere.AppendFormat(" AND ISNULL(IsDelete,0)=0 ");
            #endregion
            string sTableName = "View_Tb_Reno_StoppageFilter";
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, sTableName, "ID");
            String content = JSONHelper.ToEasyUiGrid(records);
            return content;
        }

        /// <summary>
        /// 根据装修ID查询停工审核
        /// </summary>
        /// <returns></returns>
        private string GetListRenoStoppageAuditByRenoID(DataRow dr)
        {
            // Built like GetListRenoChangeAuditByRenoID but with the _Stoppage column names. It
            // applies the same unconditional ISNULL(CommID,0) condition and also stores the clause
            // in Bp.LoginExcelSQL.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "RID","="},// 必须精确查询
            { "CustName_Stoppage","repeatlike"},
            { "RoomSign_Stoppage", "repeatlike" },
            { "StartChargeTime_Stoppage", "date>=" },
            { "EndChargeTime_Stoppage", "date<=" },
            { "AuditState_Stoppage","repeatstring=" }// 必须精确查询
        });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddTime", 1, "View_Tb_Reno_StoppageFilter", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }

        /// <summary>
        /// 检查数据是否允许操作
        /// </summary>
        /// <returns></returns>
        public string IsCheckDataCanEnterRenoStoppage(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
        {
            { "RID","="},// 必须精确查询
            { "AuditState","charindex"}
        });
                // Counts live Tb_Reno_Stoppage rows for the RID whose AuditState passes the
                // charindex match. A count above 0 gives a true reply, and an error gives false
                // with 程序异常!.
                strSql = "SELECT Count(1) FROM  Tb_Reno_Stoppage WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
                resInt = int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(strSql).ToString());
            }
            catch
            {
                msg = "程序异常!";
            }

            return ResultMsg(resInt > 0, msg, "");
        }

        /// <summary>
        /// 删除停工
        /// </summary>
        /// <returns></returns>
        public string DelRenoStoppage(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string cmdText = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange: a,b becomes IN('a','b'), and success
                // needs at least one stoppage row flagged.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                cmdText = " UPDATE Tb_Reno_Stoppage SET IsDelete=1,DeleteUserCode='" + Bp.LoginUserCode + "',DeleteTime=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(cmdText);

            }
            catch
            {
                msg = "程序异常!";
            }

            return ResultMsg(resInt > 0, msg, "");
        }

        /// <summary>
        /// 查询停工审核详细信息
        /// </summary>
        /// <returns></returns>
        public string GetModelRenoStoppageAudit(DataRow dr)
        {
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "ID","="}// 必须精确查询
        });
            // Returns the stoppage with this ID from the filtered view as a JSON array holding at
            // most one row.
            string sqlText = "SELECT TOP 1 * FROM  View_Tb_Reno_StoppageFilter WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            return JsonConvert.SerializeObject(dt);
        }

        /// <summary>
        /// 查询停工审核详细信息
        /// </summary>
        /// <returns></returns>
        public string GetModelRenoStopAuditHTML5(DataRow dr)
        {
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "ID","="}// 必须精确查询
        });
            // Collects StopData, AttachedFileData and RoleCodeData into one DataSet. Each table is
            // copied because a table that already belongs to a DataSet cannot join another.
            DataSet ds = new DataSet();
            string sqlText = "SELECT TOP 1 * FROM  View_Tb_Reno_StoppageFilter WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "StopData";
            ds.Tables.Add(dt.Copy());

            // dt.Rows[0] throws unless the ID found a live stoppage. Attachments belong to the
            // parent renovation through RID.
            sqlText = string.Format(@"SELECT * FROM dbo.Tb_Reno_AttachedFile WHERE ISNULL(IsDelete,0)=0 AND RID = '{0}'", dt.Rows[0]["RID"]);
            dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "AttachedFileData";
            ds.Tables.Add(dt.Copy());

            // AuditType 3 selects the stoppage workflow steps for this community and record. They
            // are ordered by Sort, with audited steps first within each Sort.
            sqlText = string.Format(@"SELECT *
                        FROM View_Tb_Reno_AuditingWorkFlow a
                        WHERE     AuditType = 3
                              AND CommID = '{0}'
                              AND KeyIID = '{1}'
                        ORDER BY Sort, IsAudit DESC; ", SqlEscape(dr["CommID"]), SqlEscape(dr["ID"]));
            dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "RoleCodeData";
            ds.Tables.Add(dt.Copy());

            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
            return JsonConvert.SerializeObject(ds, Formatting.Indented, timeConverter);
        }

        /// <summary>
        /// 停工审核
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string RenoStopAuditHTML5(DataRow dr)
        {
            string h_CKID = SqlEscape(dr["ID"]); //审核设置ID

            string RenoID = string.Empty;  //装修ID
            string FeesRoleCodes = string.Empty; //数据允许编辑的角色
            string FeesRoleSortCodes = string.Empty; //数据允许编辑的角色级别

            // Reads the parent renovation ID and the role lists for this stoppage. If no row
            // matches they stay empty, and the method takes the branch with no audit flow.
            string strsql = " select * from View_Tb_Reno_StoppageFilter t where t.ID='" + h_CKID + "'";
            DataTable dtAppInfo1 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strsql).Tables[0];
            if (dtAppInfo1.Rows.Count > 0)
            {
                RenoID = dtAppInfo1.Rows[0]["RID"].ToString();
                FeesRoleCodes = dtAppInfo1.Rows[0]["FeesRoleCodes"].ToString();
                FeesRoleSortCodes = dtAppInfo1.Rows[0]["FeesRoleSortCodes"].ToString();
            }

            string sql = string.Empty;
            string sql1 = string.Empty;
            string EstimateEndDate = string.Empty;

            string strsql1 = "select * from Tb_Reno_Stoppage t where t.ID='" + h_CKID + "'";
            DataTable dtAppInfo = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strsql1).Tables[0];
            string strSetRenovationState = string.Empty;
            if (dtAppInfo.Rows.Count > 0)
            {
                // The new estimated end date is reduced to yyyy-MM-dd by DateTypeConversion,
                // whereas the change audit copies its date text unchanged.
                EstimateEndDate = DateTypeConversion(dtAppInfo.Rows[0]["NewEstimateEndDate"]);
                // 停工期间包含当天时修改装修状态
                if (DateTime.Parse(DateTypeConversion(dtAppInfo.Rows[0]["StoppageBeginTime"])) <= DateTime.Parse( DateTime.Now.ToString("yyyy-MM-dd")) 
                    && DateTime.Parse(DateTypeConversion(dtAppInfo.Rows[0]["StoppageEndTime"])) >= DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")))
                {
                    // The renovation switches to 停工 only when today falls inside the stoppage
                    // window. Both ends are inclusive and times are dropped: a window from two
                    // days ago to tomorrow qualifies, one starting tomorrow does not. The fragment
                    // carries its own trailing comma, so it can be put in front of the SET list or
                    // left out.
                    strSetRenovationState = "RenovationState='停工',";
                }
            }

            // 校验是否存在多个审核流程,如果存在,则先判断是否为最小顺序号的审核人,否则说明当前审核人无法审核
            if (!string.IsNullOrEmpty(FeesRoleSortCodes))
            {
                // The role|sort rules are those of RenoChangeAuditHTML5: the first entry's sort
                // decides who may audit, and the state is written only when no entry has a higher
                // sort.
                string[] roleCodeArray = FeesRoleSortCodes.Split(',');
                //默认值以FeesRoleSortCodes第一个级别排序号为准
                bool isPowerAudit = false;
                bool isFirstAudit = true;
                string RoleSortNumber = string.Empty;
                if (String.IsNullOrEmpty(roleCodeArray[0].Split('|')[1]))
                {
                    isPowerAudit = bp.LoginRoles.IndexOf(roleCodeArray[0]) > -1;
                    isFirstAudit = roleCodeArray.Length == 1 ? true : false;
                }
                else
                //级别排序号不为空时,FeesRoleSortCodes必须满足以下规则: 
                //1.格式固定,角色编号|级别排序号
                //2.必须从小到大排序
                {
                    //以拥有当前登录角色编号中最小级别排序号为准
                    RoleSortNumber = roleCodeArray[0].Split('|')[1];
                    foreach (string currLoginRole in bp.LoginRoles.Split(','))
                    {
                        foreach (string item in FeesRoleSortCodes.Split(','))
                        {
                            if (item.Split('|')[0] == currLoginRole.Replace("'", "") && item.Split('|')[1] == RoleSortNumber)
                            {
                                isPowerAudit = true;
                                break;
                            }
                        }
                        if (isPowerAudit)
                        {
                            break;
                        }
                    }

                    //以当前登录角色编号中最小角色级别为准判断是否为第一个审核人
                    foreach (string item in FeesRoleSortCodes.Split(','))
                    {
                        if (Convert.ToInt32(item.Split('|')[1]) > Convert.ToInt32(RoleSortNumber))
                        {
                            isFirstAudit = false;
                        }
                    }
                }
                if (isPowerAudit)
                {
                    //第一个审核人允许回写状态,非第一个审核人仅作为审批记录,不写对应表即可
                    if (dr["ExamineType"].ToString() == "审批通过")
                    {
                        if (isFirstAudit)
                        {
                            sql = "update Tb_Reno_Stoppage set AuditState='已审核',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                            // A first-audit approval writes the optional 停工 state, a change
                            // reason, RenovationChangeDate set to the stoppage start, and the new
                            // estimated end date onto the renovation.
                            sql1 = "UPDATE Tb_Reno_Renovation SET " + strSetRenovationState
                                + "RenovationChangeReason='停工申请审核通过',RenovationChangeDate='" + DateTypeConversion(dtAppInfo.Rows[0]["StoppageBeginTime"]) + @"',
                                              EstimateEndDate='" + EstimateEndDate + "',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + RenoID + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql1);
                        }
                        //非第一个审核也更新工作流状态
                        string strWhereSort = !string.IsNullOrEmpty(RoleSortNumber) ? " and Sort='" + RoleSortNumber + "'" : " and RoleCode='" + roleCodeArray[0] + "' ";
                        string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='3' " + strWhereSort + " ";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
                    }
                    else
                    //不管有几个审核,只要出现不通过的情况,直接审核不通过,不再进入其他流程步骤
                    {
                        // A rejection marks the stoppage 审核不通过 and closes every open step, so no
                        // further audit of it is possible.
                        sql = "update Tb_Reno_Stoppage set AuditState='审核不通过',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);

                        //审核不通过,把未审核的审核人日志都更新了
                        string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='3' AND ISNULL(IsAudit,0)=0  ";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
                    }
                }
                else
                {
                    return ResultMsg(false, "审核失败,没有权限!", "");
                }
            }
            else  //没有设置审核流程的,直接走审核通过
            {
                if (dr["ExamineType"].ToString() == "审批通过")
                {
                    // This branch reads dtAppInfo.Rows[0] for the stoppage start, so the
                    // Tb_Reno_Stoppage row must exist or the indexer throws. The trailing
                    // semicolon in this statement has no effect on the single update.
                    sql = "update Tb_Reno_Stoppage set AuditState='已审核',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "';";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    sql1 = "UPDATE Tb_Reno_Renovation SET " + strSetRenovationState
                                + "RenovationChangeReason='停工申请审核通过',RenovationChangeDate='" + DateTypeConversion(dtAppInfo.Rows[0]["StoppageBeginTime"]) + @"',
                                              EstimateEndDate='" + EstimateEndDate + "',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + RenoID + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql1);
                }
                else
                {
                    sql = "update Tb_Reno_Stoppage set AuditState='审核不通过',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                }
                //把未审核的审核人日志都更新了
                string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='3' AND ISNULL(IsAudit,0)=0 ";
                // On either outcome, every still-open stoppage step for this ID is closed with the
                // login user.
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
            }
            return ResultMsg(true, "审核成功!", "");
        }

        /// <summary>
        /// 字符型转日期型
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private String DateTypeConversion(object date)
        {
            // Accepts anything Convert.ToDateTime takes, such as a DateTime from a DataRow or a
            // date string, and keeps only the date as yyyy-MM-dd. Callers parse the result again,
            // which gives midnight and makes the comparisons ignore times.
            return Convert.ToDateTime(date).ToString("yyyy-MM-dd");
        }
        #endregion

        #region 延期
        /// <summary>
        /// 查询延期审核详细信息
        /// </summary>
        /// <returns></returns>
        public string GetModelRenoDelayAuditHTML5(DataRow dr)
        {
            // Returns DelayData, AttachedFileData and RoleCodeData (AuditType 4) in one DataSet.
            // The first table comes from View_Tb_Reno_Delay, and its Rows[0] requires a live match
            // for ID.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "ID","="}// 必须精确查询
        });
            DataSet ds = new DataSet();
            string sqlText = "SELECT TOP 1 * FROM  View_Tb_Reno_Delay WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "DelayData";
            ds.Tables.Add(dt.Copy());

            // Attachments are those of the parent renovation, looked up by the delay row's RID.
            sqlText = string.Format(@"SELECT * FROM dbo.Tb_Reno_AttachedFile WHERE ISNULL(IsDelete,0)=0 AND RID = '{0}'", dt.Rows[0]["RID"]);
            dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "AttachedFileData";
            ds.Tables.Add(dt.Copy());

            sqlText = string.Format(@"SELECT *
                        FROM View_Tb_Reno_AuditingWorkFlow a
                        WHERE     AuditType = 4
                              AND CommID = '{0}'
                              AND KeyIID = '{1}'
                        ORDER BY Sort, IsAudit DESC; ", SqlEscape(dr["CommID"]), SqlEscape(dr["ID"]));
            dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            dt.TableName = "RoleCodeData";
            ds.Tables.Add(dt.Copy());

            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
            return JsonConvert.SerializeObject(ds, Formatting.Indented, timeConverter);
        }

        /// <summary>
        /// 延期审核
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string RenoDelayAuditHTML5(DataRow dr)
        {
            string h_CKID = SqlEscape(dr["ID"]); //审核设置ID

            string RenoID = string.Empty;  //装修ID
            string FeesRoleCodes = string.Empty; //数据允许编辑的角色
            string FeesRoleSortCodes = string.Empty; //数据允许编辑的角色级别

            // Reads the parent renovation ID and both role lists for this delay. Empty values send
            // the method down the branch with no audit flow.
            string strsql = " select * from View_Tb_Reno_DelayFilter t where t.ID='" + h_CKID + "'";
            DataTable dtAppInfo1 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strsql).Tables[0];
            if (dtAppInfo1.Rows.Count > 0)
            {
                RenoID = dtAppInfo1.Rows[0]["RID"].ToString();
                FeesRoleCodes = dtAppInfo1.Rows[0]["FeesRoleCodes"].ToString();
                FeesRoleSortCodes = dtAppInfo1.Rows[0]["FeesRoleSortCodes"].ToString();
            }

            string sql = "";
            string sql1 = "";
            string EstimateEndDate = "";
            string EstimateEndDay = "";

            string strsql1 = "select * from Tb_Reno_Delay t where t.ID='" + h_CKID + "'";
            DataTable dtAppInfo = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strsql1).Tables[0];
            if (dtAppInfo.Rows.Count > 0)
            {
                // The new end date is reformatted below with a time part before it is written. An
                // empty or unparsable NewEstimateEndDate makes DateTime.Parse throw, and with no
                // try block the exception leaves the method.
                EstimateEndDate = dtAppInfo.Rows[0]["NewEstimateEndDate"].ToString();

                // 增加时分秒
                EstimateEndDate = DateTime.Parse(EstimateEndDate).ToString("yyyy-MM-dd HH:mm:ss");

                EstimateEndDay = dtAppInfo.Rows[0]["NewEstimateEndDay"].ToString();
            }

            // 校验是否存在多个审核流程,如果存在,则先判断是否为最小顺序号的审核人,否则说明当前审核人无法审核
            if (!string.IsNullOrEmpty(FeesRoleSortCodes))
            {
                string[] roleCodeArray = FeesRoleSortCodes.ToString().Split(',');
                //默认值以FeesRoleSortCodes第一个级别排序号为准
                bool isPowerAudit = false;
                bool isFirstAudit = true;
                string RoleSortNumber = string.Empty;
                // The role|sort checks follow the same rules as the change and stoppage audits.
                // They stamp AuditType 4 steps.
                if (String.IsNullOrEmpty(roleCodeArray[0].Split('|')[1]))
                {
                    isPowerAudit = bp.LoginRoles.IndexOf(roleCodeArray[0]) > -1;
                    isFirstAudit = roleCodeArray.Length == 1 ? true : false;
                }
                else
                //级别排序号不为空时,FeesRoleSortCodes必须满足以下规则: 
                //1.格式固定,角色编号|级别排序号
                //2.必须从小到大排序
                {
                    //以拥有当前登录角色编号中最小级别排序号为准
                    RoleSortNumber = roleCodeArray[0].Split('|')[1];
                    foreach (string currLoginRole in bp.LoginRoles.Split(','))
                    {
                        foreach (string item in FeesRoleSortCodes.ToString().Split(','))
                        {
                            if (item.Split('|')[0] == currLoginRole.Replace("'", "") && item.Split('|')[1] == RoleSortNumber)
                            {
                                isPowerAudit = true;
                                break;
                            }
                        }
                        if (isPowerAudit)
                        {
                            break;
                        }
                    }

                    //以当前登录角色编号中最小角色级别为准判断是否为第一个审核人
                    foreach (string item in FeesRoleSortCodes.ToString().Split(','))
                    {
                        if (Convert.ToInt32(item.Split('|')[1]) > Convert.ToInt32(RoleSortNumber))
                        {
                            isFirstAudit = false;
                        }
                    }
                }
                if (isPowerAudit)
                {
                    //第一个审核人允许回写状态,非第一个审核人仅作为审批记录,不写对应表即可
                    if (dr["ExamineType"].ToString() == "审批通过")
                    {
                        if (isFirstAudit)
                        {
                            sql = "update Tb_Reno_Delay set AuditState='已审核',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                            // A first-audit approval copies the reformatted end date and
                            // NewEstimateEndDay onto the renovation. The delay itself is marked
                            // 已审核 just before.
                            sql1 = "update Tb_Reno_Renovation set EstimateEndDate='" + EstimateEndDate + "',EstimateEndDay='" + EstimateEndDay + "',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + RenoID + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql1);
                        }
                        //非第一个审核也更新工作流状态
                        string strWhereSort = !string.IsNullOrEmpty(RoleSortNumber) ? " and Sort='" + RoleSortNumber + "'" : " and RoleCode='" + roleCodeArray[0] + "' ";
                        // Non-first auditors only stamp their steps, matched by sort number or by
                        // the whole first role entry.
                        string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='4' " + strWhereSort + " ";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
                    }
                    else
                    //不管有几个审核,只要出现不通过的情况,直接审核不通过,不再进入其他流程步骤
                    {
                        // A rejection closes every open delay step and marks the delay 审核不通过.
                        sql = "update Tb_Reno_Delay set AuditState='审核不通过',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);

                        //审核不通过,把未审核的审核人日志都更新了
                        string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='4' AND ISNULL(IsAudit,0)=0  ";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
                    }
                }
                else
                {
                    return ResultMsg(false, "审核失败,没有权限!", "");
                }
            }
            else  //没有设置审核流程的,直接走审核通过
            {
                if (dr["ExamineType"].ToString() == "审批通过")
                {
                    // With no role list, approval updates the delay and the renovation at once,
                    // and the open steps are closed after the outcome.
                    sql = "update Tb_Reno_Delay set AuditState='已审核',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    sql1 = "update Tb_Reno_Renovation set EstimateEndDate='" + EstimateEndDate + "',EstimateEndDay='" + EstimateEndDay + "',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + RenoID + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql1);
                }
                else
                {
                    sql = "update Tb_Reno_Delay set AuditState='审核不通过',UpdateUserCode='" + bp.LoginUserCode + "',UpdateTime=getdate() where ID='" + h_CKID + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                }
                //把未审核的审核人日志都更新了
                string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + h_CKID + "' and AuditType='4' AND ISNULL(IsAudit,0)=0 ";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
            }
            return ResultMsg(true, "审核成功!", "");
        }


        /// <summary>
        /// 查询延期审核详细信息
        /// </summary>
        /// <returns></returns>
        public string GetModelRenoDelayAudit(DataRow dr)
        {
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "ID","="}// 必须精确查询
        });
            // Returns the delay with this ID from View_Tb_Reno_DelayFilter as a JSON array holding
            // at most one row.
            string sqlText = "SELECT TOP 1 * FROM  View_Tb_Reno_DelayFilter WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlText).Tables[0];
            return JsonConvert.SerializeObject(dt);
        }

        /// <summary>
        /// Lists delay requests for auditing from View_Tb_Reno_DelayFilter. Unlike the change and
        /// stoppage lists, there is no ChangeItem filter and no default that hides 未送审 rows. With
        /// an empty or 全部 state, unsubmitted delays are listed as well.
        /// </summary>
        private string GetRenoDelayAuditList(DataRow Row)
        {
            #region sql拼接
            StringBuilder strWhere = new StringBuilder();
            // 查询客户ID
            if (Row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(Row["CustID"].ToString()))
            {
                strWhere.Append(" AND CustID ='" + SqlEscape(Row["CustID"]) + "'");
            }
            // 查询房屋ID
            if (Row.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                strWhere.Append(" and RoomID ='" + SqlEscape(Row["RoomID"]) + "'");
            }
            // 查询变更责任人
            if (Row.Table.Columns.Contains("ChargePerson") && !string.IsNullOrEmpty(Row["ChargePerson"].ToString()))
            {
                strWhere.Append(" and ChargePerson like '%" + SqlEscape(Row["ChargePerson"]) + "%'");
            }
            // 查询审核状态
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                strWhere.Append(" and ISNULL(AuditState,'')='" + SqlEscape(Row["AuditState"]) + "'");
            }
            //查询变更日期-开始
            if (Row.Table.Columns.Contains("ChargeTimeBegin") && !string.IsNullOrEmpty(Row["ChargeTimeBegin"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),ChargeTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["ChargeTimeBegin"].ToString())) + "'");
            }
            //查询变更日期-结束
            if (Row.Table.Columns.Contains("ChargeTimeEnd") && !string.IsNullOrEmpty(Row["ChargeTimeEnd"].ToString()))
            {
                strWhere.Append(" And CONVERT(VARCHAR(100),ChargeTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["ChargeTimeEnd"].ToString())) + "'");
            }

            if (Bp.LoginCommID.ToString() != "0" && Bp.LoginCommID.ToString() != "")
            {
                // The community filter applies only when the login CommID is set and is not 0. The
                // FeesRoleCodes visibility check and the soft-delete filter follow.
                strWhere.AppendFormat(" AND CommID ='{0}' ", Bp.LoginCommID);
            }
            // 根据登录角色查询只有允许的角色才能查询到
            strWhere.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '" + Bp.LoginUserCode + @"'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )");
            strWhere.AppendFormat(" AND ISNULL(IsDelete,0)=0 ");
            #endregion
            string sTableName = "View_Tb_Reno_DelayFilter";
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, sTableName, "ID");
            String content = JSONHelper.ToEasyUiGrid(records);
            return content;
        }

        /// <summary>
        /// 根据装修ID查询延期审核
        /// </summary>
        /// <returns></returns>
        private string GetListRenoDelayAuditByRenoID(DataRow dr)
        {
            // Built like the change and stoppage versions, with the _Delay column names, and it
            // also stores the clause in Bp.LoginExcelSQL.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
        new string[,]
        {
            { "RID","="},// 必须精确查询
            { "CustName_Delay","repeatlike"},
            { "RoomSign_Delay", "repeatlike" },
            { "StartChargeTime_Delay", "date>=" },
            { "EndChargeTime_Delay", "date<=" },
            { "AuditState_Delay","repeatstring=" }// 必须精确查询
        });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddTime", 1, "View_Tb_Reno_DelayFilter", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }
        /// <summary>
        /// 检查数据是否允许操作
        /// </summary>
        /// <returns></returns>
        public string IsCheckDataCanEnterRenoDelay(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
        {
            { "RID","="},// 必须精确查询
            { "AuditState","charindex"}
        });
                // Counts live Tb_Reno_Delay rows for the RID whose state passes the charindex
                // match. A count above 0 gives true, and errors give false with 程序异常!.
                strSql = "SELECT Count(1) FROM  Tb_Reno_Delay WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
                resInt = int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(strSql).ToString());
            }
            catch
            {
                msg = "程序异常!";
            }

            return ResultMsg(resInt > 0, msg, "");
        }

        /// <summary>
        /// 删除延期
        /// </summary>
        /// <returns></returns>
        public string DelRenoDelay(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string cmdText = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange, so a,b becomes IN('a','b'). Success needs
                // at least one delay row flagged.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                cmdText = " UPDATE Tb_Reno_Delay SET IsDelete=1,DeleteUserCode='" + Bp.LoginUserCode + "',DeleteTime=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(cmdText);

            }
            catch
            {
                msg = "程序异常!";
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion


        #region 面板打印其他设置

        /// <summary>
        /// 获取打印设置
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModelPrintDate(DataRow dr)
        {

            #region sql拼接
            // Print settings are one row per community, looked up by the login CommID. The row
            // passed in is not read, and ToJsonModel shapes the table for the reply.
            string cmdText = "SELECT * FROM  Tb_Reno_PrintDate WHERE CommID='" + bp.LoginCommID + "' ";
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return data.ToJsonModel();
        }

        /// <summary>
        /// 保存打印设置
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SavePrintDate(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_PrintDate model = new Tb_Reno_PrintDate();
                // The row's columns fill the model. CommID is then forced to the login community,
                // so a client cannot save settings for another community.
                AppGlobal.FillModel(dr, model);
                model.CommID = bp.LoginCommID;
                strSql = "SELECT ID FROM Tb_Reno_PrintDate WHERE CommID='" + bp.LoginCommID + "' ";
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
                // Upsert keyed on the community: with no row yet, a new GUID is inserted.
                // Otherwise the existing row's ID is reused, so the update overwrites that single
                // row. Both builders are given an empty table name.
                if (dt.Rows.Count == 0)
                {
                    model.ID = Guid.NewGuid().ToString();
                    strSql = SqlBuilderHelper.GetInsertSql(model, "");
                }
                else
                {
                    model.ID = dt.Rows[0]["ID"].ToString();
                    strSql = SqlBuilderHelper.GetUpdateSql(model, "", "ID", "", "");
                }
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                // The failure message carries the full exception text after the 程序异常! prefix.
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion

        #region 区域
        /// <summary>
        /// 查询区域
        /// </summary>
        /// <returns></returns>
        public string GetListRegion(DataRow dr)
        {
            DBComTables.House.TbHSPRRegion oTbHSPRRegion = new DBComTables.House.TbHSPRRegion();
            // The SQLEx fragment limits regions to the login community, counting a NULL CommID as
            // 0. VelneRo receives the table object by ref and returns the matching rows.
            oTbHSPRRegion.SQLEx = "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            BusinessRule.VelneRo oVelneRo =new BusinessRule.VelneRo(this.Bp.LoginSQLConnStr);
            DataTable data = oVelneRo.HSPR_Region_Base_Filter(ref oTbHSPRRegion);
            return JsonConvert.SerializeObject(data);
        }
        #endregion

        #region 楼宇
        /// <summary>
        /// 查询楼宇
        /// </summary>
        /// <returns></returns>
        public string GetListBuild(DataRow dr)
        {
            DBComTables.House.TbHSPRBuilding oTbHSPRBuilding = new DBComTables.House.TbHSPRBuilding();
            // Buildings are limited both to live rows and to the login community before VelneRo
            // filters them.
            oTbHSPRBuilding.SQLEx = " AND ISNULL(IsDelete,0) = 0  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            BusinessRule.VelneRo otw=new BusinessRule.VelneRo(this.Bp.LoginSQLConnStr);
            DataTable data = otw.HSPR_Building_Base_Filter(ref oTbHSPRBuilding);
            return JsonConvert.SerializeObject(data);
        }
        #endregion

        #region 未完工装修
        /// <summary>
        /// 查询未完工装修
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListRenovationDidnot(DataRow dr)
        {
            // Lists rooms from View_Tb_Reno_RenovationDidnot, filtered by region, building,
            // hand-over state and room sign within the login community. Unlike most lists, no
            // IsDelete filter is added. The page is keyed by RoomID and sorted by TimeStamp.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                {"RegionSNum","="},
                {"BuildSNum","="},
                {"HandOverHousesStateName","="},
                {"RoomSign_0", "repeatlike" }
            });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "TimeStamp", 1, "View_Tb_Reno_RenovationDidnot", "RoomID");
            return JSONHelper.ToEasyUiGrid(records);
        }
        #endregion

        #region 房屋
        /// <summary>
        /// 查询房屋状态
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListRoomState(DataRow dr)
        {

            #region sql拼接
            // Returns every live room state with no community filter. The row passed in is not
            // read.
            string cmdText = "SELECT * FROM  Tb_HSPR_RoomState WHERE ISNULL(IsDelete,0)=0 ";
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 获取房屋
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModelRoom(DataRow dr)
        {

            #region sql拼接
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RoomID","="}// 必须精确查询
            });
            // Returns the room with this RoomID from view_HSPR_Room_Filter as a JSON array holding
            // at most one row.
            string cmdText = "SELECT TOP 1 * FROM  view_HSPR_Room_Filter WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return JsonConvert.SerializeObject(data);
            
        }
        #endregion

        #region 装修管理
        /// <summary>
        /// 获取装修
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModelRenovation(DataRow dr)
        {

            #region sql拼接
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "ID","="}// 必须精确查询
            });
            // Returns one live renovation by exact ID from View_Tb_Reno_Renovation, as a JSON
            // array that is empty when nothing matches.
            string cmdText = "SELECT TOP 1 * FROM  View_Tb_Reno_Renovation WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// 查询装修
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListRenovation(DataRow dr)
        {
            // The text columns use contains matches, the date pairs bound the start and actual
            // completion dates, and StartCostTotalSum and EndCostTotalSum bound the cost total
            // numerically.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "CustName","like"},
                { "RoomSign", "like" },
                { "RoomName", "like" },
                { "LicenceNum", "like" },
                { "BuildCompany", "like" },
                { "RenovationState", "=" },
                { "AuditState", "=" },
                { "StartStartDate", "date>=" },
                { "EndStartDate", "date<=" },
                { "StartActualCompleteDate", "date>=" },
                { "EndActualCompleteDate", "date<=" },
                { "StartCostTotalSum", "num>="},
                { "EndCostTotalSum", "num<="}
            });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddDate", 1, "View_Tb_Reno_Renovation", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }

        /// <summary>
        /// 检查装修
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string IsCheckRenovation(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                // OpType is lowercased, so Add and ADD behave like add.
                string OpType = dr["OpType"].ToString().ToLower();
                Tb_Reno_Renovation model = new Tb_Reno_Renovation();
                AppGlobal.FillModel(dr, model);
                if (OpType == "add")
                {
                    // For add, a live renovation on the same room with any RenovationState other
                    // than 完工 blocks the new one, and the message names that room sign. A NULL
                    // RenovationState fails the <> test in SQL and so does not block.
                    strSql = "SELECT * FROM dbo.View_Tb_Reno_Renovation WHERE RoomID='" + SqlEscape(model.RoomID) + "' AND RenovationState <> '完工' AND ISNULL(IsDelete,0)=0;";
                    DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        return ResultMsg(false, string.Format("当前房屋编号[ {0} ] 有未完工装修数据,禁止新增!", dt.Rows[0]["RoomSign"]), "");
                    }
                    // Only the add path sets resInt. For any other OpType it stays 0, so the reply
                    // is false even though nothing was checked.
                    resInt = 1;
                }
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 保存装修
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveRenovation(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                string OpType = dr["OpType"].ToString().ToLower();
                Tb_Reno_Renovation model = new Tb_Reno_Renovation();
                AppGlobal.FillModel(dr, model);
                if (OpType == "add")
                {
                    // Repeats the IsCheckRenovation test, so a direct save is also refused while
                    // the room has unfinished work.
                    strSql = "SELECT * FROM dbo.View_Tb_Reno_Renovation WHERE RoomID='" + SqlEscape(model.RoomID) + "' AND RenovationState <> '完工' AND ISNULL(IsDelete,0)=0;";
                    DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        return ResultMsg(false, string.Format("当前房屋编号[ {0} ] 有未完工装修数据,禁止新增!", dt.Rows[0]["RoomSign"]), "");
                    }
                }
                // This count, together with OpType, decides insert or update. Only add with no
                // live row of that ID inserts. An add with an existing ID, and every other OpType,
                // fall through to the update. The ID comes from the caller even on add.
                strSql = "SELECT COUNT(1) FROM dbo.Tb_Reno_Renovation WHERE id='" + SqlEscape(model.ID) + "' AND ISNULL(IsDelete,0)=0;";

                // The logo path is built from the row's ApplicationPath column and passed to
                // QRCodeManage.CreateCode along with model.ID.
                string qrText = string.Format("{0}images\\logo.png", dr["ApplicationPath"]);
                if (OpType == "add" && int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(strSql).ToString()) == 0)
                {
                    model.AddUserID = Bp.LoginUserCode;
                    model.AddDate = DateTime.Now;
                    model.CommID = Bp.LoginCommID;
                    // New applications start as 未送审 with a change reason and today's change date.
                    // CommID is taken from the login, not from the row.
                    model.AuditState = "未送审";
                    model.RenovationChangeDate = DateTime.Now;
                    model.RenovationChangeReason = "业主提交装修申请";
                    // 直接生成二维码
                    Bitmap b = QRCodeManage.CreateCode(model.ID,5, 8, qrText, 30, 1, false);
                    string pngName = Guid.NewGuid().ToString() + ".bmp";
                    // The bitmap is uploaded under a random GUID name with a .bmp extension and
                    // the category Renovation. QRCode is set only when the upload reports success;
                    // otherwise the record is saved without a code.
                    FileUploadResult fileUploadResult = AppGlobal.FileUpload(QRCodeManage.BitmapToByte(b), pngName, "Renovation");

                    if (fileUploadResult.Result)
                    {
                        model.QRCode = fileUploadResult.Data;
                    }
                    strSql = SqlBuilderHelper.GetInsertSql(model, "Tb_Reno_Renovation");
                }
                else
                {
                    // Updates create a QR code only for records that still lack one, so an
                    // existing code is kept.
                    if (string.IsNullOrWhiteSpace(model.QRCode))
                    {
                        Bitmap b = QRCodeManage.CreateCode(model.ID,5, 8, qrText, 30, 1, false);
                        string pngName = Guid.NewGuid().ToString() + ".bmp";
                        FileUploadResult fileUploadResult = AppGlobal.FileUpload(QRCodeManage.BitmapToByte(b), pngName, "Renovation");
                        if (fileUploadResult.Result)
                        {
                            model.QRCode = fileUploadResult.Data;
                        }
                    }
                    model.EditUserID = Bp.LoginUserCode;
                    model.EditDate = DateTime.Now;
                    // Builds the update keyed on ID and passes CommID, IsDelete and the add and
                    // delete stamp columns as the fourth argument.
                    strSql = SqlBuilderHelper.GetUpdateSql(model, "Tb_Reno_Renovation", "ID", "CommID,IsDelete,AddUserID,AddDate,DelUserID,DelDate", "");
                }
                // resInt is the row count returned by ExecuteSql for the insert or update, and a
                // count above zero makes the reply true.
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 删除装修
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelRenovation(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string strSql = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange: a,b becomes IN('a','b'). Renovations are
                // flagged with DelUserId and DelDate.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                strSql = " UPDATE Tb_Reno_Renovation SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelDate=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion

        #region 装修附件

        /// <summary>
        /// 检查附件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string CheckFileIsNull(DataRow dr)
        {
            #region sql拼接
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RID","="}// 必须精确查询
            });
            string cmdText = "SELECT * FROM Tb_Reno_AttachedFile WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            // Returns the number of live attachments for the RID as plain text, "0" when there are
            // none, not as a ResultMsg reply.
            return data.Rows.Count.ToString();
        }

        /// <summary>
        /// 保存装修审核
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveRenovationAuditing(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_Renovation model = new Tb_Reno_Renovation();
                AppGlobal.FillModel(dr, model);

                #region 检查附件
                // Submission needs at least one live attachment for the renovation; otherwise
                // nothing is saved and the reply says so.
                strSql = "SELECT Count(1) FROM Tb_Reno_AttachedFile WHERE RID='" + SqlEscape(model.ID) + "' AND ISNULL(IsDelete,0)=0;";
                if (int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(strSql).ToString()) == 0)
                {
                    return ResultMsg(false, "必须新增一个和多个装修附件,才允许送审!", "");
                }
                #endregion
                // Saves the form first through SaveRenovation with the same row, so OpType still
                // chooses insert or update.
                msg = SaveRenovation(dr);
                // A reply that contains false after its first character stops the submission and
                // is returned unchanged. After a successful save, msg keeps the whole save reply,
                // which later becomes the message of this method's own result.
                if (msg.IndexOf("false") > 0)
                {
                    return msg;
                }

                strSql = "select count(*) from Tb_Reno_AuditingSet  Where AuditType = 1 AND ISNULL(IsDelete,0)=0";
                // COUNT(*) comes back as an int, which the cast relies on. This counts the live
                // type 1 audit settings.
                int rowcount = (int)new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(strSql);
                if (rowcount > 0)
                {
                    // Creates one open step per live setting, copying RoleCode, using OrderID as
                    // Sort, and keying the steps by the renovation ID with AuditType 1.
                    // AuditRenoRecord later stamps these steps. SaveRenoReturn deletes them, so a
                    // return followed by a new submission starts with a fresh set.
                    strSql = @" insert into Tb_Reno_AuditingWorkFlow
                      ([IID],[KeyIID],[CommID],[RoleCode],[Sort],[AuditUserCode],[AuditDate],[IsAudit],[AuditType])
                      SELECT newid(),'" + SqlEscape(model.ID) + "','" + bp.LoginCommID + @"',RoleCode,OrderID,'',null,0,AuditType
                      FROM Tb_Reno_AuditingSet WHERE AuditType = 1 AND ISNULL(IsDelete,0)=0  order by OrderID";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                }
                else
                {
                    // With no audit settings at all, the application is approved at once.
                    strSql = "update Tb_Reno_Renovation set  AuditState='已审核',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + SqlEscape(model.ID) + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                }
                // The final state is 审核中 when steps were created and 已审核 otherwise. The row count
                // of this update decides success. It runs on the login connection, while the steps
                // above use the private connection.
                strSql = "UPDATE dbo.Tb_Reno_Renovation SET AuditState='" + (rowcount > 0 ? "审核中" : "已审核") + "',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() WHERE ID='" + SqlEscape(model.ID) + "'";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 保存装修_审批通过
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveRenoCheckPass(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_Renovation model = new Tb_Reno_Renovation();
                AppGlobal.FillModel(dr, model);

                string feesRoleCodes;
                string feesRoleSortCodes;
                // Reads both role lists from the renovation view and hands the decision and every
                // write to AuditRenoRecord. A false result leaves resInt at 0 and passes
                // AuditRenoRecord's message through.
                GetRenoAuditRoleCodes(model.ID, out feesRoleCodes, out feesRoleSortCodes);

                // 审核数据api共用调用
                bool res = AuditRenoRecord("审批通过", model, feesRoleCodes, feesRoleSortCodes, out msg);

                if (res)
                {
                    resInt = 1;
                }
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 保存装修_审批不通过
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveRenoCheckNoPass(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_Renovation model = new Tb_Reno_Renovation();
                AppGlobal.FillModel(dr, model);

                string feesRoleCodes;
                string feesRoleSortCodes;
                // Same flow as SaveRenoCheckPass, but with a label that is not 审批通过, so
                // AuditRenoRecord takes its rejection branch.
                GetRenoAuditRoleCodes(model.ID, out feesRoleCodes, out feesRoleSortCodes);

                // 审核数据api共用调用
                bool res = AuditRenoRecord("审批不通过", model, feesRoleCodes, feesRoleSortCodes, out msg);

                if (res)
                {
                    resInt = 1;
                }
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 保存装修_退回
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveRenoReturn(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_Renovation model = new Tb_Reno_Renovation();
                AppGlobal.FillModel(dr, model);
                // Deletes every type 1 step of the renovation, so a later submission recreates
                // them from the current settings.
                strSql = "DELETE Tb_Reno_AuditingWorkFlow where KeyIID='" + SqlEscape(model.ID) + "'  AND AuditType=1 ";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);

                // The record goes back to 未送审 and 申请, and this update's row count decides success.
                strSql = "UPDATE dbo.Tb_Reno_Renovation SET AuditState='未送审',RenovationState='申请',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() WHERE ID='" + SqlEscape(model.ID) + "'";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }

        /// <summary>
        /// 读取装修数据的审核角色
        /// </summary>
        private void GetRenoAuditRoleCodes(string id, out string feesRoleCodes, out string feesRoleSortCodes)
        {
            feesRoleCodes = string.Empty;
            feesRoleSortCodes = string.Empty;
            // Both outputs stay empty when the ID has no row in the view, and AuditRenoRecord
            // treats that as no audit flow. This query does not exclude deleted renovations.
            string strSql = "SELECT TOP 1 * FROM View_Tb_Reno_Renovation WHERE ID='" + SqlEscape(id) + "'";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                feesRoleCodes = dt.Rows[0]["FeesRoleCodes"].ToString();
                feesRoleSortCodes = dt.Rows[0]["FeesRoleSortCodes"].ToString();
            }
        }

        /// <summary>
        /// Holds the approve and reject logic for renovation applications. It uses the same
        /// role|sort rules as the change, stoppage and delay audits, but with AuditType 1 and a
        /// bool result plus an out message. A first-audit approval moves the renovation to 装修,
        /// stamping AuditStatePassDate, the change date and reason. A rejection sets 审核不通过 and
        /// closes every open step. Lack of permission writes nothing and returns false.
        /// </summary>
        private bool AuditRenoRecord(string type, Tb_Reno_Renovation model, string FeesRoleCodes, string FeesRoleSortCodes, out string msg)
        {
            string sql = "";
            // 校验是否存在多个审核流程,如果存在,则先判断是否为最小顺序号的审核人,否则说明当前审核人无法审核
            if (!string.IsNullOrEmpty(FeesRoleSortCodes))
            {
                string[] roleCodeArray = FeesRoleSortCodes.ToString().Split(',');
                //默认值以FeesRoleSortCodes第一个级别排序号为准
                bool isPowerAudit = false;
                bool isFirstAudit = true;
                string RoleSortNumber = string.Empty;
                // An empty sort on the first entry reduces permission to a substring test of that
                // whole entry against bp.LoginRoles. The state is then written only for a
                // single-entry list.
                if (String.IsNullOrEmpty(roleCodeArray[0].Split('|')[1]))
                {
                    isPowerAudit = bp.LoginRoles.IndexOf(roleCodeArray[0]) > -1;
                    isFirstAudit = roleCodeArray.Length == 1 ? true : false;
                }
                else
                //级别排序号不为空时,FeesRoleSortCodes必须满足以下规则: 
                //1.格式固定,角色编号|级别排序号
                //2.必须从小到大排序
                {
                    //以拥有当前登录角色编号中最小级别排序号为准
                    RoleSortNumber = roleCodeArray[0].Split('|')[1];
                    // Looks for a login role, stripped of quotes, whose entry carries the first
                    // entry's sort number. The first hit grants permission and ends both loops.
                    foreach (string currLoginRole in bp.LoginRoles.Split(','))
                    {
                        foreach (string item in FeesRoleSortCodes.ToString().Split(','))
                        {
                            if (item.Split('|')[0] == currLoginRole.Replace("'", "") && item.Split('|')[1] == RoleSortNumber)
                            {
                                isPowerAudit = true;
                                break;
                            }
                        }
                        if (isPowerAudit)
                        {
                            break;
                        }
                    }

                    //以当前登录角色编号中最小角色级别为准判断是否为第一个审核人
                    foreach (string item in FeesRoleSortCodes.ToString().Split(','))
                    {
                        // Worked case: for A|1,B|2, B's sort 2 exceeds 1, so an approval by A only
                        // stamps the Sort 1 step and leaves the renovation state unchanged.
                        if (Convert.ToInt32(item.Split('|')[1]) > Convert.ToInt32(RoleSortNumber))
                        {
                            isFirstAudit = false;
                        }
                    }
                }
                if (isPowerAudit)
                {
                    //第一个审核人允许回写状态,非第一个审核人仅作为审批记录,不写对应表即可
                    if (type == "审批通过")
                    {

                        // Chooses which steps get stamped: those with the first entry's sort, or
                        // those whose RoleCode equals the whole first entry when the sort is
                        // empty.
                        string strWhereSort = !string.IsNullOrEmpty(RoleSortNumber) ? " and Sort='" + RoleSortNumber + "'" : " and RoleCode='" + roleCodeArray[0] + "' ";
                        if (isFirstAudit)
                        {
                            // A first-audit approval starts the renovation: state 装修, pass date,
                            // change date and reason, and 已审核.
                            sql = "update Tb_Reno_Renovation set RenovationState='装修',AuditStatePassDate=getdate(),RenovationChangeDate=getdate(),RenovationChangeReason='装修申请审核通过',AuditState='已审核',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + SqlEscape(model.ID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                        }
                        //非第一个审核也更新工作流状态
                        string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + SqlEscape(model.ID) + "' and AuditType='1' " + strWhereSort + " ";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
                    }
                    else
                    //不管有几个审核,只要出现不通过的情况,直接审核不通过,不再进入其他流程步骤
                    {
                        // Any rejection ends the flow for every auditor. The open steps are closed
                        // just after.
                        sql = "update Tb_Reno_Renovation set AuditState='审核不通过',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + SqlEscape(model.ID) + "'";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);

                        //审核不通过,把未审核的审核人日志都更新了
                        string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + SqlEscape(model.ID) + "' and AuditType='1' AND ISNULL(IsAudit,0)=0  ";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
                    }
                }
                else
                {
                    // The permission failure message becomes the caller's reply text through the
                    // out parameter.
                    msg = "审核失败,没有权限!";
                    return false;
                }
            }
            else  //没有设置审核流程的,直接走审核通过
            {
                if (type == "审批通过")
                {
                    // With no role list, approval applies the same renovation updates as a
                    // first-audit approval. All open type 1 steps are closed below on either
                    // outcome.
                    sql = "update Tb_Reno_Renovation set RenovationState='装修',AuditStatePassDate=getdate(),RenovationChangeDate=getdate(),RenovationChangeReason='装修申请审核通过',AuditState='已审核',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + SqlEscape(model.ID) + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                }
                else
                {
                    sql = "update Tb_Reno_Renovation set AuditState='审核不通过',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() where ID='" + SqlEscape(model.ID) + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql);
                }

                //把未审核的审核人日志都更新了
                string sqlWorkFlow = "update Tb_Reno_AuditingWorkFlow set AuditUserCode='" + bp.LoginUserCode + "',AuditDate=getdate(),IsAudit=1 where KeyIID='" + SqlEscape(model.ID) + "' and AuditType='1' AND ISNULL(IsAudit,0)=0 ";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sqlWorkFlow);
            }
            // Every write path ends here with success, regardless of how many rows the updates
            // touched.
            msg = "审核成功";
            return true;
        }
        /// <summary>
        /// 查询装修附件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListAttachedFile(DataRow dr)
        {
            // Lists attachments by exact RID and contains-matched FileName, with no community
            // filter. The page is read straight from Tb_Reno_AttachedFile.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RID","="},// 必须精确查询
                { "FileName", "like" }
            });
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddDate", 1, "Tb_Reno_AttachedFile", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }
        /// <summary>
        /// 保存装修附件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveAttachedFile(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_AttachedFile model = new Tb_Reno_AttachedFile();
                AppGlobal.FillModel(dr, model);
                // Always inserts with a new GUID, replacing any ID in the row. Attachments have no
                // update path.
                model.ID = Guid.NewGuid().ToString();
                model.AddUserID = Bp.LoginUserCode;
                model.AddDate = DateTime.Now;
                strSql = SqlBuilderHelper.GetInsertSql(model, "Tb_Reno_AttachedFile");
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 删除装修附件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelAttachedFile(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange. Attachments are flagged with DelUserId
                // and DelDate.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                strSql = " UPDATE Tb_Reno_AttachedFile SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelDate=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion

        #region 装修许可证办理
        /// <summary>
        /// 获取装修许可证办理
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModelHandleCertificate(DataRow dr)
        {
            #region sql拼接
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "ID","="}// 必须精确查询
            });
            // Returns one live permit record by exact ID from View_Tb_Reno_HandleCertificate as a
            // JSON array.
            string cmdText = "SELECT TOP 1 * FROM  View_Tb_Reno_HandleCertificate WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return JsonConvert.SerializeObject(data);
        }
        /// <summary>
        /// 查询装修许可证办理--返回DataTable
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListHandleCertificateDataTable(DataRow dr)
        {
            #region sql拼接
            // Matches ID with the splicing helper's stringin keyword and does not page, returning
            // every matching live permit as a JSON array.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "ID", "stringin" }// 必须精确查询
            });
            string cmdText = "SELECT * FROM  View_Tb_Reno_HandleCertificate WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return JsonConvert.SerializeObject(data);
        }
        /// <summary>
        /// 查询装修许可证办理
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListHandleCertificate(DataRow dr)
        {
            // Pages permit records within the login community. RID is matched exactly, and the
            // certificate number, name and ID card use contains matches.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RID","="},// 必须精确查询
                { "CustName_HandleCertificate","repeatlike"},
                { "RoomSign_HandleCertificate", "repeatlike" },
                { "OutEnterCertificateNum", "like" },
                { "Name", "like" },
                { "StartHandleCertificateDate", "date>=" },
                { "EndHandleCertificateDate", "date<=" },
                { "IDCard", "like" },
                { "CertificateState", "=" }
            });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddDate", 1, "View_Tb_Reno_HandleCertificate", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }

        /// <summary>
        /// 保存装修许可证办理
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveHandleCertificate(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_HandleCertificate model = new Tb_Reno_HandleCertificate();
                AppGlobal.FillModel(dr, model);
                // An empty ID means a new record with a fresh GUID and add stamps. Otherwise the
                // record with that ID is updated with edit stamps, and RID, IsDelete and the add
                // and delete stamps are passed as the update's fourth argument.
                if (string.IsNullOrEmpty(model.ID))
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserID = Bp.LoginUserCode;
                    model.AddDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetInsertSql(model, "Tb_Reno_HandleCertificate");
                }
                else
                {
                    model.EditUserID = Bp.LoginUserCode;
                    model.EditDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetUpdateSql(model, "Tb_Reno_HandleCertificate", "ID", "RID,IsDelete,AddUserID,AddDate,DelUserID,DelDate", "");
                }
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 删除装修许可证办理
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelHandleCertificate(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string strSql = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange: a,b becomes IN('a','b'), and success
                // needs at least one permit flagged.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                strSql = " UPDATE Tb_Reno_HandleCertificate SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelDate=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion

        #region 人员放行
        /// <summary>
        /// 查询人员放行
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListReleasePeople(DataRow dr)
        {
            // Pages release-people rows within the login community. RID is matched exactly, the
            // release time falls within a date range, and the suffixed name and certificate
            // columns use the repeatlike keyword.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RID","="},// 必须精确查询
                { "CustName_ReleasePeople","repeatlike"},
                { "RoomSign_ReleasePeople", "repeatlike" },
                { "StartReleaseTime", "date>=" },
                { "EndReleaseTime", "date<=" },
                { "ReleaseType", "=" },
                { "OutEnterCertificateNum_ReleasePeople", "repeatlike" },
                { "Name_ReleasePeople","repeatlike"},
                { "HandlePerson", "like" }
            });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddDate", 1, "View_Tb_Reno_ReleasePeople", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }
        /// <summary>
        /// 删除人员放行
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelReleasePeople(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string strSql = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange, flagging Tb_Reno_ReleasePeople rows with
                // DelUserId and DelDate.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                strSql = " UPDATE Tb_Reno_ReleasePeople SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelDate=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion

        #region 装修材料放行
        /// <summary>
        /// 获取装修材料放行
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModelReleaseMaterial(DataRow dr)
        {

            #region sql拼接
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "ID","="}// 必须精确查询
            });
            // Reads the base Tb_Reno_ReleaseMaterial table rather than a view, returning at most
            // one live row by exact ID.
            string cmdText = "SELECT TOP 1 * FROM  Tb_Reno_ReleaseMaterial WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return JsonConvert.SerializeObject(data);
        }
        /// <summary>
        /// 查询装修材料放行
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListReleaseMaterial(DataRow dr)
        {
            // Pages material releases within the login community, with exact RID and Violate, a
            // release-time range and contains matches on material, plate and people.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RID","="},// 必须精确查询
                { "CustName_ReleaseMaterial","repeatlike"},
                { "RoomSign_ReleaseMaterial", "repeatlike" },
                { "StartReleaseTime_ReleaseMaterial", "date>=" },
                { "EndReleaseTime_ReleaseMaterial", "date<=" },
                { "MaterialName", "like" },
                { "Violate", "=" },
                { "LicensePlate", "like" },
                { "ConfirmPerson", "like" },
                { "HandlePerson_ReleaseMaterial", "like" }
            });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;
            
            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddDate", 1, "View_Tb_Reno_ReleaseMaterial", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }
        /// <summary>
        /// 保存装修材料放行
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveReleaseMaterial(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_ReleaseMaterial model = new Tb_Reno_ReleaseMaterial();
                AppGlobal.FillModel(dr, model);
                // An empty ID inserts with a new GUID and add stamps; otherwise the existing
                // record is updated with edit stamps, keyed on ID.
                if (string.IsNullOrEmpty(model.ID))
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserID = Bp.LoginUserCode;
                    model.AddDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetInsertSql(model, "Tb_Reno_ReleaseMaterial");
                }
                else
                {
                    model.EditUserID = Bp.LoginUserCode;
                    model.EditDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetUpdateSql(model, "Tb_Reno_ReleaseMaterial", "ID", "RID,IsDelete,AddUserID,AddDate,DelUserID,DelDate", "");
                }
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 删除装修材料放行
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelReleaseMaterial(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string strSql = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange, flagging material releases.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                strSql = " UPDATE Tb_Reno_ReleaseMaterial SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelDate=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion

        #region 装修巡查
        /// <summary>
        /// 获取装修巡查
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModelPatrol(DataRow dr)
        {

            #region sql拼接
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "ID","="}// 必须精确查询
            });
            // Returns one live patrol by exact ID from View_Tb_Reno_Patrol as a JSON array.
            string cmdText = "SELECT TOP 1 * FROM  View_Tb_Reno_Patrol WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return JsonConvert.SerializeObject(data);
        }
        /// <summary>
        /// 查询装修巡查
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListPatrol(DataRow dr)
        {
            // Pages patrols within the login community, with exact RID, a patrol-date range and
            // contains matches on the rectification number and patrol people.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RID","="},// 必须精确查询
                { "CustName_Patrol","repeatlike"},
                { "RoomSign_Patrol", "repeatlike" },
                { "RectificationSingleNum", "like" },
                { "PatrolPeople", "like" },
                { "StartPatrolDate", "date>=" },
                { "EndPatrolDate", "date<=" }
            });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddDate", 1, "View_Tb_Reno_Patrol", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }
        /// <summary>
        /// 保存装修巡查
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SavePatrol(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_Patrol model = new Tb_Reno_Patrol();
                AppGlobal.FillModel(dr, model);
                // An empty ID inserts a new patrol with a GUID and add stamps; otherwise the
                // patrol with that ID is updated with edit stamps.
                if (string.IsNullOrEmpty(model.ID))
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserID = Bp.LoginUserCode;
                    model.AddDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetInsertSql(model, "Tb_Reno_Patrol");
                }
                else
                {
                    model.EditUserID = Bp.LoginUserCode;
                    model.EditDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetUpdateSql(model, "Tb_Reno_Patrol", "ID", "RID,IsDelete,AddUserID,AddDate,DelUserID,DelDate", "");
                }
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 删除装修巡查
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelPatrol(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string strSql = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange, flagging patrols.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                strSql = " UPDATE Tb_Reno_Patrol SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelDate=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion

        #region 验收
        /// <summary>
        /// 获取验收
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModelCompletionAcceptance(DataRow dr)
        {

            #region sql拼接
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "ID","="}// 必须精确查询
            });
            // Reads the base acceptance table, returning at most one live row by exact ID.
            string cmdText = "SELECT TOP 1 * FROM  Tb_Reno_CompletionAcceptance WHERE ISNULL(IsDelete,0)=0 " + sqlWhere;
            #endregion

            DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
            return JsonConvert.SerializeObject(data);
        }
        /// <summary>
        /// 查询验收
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListCompletionAcceptance(DataRow dr)
        {
            // Pages acceptances with no community filter. AcceptanceOrder uses the int= keyword,
            // and Qualified is matched exactly.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RID","="},// 必须精确查询
                { "RoomSign_3","repeatlike"},
                { "RoomName_3","repeatlike"},
                { "CustName_3","repeatlike"},
                { "AcceptanceDepartment", "like" },
                { "AcceptancePeople", "like" },
                { "AcceptanceOrder", "int=" },
                { "StartAcceptanceDate", "date>=" },
                { "EndAcceptanceDate", "date<=" },
                { "Qualified", "=" }
            });
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            DataSet records = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddDate", 1, "View_Tb_Reno_CompletionAcceptance", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }

        /// <summary>
        /// 检查未退款项
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string CheckUnreturned(DataRow dr)
        {
            Tb_Reno_CompletionAcceptance model = new Tb_Reno_CompletionAcceptance();
            AppGlobal.FillModel(dr, model);
            // Only a qualified acceptance (是) is checked for refunds; any other value returns true
            // at once.
            if (model.Qualified == "是")
            {

                // Sums RefundAmount and counts the fees of this renovation whose cost item has
                // CostType 3. The query runs on the charge-read connection and reaches the
                // PMS_Base database by name.
                string cmdText = "SELECT  ISNULL(SUM(RefundAmount), 0) RefundAmount ,COUNT(FeesID) Total FROM Tb_HSPR_Fees WHERE FeesID IN (SELECT FeesID FROM PMS_Base.dbo.Tb_Reno_Fees WHERE RID ='" + SqlEscape(model.RID) + "') AND CostID IN ( SELECT CostID FROM PMS_Base.dbo.Tb_HSPR_CostItem WHERE CostType = 3 );";
                DataTable data = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Read).Query(cmdText).Tables[0];
                // Blocks only when such fees exist and nothing at all has been refunded. Example:
                // two fees with refunds summing to 0 block the acceptance, while one refund of 100
                // on either fee lets it pass.
                if (int.Parse(data.Rows[0]["Total"].ToString())>0 && decimal.Parse(data.Rows[0]["RefundAmount"].ToString())==0)
                {
                    return ResultMsg(false,"客户尚有未退费用，请及时办理退款!","");
                }
            }
            return ResultMsg(true, "", "");
        }

        /// <summary>
        /// 保存验收
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveCompletionAcceptance(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_CompletionAcceptance model = new Tb_Reno_CompletionAcceptance();
                AppGlobal.FillModel(dr, model);
                // An empty ID inserts with a new GUID and add stamps. Otherwise the row is
                // updated, and RID, IsDelete and the stamps are passed as the update's fourth
                // argument.
                if (string.IsNullOrEmpty(model.ID))
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserID = Bp.LoginUserCode;
                    model.AddDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetInsertSql(model, "Tb_Reno_CompletionAcceptance");
                }
                else
                {
                    model.EditUserID = Bp.LoginUserCode;
                    model.EditDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetUpdateSql(model, "Tb_Reno_CompletionAcceptance", "ID", "RID,IsDelete,AddUserID,AddDate,DelUserID,DelDate", "");
                }

                // For a qualified acceptance, the renovation updates are appended to the same SQL
                // text, so one ExecuteSql call runs the save and the updates together.
                if (model.Qualified == "是")
                {
                    string cmdText = "SELECT TOP 1 * FROM  View_Tb_Reno_Renovation WHERE ISNULL(IsDelete,0)=0 AND  ID='" + SqlEscape(model.RID) + "'";
                    DataTable data = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0];
                    int days = 0;
                    if (data.Rows.Count > 0)
                    {
                        // The renovation's StartDate must parse as a date. The acceptance's
                        // AcceptanceDate must have a value, because the cast from the nullable
                        // date throws when it is empty.
                        DateTime startTime = DateTime.Parse(data.Rows[0]["StartDate"].ToString());
                        DateTime endTime = (DateTime)model.AcceptanceDate;
                        int sd = int.Parse(data.Rows[0]["StoppageDays"].ToString());
                        TimeSpan ts = endTime - startTime;
                        // The actual working days subtract the stoppage days and count both ends.
                        // Example: 30 days between start and acceptance with 5 stoppage days gives
                        // 30 - 5 + 1 = 26.
                        days = ts.Days - sd + 1;
                        // Writes the acceptance date as yyyy-MM-dd and the computed days. This
                        // update is added only when the renovation row was found.
                        strSql += string.Format("UPDATE dbo.Tb_Reno_Renovation  SET ActualCompleteDate='{0}',ActualCompleteDay='{1}' WHERE ID='{2}';",
                            model.AcceptanceDate.Value.ToString("yyyy-MM-dd"), days, SqlEscape(model.RID));
                    }
                    // Marks the renovation 完工 with reason 验收合格. This runs even when the renovation
                    // row was not found above, in which case it updates nothing.
                    strSql += "UPDATE dbo.Tb_Reno_Renovation  SET RenovationState='完工',RenovationChangeDate=getdate(),RenovationChangeReason='验收合格',EditUserID='" + bp.LoginUserCode + "',EditDate=getdate() WHERE ID='" + SqlEscape(model.RID) + "';";
                } 
                // resInt is the count that ExecuteSql returns for the whole batch. A count above
                // zero makes the reply true.
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 删除验收
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelCompletionAcceptance(DataRow dr)
        {
            int resInt = 0;
            string msg = "";
            string strSql = "";
            try
            {
                string idList = dr["idList"].ToString();

                // Same idList handling as DelRenoChange. Only the acceptance is flagged; the
                // renovation keeps the 完工 state and completion values written when it was
                // accepted.
                idList = string.Join("','", SqlEscape(idList).Split(','));
                strSql = " UPDATE Tb_Reno_CompletionAcceptance SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelDate=GETDATE() WHERE ID IN('" + idList + "')";
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion

        #region 归档
        /// <summary>
        /// 查询费用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListFees(DataRow dr)
        {

            // Pages fees of the renovation within the login community, with exact RID, contains
            // match on the cost name and a due-date range.
            String sqlWhere = Help.GetSqlParamSplicing(dr,
            new string[,]
            {
                { "RID", "=" },// 必须精确查询
                { "CustName_Fees", "repeatlike" },
                { "RoomSign_Fees", "repeatlike" },
                { "CostName", "like" },
                { "StartAccountsDueDate", "date>=" },
                { "EndAccountsDueDate", "date<=" }
            });
            sqlWhere += "  AND ISNULL(CommID,0)=" + Bp.LoginCommID + " ";
            // 默认状态
            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere;

            int pageCount = 0;
            int counts = 0;
            // Fees are read through the charge-read connection, while SaveFees and DelFees write
            // through the login connection.
            DataSet records = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out pageCount, out counts, sqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "AddDate", 1, "View_Tb_Reno_Fees", "ID");
            return JSONHelper.ToEasyUiGrid(records);
        }
        /// <summary>
        /// 保存费用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string SaveFees(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                Tb_Reno_Fees model = new Tb_Reno_Fees();
                AppGlobal.FillModel(dr, model);
                // An empty ID inserts a fee link with a new GUID and add stamps; otherwise the
                // existing record is updated with edit stamps.
                if (string.IsNullOrEmpty(model.ID))
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserID = Bp.LoginUserCode;
                    model.AddDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetInsertSql(model,"Tb_Reno_Fees");
                }
                else
                {
                    model.EditUserID = Bp.LoginUserCode;
                    model.EditDate = DateTime.Now;
                    strSql = SqlBuilderHelper.GetUpdateSql(model, "Tb_Reno_Fees", "ID", "RID,IsDelete,AddUserID,AddDate,DelUserID,DelDate", "");
                }
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        /// <summary>
        /// 删除费用
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string DelFees(DataRow dr)
        {
            int resInt = 0;
            string msg = string.Empty;
            string strSql = string.Empty;
            try
            {
                string idList = dr["idList"].ToString();

                idList = string.Join("','", SqlEscape(idList).Split(','));
                strSql = " UPDATE Tb_Reno_Fees SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelDate=GETDATE() WHERE ID IN('" + idList + "')";
                // resInt is set before the deletion reason is logged, so if logging fails, for
                // example when FeesID or IsPast does not parse, the reply is true but carries the
                // exception text. The logging step receives FeesID as a long, the current time,
                // the login user, the Reason column, the constant 1 and IsPast as an int.
                resInt = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
                //记录原因
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_Fees_DeleteReasons(long.Parse(dr["FeesID"].ToString()), AppGlobal.StrToDate(DateTime.Now.ToString()), Bp.LoginUserCode, dr["Reason"].ToString(), 1, int.Parse(dr["IsPast"].ToString()));
            }
            catch (Exception ex)
            {
                msg = "程序异常!"+ex.ToString();
            }

            return ResultMsg(resInt > 0, msg, "");
        }
        #endregion
    }
}
