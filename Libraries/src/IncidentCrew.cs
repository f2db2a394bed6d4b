/*
 * Manages crew records for the logged-in community: it adds, updates and deletes them, and runs a
 * paged search. Optional row columns are read into strings, and one model is built before
 * branching on OpType. Writes return "true" or "false". search is not inside a try and returns
 * EasyUI grid JSON, and an OpType that matches no case returns an empty string.
 */
using ELBELIA.BLL.HSPR;
using ELBELIA.BLL.Sys;
using BusinessRule;
using Common;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using ELBELIA.Model.Sys;
using System;
using System.Data;

namespace Libraries
{
    /// <summary>
    /// Crew handler for the PubInfo Operate dispatch; it keeps no state between calls.
    /// </summary>
    class IncidentCrew : PubInfo
    {
        /// <summary>
        /// 机房操作
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree em = new EasyUiTree();
            DataSet ds = new DataSet();
            // Only the first row is read, and an empty table throws here.
            DataRow dr = Data.Rows[0];

            string CrewID = "";
            string TypeID = "";
            string CrewSNum = "";
            string Departments = "";
            string CrewName = "";
            string CrewPhone = "";
            string CrewMemo = "";

            // Each column is optional, and a missing one leaves its variable as an empty string.
            if (Data.Columns.Contains("TypeID"))
            {
                TypeID = dr["TypeID"].ToString();
            }
            if (Data.Columns.Contains("CrewID"))
            {
                CrewID = dr["CrewID"].ToString();
            }
            if (Data.Columns.Contains("CrewSNum"))
            {
                CrewSNum = dr["CrewSNum"].ToString();
            }
            if (Data.Columns.Contains("Departments"))
            {
                Departments = dr["Departments"].ToString();
            }
            if (Data.Columns.Contains("CrewName"))
            {
                CrewName = dr["CrewName"].ToString();
            }
            if (Data.Columns.Contains("CrewPhone"))
            {
                CrewPhone = dr["CrewPhone"].ToString();
            }
            if (Data.Columns.Contains("CrewMemo"))
            {
                CrewMemo = dr["CrewMemo"].ToString();
            }
            TbHSPRIncidentCrew Model = new TbHSPRIncidentCrew();
            
            // The same model serves add and update; the community always comes from the session,
            // not from the row.
            Model.CrewID = AppGlobal.StrToLong(CrewID);
            Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            Model.CrewSNum = CrewSNum;
            Model.Departments = Departments;
            Model.CrewName = CrewName;
            Model.CrewPhone = CrewPhone;
            Model.CrewMemo = CrewMemo;
            switch (OpType)
            {
                case "add":
                    try
                    {
                        VelneRo TWBLL = new VelneRo(Bp.LoginSQLConnStr);
                        // Model is passed by ref, so the insert can change it; any exception gives
                        // "false".
                        TWBLL.HSPR_IncidentCrew_Insert(ref Model);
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
                        VelneRo TWBLL = new VelneRo(Bp.LoginSQLConnStr);
                        TWBLL.HSPR_IncidentCrew_Update(ref Model);

                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

                case "delete":
                    try
                    {
                        VelneRo TWBLL = new VelneRo(Bp.LoginSQLConnStr);
                        // Deletes by CrewID alone, so the other fields are ignored.
                        TWBLL.HSPR_IncidentCrew_Delete(AppGlobal.StrToLong(CrewID));
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

                case "search":
                    // Limits results to undeleted crews of the session community.
                    string where = "  and IsDelete = 0 And CommID = " + Bp.LoginCommID;

                    // Blank or whitespace values add no filter. Otherwise the values give
                    // contains-matches, with single quotes doubled.
                    if (Departments.ToString().Trim() != "")
                    {
                        where += " and Departments like '%" + Departments.Replace("'", "''") + "%' ";
                    }
                    if (CrewName.ToString().Trim() != "")
                    {
                        where += " and CrewName like '%" + CrewName.Replace("'", "''") + "%' ";
                    }

                    int pageCount = 0;
                    int recordCount = 0;

                    // page and rows must be present; sorts on CrewID with flag 0, where the
                    // incident searches use 1.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, where.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CrewID", 0, "Tb_HSPR_IncidentCrew", "CrewID");

                    Result = JSONHelper.ToEasyUiGrid(ds);
                    break;

            }
            return Result;
        }
    }
}
