/*
 * Handles the save, paging, approve, cancel and reject steps of a workflow form whose records live
 * in Tb_Pm_LeaveBack. Save parses the JSON in the hidLeaveJson column and writes one row per JSON
 * object with CheckState '审核中', updating when the leave flow already has return rows and inserting
 * otherwise. Complete runs on approval: it loads the return rows for a BussId, copies their times
 * and day counts onto the Tb_Pm_Leave rows and the single Tb_Pm_LeaveShow row, marks them '已审核'
 * and calls Proc_Tb_Pm_LeaveDetailsGetOrAdd per row. Cancel and Reject only move rows still '审核中'
 * for a LeaveFlowId to another state, while Edit and GetList read the VIEW_PM_LEAVEFILTER view
 * through the Proc_System_TurnPage paging procedure. The model fields are overwritten row by row,
 * and the static DbHelperSQL.ConnectionString is set before each B_Bll call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// Overrides the BussFlowForm hooks, so the workflow engine decides which of Save, Complete,
    /// Cancel or Reject runs and passes either a form row or an identifier.
    /// </summary>
    public class Pmqjdj : BussFlowForm
    {
        /// <summary>
        /// Each caller (Del, Cancel, Reject) assigns the static DbHelperSQL.ConnectionString to the
        /// private connection string before calling this object.
        /// </summary>
        ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveBack B_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveBack();
        /// <summary>
        /// Working models overwritten inside the loops of Save, Del and Complete; after a call they
        /// hold whatever the last processed row produced.
        /// </summary>
        ELBELIA.Model.Pm.Tb_Pm_LeaveBack M_Model = new ELBELIA.Model.Pm.Tb_Pm_LeaveBack();
        ELBELIA.Model.Pm.Tb_Pm_Leave M_Model_A = new ELBELIA.Model.Pm.Tb_Pm_Leave();
        ELBELIA.Model.Pm.Tb_Pm_LeaveShow M_Model_Show = new ELBELIA.Model.Pm.Tb_Pm_LeaveShow();
        /// <summary>
        /// 保存保存
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Save(DataRow Row)
        {
            BasePage Base = new BasePage();
            // The JSON comes from the first row of the row's table, not from Row itself;
            // JsonToDataTable returns null when the text holds no {...} object, hence the null
            // check.
            DataTable dt1 = JsonToDataTable(Row.Table.Rows[0]["hidLeaveJson"].ToString());
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveBack>.ToModel(Row);
                ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveBack dataBll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveBack();

                // The same BussId is stamped on every written row, which is how Complete later
                // finds the whole batch again.
                string strbussid = Row["BussId"].ToString();
                //只能修改一次
                if (dataBll.ExistsBuss(dt1.Rows[0]["LeaveFlowId"].ToString()))
                {
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        string sql = string.Format(" update  Tb_Pm_LeaveBack  set \r\n                                                            CheckState='审核中',StartTime='{0}',EndTime='{1}',RealLeaveDay={2},BeOnLeave={3},RegisterMan='{4}',RegisterManId='{5}',BussId='{6}'\r\n                                                            where 1 = 1 and isnull(IsDelete,0) = 0 and Id ='{7}'",
                            Convert.ToDateTime(dt1.Rows[i]["StartTime"]), Convert.ToDateTime(dt1.Rows[i]["EndTime"]), Convert.ToDouble(dt1.Rows[i]["RealLeaveDay"].ToString()), int.Parse(dt1.Rows[i]["BeOnLeave"].ToString()),SqlEscape(Base.LoginUserName),SqlEscape(Base.LoginUserCode), SqlEscape(strbussid), SqlEscape(dt1.Rows[i]["Id"].ToString()));
                        // Each statement runs on its own through a new helper; earlier rows stay
                        // written if a later row throws.
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    }
                }
                else
                {
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // On insert the row keeps the Id and LeaveFlowId supplied by the JSON, so
                        // those must already be set by the form.
                        string sql = string.Format(" insert into  Tb_Pm_LeaveBack (CheckState,StartTime,EndTime,RealLeaveDay,Id,LeaveFlowId,BeOnLeave,RegisterMan,RegisterManId,BussId)\r\n                                                                          values ('审核中','{0}','{1}',{2},'{3}','{4}',{5},'{6}','{7}','{8}')",
                            Convert.ToDateTime(dt1.Rows[i]["StartTime"]), Convert.ToDateTime(dt1.Rows[i]["EndTime"]), Convert.ToDouble(dt1.Rows[i]["RealLeaveDay"].ToString()), SqlEscape(dt1.Rows[i]["Id"].ToString()), SqlEscape(dt1.Rows[i]["LeaveFlowId"].ToString()), int.Parse(dt1.Rows[i]["BeOnLeave"].ToString()),SqlEscape(Base.LoginUserName),SqlEscape(Base.LoginUserCode), SqlEscape(strbussid));
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sql);
                    }
                }
            }
            // Returns "true" whenever no exception occurs, including when the JSON produced no
            // rows and nothing was written.
            return "true";
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Edit(string Id)
        {
            StringBuilder sb = new StringBuilder();
            int PageCount;
            int Counts;
            string Json = "";
            // Edit filters the view by RegisterFlowId, with the identifier's quotes doubled by
            // SqlEscape.
            sb.Append(" AND RegisterFlowId='" + SqlEscape(Id) + "'");
            string strFile = "Id,PersonId,Name,DepName,RoleName,LeaveTypeName,LeaveDay,StartTime,EndTime,CheckState,CheckId,RegisterDate,Remarks,RegisterMan,RegisterManId,RegisterState,RealLeaveDay";
            // Requests page 1 with a page size of 1, sorted on Id with Sort = 1, so the JSON
            // describes at most the one row the paging procedure returns.
            DataSet ds = GetList(out PageCount, out Counts, sb.ToString(), 1, 1, "Id", 1, "VIEW_PM_LEAVEFILTER", strFile, "Id");
            Json = JSONHelper.FromDataTable(ds.Tables[0]);
            return Json;
        }
        /// <summary>
        /// 删除表单
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Del(string Id)
        {
            string Result = "false";
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;
            // Loads every return row of the leave flow; with none, the method returns "false".
            DataTable dt = B_Bll.GetList(" LeaveFlowId='" + SqlEscape(Id) + "' ").Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveBack>.ToModel(dt.Rows[i]);
                    // Rows are checked in order and the first '已审核' row stops the loop with
                    // "false". For rows [审核中, 已审核], Delete runs once for the first row and the
                    // result is still "false".
                    if (M_Model.CheckState == "已审核")
                    {
                        Result = "false";
                        break;
                    }
                    else
                    {
                        // Delete receives the method's Id argument, not the current row's Id, and
                        // runs once for each non-approved row reached before any break.
                        B_Bll.Delete(Id);
                        Result = "true";
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string Select(DataRow Row)
        {
            return GetList(Row);
        }
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetList(DataRow Row)
        {
            string Json = "";
            // Without a PersonId column the method returns an empty string instead of grid JSON.
            if (Row.Table.Columns.Contains("PersonId"))
            {
                int PageCount;
                int Counts;
                StringBuilder sb = new StringBuilder();
                sb.Append(" AND IsDelete=0 ");
                sb.Append(" AND PersonId='" + SqlEscape(Row["PersonId"].ToString()) + "'");
                // showID is optional and narrows the result to one Id.
                if (Row.Table.Columns.Contains("showID"))
                {
                    sb.Append(" AND Id='" + SqlEscape(Row["showID"].ToString()) + "'");
                }
                // The page and rows columns must exist; a missing column throws and a non-numeric
                // value fails in Convert.ToInt32.
                DataSet ds = GetList(out PageCount, out Counts, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Id", 1, "VIEW_PM_LEAVEFILTER", "Id,PersonId,Name,DepName,RoleName,LeaveDay,ContactPhone,StartTime,EndTime,TransactDate,RegisterMan,CheckState,LeaveTypeName,CheckId", "Id");
                // The DataSet is serialised as EasyUI grid JSON.
                Json = JSONHelper.ToEasyUiGrid(ds);
            }
            return Json;
        }
        #region  公共

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        private DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string strFile, string SQLParaKey)
        {
            // The last two parameters are output parameters and are read only after the procedure
            // has run.
            SqlParameter[] parameters ={
									   new SqlParameter("@FldName",SqlDbType.VarChar,255),
					                   new SqlParameter("@PageSize",SqlDbType.Int),
					                   new SqlParameter("@PageIndex",SqlDbType.Int),
					                   new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
					                   new SqlParameter("@Sort",SqlDbType.Int),
					                   new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                                       new SqlParameter("@Id",SqlDbType.VarChar,50),
                                       new SqlParameter("@PageCount",SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0,string.Empty, DataRowVersion.Default, null),
						               new SqlParameter("@Counts",SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0,string.Empty, DataRowVersion.Default, null)};
            parameters[0].Value = strFile;
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The condition is appended after WHERE 1=1, so it must begin with AND. For strFile
            // "Id,Name", view V and condition " AND Id='5'", the text is "SELECT Id,Name FROM V
            // WHERE 1=1  AND Id='5'".
            parameters[5].Value = "SELECT " + strFile + " FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;
            string procedureName = "Proc_System_TurnPage";
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure(procedureName, parameters, "RetDataSet");
            // Counts are read from the output parameters; a DBNull left there makes
            // Convert.ToInt32 throw.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);

            return ds;
        }

        #endregion

        #region   公共方法

        /// <summary>
        /// 新版审核成功，处理业务
        /// </summary>
        /// <param name="Id">业务表主键Id</param>
        /// <returns>"true"表示成功  否则为失败信息</returns>
        public override string Complete(string Id)
        {
            BasePage Base = new BasePage();
            string Result = "";
            IDbConnection conn = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataTable dt = new DataTable();
            // Non-deleted return rows are ordered by Id so they line up with the Tb_Pm_Leave rows
            // read next.
            var re = conn.ExecuteReader("SELECT * FROM Tb_Pm_LeaveBack where isnull(IsDelete,0)=0 and BussId=@BussId order by Id", new { BussId = Id });
            dt = re.ToDataSet().Tables[0];
            re.Dispose(); re.Close();
            if (dt.Rows.Count == 0)
            {
                return Result;
            }

            DataTable dtdb = new DataTable();
            // This reads dt.Rows[0]; a business Id with no return rows has already returned "".
            var red = conn.ExecuteReader("SELECT * FROM Tb_Pm_Leave where LeaveFlowId=@LeaveFlowId order by Id", new { LeaveFlowId = dt.Rows[0]["LeaveFlowId"].ToString() });
            // Leave rows are also ordered by Id; at 209 the i-th return row is paired with the
            // i-th leave row by position, so Tb_Pm_Leave needs at least as many rows as the return
            // set or the indexing throws.
            dtdb = red.ToDataSet().Tables[0];
            red.Dispose(); red.Close();

            DataTable dtShow = new DataTable();
            var redb = conn.ExecuteReader("SELECT * FROM Tb_Pm_LeaveShow where LeaveFlowId=@LeaveFlowId", new { LeaveFlowId = dt.Rows[0]["LeaveFlowId"].ToString() });
            dtShow = redb.ToDataSet().Tables[0];
            redb.Dispose(); redb.Close();
            // Requires at least one Tb_Pm_LeaveShow row for the flow; its first row is updated
            // here with the first return row's BeOnLeave through DapperExtensions Update, which
            // writes by key.
            ELBELIA.Model.Pm.Tb_Pm_LeaveShow m_ShowBack = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveShow>.ToModel(dtShow.Rows[0]);
            m_ShowBack.BeOnLeave = int.Parse(dt.Rows[0]["BeOnLeave"].ToString());
            conn.Update(m_ShowBack);

            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    
                    M_Model_A = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Leave>.ToModel(dtdb.Rows[i]);
                    // The show model is rebuilt from the same row on every pass, so each pass
                    // writes that row with the current return row's values and the last pass's
                    // values remain.
                    M_Model_Show = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveShow>.ToModel(dtShow.Rows[0]);
                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveBack>.ToModel(dt.Rows[i]);
                    // The approved state goes only onto the return row; the leave and show rows
                    // receive the copied times, days and registrant plus a fresh RegisterDate.
                    M_Model.CheckState = "已审核";
                    M_Model_A.BeOnLeave = M_Model.BeOnLeave;
                    M_Model_A.StartTime = M_Model.StartTime;
                    M_Model_A.EndTime = M_Model.EndTime;
                    M_Model_A.RealLeaveDay = M_Model.RealLeaveDay;
                    M_Model_A.RegisterMan = M_Model.RegisterMan;
                    M_Model_A.RegisterManId = M_Model.RegisterManId;
                    M_Model_A.RegisterDate = DateTime.Now;
                    M_Model_Show.BeOnLeave = M_Model.BeOnLeave;
                    M_Model_Show.StartTime = M_Model.StartTime;
                    M_Model_Show.EndTime = M_Model.EndTime;
                    M_Model_Show.RealLeaveDay = M_Model.RealLeaveDay;
                    M_Model_Show.RegisterMan = M_Model.RegisterMan;
                    M_Model_Show.RegisterManId = M_Model.RegisterManId;
                    M_Model_Show.RegisterDate = DateTime.Now;
                    // A new connection is created for every pass before the three updates.
                    conn = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                    conn.Update(M_Model_Show);
                    conn.Update(M_Model);
                    conn.Update(M_Model_A);
                    //更新销假明细信息
                    ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Base.LoginSQLConnStr;
                    SqlParameter[] pram ={
										  new SqlParameter("@PersonID",SqlDbType.VarChar,100),
                                          new SqlParameter("@StartTime",SqlDbType.DateTime),
                                          new SqlParameter("@EndTime",SqlDbType.DateTime),
                                          new SqlParameter("@IsOperationType",SqlDbType.VarChar,30),
                                          new SqlParameter("@LeaveType",SqlDbType.VarChar,50),
                                          new SqlParameter("@DepCode",SqlDbType.VarChar,50),
                                          new SqlParameter("@LeaveID",SqlDbType.VarChar,50),
                                          new SqlParameter("@LeaveTypeName",SqlDbType.VarChar,100),
                                          new SqlParameter("@AddLeaveDay",SqlDbType.Decimal)};
                    pram[0].Value = M_Model_A.PersonId;
                    pram[1].Value = M_Model.StartTime;
                    pram[2].Value = M_Model.EndTime;
                    // Operation type '销假' is passed together with the leave row's person, type,
                    // department and Id.
                    pram[3].Value = "销假";
                    pram[4].Value = M_Model_A.LeaveType;
                    pram[5].Value = M_Model_A.DepCode;
                    pram[6].Value = M_Model_A.Id;
                    pram[7].Value = M_Model_A.LeaveTypeName;
                    // AddLeaveDay carries the return row's RealLeaveDay.
                    pram[8].Value = M_Model.RealLeaveDay;
                    string procedureName = "Proc_Tb_Pm_LeaveDetailsGetOrAdd";
                    DataTable dts = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure(procedureName, pram, "RetDataSet").Tables[0];
                   

                    Result = "true";
                }
            }
            return Result;
        }
        /// <summary>
        /// 新版审核取消方法
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Cancel(string Id)
        {
            string Result = "";
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;
            // The filter skips deleted rows, so approved or already rejected rows keep their
            // state.
            DataTable dt = B_Bll.GetList(" isnull(IsDelete,0)=0 and CheckState='审核中' and LeaveFlowId='" + SqlEscape(Id) + "' ").Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveBack>.ToModel(dt.Rows[i]);
                    M_Model.CheckState = "审核不通过";
                    B_Bll.Update(M_Model);
                    Result = "true";
                }
            }
            return Result;
        }

        /// <summary>
        /// 新版审核驳回方法
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public override string Reject(string Id)
        {
            string Result = "";
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;
            DataTable dt = B_Bll.GetList(" isnull(IsDelete,0)=0 and CheckState='审核中' and LeaveFlowId='" + SqlEscape(Id) + "' ").Tables[0];
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveBack>.ToModel(dt.Rows[i]);
                    M_Model.CheckState = "已驳回";
                    B_Bll.Update(M_Model);
                    Result = "true";
                }
            }
            return Result;
        }

        /// <summary>
        /// 返回表单名称
        /// </summary>
        /// <returns></returns>
        public override string View()
        {
            // Path of the form page for this workflow step.
            return "FormView/qjdj.htm";
        }
        #endregion


        /// <summary>
        /// 数据请求
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public override string DataRequest(DataRow Row)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// JSON格式的字符串转换为DataTable表
        /// </summary>
        /// <param name="strJson">JSON格式的字符串</param>
        /// <returns>DataTable</returns>
        private DataTable JsonToDataTable(string strJson)
        {
            // The hand-rolled parser turns the JSON separators into markers: a comma before a
            // quote becomes \u0001 between fields, and a colon after a quote becomes \u0002 between
            // key and value.
            strJson = strJson.Replace(",\"", "\u0001\"").Replace("\":", "\"\u0002").ToString();

            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex("(?<={)[^:]+(?=:\\[)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            string tableName = rg.Match(strJson).Value;
            DataTable tb = null;
            //去除表名等不要的东西
            strJson = strJson.Substring(strJson.IndexOf("[") + 1);
            strJson = strJson.Substring(0, strJson.IndexOf("]"));
            //获取数据
            rg = new System.Text.RegularExpressions.Regex("(?<={)[^}]+(?=})");
            System.Text.RegularExpressions.MatchCollection mc = rg.Matches(strJson);
            for (int i = 0; i < mc.Count; i++)
            {
                string strRow = mc[i].Value;
                string[] strRows = strRow.Split('\u0001');

                //创建表
                if (tb == null)
                {
                    tb = new DataTable();
                    tb.TableName = tableName;
                    foreach (string str in strRows)
                    {
                        DataColumn dc = new DataColumn();
                        string[] strCell = str.Split('\u0002');

                        // Surrounding quotes are stripped from a key, so "\"Id\"" becomes Id; the
                        // column keeps the default string type.
                        if (strCell[0].Substring(0, 1) == "\"")
                        {
                            int a = strCell[0].Length;
                            dc.ColumnName = strCell[0].Substring(1, a - 2);
                        }
                        else
                        {
                            dc.ColumnName = strCell[0];
                        }
                        tb.Columns.Add(dc);

                    }
                    tb.AcceptChanges();
                }

                //增加内容
                DataRow dr = tb.NewRow();
                for (int r = 0; r < strRows.Length; r++)
                {
                    // Takes the part after the key/value marker, trims it, turns full-width commas
                    // and colons into ASCII ones and removes all double quotes, so "\"a，b\""
                    // becomes a,b.
                    dr[r] = strRows[r].Split('\u0002')[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "");
                }
                tb.Rows.Add(dr);
                tb.AcceptChanges();

            }

            // Null when no object was found, which Save checks for.
            return tb;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal: "a'b" becomes
            // "a''b"; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }


}
