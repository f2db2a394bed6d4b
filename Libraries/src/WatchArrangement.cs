/*
 * Saves, updates, deletes and searches watch arrangements for the login community. Insert writes
 * one record per comma-separated TypeID, while update and delete act on a single WatchID. Start
 * and end times are stored as Hour:Minute text assembled from separate columns. Search returns
 * EasyUI grid JSON filtered by types and a lower date bound, and the write branches report "true"
 * or "false".
 */
using System;
using System.Data;
using BusinessRule;
using DBComTables.TELTEVIA;

///<summary>
///安保值班安排业务功能类
///</summary>
namespace Libraries
{
	public class WatchArrangement: PubInfo
	{
		public override string Operate(string OpType,DataTable Data)
        {
        // Only Data.Rows[0] is read, so an empty table throws before the switch, and the search
        // branch has no catch.
        string strResult = "";
        EasyUiTree eui = new EasyUiTree();
        DataSet ds = new DataSet();
        DataRow row = Data.Rows[0];


        string strWatchID = "";
        string strTypeID = "";
        string strTypeName = "";
        string strWatchSNum = "";

        string strWatchMemo = "";
        string strWatchDate = "";
        string strStarDate = "";

        string strHour1 = "";
        string strHour2 = "";

        string strMinute1 = "";
        string strMinute2 = "";



        if (Data.Columns.Contains("WatchID"))
        {
            strWatchID = row["WatchID"].ToString();
        }
        if (Data.Columns.Contains("TypeID"))
        {
            strTypeID = row["TypeID"].ToString();
        }
        if (Data.Columns.Contains("TypeName"))
        {
            strTypeName = row["TypeName"].ToString();
        }
        if (Data.Columns.Contains("WatchSNum"))
        {
            strWatchSNum = row["WatchSNum"].ToString();
        }

        if (Data.Columns.Contains("WatchMemo"))
        {
            strWatchMemo = row["WatchMemo"].ToString();
        }
        if (Data.Columns.Contains("WatchDate"))
        {
            strWatchDate = row["WatchDate"].ToString();
        }

        if (Data.Columns.Contains("Hour1"))
        {
            strHour1 = row["Hour1"].ToString();
        }
        if (Data.Columns.Contains("Hour2"))
        {
            strHour2 = row["Hour2"].ToString();
        }


        if (Data.Columns.Contains("Minute1"))
        {
            strMinute1 = row["Minute1"].ToString();
        }
        if (Data.Columns.Contains("Minute2"))
        {
            strMinute2 = row["Minute2"].ToString();
        }
        switch (OpType)
        {
            case "Insert":
                try
                {
                    // Every inserted record shares the same WatchID, date, times and memo and
                    // differs only by type. "3,,7" gives two rows, and an empty TypeID inserts
                    // nothing yet still returns "true".
                    string[] TypeIDs = strTypeID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string TypeID in TypeIDs)
                    {
                        var model = new TbHSPRWatchArrangements();
                        model.WatchID = AppGlobal.StrToLong(strWatchID);
                        model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        model.TypeID = AppGlobal.StrToLong(TypeID);
                        model.WatchDate = strWatchDate;
                        // Hour1 "08" and Minute1 "30" give "08:30", while absent columns give just
                        // ":".
                        model.WatchStartTime = strHour1 + ":" + strMinute1;
                        model.WatchEndTime = strHour2 + ":" + strMinute2;
                        model.WatchSNum = AppGlobal.StrToInt(strWatchSNum);
                        model.WatchMemo = strWatchMemo; 
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_WatchArrangements_Insert(ref model);
                    }
                    strResult = "true";
                }
                catch
                {
                    strResult = "false";
                }

			    break;
            case "update":
                try
                {
                    var model = new TbHSPRWatchArrangements();
                    model.WatchID = AppGlobal.StrToLong(strWatchID);
                    model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                    // Update takes TypeID as one value and converts it whole rather than splitting
                    // it.
                    model.TypeID =AppGlobal.StrToLong( strTypeID);
                    model.WatchDate = strWatchDate;
                    model.WatchStartTime = strHour1 + ":" + strMinute1;
                    model.WatchEndTime = strHour2 + ":" + strMinute2;
                    model.WatchSNum = AppGlobal.StrToInt(strWatchSNum);
                    model.WatchMemo = strWatchMemo;
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_WatchArrangements_Update(ref model);
                    strResult = "true";
                }
                catch
                {
                    strResult = "false";
                }
			    break;
            case "delete":
                try
                {
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_WatchArrangements_Delete(AppGlobal.StrToLong(strWatchID));
                    strResult = "true";
                }
                catch
                {
                    strResult = "false";
                }
			    break;
            case "search":
                string sql = "  and IsDelete = 0 And CommID = " + Bp.LoginCommID + " ";
                if (strTypeID.ToString().Trim() != "")
                {
                    //支持多个类型查询
                    string[] strTypeArray = strTypeID.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (strTypeArray.Length > 0)
                    {
                        // The always-false seed lets every type begin with OR, so "3,7" gives "
                        // AND ( 1 <> 1 OR TypeID = '3'OR TypeID = '7')", which matches either
                        // type.
                        sql += " AND ( 1 <> 1 ";
                        foreach (string value in strTypeArray)
                        {
                            sql += "OR TypeID = '" + value.Replace("'", "''") + "'";
                        }
                        sql += ")";
                    }
                }
                if (strWatchDate.ToString().Trim() != "")
                {
                    // WatchDate is a lower bound compared against quoted text, with single quotes
                    // doubled.
                    sql = sql + " and WatchDate >= '" + strWatchDate.Replace("'", "''") + "' ";
                }
                if (strStarDate.ToString().Trim() != "")
                {
                    sql = sql + " and WatchDate <= '" + strStarDate.Replace("'", "''") + "' ";
                }
                int pageCount = 0, recordCount = 0;
                // page and rows must be present and numeric, and results come from
                // view_HSPR_WatchArrangements_Filter sorted by WatchID.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sql.ToString(),
                    Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "WatchID", 0, "view_HSPR_WatchArrangements_Filter", "WatchID");
                strResult = JSONHelper.ToEasyUiGrid(ds);
			    break;
        }
		return strResult;
	    }
    }
}
