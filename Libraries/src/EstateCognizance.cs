/*
 * Drives CognizanceDate handling for rooms and parking spaces. SaveAll gathers selection values
 * and a filter and passes them to one VelneRo call. getRoomList and getParkList return paged
 * EasyUI grid JSON from their filter views. Each case builds a condition string in stb from the
 * optional request columns that exist and are non-empty, and every piece starts with " And ". A
 * Cognizance value of 是 keeps rows with a CognizanceDate, and 否 keeps rows without one.
 */
using BusinessRule;
using System;
using System.Data;
using System.Text;

namespace Libraries
{
    public class EstateCognizance : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            string viewName;
            // Only the first row is read. An empty table throws before the switch is reached.
            DataRow Model = Data.Rows[0];
            StringBuilder stb = new System.Text.StringBuilder();
            int intPageCount, intTotalCount;
            switch (OpType)
            {
                case "SaveAll"://全部保存设置
                    try
                    {
                        string strFlag = "";
                        string strIdList = "";
                        string strOpType = "";
                        // The operator recorded is the current login's user name, not a value
                        // taken from the row.
                        string strOperPerson = Bp.LoginUserName;
                        string strCognizanceDate = "";
                        int CommId = 0;
                        string strRecordState = "";
                        // Each optional value is taken only when its column exists and its text is
                        // non-empty; otherwise it stays "".
                        if (Data.Columns.Contains("Flag") && Model["Flag"].ToString() != "")
                        {
                            strFlag = Model["Flag"].ToString();
                        }
                        if (Data.Columns.Contains("IdList") && Model["IdList"].ToString() != "")
                        {
                            strIdList = Model["IdList"].ToString();
                        }
                        if (Data.Columns.Contains("OpType") && Model["OpType"].ToString() != "")
                        {
                            strOpType = Model["OpType"].ToString();
                        }
                        if (Data.Columns.Contains("CognizanceDate") && Model["CognizanceDate"].ToString() != "")
                        {
                            strCognizanceDate = Model["CognizanceDate"].ToString();
                        }
                        if (Data.Columns.Contains("RecordState") && Model["RecordState"].ToString() != "")
                        {
                            strRecordState = Model["RecordState"].ToString();
                        }
                        if (Data.Columns.Contains("CommIds") && Model["CommIds"].ToString() != "")
                        {
                            // CommIds is used both as a quoted filter and as an int. A non-numeric
                            // value throws inside the try, and the case answers "false".
                            stb.Append(" And CommID = '" + AppGlobal.ChkStr(Model["CommIds"].ToString().Trim()) + "'");
                            CommId = int.Parse(Model["CommIds"].ToString().Trim());
                        }
                        if (Data.Columns.Contains("Cognizance"))
                        {
                            if (Model["Cognizance"].ToString() == "是")
                            {
                                stb.Append(" And CognizanceDate is not null");
                            }
                            else if (Model["Cognizance"].ToString() == "否")
                            {
                                stb.Append(" And CognizanceDate is null");
                            }
                        }
                        // Room filters are added only when Flag is "0" and no IdList is given.
                        // With an IdList or any other Flag, only the community and Cognizance
                        // conditions go into the filter.
                        if (strFlag == "0" && strIdList == "")
                        {
                            if (Data.Columns.Contains("RegionSNum") && Model["RegionSNum"].ToString() != "")
                            {
                                stb.Append(" And RegionSNum like '%" + AppGlobal.ChkStr(Model["RegionSNum"].ToString().Trim()) + "%'");
                            }
                            if (Data.Columns.Contains("RoomSign") && Model["RoomSign"].ToString() != "")
                            {
                                stb.Append(" And RoomSign like '%" + AppGlobal.ChkStr(Model["RoomSign"].ToString().Trim()) + "%'");
                            }
                            // A RoomState of "0" or "" adds no state condition.
                            if (Data.Columns.Contains("RoomState") && Model["RoomState"].ToString() != "0" && Model["RoomState"].ToString() != "")
                            {
                                stb.Append(" And RoomState = '" + AppGlobal.ChkStr(Model["RoomState"].ToString()) + "' ");
                            }
                        }
                        // CommId stays 0 when CommIds was absent or empty, and every other text
                        // argument stays "" when its column was missing.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_EstateCognizance_SaveAllRecords(stb.ToString(), strOpType, strFlag, strIdList, strOperPerson, strCognizanceDate, CommId, strRecordState);
                        Result = "true";
                    }
                    catch
                    {
                        // Any exception is swallowed and reported only as "false".
                        Result = "false";
                    }
                    break;
                // Uses the same room conditions as SaveAll, but always applies them, without the
                // Flag/IdList check.
                case "getRoomList":
                    if (Data.Columns.Contains("CommIds") && Model["CommIds"].ToString() != "")
                    {
                        stb.Append(" And CommID = '" + AppGlobal.ChkStr(Model["CommIds"].ToString().Trim()) + "'");
                    }
                    if (Data.Columns.Contains("RegionSNum") && Model["RegionSNum"].ToString() != "")
                    {
                        stb.Append(" And RegionSNum like '%" + AppGlobal.ChkStr(Model["RegionSNum"].ToString().Trim()) + "%'");
                    }
                    if (Data.Columns.Contains("RoomSign") && Model["RoomSign"].ToString() != "")
                    {
                        stb.Append(" And RoomSign like '%" + AppGlobal.ChkStr(Model["RoomSign"].ToString().Trim()) + "%'");
                    }
                    if (Data.Columns.Contains("RoomState") && Model["RoomState"].ToString() != "0" && Model["RoomState"].ToString() != "")
                    {
                        stb.Append(" And RoomState = '" + AppGlobal.ChkStr(Model["RoomState"].ToString()) + "' ");
                    }
                    if (Data.Columns.Contains("Cognizance"))
                    {
                        if (Model["Cognizance"].ToString() == "是")
                        {
                            stb.Append(" And CognizanceDate is not null");
                        }
                        else if (Model["Cognizance"].ToString() == "否")
                        {
                            stb.Append(" And CognizanceDate is null");
                        }
                    }

                    viewName = "view_HSPR_EstateCognizance_RoomFilter";
                    // The room filter is also kept in Bp.LoginExcelSQL; the park list does not set
                    // it.
                    Bp.LoginExcelSQL = stb.ToString();
                    // Convert.ToInt32 throws on a missing or non-numeric page or rows value, and
                    // this case has no try block. RoomID is passed in both the sort and key
                    // positions.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out intPageCount, out intTotalCount, stb.ToString(), Convert.ToInt32(Model["page"]), Convert.ToInt32(Model["rows"].ToString()), "RoomID", 0, viewName, "RoomID");
                    Result = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "getParkList":
                    if (Data.Columns.Contains("CommIds") && Model["CommIds"].ToString() != "")
                    {
                        stb.Append(" And CommID = '" + AppGlobal.ChkStr(Model["CommIds"].ToString().Trim()) + "'");
                    }
                    // An empty value or 全部 adds no category condition. Null categories compare as
                    // 0.
                    if (Data.Columns.Contains("ParkCategory") && Model["ParkCategory"].ToString() != "" && Model["ParkCategory"].ToString() != "全部")
                    {
                        stb.Append(" And  isnull(ParkCategory,0) ='" + AppGlobal.ChkStr(Model["ParkCategory"].ToString().Trim()) + "'");
                    }
                    if (Data.Columns.Contains("CarparkName") && Model["CarparkName"].ToString() != "")
                    {
                        // CarparkName must match exactly, while ParkName is a contains match
                        // passed through ToWildcard instead of ChkStr.
                        stb.Append(" and CarparkName='" + AppGlobal.ChkStr(Model["CarparkName"].ToString()) + "'");
                    }
                    if (Data.Columns.Contains("ParkName") && Model["ParkName"].ToString() != "")
                    {
                        stb.Append(" and ParkName like '%" + AppGlobal.ToWildcard(Model["ParkName"].ToString()) + "%'");
                    }
                    if (Data.Columns.Contains("Cognizance"))
                    {
                        if (Model["Cognizance"].ToString() == "是")
                        {
                            stb.Append(" And CognizanceDate is not null");
                        }
                        else if (Model["Cognizance"].ToString() == "否")
                        {
                            stb.Append(" And CognizanceDate is null");
                        }
                    }

                    viewName = "view_HSPR_EstateCognizance_ParkFilter";
                    // ParkID takes the places that RoomID held for rooms, on the park filter view.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out intPageCount, out intTotalCount, stb.ToString(), Convert.ToInt32(Model["page"]), Convert.ToInt32(Model["rows"].ToString()), "ParkID", 0, viewName, "ParkID");
                    Result = JSONHelper.ToEasyUiGrid(ds);
                    break;
            }
            return Result;
        }
    }
}
