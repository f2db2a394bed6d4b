/*
 * Handles a road-setting maintenance screen and a task list through one dispatcher keyed on
 * OpType, reading the first row of the request table. The grid queries build a SQL WHERE fragment
 * from optional request columns and pass it to BaseGetData.GetList with the page and row counts.
 * The result is returned as EasyUI grid JSON. Road settings are added, updated and deleted through
 * Bll_Tb_Sys_ReportRoadSetting. Tasks are soft-deleted by direct SQL, and a task's job is stopped
 * through a stored procedure. Grid queries on road settings use the login connection, while
 * GetRoadManager, TaskSearch and DelJob use the login report connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.Model.Sys;
using ELBELIA.BLL.Sys;
using ELBELIA.BLL.Task;
using DBComTables.Sys;
using BusinessRule;

namespace Libraries
{
    public class RoadSetting : PubInfo
    {
        BasePage Bp = new BasePage();
        public override string Operate(string OpType, DataTable Data)
        {
            string pubOut = "";
            EasyUiTree Et = new EasyUiTree();
            DataSet Ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            // An unrecognised OpType returns the empty string.
            switch (OpType)
            {
                case "getList":
                    pubOut = List(Data);
                    break;
                case "Save":
                    pubOut = Save(Data);
                    break;
                case "Del":
                    pubOut = Del(Data);
                    break;
                case "DelJob":
                    pubOut = DelJob(Data);
                    break;
                case "TaskSearch":
                    pubOut = TaskSearch(Data);
                    break;
                case "DelTask":
                    // Soft delete: the row stays but IsDelete becomes 1, and TaskSearch's
                    // isnull(isdelete,0)=0 filter then hides it.
                    string strDel = "update Rts.dbo.Tb_Task set IsDelete=1 where Id=@Id";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strDel, new SqlParameter("@Id", dr["Id"].ToString()));
                    pubOut = "true";
                    break;
                case "GetRoadManager":
                    pubOut = GetRoadManager(Data);
                    break;
            }
            return pubOut;
        }

        private string GetRoadManager(DataTable Data)
        {
            int pageCount;
            int recordCount;
            // Only rows with COUNTS above zero are listed, before any RoadXh filter.
            string strWhere = " AND  COUNTS > 0 ";
            DataRow dr = Data.Rows[0];

            if (dr.Table.Columns.Contains("RoadXh") && !string.IsNullOrEmpty(dr["RoadXh"].ToString()))
            {
                // Single quotes are doubled after ToWildcard so the text stays inside the quoted
                // SQL literal.
                strWhere = strWhere + " and RoadXh like '%" + AppGlobal.ToWildcard(dr["RoadXh"].ToString()).Replace("'", "''") + "%' ";
            }
            // The "page" and "rows" columns must exist and hold integers, or Convert throws. Rows
            // are sorted on RoadXh with order flag 0 from the view, with RoadXh as the key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString())
                , "RoadXh", 0, "View_Tb_Sys_ReportRoadSetting_New", "RoadXh");

            string strJson = JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }
        private string Del(DataTable Data)
        {
            DataRow drIn = Data.Rows[0];
            // 更新信息状态为删除
            new ELBELIA.BLL.Sys.Bll_Tb_Sys_ReportRoadSetting().Delete(drIn["InfoId"].ToString());
            // Returns "true" whatever the delete did; a missing InfoId column throws first.
            return "true";
        }
        private string Save(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Sys.Tb_Sys_ReportRoadSetting m = new ELBELIA.Model.Sys.Tb_Sys_ReportRoadSetting();
            // Whatever is set here is overwritten below in both branches: edit reuses InfoId and
            // add replaces it with a new GUID.
            if (!string.IsNullOrEmpty(dr["InfoId"].ToString()))
            {
                // 编辑编码
                m.InfoId = dr["InfoId"].ToString();
            }
            m.IsDelete = 0;
            // IsMax is read from the request column "IsMax1", not "IsMax".
            m.IsMax = AppGlobal.StrToInt(dr["IsMax1"].ToString());
            m.StartNo = AppGlobal.StrToInt(dr["StartNo"].ToString());
            m.RoadXh = AppGlobal.StrToInt(dr["RoadXh"].ToString());
            m.Remarks = dr["Remarks"].ToString();
            m.Note = dr["Note"].ToString();
            m.EndNo = AppGlobal.StrToInt(dr["EndNo"].ToString());

            // Only the exact value "edit" updates; any other OpType value, including empty, adds a
            // new record.
            if (dr["OpType"].ToString() == "edit")
            {
                // 更新信息
                m.InfoId = dr["InfoId"].ToString();
                new Bll_Tb_Sys_ReportRoadSetting().Update(m);
            }
            else
            {
                //新增信息
                m.InfoId = Guid.NewGuid().ToString();
                new Bll_Tb_Sys_ReportRoadSetting().Add(m);
            }
            return "true";
        }
        private string List(DataTable Data)
        {
            int pageCount;
            int recordCount;
            // Excludes soft-deleted rows, treating a null isdelete as 0.
            string strWhere = " and isnull(isdelete,0)=0";
            DataRow dr = Data.Rows[0];

            if (dr.Table.Columns.Contains("RoadXh") && !string.IsNullOrEmpty(dr["RoadXh"].ToString()))
            {
                strWhere = strWhere + " and RoadXh like '%" + AppGlobal.ToWildcard(dr["RoadXh"].ToString()).Replace("'", "''") + "%' ";
            }
            // Paged by InfoId from the base table on the login connection.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount,strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString())
                ,"InfoId",0,"Tb_Sys_ReportRoadSetting","InfoId");

            string strJson = JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }
        private string TaskSearch(DataTable Data)
        {
            int pageCount;
            int recordCount;
            string strWhere = " and isnull(isdelete,0)=0";
            DataRow dr = Data.Rows[0];
            if (dr.Table.Columns.Contains("PipeCode") && !string.IsNullOrEmpty(dr["PipeCode"].ToString()))
            {
                // PipeCode is an exact match, while UserName and TaskName below are substring
                // matches; quotes are doubled for the SQL literal.
                strWhere = strWhere + " and PipeCode = '" + dr["PipeCode"].ToString().Replace("'", "''") + "' ";
            }
            if (dr.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(dr["UserName"].ToString()))
            {
                strWhere = strWhere + " and UserName like '%" + dr["UserName"].ToString().Replace("'", "''") + "%' ";
            }
            if (dr.Table.Columns.Contains("TaskName") && !string.IsNullOrEmpty(dr["TaskName"].ToString()))
            {
                strWhere = strWhere + " and TaskName like '%" + dr["TaskName"].ToString().Replace("'", "''") + "%' ";
            }
            if (dr.Table.Columns.Contains("State") && !string.IsNullOrEmpty(dr["State"].ToString()))
            {
                // Progress bands on Curr: "统计中" is 1–98, "未开始" is 0 and "已完成" is 99 or 100. Any
                // other State text adds no filter.
                if (dr["State"].ToString() == "统计中") strWhere += " and Curr  > 0 and Curr <99 ";
                else if (dr["State"].ToString() == "未开始") strWhere += " and Curr = 0   ";
                else if (dr["State"].ToString() == "已完成") strWhere += " and Curr in (100,99)   ";
            }
            // Sorted on StartDate with order flag 1.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString())
                , "StartDate",1 , "View_Tb_Task", "Id");

            string strJson = JSONHelper.ToEasyUiGrid(ds);
            return strJson;
        }
        private string DelJob(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string strReturn = "true";
            string strUserCode = dr["UserCode"].ToString();
            string strTaskName = dr["TaskName"].ToString();
            string strSql = " exec Proc_Task_StopJob @JobName";
            try
            {
                // The job name is UserCode and TaskName joined by "_", e.g. "U01" and "Daily" give
                // "U01_Daily".
                new DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql(strSql, new SqlParameter("@JobName", strUserCode + "_" + strTaskName));
            }
            catch (Exception ex)
            {
                // The caller gets either "true" or the exception message text.
                strReturn = ex.Message;
            }
            return strReturn;
        }
    }
}
