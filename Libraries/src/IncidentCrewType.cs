/*
 * Manages crew types for the logged-in community: it adds, updates and deletes them, and searches
 * them. The row's optional TypeID, CrewType and CrewMemo columns fill one model. Writes return
 * "true" or "false". search is not inside a try; it sends its where clause through the model's
 * SQLEx to a filter call and returns the whole table as EasyUI JSON, without paging.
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
    /// Crew-type handler for the PubInfo Operate dispatch; it keeps no state between calls.
    /// </summary>
    class IncidentCrewType : PubInfo
    {
        /// <summary>
        /// 机房类型操作
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree em = new EasyUiTree();
            DataSet ds = new DataSet();
            // Only the first row is used, and an empty table throws here.
            DataRow dr = Data.Rows[0];

            string TypeID = "";
            string CrewType = "";
            string CrewMemo = "";
            

            if (Data.Columns.Contains("TypeID"))
            {
                TypeID = dr["TypeID"].ToString();
            }
            if (Data.Columns.Contains("CrewType"))
            {
                CrewType = dr["CrewType"].ToString();
            }
            if (Data.Columns.Contains("CrewMemo"))
            {
                CrewMemo = dr["CrewMemo"].ToString();
            }
            
            TbHSPRIncidentCrewType Model = new TbHSPRIncidentCrewType();

            // TypeID is parsed from the row and used as the key for update and delete.
            Model.TypeID = AppGlobal.StrToLong(TypeID);
            Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            Model.CrewType = CrewType;
            Model.CrewMemo = CrewMemo;
            
            switch (OpType)
            {
                case "add":
                    try
                    {
                        VelneRo TWBLL = new VelneRo(Bp.LoginSQLConnStr);
                        TWBLL.HSPR_IncidentCrewType_Insert(ref Model);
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
                        TWBLL.HSPR_IncidentCrewType_Update(ref Model);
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
                        // Deletes by TypeID only.
                        TWBLL.HSPR_IncidentCrewType_Delete(AppGlobal.StrToLong(TypeID));
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;

                case "search":
                    string where = "  and IsDelete = 0 And CommID = " + Bp.LoginCommID;

                    // An empty or whitespace CrewType leaves the search unfiltered by name;
                    // otherwise it is a contains-match with quotes doubled.
                    if (CrewType.ToString().Trim() != "")
                    {
                        where += " and CrewType like '%" + CrewType.Replace("'", "''") + "%' ";
                    }

                    // The filter clause reaches the query through SQLEx; the other model fields
                    // are also set on this call.
                    Model.SQLEx = where;

                    VelneRo TWBLL1 = new VelneRo(Bp.LoginSQLConnStr);
                    DataTable dt = TWBLL1.HSPR_IncidentCrewType_Filter(ref Model);

                    Result = JSONHelper.DataTableToEasyUiJson(dt);
                    break;

            }
            return Result;
        }
    }
}
