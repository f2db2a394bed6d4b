/*
 * Backs the leave-request workflow form. Save parses the leave lines posted as JSON in
 * hidLeaveJson and upserts one Tb_Pm_LeaveShow summary per BussId. On a first submission only, it
 * inserts a Tb_Pm_Leave row for each line and registers it through
 * Proc_Tb_Pm_LeaveDetailsGetOrAdd; a resubmission just resets CheckState. Complete, Cancel and
 * Reject find rows by LeaveFlowId and give the summary and every leave row the same new state.
 * Select pages View_Pm_LeaveFilter through Proc_System_TurnPage. Several methods assign the static
 * DbHelperSQL.ConnectionString, which stays set for later callers.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Text;
using Newtonsoft.Json;
using System.Web.Security;
using ELBELIA.DBUtility;
using System.Text.RegularExpressions;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Pm;
using ELBELIA.BLL.Pm;

namespace Libraries
{
    /// <summary>
    /// Keeps its BLL objects and a reused Tb_Pm_Leave model across calls; every method that reads
    /// M_Model assigns it first.
    /// </summary>
    public class Pmqjsq : BussFlowForm
    {
        /// <summary>
        /// Queried with raw where clauses by Del, Cancel and Reject, each passing the flow id
        /// through SqlEscape.
        /// </summary>
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_Leave B_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Leave();
        private ELBELIA.Model.Pm.Tb_Pm_Leave M_Model = new ELBELIA.Model.Pm.Tb_Pm_Leave();
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_AnnualLeave b_AnualLeave = new ELBELIA.BLL.Pm.Bll_Tb_Pm_AnnualLeave();
        private ELBELIA.Model.Pm.Tb_Pm_AnnualLeave modelAnualLeave = new ELBELIA.Model.Pm.Tb_Pm_AnnualLeave();
        /// <summary>
        /// Writes the summary row in Cancel and Reject.
        /// </summary>
        private ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveShow BShow_Bll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveShow();

        /// <summary>
        /// The JSON is read from the first row of Row's table, not from Row itself. When it parses
        /// to null or to no lines, nothing is written; every path that does not throw returns
        /// "true".
        /// </summary>
        public override string Save(System.Data.DataRow Row)
        {
            BasePage b = new BasePage();
            DataTable LeaveJson = JsonToDataTable(Row.Table.Rows[0]["hidLeaveJson"].ToString());
            // Static setting shared by every DbHelperSQL user; inside the loop Save switches it to
            // the login connection string and leaves it there.
            DbHelperSQL.ConnectionString = PubConstant.PrivateConnectionString;
            // The connection variable is reassigned before almost every use. The summary is
            // inserted through the login connection but updated through the private one, and leave
            // rows are inserted through the login connection.
            IDbConnection cn = new SqlConnection(b.LoginSQLConnStr);
            if (LeaveJson != null && LeaveJson.Rows.Count > 0)
            {
                // Holds the header fields common to all lines; the loop below writes each line's
                // type, days and times into this same instance.
                M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Leave>.ToModel(Row);
                M_Model.IsDelete = 0;
                M_Model.TransactMan = b.LoginUserName;
                M_Model.TransactManId = b.LoginUserCode;
                M_Model.LeaveFlowId = Row["BussId"].ToString();
                M_Model.CheckState = "审核中";
                M_Model.BeOnLeave = 0;

                // One summary row exists per BussId; it carries the header and state rather than
                // the individual lines.
                ELBELIA.Model.Pm.Tb_Pm_LeaveShow pLeaveShow = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveShow>.ToModel(Row);
                pLeaveShow.IsDelete = 0;
                pLeaveShow.TransactMan = b.LoginUserName;
                pLeaveShow.TransactManId = b.LoginUserCode;
                pLeaveShow.LeaveFlowId = Row["BussId"].ToString();
                pLeaveShow.TransactDate = DateTime.Now;
                pLeaveShow.CheckState = "审核中";
                pLeaveShow.BeOnLeave = 0;

                if (Row.Table.Columns.Contains("LeaveCause"))
                    pLeaveShow.LeaveCause = Row["LeaveCause"].ToString();
                if (Row.Table.Columns.Contains("Remarks"))
                    pLeaveShow.Remarks = Row["Remarks"].ToString();


                cn = new SqlConnection(b.LoginSQLConnStr);
                ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveShow pLeaveShowBll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_LeaveShow();
                ELBELIA.BLL.Pm.Bll_Tb_Pm_Leave pLeaveBll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_Leave();

                decimal LeaveDay;
                //替代请假单ShowTab
                if (pLeaveShowBll.ExistsBuss(Row["BussId"].ToString()))
                {
                    // The key of the row to overwrite comes from ShowKeyId when posted. Otherwise
                    // it is the first non-deleted summary with this flow id; if that lookup finds
                    // nothing, Id keeps what ToModel produced.
                    if (Row.Table.Columns.Contains("ShowKeyId"))
                        pLeaveShow.Id = Row["ShowKeyId"].ToString();
                    else
                    {
                        cn = new SqlConnection(PubConstant.PrivateConnectionString);
                        DataSet ds = SqlMapper.ExecuteReader(cn, "SELECT TOP 1 ID FROM TB_PM_LEAVESHOW  where ISNULL(ISDELETE,0)=0 AND LeaveFlowId=@LeaveFlowId", new { LeaveFlowId = Row["BussId"].ToString().Trim() }).ToDataSet();
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            pLeaveShow.Id = ds.Tables[0].Rows[0][0].ToString();
                        }
                    }

                    cn = new SqlConnection(PubConstant.PrivateConnectionString);
                    // DapperExtensions updates the row matching the model's key, so the Id chosen
                    // above decides which summary is overwritten.
                    cn.Update(pLeaveShow);
                }
                else
                {
                    // A new summary gets a fresh GUID key.
                    pLeaveShow.Id = Guid.NewGuid().ToString();
                    cn.Insert(pLeaveShow);
                }

                LeaveDay = 0;
                //替代请假单Bll
                if (pLeaveBll.ExistsBuss(Row["BussId"].ToString()))
                {
                    // Leave rows for this flow already exist, so the posted lines are not read
                    // again: the existing rows keep their days and times and only go back to
                    // "审核中". ToDataSet here just drives the UPDATE.
                    cn = new SqlConnection(PubConstant.PrivateConnectionString);
                    SqlMapper.ExecuteReader(cn, "UPDATE TB_PM_LEAVE  SET CheckState='审核中' where LeaveFlowId=@LeaveFlowId", new { LeaveFlowId = Row["BussId"].ToString().Trim() }).ToDataSet();
                }
                else
                {
                    for (int i = 0; i < LeaveJson.Rows.Count; i++)
                    {
                        // One model instance is reused for every line; a new Id is generated
                        // before each insert, so each line becomes its own row.
                        M_Model.TransactDate = DateTime.Now;
                        M_Model.LeaveType = LeaveJson.Rows[i]["LeaveType"].ToString();
                        M_Model.LeaveTypeName = LeaveJson.Rows[i]["LeaveTypeName"].ToString().Trim();
                        M_Model.LeaveDay = Convert.ToDecimal(LeaveJson.Rows[i]["LeaveDay"].ToString());
                        M_Model.StartTime = Convert.ToDateTime(LeaveJson.Rows[i]["StartTime"]);
                        // Truncate keeps the whole days: 2.5 gives 2, while 3 stays 3.
                        LeaveDay = Convert.ToInt32(Math.Truncate(Convert.ToDouble(LeaveJson.Rows[i]["LeaveDay"].ToString())));

                        // A fractional day ends at hour 24 × fraction of the EndTime date.
                        // LeaveDay 2.5 gives 24 × 0.5 = 12, so the EndTime date followed by
                        // 12:00:00 is parsed, and 1.25 gives 6:00:00. A whole number of days ends
                        // at 23:59:59 instead. When EndTime already carries a time, the combined
                        // string fails to parse and the catch uses EndTime as posted.
                        if (M_Model.LeaveDay > LeaveDay || M_Model.LeaveDay < LeaveDay)
                        {
                            try
                            {
                                M_Model.EndTime = Convert.ToDateTime(LeaveJson.Rows[i]["EndTime"]?.ToString() + " " + Convert.ToInt32((24 * Math.Abs(Convert.ToDecimal(M_Model.LeaveDay) - LeaveDay))).ToString() + ":00:00");
                            }
                            catch (Exception ex)
                            {
                                M_Model.EndTime = Convert.ToDateTime(LeaveJson.Rows[i]["EndTime"]);
                            }
                        }
                        else
                        {
                            try
                            {
                                M_Model.EndTime = Convert.ToDateTime(LeaveJson.Rows[i]["EndTime"]?.ToString() + " 23:59:59");
                            }
                            catch (Exception ex)
                            {
                                M_Model.EndTime = Convert.ToDateTime(LeaveJson.Rows[i]["EndTime"]);
                            }
                        }

                        cn = new SqlConnection(b.LoginSQLConnStr);
                        M_Model.Id = Guid.NewGuid().ToString();
                        cn.Insert(M_Model);

                        //把请假信息存到人员假期列表
                        DbHelperSQL.ConnectionString = b.LoginSQLConnStr;
                        // The procedure receives the StartTime and EndTime strings exactly as
                        // posted, not the adjusted M_Model.EndTime. It also gets the new leave row
                        // Id as @LeaveID and "添加" as the operation type.
                        SqlParameter[] Param = new SqlParameter[9]{//人员编号
                    new SqlParameter("@PersonID", SqlDbType.VarChar, 100),
                    //开始时间
                           new SqlParameter("@StartTime", SqlDbType.DateTime),
                    //结束时间
                           new SqlParameter("@EndTime", SqlDbType.DateTime),
                    //操作类型 添加、退回、撤销
                           new SqlParameter("@IsOperationType", SqlDbType.VarChar, 30),
                   
                    //请假类型
                           new SqlParameter("@LeaveType", SqlDbType.VarChar, 50),
                    //部门编号
                        new SqlParameter("@DepCode", SqlDbType.VarChar, 50),
                              //请假主表ID
                        new SqlParameter("@LeaveID", SqlDbType.VarChar, 50),
                        //请假类型名称
                         new SqlParameter("@LeaveTypeName", SqlDbType.VarChar, 100),
                        //请假单天数
                         new SqlParameter("@AddLeaveDay", SqlDbType.Decimal)
                        
                    
                    };

                        //人员编号
                        Param[0].Value = M_Model.PersonId;
                        //开始时间
                        Param[1].Value = LeaveJson.Rows[i]["StartTime"].ToString().Trim();
                        //结束时间
                        Param[2].Value = LeaveJson.Rows[i]["EndTime"].ToString().Trim();
                        //操作类型 添加、退回、撤销
                        Param[3].Value = "添加";
                        //休假类型2016/06/29
                        Param[4].Value = LeaveJson.Rows[i]["LeaveType"].ToString().Trim();
                        //部门编号2016/06/29
                        Param[5].Value = M_Model.DepCode;
                        //请假主表ID
                        Param[6].Value = M_Model.Id;
                        //请假类型名称

                        Param[7].Value = LeaveJson.Rows[i]["LeaveTypeName"].ToString().Trim();
                        //请假单天数
                        Param[8].Value = LeaveJson.Rows[i]["LeaveDay"].ToString().Trim();
                        string CommandStr = "Proc_Tb_Pm_LeaveDetailsGetOrAdd";
                        // Runs on the private connection through DbHelperSQLP, once per inserted
                        // line.
                        DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure(CommandStr, Param, "RetDataSet").Tables[0];
                    }
                }
            }
            return "true";
        }

        private string LeaveDetailsGetOrAdd(DataRow Row)
        {
            BasePage b = new BasePage();
            string json = "";
            DbHelperSQL.ConnectionString = b.LoginSQLConnStr;
            SqlParameter[] Param = new SqlParameter[9]{//人员编号
                    new SqlParameter("@PersonID", SqlDbType.VarChar, 30),
                    //开始时间
                           new SqlParameter("@StartTime", SqlDbType.DateTime),
                    //结束时间
                           new SqlParameter("@EndTime", SqlDbType.DateTime),
                    //操作类型 添加、退回、撤销
                           new SqlParameter("@IsOperationType", SqlDbType.VarChar, 30),
                   
                    //请假类型
                           new SqlParameter("@LeaveType", SqlDbType.VarChar, 50),
                    //部门编号
                        new SqlParameter("@DepCode", SqlDbType.VarChar, 50),
                              //请假主表ID
                        new SqlParameter("@LeaveID", SqlDbType.VarChar, 50),
                         //请假类型名称
                         new SqlParameter("@LeaveTypeName", SqlDbType.VarChar, 100),
                        //请假单天数
                         new SqlParameter("@AddLeaveDay", SqlDbType.Decimal)
                        
                    
                    };

            //人员编号
            Param[0].Value = Row["PersonID"].ToString().Trim();
            //开始时间
            Param[1].Value = Row["StartTime"].ToString().Trim();
            //结束时间
            Param[2].Value = Row["EndTime"].ToString().Trim();
            //操作类型 添加、退回、撤销
            Param[3].Value = Row["IsOperationType"].ToString().Trim();
            //休假类型2016/06/29
            Param[4].Value = Row["LeaveType"].ToString().Trim();
            //部门编号2016/06/29
            Param[5].Value = Row["DepCode"].ToString().Trim();
            //请假主表ID
            Param[6].Value = Row["LeaveID"].ToString().Trim();
            //请假类型名称
            Param[7].Value = Row["LeaveTypeName"].ToString().Trim();
            //请假单天数
            Param[8].Value = Row["AddLeaveDay"].ToString().Trim();
            string CommandStr = "Proc_Tb_Pm_LeaveDetailsGetOrAdd";
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure(CommandStr, Param, "RetDataSet").Tables[0];
            json = JSONHelper.FromDataTable(dt);
            return json;
        }
        /// <summary>
        /// Returns the first matching row of View_Pm_LeaveShowFilter as JSON, or an empty string
        /// when the flow has none. The id is bound as a Dapper parameter rather than spliced into
        /// the text.
        /// </summary>
        public override string Edit(string Id)
        {
            StringBuilder strWhere = new StringBuilder();
            string json = "";
            strWhere.Append(" AND LeaveFlowId=@LeaveFlowId");
            IDbConnection cn = new SqlConnection(PubConstant.PrivateConnectionString);
            DataSet ds = SqlMapper.ExecuteReader(cn, "SELECT top 1 * FROM View_Pm_LeaveShowFilter where 1=1 " + strWhere.ToString(), new { LeaveFlowId = Id }).ToDataSet();
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                json = JSONHelper.FromDataTable(ds.Tables[0]);
            }
            return json;
        }

        /// <summary>
        /// Returns "false" when the flow has no leave rows. Each pass calls Delete with the flow
        /// id. Rows are checked in the order GetList returns them, so an "已审核" row found later
        /// returns "false" after the earlier passes' calls have already run.
        /// </summary>
        public override string Del(string Id)
        {
            string json = "false";
            DbHelperSQL.ConnectionString = PubConstant.PrivateConnectionString;
            DataTable dtBus = B_Bll.GetList(" LeaveFlowId='" + SqlEscape(Id) + "' ").Tables[0];
            if (dtBus.Rows.Count > 0)
            {

                for (int i = 0; i < dtBus.Rows.Count; i++)
                {
                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Leave>.ToModel(dtBus.Rows[i]);
                    if (M_Model.CheckState == "已审核")
                    {
                        return "false";
                    }
                    B_Bll.Delete(Id);
                    json = "true";
                }
            }
            return json;
        }


        /// <summary>
        /// Sets the static connection string before delegating to GetList.
        /// </summary>
        public override string Select(System.Data.DataRow Row)
        {
            DbHelperSQL.ConnectionString = PubConstant.PrivateConnectionString;
            return GetList(Row);
        }


        /// <summary>
        /// 得到明细列表的Json数据
        /// </summary>
        /// <returns></returns>
        public string GetList(DataRow Row)
        {
            string json = "";
            // Without a PersonId column the caller gets an empty string; otherwise the page and
            // rows columns must be present and convertible to integers.
            if (Row.Table.Columns.Contains("PersonId"))
            {
                int PageCount, Counts;
                StringBuilder strWhere = new StringBuilder();

                // Lists only non-deleted rows of the given person, narrowed to one flow when
                // showID is posted.
                strWhere.Append(" AND IsDelete=0 ");
                strWhere.Append(" AND PersonId='" + SqlEscape(Row["PersonId"]?.ToString()) + "'");
                if (Row.Table.Columns.Contains("showID"))
                {
                    strWhere.Append(" AND LeaveFlowId='" + SqlEscape(Row["showID"]?.ToString()) + "'");
                }
                // Pages View_Pm_LeaveFilter by Id with the listed columns; JSONHelper.ToEasyUiGrid
                // then shapes the page for the grid.
                DataSet ds = GetList(out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Id", 1, "View_Pm_LeaveFilter",
                      "Id,PersonId,Name,DepName,RoleName,LeaveDay,ContactPhone,StartTime,EndTime,TransactDate,TransactMan,CheckState,LeaveTypeName,CheckId",
                      "Id");

                json = JSONHelper.ToEasyUiGrid(ds);
            }
            return json;
        }

        private DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort,
                        string SQLView, string strFile, string SQLParaKey)
        {
            SqlParameter[] param = new SqlParameter[9]{ //视图名
                    new SqlParameter("@FldName",SqlDbType.VarChar,255),
                         //每页记录数
                new SqlParameter("@PageSize", SqlDbType.Int),
                         //页码索引
                new SqlParameter("@PageIndex", SqlDbType.Int),
                        //排序字段名
                new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                        //升序、降序
                new SqlParameter("@Sort", SqlDbType.Int),
                        //表 达式
                new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                        //参数表主键(唯一键)
                   new SqlParameter("@Id", SqlDbType.VarChar, 50),
                       //总页数
                   new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output,
                      false, ((System.Byte)(0)), ((System.Byte)(0)), string.Empty,
                      DataRowVersion.Default, null),
                       //记录总数
                   new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output,
                      false, ((System.Byte)(0)), ((System.Byte)(0)), string.Empty,
                      DataRowVersion.Default, null)
                };
            param[0].Value = strFile;    //视图名
            param[1].Value = PageSize;    //每页记录数
            param[2].Value = PageIndex;  //页码索引
            param[3].Value = SortField;  //排序字段名
            param[4].Value = Sort;   //升序、降序
            // For strFile "Id,Name", view V and condition " AND IsDelete=0 " this yields "SELECT
            // Id,Name FROM V WHERE 1=1  AND IsDelete=0 ". The 1=1 lets every appended condition
            // start with AND; @StrCondition is declared with size 8000.
            param[5].Value = "SELECT " + strFile + " FROM " + SQLView + " WHERE 1=1 " + StrCondition;  //表达式
            param[6].Value = SQLParaKey; //参数表主键(唯一键)
            //调用存储过程
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", param, "RetDataSet");
            // Output values are read only after RunProcedure has executed the procedure.
            PageCount = Convert.ToInt32(param[7].Value);
            Counts = Convert.ToInt32(param[8].Value);
            return ds;
        }

        /// <summary>
        /// Returns "" when the flow has no leave rows. Otherwise it needs at least one
        /// Tb_Pm_LeaveShow row for the flow, since Rows[0] is read. It then marks that summary and
        /// each leave row "已审核" and returns "true".
        /// </summary>
        public override string Complete(string Id)
        {
            string json = "";
            IDbConnection cn = new SqlConnection(PubConstant.PrivateConnectionString);
            DataSet ds = SqlMapper.ExecuteReader(cn, "SELECT * FROM Tb_Pm_Leave where LeaveFlowId=@LeaveFlowId ", new { LeaveFlowId = Id }).ToDataSet();
            if (ds.Tables[0].Rows.Count > 0)
            {
                cn = new SqlConnection(PubConstant.PrivateConnectionString);
                DataSet dsShow = SqlMapper.ExecuteReader(cn, "SELECT * FROM Tb_Pm_LeaveShow where LeaveFlowId=@LeaveFlowId ", new { LeaveFlowId = Id }).ToDataSet();
                ELBELIA.Model.Pm.Tb_Pm_LeaveShow MleaveShow = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveShow>.ToModel(dsShow.Tables[0].Rows[0]);
                cn = new SqlConnection(PubConstant.PrivateConnectionString);
                MleaveShow.CheckState = "已审核";
                cn.Update(MleaveShow);

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Leave>.ToModel(ds.Tables[0].Rows[i]);
                    M_Model.CheckState = "已审核";

                    cn = new SqlConnection(PubConstant.PrivateConnectionString);
                    cn.Update(M_Model);

                    json = "true";
                }
            }
            return json;
        }

        /// <summary>
        /// Same shape as Complete but through the BLL objects. With no leave rows it returns "";
        /// otherwise the first summary row and all leave rows become "审核不通过", and the summary
        /// lookup likewise needs at least one row.
        /// </summary>
        public override string Cancel(string Id)
        {
            string json = "";
            DbHelperSQL.ConnectionString = PubConstant.PrivateConnectionString;
            DataTable dtBus = B_Bll.GetList(" LeaveFlowId='" + SqlEscape(Id) + "' ").Tables[0];
            if (dtBus.Rows.Count > 0)
            {

                DataTable dtShow = BShow_Bll.GetList(" LeaveFlowId='" + SqlEscape(Id) + "' ").Tables[0];
                ELBELIA.Model.Pm.Tb_Pm_LeaveShow modelShow = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveShow>.ToModel(dtShow.Rows[0]);
                modelShow.CheckState = "审核不通过";
                BShow_Bll.Update(modelShow);

                for (int i = 0; i < dtBus.Rows.Count; i++)
                {

                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Leave>.ToModel(dtBus.Rows[i]);
                    M_Model.CheckState = "审核不通过";
                    B_Bll.Update(M_Model);
                    json = "true";
                }



            }
            return json;
        }


        /// <summary>
        /// Mirrors Cancel with "已驳回", a different value from the "驳回" written by the
        /// staffing-demand form.
        /// </summary>
        public override string Reject(string Id)
        {
            string json = "";
            DbHelperSQL.ConnectionString = PubConstant.PrivateConnectionString;
            DataTable dtBus = B_Bll.GetList(" LeaveFlowId='" + SqlEscape(Id) + "' ").Tables[0];
            if (dtBus.Rows.Count > 0)
            {

                DataTable dtShow = BShow_Bll.GetList(" LeaveFlowId='" + SqlEscape(Id) + "' ").Tables[0];
                ELBELIA.Model.Pm.Tb_Pm_LeaveShow modelShow = BaseModel<ELBELIA.Model.Pm.Tb_Pm_LeaveShow>.ToModel(dtShow.Rows[0]);
                modelShow.CheckState = "已驳回";
                BShow_Bll.Update(modelShow);

                for (int i = 0; i < dtBus.Rows.Count; i++)
                {
                    M_Model = BaseModel<ELBELIA.Model.Pm.Tb_Pm_Leave>.ToModel(dtBus.Rows[i]);
                    M_Model.CheckState = "已驳回";
                    B_Bll.Update(M_Model);
                    json = "true";
                }



            }
            return json;
        }

        public override string View()
        {
            return "FormView/qjsq.htm";
        }

        /// <summary>
        /// Same quoting rule as the staffing-demand form: null gives "" and each ' becomes ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// This is a hand-rolled parser, not Newtonsoft. It expects the shape {name:[{...},{...}]}
        /// and reads only up to the first "]", so a value that contains "]" or "}" breaks
        /// the split.
        /// </summary>
        private System.Data.DataTable JsonToDataTable(string strJson)
        {
            // Field separators become \u0001 and key/value separators become \u0002, so plain Split
            // calls can cut the rows into cells.
            strJson = strJson.Replace(",\"", "\u0001\"").Replace("\":", "\"\u0002").ToString();
            // The table name is the text between the opening brace and the ":[" that follows it;
            // without a match it is an empty string.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("(?<={)[^:]+(?=:\\[)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            string tableName = reg.Match(strJson).Value;
            DataTable tb = null;
            // Only the text between the first "[" and the next "]" is kept; a string with no "]"
            // makes Substring throw.
            strJson = strJson.Substring(strJson.IndexOf("[") + 1);
            strJson = strJson.Substring(0, strJson.IndexOf("]"));
            reg = new System.Text.RegularExpressions.Regex(@"(?<={)[^}]+(?=})");
            System.Text.RegularExpressions.MatchCollection mc = reg.Matches(strJson);
            for (int i = 0; i < mc.Count; i++)
            {
                string strRow = mc[i].Value;
                string[] strRows = strRow.Split('\u0001');
                DataRow dr;
                // Columns come only from the first object. Later objects are filled by position,
                // so their keys must come in the same order and not outnumber the first object's,
                // or dr[j] throws.
                if (tb == null)
                {
                    tb = new DataTable();
                    tb.TableName = tableName;
                    foreach (string str in strRows)
                    {
                        DataColumn dc = new DataColumn();
                        string[] strCell = str.Split('\u0002');
                        // A quoted key loses its surrounding quotes, so "LeaveDay" becomes
                        // LeaveDay.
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
                dr = tb.NewRow();
                for (int j = 0; j < strRows.Length; j++)
                {
                    // Every value is stored as a trimmed string, with full-width commas and colons
                    // turned into ASCII ones and all double quotes removed. So "2.5" arrives as
                    // 2.5, and Save converts it later.
                    dr[j] = strRows[j].Split('\u0002')[1].Trim().Replace("，", ",").Replace("：", ":").Replace("\"", "");
                }
                tb.Rows.Add(dr);
                tb.AcceptChanges();
            }

            // Stays null when no braced object is found, which Save's null check covers.
            return tb;
        }


    }
}
