/*
 * Serves the internal contact list. search pages view_Common_TelList_Filter using optional
 * company, department-name, person and keyword filters. LoadDepart and LoadOpr return distinct
 * name lists as a plain JSON table to fill dependent pickers. add, update and delete write one
 * TbCommonTelList model and return "true" or "false". Other OpType values return an empty string.
 */
using System.Data;
using System.Text;
using System;

namespace Libraries
{
    public class Intra_Contacts : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strData = "";
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            int pageCount, recordCount;
            string sqlStr = "";

            string InfoId = string.Empty;
            // InfoId is the delete key. It stays empty when the request has no InfoId column.
            if (Data.Columns.Contains("InfoId"))
                InfoId = dr["InfoId"].ToString();

            DBComTables.Common.TbCommonTelList Model = new DBComTables.Common.TbCommonTelList();
            // The model is mapped for every operation, including search and the load operations.
            Model = BaseModel<DBComTables.Common.TbCommonTelList>.ToModel(Data.Rows[0]);
            switch (OpType)
            {
                case "search":
                    if (dr.Table.Columns.Contains("CompanyName") && dr["CompanyName"].ToString() != "")
                    {
                       // LIKE is used without added wildcards, so this matches the whole value
                       // unless the value itself contains wildcard characters. CommName and
                       // OprName below behave the same way.
                       sb.Append(" AND CompanyName LIKE '" + AppGlobal.ChkStr(dr["CompanyName"].ToString()) + "'");
                    }

                    if (dr.Table.Columns.Contains("CommName") && dr["CommName"].ToString() != "")
                    {
                        sb.Append(" AND CommName LIKE '" + AppGlobal.ChkStr(dr["CommName"].ToString()) + "'");
                    }

                    if (dr.Table.Columns.Contains("OprName") && dr["OprName"].ToString() != "")
                    {
                        sb.Append(" AND OprName LIKE '" + AppGlobal.ChkStr(dr["OprName"].ToString()) + "'");
                    }

                    if (dr.Table.Columns.Contains("KeyWord") && dr["KeyWord"].ToString() != "")
                    {
                        string keyWord = AppGlobal.ChkStr(dr["KeyWord"].ToString().Trim());
                        // The keyword is matched as a contains search across seven columns joined
                        // by OR. The parentheses keep the OR group from loosening the preceding
                        // AND conditions.
                        sb.Append("And (Duty like '%" + keyWord + "%' OR Phone like '%" + keyWord + "%' OR Mark like '%" + keyWord + "%' OR TelNum like '%" + keyWord + "%' OR CompanyName like '%" + keyWord + "%' OR CommName like '%" + keyWord + "%' OR OprName like '%" + keyWord + "%')");
                    }

                    string name = "view_Common_TelList_Filter";
                    // The query is ordered and keyed on IID, with page and rows required as
                    // numbers.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, name, "IID");
                    strData = JSONHelper.ToEasyUiGrid(ds);

                    break;
                case "LoadDepart":
                    // Single quotes in the company name are doubled before it is placed in the
                    // literal, so O'Neil becomes O''Neil. GROUP BY yields one row per distinct
                    // CommName, ordered by CommNameSort.
                    sqlStr = "SELECT CommName,CommNameSort FROM View_Common_TelList_Filter WHERE CompanyName = '" + dr["CompanyName"].ToString().Replace("'", "''") + "' GROUP BY CommName,CommNameSort ORDER BY CommNameSort ASC";
                    DataTable d = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_TelList_CutPageGroupFilter(sqlStr);
                    // FromDataTable returns a plain JSON table, not the grid format used by
                    // search.
                    strData = JSONHelper.FromDataTable(d);
                    break;
                case "LoadOpr":
                    // Lists the distinct OprName values for the chosen CommName, ordered by Sort.
                    // It uses the same quote doubling as LoadDepart.
                    sqlStr = "SELECT OprName,Sort FROM View_Common_TelList_Filter WHERE CommName = '" + dr["CommName"].ToString().Replace("'", "''") + "' GROUP BY OprName,Sort ORDER BY Sort ASC";
                    DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_TelList_CutPageGroupFilter(sqlStr);
                    strData = JSONHelper.FromDataTable(dt);
                    break;
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_TelList_Insert(ref Model);

                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_TelList_Update(ref Model);

                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        // An empty InfoId is passed to StrToLong when the column is absent.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_TelList_Delete(AppGlobal.StrToLong(InfoId));

                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                default:
                    break;
            }
            return strData;
        }
    }
}
