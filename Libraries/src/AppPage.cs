/*
 * Reads and writes room, parking, car, payer, customer and household data. Each public method
 * takes one DataRow of request fields and turns the fields it recognises into SQL text. Read
 * methods either pass a filter and a table or view name to the inherited GetList or
 * GetListDataTable, or run a query and serialize it with UtilsExtension.ToJson. Write methods run
 * statements through a DbHelperSQLP built on BaseConfig and return the text "true" or "false".
 * Parking lots and cars are stored as one pipe-separated string per room in
 * Tb_HSPR_RoomSupplementInfo, which GetParkInfo splits, SavePark/SaveCars append to, and
 * EditPark/EditCar rewrite in place.
 */
using Libraries.SystemBase;
using System;
using System.Data;
using LTP.Common;
using Common.SystemBase;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// BaseConfig, Key, GetList and GetListDataTable are not declared here and come from BaseClass;
    /// the methods below only build SQL fragments and choose table names and key columns for them.
    /// </summary>
    public class AppPage : BaseClass
    {
        public  AppPage()
        {
            // Every DbHelperSQLP in this class is created with this config value, read once when
            // the instance is built.
            BaseConfig = ConfigHelper.GetConfigString("BelvaTixBigDeskUrl");
            // Key is set to "ID" for the base class; the list calls below still pass their own key
            // column names explicitly.
            Key = "ID";
        }

        /// <summary>
        /// 获取房屋列表
        /// </summary>
        public string GetRoomLisData(DataRow dr)
        {
            // Builds the room search filter from the row's search fields. When Tel equals one of
            // the four listed values, UserName and Tel are left out of the filter, so the rooms
            // are not restricted by name or phone. Any other Tel is matched exactly, and UserName
            // is matched with like.
            string strWhere = "";
            // Tel is read without a Contains check, so the row must carry a Tel column or the
            // DataRow indexer throws.
            string usetel = dr["Tel"].ToString();
            if (usetel == "13800000001" || usetel == "13800000002" || usetel == "13800000003"|| usetel == "13800000004")
            {
                strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
                {"CommName","like"},  {"BuildName", "like"},  {"RoomSign", "like"}});
                // Soft-delete filter: a NULL IsDelete counts as not deleted, so only rows marked 1
                // are excluded.
                strWhere += " and isnull(IsDelete,0) = 0";
            }
            else 
            {
                strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
                {"UserName","like"}, {"Tel", "="}, {"CommName","like"},  {"BuildName", "like"},  {"RoomSign", "like"}});
                // Same soft-delete condition as the other branch, so the two branches differ only
                // in the UserName and Tel filters.
                strWhere += " and isnull(IsDelete,0) = 0";
            }
            // The view name, the RoomID key and the extra "0", "", "" arguments go straight to the
            // inherited GetList, whose output is returned unchanged.
            return GetList(dr, strWhere, "view_HSPR_Room_Filter", "RoomID", "0", "", "");
        }
        /// <summary>
        /// 获取房屋信息
        /// </summary>
        public string GetRoomData(DataRow dr)
        {
            // RoomID is always the base filter. Flag then chooses which view or table is read and
            // which extra conditions are added.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
                {"RoomID", "="}});
            string tableName = "";
            string key = "";
            // If there is no Flag column, Flag is empty, or Flag is a value outside "0" to "5",
            // tableName and key stay empty and are still passed to GetList.
            if (dr.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(dr["Flag"].ToString()))
            {
                switch (dr["Flag"].ToString())
                {
                    // Flags "0", "1" and "2" read views and exclude soft-deleted rows; flag "1"
                    // also requires IsActive=1.
                    case "0":
                        strWhere += " AND ISNULL(IsDelete,0)=0 ";
                        tableName = "View_AppPage_Room_Filter";
                        key = "RoomID";
                        break;
                    case "1":
                        strWhere += " AND ISNULL(IsDelete,0)=0 ";
                        strWhere += " AND IsActive=1 ";
                        tableName = "View_AppPage_Customer_Filter";
                        key = "RoomID";
                        break;
                    case "2":
                        strWhere += " AND ISNULL(IsDelete,0)=0 ";
                        tableName = "View_AppPage_Household_Filter";
                        key = "RoomID";
                        break;
                    // Flags "3" to "5" read tables or views filtered by RoomID alone, with no
                    // delete or active condition.
                    case "3":
                        tableName = "Tb_HSPR_RoomSupplementInfo";
                        key = "RoomID";
                        break;
                    case "4":
                        tableName = "View_AppPage_Household_Filter_New";
                        key = "RoomID";
                        break;
                    case "5":
                        tableName = "Tb_HSPR_RoomSupplementInfoPayer";
                        key = "RoomID";
                        break;
                }
            }
            // The trailing "1" differs from the "0" that GetRoomLisData passes; what it changes is
            // decided inside GetList.
            return GetList(dr, strWhere, tableName, key, "1");
        }
        /// <summary>
        /// 获取下列选择器数据
        /// </summary>
        public string GetSelectInfo(DataRow dr)
        {
            string strWhere = "";
            string tableName = "";
            string key = "";
            // Tel is read without a Contains check. The four listed values start with no filter
            // and later read the views without the _Tel suffix. Any other Tel starts with an exact
            // Tel match and reads the _Tel views.
            string usetel = dr["Tel"].ToString();
            if (usetel == "13800000001" || usetel == "13800000002" || usetel == "13800000003" || usetel == "13800000004")
            {
                // The filter is empty here, and every clause added below begins with " AND ".
                strWhere = "";
            }
            else
            {
                strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
                    {"Tel", "="}});
            }
            // type sets the level of the picker. "1" lists communities keyed by CommID, "2" lists
            // buildings keyed by BuildSNum, and "3" lists rooms keyed by RoomID. A missing or
            // other type leaves tableName and key empty.
            if (dr.Table.Columns.Contains("type") && !string.IsNullOrEmpty(dr["type"].ToString()))
            {
                switch (dr["type"].ToString())
                {
                    case "1":
                        // Name is a free-text search wrapped in %...% after SqlStr doubles its
                        // quotes, so "O'K" becomes like '%O''K%'.
                        if (dr.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(dr["Name"].ToString()))
                        {
                            strWhere += " AND CommName like '%" + SqlStr(dr["Name"].ToString()) + "%' ";
                        }
                        if (usetel == "13800000001" || usetel == "13800000002" || usetel == "13800000003"|| usetel == "13800000004")
                        {
                            tableName = "view_H5_Comm_Filer";
                        }
                        else
                        {
                            tableName = "view_H5_Comm_Filer_Tel";
                        }
                        key = "CommID";
                        break;
                    case "2":
                        if (dr.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(dr["Name"].ToString()))
                        {
                            strWhere += " AND BuildName like '%" + SqlStr(dr["Name"].ToString()) + "%' ";
                        }
                        // Buildings are narrowed to one community only when CommID is present and
                        // not "0"; "0" means no community filter. A non-numeric CommID is written
                        // as CommID = NULL by SqlNum.
                        if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()) 
                            && dr["CommID"].ToString() != "0")
                        {
                            strWhere += " AND CommID = " + SqlNum(dr["CommID"].ToString()) + " ";
                        }
                        if (usetel == "13800000001" || usetel == "13800000002" || usetel == "13800000003"|| usetel == "13800000004")
                        {
                            tableName = "view_H5_Build_Filer";
                        }
                        else
                        {
                            tableName = "view_H5_Build_Filer_Tel";
                        }
                        key = "BuildSNum";
                        break;
                    case "3":
                        if (dr.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(dr["Name"].ToString()))
                        {
                            strWhere += " AND RoomSign like '%" + SqlStr(dr["Name"].ToString()) + "%' ";
                        }
                        if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()) 
                            && dr["CommID"].ToString() != "0")
                        {
                            strWhere += " AND CommID = " + SqlNum(dr["CommID"].ToString()) + " ";
                        }
                        // Rooms can be narrowed by community and by building. Each filter is
                        // skipped on its own when its value is missing or "0", so a building
                        // filter can apply without a community filter.
                        if (dr.Table.Columns.Contains("BuildSNum") && !string.IsNullOrEmpty(dr["BuildSNum"].ToString()) 
                            && dr["BuildSNum"].ToString() != "0")
                        {
                            strWhere += " AND BuildSNum = " + SqlNum(dr["BuildSNum"].ToString()) + " ";
                        }
                        if (usetel == "13800000001" || usetel == "13800000002" || usetel == "13800000003"|| usetel == "13800000004")
                        {
                            tableName = "view_H5_Room_Filer";
                        }
                        else
                        {
                            tableName = "view_H5_Room_Filer_Tel";
                        }
                        key = "RoomID";
                        break;
                }
            }
            return GetList(dr, strWhere, tableName, key, "1");
        }
        /// <summary>
        /// 获取位置或车辆信息
        /// </summary>
        public string GetParkInfo(DataRow dr)
        {
            // The "1" default is overwritten at once. Type is read without a Contains check, so
            // the row must have that column.
            string type = "1";
            type = dr["Type"].ToString();
            // An empty DataSet is serialized when RoomID is missing or Type is neither "1" nor
            // "2".
            DataSet ds = new DataSet();
            if (dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            {
                switch (type)
                {
                    case "1":
                        // Reads the room's pipe-separated ParkingLots into an nvarchar(500)
                        // variable and passes it with '|' to F_Split; the result set of that call
                        // is what gets serialized. Assigning to the variable silently cuts a
                        // longer stored value to 500 characters. If several rows share the RoomID,
                        // the variable keeps only one of their values.
                        ds = new DbHelperSQLP(BaseConfig).Query("declare @ParkingLots nvarchar(500);" +
                            "select @ParkingLots = ParkingLots from Tb_HSPR_RoomSupplementInfo where roomid = "
                            + SqlNum(dr["RoomID"].ToString()) + " " + "select *from F_Split(@ParkingLots, '|') ");
                        break;
                    case "2":
                        // Same two-step query as case "1", applied to the Cars column.
                        ds = new DbHelperSQLP(BaseConfig).Query("declare @Cars nvarchar(500); " +
                            "select @Cars = Cars from Tb_HSPR_RoomSupplementInfo where roomid = "
                            + SqlNum(dr["RoomID"].ToString()) + "" +
                            " select *from F_Split(@Cars, '|')");
                        break;
                }
            }
            return UtilsExtension.ToJson(ds);
        }
        /// <summary>
        /// 保存位置信息
        /// </summary>
        public string SavePark(DataRow dr)
        {

            // RoomID and ParkingLots must both be non-empty for anything to be written. Otherwise
            // "false" is returned and no SQL runs.
            string returnStr = "false";
            string RoomID = "";
            if (dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            {
                RoomID = SqlNum(dr["RoomID"].ToString());
            }
            string ParkingLots = "";
            if (dr.Table.Columns.Contains("ParkingLots") && !string.IsNullOrEmpty(dr["ParkingLots"].ToString()))
            {
                // The lot text is quoted in the SQL below, so SqlStr doubles any single quotes
                // first.
                ParkingLots = SqlStr(dr["ParkingLots"].ToString());
            }
            string hiParkingLots = "";
            if (dr.Table.Columns.Contains("hiParkingLots") && !string.IsNullOrEmpty(dr["hiParkingLots"].ToString()))
            {
                // hiParkingLots is only tested for being non-empty and never appears in the SQL.
                // It chooses between updating the room's existing supplement row and inserting a
                // new one.
                hiParkingLots = dr["hiParkingLots"].ToString();
            }
            string CommID = "";
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                CommID = SqlNum(dr["CommID"].ToString());
            }

            if (RoomID != "" && ParkingLots != "")
            {
                if (hiParkingLots != "")
                {
                    // Appends to the stored list. With "P1" stored and "P2" sent, the column
                    // becomes "P1|P2"; with NULL or an empty string stored, it becomes "P2". The
                    // check reads one row through top 1, while the update changes every row with
                    // that RoomID. If the room has no row, nothing is written.
                    string Sql = "declare @ParkingLots nvarchar(500); " +
                    "select top 1 @ParkingLots = ParkingLots from Tb_HSPR_RoomSupplementInfo where RoomID = "
                    + RoomID + " " +
                    "if (isnull(@ParkingLots, '') <> '')" +
                    "begin " +
                    "update Tb_HSPR_RoomSupplementInfo set ParkingLots = ParkingLots + '|' + '"
                    + ParkingLots + "' where RoomID = " + RoomID + " " +
                    "end " +
                    "else " +
                    "begin " +
                    "update Tb_HSPR_RoomSupplementInfo set ParkingLots = '"
                    + ParkingLots + "' where RoomID = " + RoomID + " " +
                    "end";
                    new DbHelperSQLP(BaseConfig).ExecuteSql(Sql);
                }
                else 
                {
                    // The insert path creates a row with only CommID, RoomID and ParkingLots.
                    // CommID and RoomID are spliced in unquoted, so they are expected to be
                    // numeric.
                    new DbHelperSQLP(BaseConfig).ExecuteSql("insert into Tb_HSPR_RoomSupplementInfo" +
                        "(CommID,RoomID,ParkingLots) values(" + CommID + "," + RoomID + ",'" + ParkingLots + "')");
                }
                // "true" means a statement was issued, not that a row changed. Exceptions from
                // ExecuteSql are not caught here.
                returnStr = "true";
            }
            return returnStr;
        }
        /// <summary>
        /// 保存车辆信息
        /// </summary>
        public string SaveCars(DataRow dr)
        {
            // Mirrors SavePark for the Cars column. RoomID and Cars are required, hiCars chooses
            // between appending to an existing row and inserting, and appended values are joined
            // with '|'.
            string returnStr = "false";
            string RoomID = "";
            if (dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            {
                RoomID = SqlNum(dr["RoomID"].ToString());
            }
            string Cars = "";
            if (dr.Table.Columns.Contains("Cars") && !string.IsNullOrEmpty(dr["Cars"].ToString()))
            {
                Cars = SqlStr(dr["Cars"].ToString());
            }
            string hiCars = "";
            if (dr.Table.Columns.Contains("hiCars") && !string.IsNullOrEmpty(dr["hiCars"].ToString()))
            {
                // Like hiParkingLots, hiCars only steers the branch, so its content is never
                // escaped or used.
                hiCars = dr["hiCars"].ToString();
            }
            string CommID = "";
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                CommID = SqlNum(dr["CommID"].ToString());
            }

            if (RoomID != "" && Cars != "")
            {
                if (hiCars != "")
                {
                    // With "C1" stored and "C2" sent, Cars becomes "C1|C2"; an empty or NULL Cars
                    // becomes just "C2".
                    string Sql = "declare @Cars nvarchar(500); " +
                    "select top 1 @Cars = Cars from Tb_HSPR_RoomSupplementInfo where RoomID = "
                    + RoomID + " " +
                    "if (isnull(@Cars, '') <> '')" +
                    "begin " +
                    "update Tb_HSPR_RoomSupplementInfo set Cars = Cars + '|' + '"
                    + Cars + "' where RoomID = " + RoomID + " " +
                    "end " +
                    "else " +
                    "begin " +
                    "update Tb_HSPR_RoomSupplementInfo set Cars = '"
                    + Cars + "' where RoomID = " + RoomID + " " +
                    "end";
                    new DbHelperSQLP(BaseConfig).ExecuteSql(Sql);
                }
                else 
                {
                    // The new row carries CommID, RoomID and Cars only.
                    new DbHelperSQLP(BaseConfig).ExecuteSql("insert into Tb_HSPR_RoomSupplementInfo" +
                        "(CommID,RoomID,Cars) values(" + CommID + "," + RoomID + ",'" + Cars + "')");
                }
                returnStr = "true";
            }
            return returnStr;
        }
        /// <summary>
        /// 修改位置信息
        /// </summary>
        public string EditPark(DataRow dr)
        {
            // Replaces one entry of the room's pipe-separated ParkingLots list with a new value.
            // OldParkingLots and NewParkingLots must both be present, otherwise "false" is
            // returned.
            string returnStr = "false";
            string RoomID = "";
            if (dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            {
                RoomID = SqlNum(dr["RoomID"].ToString());
            }
            string OldParkingLots = "";
            if (dr.Table.Columns.Contains("OldParkingLots") && !string.IsNullOrEmpty(dr["OldParkingLots"].ToString()))
            {
                OldParkingLots = SqlStr(dr["OldParkingLots"].ToString());
            }
            string NewParkingLots = "";
            if (dr.Table.Columns.Contains("NewParkingLots") && !string.IsNullOrEmpty(dr["NewParkingLots"].ToString()))
            {
                NewParkingLots = SqlStr(dr["NewParkingLots"].ToString());
            }
            if (OldParkingLots != "" && NewParkingLots != "")
            {
                // Wraps the list in pipes so every entry, first and last included, is matched as a
                // whole "|entry|", then strips the added pipes. Example: stored "A|B|C", old "B",
                // new "X". "|A|B|C|" becomes "|A|X|C|" (7 characters). LEN of that plus '.' is 8,
                // because SQL Server's LEN drops trailing spaces and the '.' keeps them counted. 8
                // minus 3 is 5, and substring from position 2 for 5 gives "A|X|C". An old value
                // not found leaves the list as it was.
                new DbHelperSQLP(BaseConfig).ExecuteSql("update Tb_HSPR_RoomSupplementInfo set ParkingLots = substring(replace('|' + ParkingLots + '|','|"
                    + OldParkingLots + "|','|" + NewParkingLots + "|'), 2, len(replace('|' + ParkingLots + '|','|"
                    + OldParkingLots + "|','|" + NewParkingLots + "|') + '.') - 3) " + " where roomid=" + RoomID);
                // "true" is returned whether or not the old entry was found.
                returnStr = "true";
            }
            return returnStr;
        }
        /// <summary>
        /// 修改车辆信息
        /// </summary>
        public string EditCar(DataRow dr)
        {
            // Uses the same whole-entry replacement as EditPark, applied to Cars with OldCars and
            // NewCars; the worked example there holds here too.
            string returnStr = "false";
            string RoomID = "";
            if (dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            {
                RoomID = SqlNum(dr["RoomID"].ToString());
            }
            string OldCars = "";
            if (dr.Table.Columns.Contains("OldCars") && !string.IsNullOrEmpty(dr["OldCars"].ToString()))
            {
                OldCars = SqlStr(dr["OldCars"].ToString());
            }
            string NewCars = "";
            if (dr.Table.Columns.Contains("NewCars") && !string.IsNullOrEmpty(dr["NewCars"].ToString()))
            {
                NewCars = SqlStr(dr["NewCars"].ToString());
            }
            if (OldCars != "" && NewCars != "")
            {
                // A room whose Cars is NULL keeps NULL, since '|' + NULL yields NULL under SQL
                // Server's default null concatenation.
                new DbHelperSQLP(BaseConfig).ExecuteSql("update Tb_HSPR_RoomSupplementInfo set Cars = substring(replace('|' + Cars + '|','|"
                    + OldCars + "|','|" + NewCars + "|'), 2, len(replace('|' + Cars + '|','|"
                    + OldCars + "|','|" + NewCars + "|') + '.') - 3) " + " where roomid=" + RoomID);
                returnStr = "true";
            }
            return returnStr;
        }
        public string SetRoomState(DataRow dr)
        {
            // Updates a room's LiveStates text, its RoomState, or both. Each update runs on its
            // own when RoomID and its value are present, and "true" is returned if at least one
            // ran.
            string returnStr = "false";
            string RoomID = "";
            if (dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            {
                RoomID = SqlNum(dr["RoomID"].ToString());
            }
            string LiveStateName = "";
            if (dr.Table.Columns.Contains("LiveStateName") && !string.IsNullOrEmpty(dr["LiveStateName"].ToString()))
            {
                LiveStateName = SqlStr(dr["LiveStateName"].ToString());
            }
            string StateName = "";
            if (dr.Table.Columns.Contains("StateName") && !string.IsNullOrEmpty(dr["StateName"].ToString()))
            {
                // StateName is treated as a number. It passes through SqlNum and is written
                // unquoted into RoomState, while LiveStateName is written as quoted text.
                StateName = SqlNum(dr["StateName"].ToString());
            }
            if (RoomID != "" && LiveStateName != "")
            {
                // LiveStates is set first; when both values are given, two separate statements
                // run, not one transaction.
                new DbHelperSQLP(BaseConfig).ExecuteSql("update Tb_HSPR_Room set LiveStates='"
                    + LiveStateName + "' where RoomID=" + RoomID);
                returnStr = "true";
            }
            if (RoomID != "" && StateName != "")
            {
                new DbHelperSQLP(BaseConfig).ExecuteSql("update Tb_HSPR_Room set RoomState="
                    + StateName + " where RoomID=" + RoomID);
                returnStr = "true";
            }
            return returnStr;
        }
        /// <summary>
        /// 保存缴费人信息
        /// </summary>
        public string SavePayer(DataRow dr)
        {
            // Collects payer fields for a room and sends them to
            // Proc_AppPage_RoomSupplementInfo_Insert. Only RoomID is required, and missing text
            // fields are sent as empty strings.
            string returnStr = "false";
            string CommID = "";
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                CommID = SqlNum(dr["CommID"].ToString());
            }
            string RoomID = "";
            if (dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            {
                RoomID = SqlNum(dr["RoomID"].ToString());
            }
            string Payer = "";
            if (dr.Table.Columns.Contains("Payer") && !string.IsNullOrEmpty(dr["Payer"].ToString()))
            {
                Payer = SqlStr(dr["Payer"].ToString());
            }
            string MobilePhone = "";
            if (dr.Table.Columns.Contains("MobilePhone") && !string.IsNullOrEmpty(dr["MobilePhone"].ToString()))
            {
                MobilePhone = SqlStr(dr["MobilePhone"].ToString());
            }
            string PaymentHabits = "";
            if (dr.Table.Columns.Contains("PaymentHabits") && !string.IsNullOrEmpty(dr["PaymentHabits"].ToString()))
            {
                PaymentHabits = SqlStr(dr["PaymentHabits"].ToString());
            }
            string NoPayReasonRemark = "";
            if (dr.Table.Columns.Contains("NoPayReasonRemark") && !string.IsNullOrEmpty(dr["NoPayReasonRemark"].ToString()))
            {
                NoPayReasonRemark = SqlStr(dr["NoPayReasonRemark"].ToString());
            }
            // ID defaults to "0" when absent. What the procedure does with 0 compared with an
            // existing ID is decided inside the procedure.
            string ID = "0";
            if (dr.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(dr["ID"].ToString()))
            {
                ID = SqlNum(dr["ID"].ToString());
            }
            if (RoomID != "")
            {
                // Text fields are quoted after SqlStr doubles their quotes. ID, CommID and RoomID
                // are written unquoted.
                new DbHelperSQLP(BaseConfig).ExecuteSql("exec Proc_AppPage_RoomSupplementInfo_Insert "
                    + " @ID=" + ID + ",@CommID=" + CommID + ",@RoomID=" + RoomID + ",@Payer='"
                    + Payer + "',@MobilePhone='" + MobilePhone + "',@PaymentHabits='" + PaymentHabits + "',"
                    + "@NoPayReasonRemark='" + NoPayReasonRemark + "'");
                returnStr = "true";
            }
            return returnStr;
        }
        /// <summary>
        /// 保存成员转业主关注
        /// </summary>
        public string SaveCustInfo(DataRow dr)
        {
            // Saves extra customer attributes through Proc_AppPage_CustomerSupplementInfo_Save.
            // CustID is the only required field, and missing text fields are sent as empty strings
            // rather than NULL.
            string ResultStr = "false";
            string CommID = "";
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                CommID = SqlNum(dr["CommID"].ToString());
            }
            string CustID = "";
            if (dr.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
            {
                CustID = SqlNum(dr["CustID"].ToString());
            }
            string CustOtherPhone = "";
            if (dr.Table.Columns.Contains("CustOtherPhone") && !string.IsNullOrEmpty(dr["CustOtherPhone"].ToString()))
            {
                CustOtherPhone = SqlStr(dr["CustOtherPhone"].ToString());
            }
            string CustWorkIndustry = "";
            if (dr.Table.Columns.Contains("CustWorkIndustry") && !string.IsNullOrEmpty(dr["CustWorkIndustry"].ToString()))
            {
                CustWorkIndustry = SqlStr(dr["CustWorkIndustry"].ToString());
            }
            string CustWorkUnit = "";
            if (dr.Table.Columns.Contains("CustWorkUnit") && !string.IsNullOrEmpty(dr["CustWorkUnit"].ToString()))
            {
                CustWorkUnit = SqlStr(dr["CustWorkUnit"].ToString());
            }
            string CustCustomerRating = "";
            if (dr.Table.Columns.Contains("CustCustomerRating") && !string.IsNullOrEmpty(dr["CustCustomerRating"].ToString()))
            {
                CustCustomerRating = SqlStr(dr["CustCustomerRating"].ToString());
            }
            string CustSpecialCustomer = "";
            if (dr.Table.Columns.Contains("CustSpecialCustomer") && !string.IsNullOrEmpty(dr["CustSpecialCustomer"].ToString()))
            {
                CustSpecialCustomer = SqlStr(dr["CustSpecialCustomer"].ToString());
            }
            string CustIsEnterpriseWeChat = "";
            if (dr.Table.Columns.Contains("CustIsEnterpriseWeChat") && !string.IsNullOrEmpty(dr["CustIsEnterpriseWeChat"].ToString()))
            {
                CustIsEnterpriseWeChat = SqlStr(dr["CustIsEnterpriseWeChat"].ToString());
            }
            string CustLikes = "";
            if (dr.Table.Columns.Contains("CustLikes") && !string.IsNullOrEmpty(dr["CustLikes"].ToString()))
            {
                CustLikes = SqlStr(dr["CustLikes"].ToString());
            }
            string CustPet = "";
            if (dr.Table.Columns.Contains("CustPet") && !string.IsNullOrEmpty(dr["CustPet"].ToString()))
            {
                CustPet = SqlStr(dr["CustPet"].ToString());
            }
            if (CustID != "")
            {
                // The row's Cust-prefixed columns map to parameters without the prefix; for
                // example, CustOtherPhone is sent as @OtherPhone.
                new DbHelperSQLP(BaseConfig).ExecuteSql("exec Proc_AppPage_CustomerSupplementInfo_Save "
                    + " @CommID=" + CommID + ",@CustID=" + CustID + ",@OtherPhone='" + CustOtherPhone + "',"
                    + "@WorkIndustry='" + CustWorkIndustry + "',@WorkUnit='" + CustWorkUnit + "',@CustomerRating='"
                    + CustCustomerRating + "',@SpecialCustomer='" + CustSpecialCustomer + "',@IsEnterpriseWeChat='"
                    + CustIsEnterpriseWeChat + "',@Likes='" + CustLikes + "',@Pet='" + CustPet + "'");
                ResultStr = "true";
            }
            return ResultStr;
        }
        /// <summary>
        /// 保存住户关注
        /// </summary>
        public string SaveHousehold(DataRow dr)
        {
            // Saves household attributes through Proc_AppPage_HouseholdSupplementInfo_Save, keyed
            // by HoldID. Without HoldID nothing runs and "false" is returned.
            string ResultStr = "false";
            string CommID = "";
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                CommID = SqlNum(dr["CommID"].ToString());
            }
            string HoldID = "";
            if (dr.Table.Columns.Contains("HoldID") && !string.IsNullOrEmpty(dr["HoldID"].ToString()))
            {
                HoldID = SqlNum(dr["HoldID"].ToString());
            }
            string WorkIndustry = "";
            if (dr.Table.Columns.Contains("WorkIndustry") && !string.IsNullOrEmpty(dr["WorkIndustry"].ToString()))
            {
                WorkIndustry = SqlStr(dr["WorkIndustry"].ToString());
            }
            string CustomerRating = "";
            if (dr.Table.Columns.Contains("CustomerRating") && !string.IsNullOrEmpty(dr["CustomerRating"].ToString()))
            {
                CustomerRating = SqlStr(dr["CustomerRating"].ToString());
            }
            string SpecialCustomer = "";
            if (dr.Table.Columns.Contains("SpecialCustomer") && !string.IsNullOrEmpty(dr["SpecialCustomer"].ToString()))
            {
                SpecialCustomer = SqlStr(dr["SpecialCustomer"].ToString());
            }
            string IsEnterpriseWeChat = "";
            if (dr.Table.Columns.Contains("IsEnterpriseWeChat") && !string.IsNullOrEmpty(dr["IsEnterpriseWeChat"].ToString()))
            {
                IsEnterpriseWeChat = SqlStr(dr["IsEnterpriseWeChat"].ToString());
            }
            string Likes = "";
            if (dr.Table.Columns.Contains("Likes") && !string.IsNullOrEmpty(dr["Likes"].ToString()))
            {
                Likes = SqlStr(dr["Likes"].ToString());
            }
            string Pet = "";
            if (dr.Table.Columns.Contains("Pet") && !string.IsNullOrEmpty(dr["Pet"].ToString()))
            {
                Pet = SqlStr(dr["Pet"].ToString());
            }
            // IsCommittee and IsPayer are sent as quoted text, not numbers, so the procedure
            // decides how to read them.
            string IsCommittee = "";
            if (dr.Table.Columns.Contains("IsCommittee") && !string.IsNullOrEmpty(dr["IsCommittee"].ToString()))
            {
                IsCommittee = SqlStr(dr["IsCommittee"].ToString());
            }
            string IsPayer = "";
            if (dr.Table.Columns.Contains("IsPayer") && !string.IsNullOrEmpty(dr["IsPayer"].ToString()))
            {
                IsPayer = SqlStr(dr["IsPayer"].ToString());
            }
            string PaymentHabits = "";
            if (dr.Table.Columns.Contains("PaymentHabits") && !string.IsNullOrEmpty(dr["PaymentHabits"].ToString()))
            {
                PaymentHabits = SqlStr(dr["PaymentHabits"].ToString());
            }
            string Memo = "";
            if (dr.Table.Columns.Contains("Memo") && !string.IsNullOrEmpty(dr["Memo"].ToString()))
            {
                Memo = SqlStr(dr["Memo"].ToString());
            }

            if (HoldID != "")
            {
                // Every collected value goes into one procedure call; empty strings stand for
                // fields the row did not supply.
                new DbHelperSQLP(BaseConfig).ExecuteSql("exec Proc_AppPage_HouseholdSupplementInfo_Save "
                    + " @CommID=" + CommID + ",@HoldID=" + HoldID + ",@WorkIndustry='" + WorkIndustry + "',"
                    + "@CustomerRating='" + CustomerRating + "',@SpecialCustomer='" + SpecialCustomer + "',"
                    + "@IsEnterpriseWeChat='" + IsEnterpriseWeChat + "',@Likes='" + Likes + "',@Pet='" + Pet + "',"
                    + "@IsCommittee='" + IsCommittee + "',@IsPayer='" + IsPayer + "',@PaymentHabits='"
                    + PaymentHabits + "',@Memo='" + Memo + "'");
                ResultStr = "true";
            }
            return ResultStr;
        }
        /// <summary>
        /// 添加住户
        /// </summary>
        public string AddHousehold(DataRow dr)
        {
            // Unlike the other write methods, AddHousehold checks no required field. The insert
            // procedure is always called, and "true" is returned unless ExecuteSql throws.
            string ResultStr = "false";
            string CommID = "";
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                CommID = SqlNum(dr["CommID"].ToString());
            }
            string RoomID = "";
            if (dr.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
            {
                RoomID = SqlNum(dr["RoomID"].ToString());
            }
            string CustID = "";
            if (dr.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
            {
                CustID = SqlNum(dr["CustID"].ToString());
            }
            string MemberCode = "";
            if (dr.Table.Columns.Contains("MemberCode") && !string.IsNullOrEmpty(dr["MemberCode"].ToString()))
            {
                // MemberCode passes through SqlNum and is written unquoted, so a value that
                // long.TryParse rejects is sent as NULL.
                MemberCode = SqlNum(dr["MemberCode"].ToString());
            }
            string MemberName = "";
            if (dr.Table.Columns.Contains("MemberName") && !string.IsNullOrEmpty(dr["MemberName"].ToString()))
            {
                MemberName = SqlStr(dr["MemberName"].ToString());
            }
            string Relationship = "";
            if (dr.Table.Columns.Contains("Relationship") && !string.IsNullOrEmpty(dr["Relationship"].ToString()))
            {
                Relationship = SqlStr(dr["Relationship"].ToString());
            }
            string MobilePhone = "";
            if (dr.Table.Columns.Contains("MobilePhone") && !string.IsNullOrEmpty(dr["MobilePhone"].ToString()))
            {
                MobilePhone = SqlStr(dr["MobilePhone"].ToString());
            }
            string OtherPhone = "";
            if (dr.Table.Columns.Contains("OtherPhone") && !string.IsNullOrEmpty(dr["OtherPhone"].ToString()))
            {
                OtherPhone = SqlStr(dr["OtherPhone"].ToString());
            }
            string PaperCodeAddress = "";
            if (dr.Table.Columns.Contains("PaperCodeAddress") && !string.IsNullOrEmpty(dr["PaperCodeAddress"].ToString()))
            {
                PaperCodeAddress = SqlStr(dr["PaperCodeAddress"].ToString());
            }
            string Birthday = "";
            if (dr.Table.Columns.Contains("Birthday") && !string.IsNullOrEmpty(dr["Birthday"].ToString()))
            {
                // Birthday is sent as quoted text exactly as received, so its date format is left
                // to the procedure.
                Birthday = SqlStr(dr["Birthday"].ToString());
            }
            string WorkIndustry = "";
            if (dr.Table.Columns.Contains("WorkIndustry") && !string.IsNullOrEmpty(dr["WorkIndustry"].ToString()))
            {
                WorkIndustry = SqlStr(dr["WorkIndustry"].ToString());
            }
            string WorkUnit = "";
            if (dr.Table.Columns.Contains("WorkUnit") && !string.IsNullOrEmpty(dr["WorkUnit"].ToString()))
            {
                WorkUnit = SqlStr(dr["WorkUnit"].ToString());
            }
            string CustomerRating = "";
            if (dr.Table.Columns.Contains("CustomerRating") && !string.IsNullOrEmpty(dr["CustomerRating"].ToString()))
            {
                CustomerRating = SqlStr(dr["CustomerRating"].ToString());
            }
            string SpecialCustomer = "";
            if (dr.Table.Columns.Contains("SpecialCustomer") && !string.IsNullOrEmpty(dr["SpecialCustomer"].ToString()))
            {
                SpecialCustomer = SqlStr(dr["SpecialCustomer"].ToString());
            }
            string IsEnterpriseWeChat = "";
            if (dr.Table.Columns.Contains("IsEnterpriseWeChat") && !string.IsNullOrEmpty(dr["IsEnterpriseWeChat"].ToString()))
            {
                IsEnterpriseWeChat = SqlStr(dr["IsEnterpriseWeChat"].ToString());
            }
            string Likes = "";
            if (dr.Table.Columns.Contains("Likes") && !string.IsNullOrEmpty(dr["Likes"].ToString()))
            {
                Likes = SqlStr(dr["Likes"].ToString());
            }
            string Pet = "";
            if (dr.Table.Columns.Contains("Pet") && !string.IsNullOrEmpty(dr["Pet"].ToString()))
            {
                Pet = SqlStr(dr["Pet"].ToString());
            }
            string IsCommittee = "";
            if (dr.Table.Columns.Contains("IsCommittee") && !string.IsNullOrEmpty(dr["IsCommittee"].ToString()))
            {
                IsCommittee = SqlStr(dr["IsCommittee"].ToString());
            }
            string IsPayer = "";
            if (dr.Table.Columns.Contains("IsPayer") && !string.IsNullOrEmpty(dr["IsPayer"].ToString()))
            {
                IsPayer = SqlStr(dr["IsPayer"].ToString());
            }
            string PaymentHabits = "";
            if (dr.Table.Columns.Contains("PaymentHabits") && !string.IsNullOrEmpty(dr["PaymentHabits"].ToString()))
            {
                PaymentHabits = SqlStr(dr["PaymentHabits"].ToString());
            }
            string Memo = "";
            if (dr.Table.Columns.Contains("Memo") && !string.IsNullOrEmpty(dr["Memo"].ToString()))
            {
                Memo = SqlStr(dr["Memo"].ToString());
            }
			// Sends every collected field to Proc_AppPage_HouseholdSupplementInfo_Insert in one
			// call. CommID, RoomID, CustID and MemberCode are unquoted; the rest are quoted after
			// quote doubling.
			new DbHelperSQLP(BaseConfig).ExecuteSql("exec Proc_AppPage_HouseholdSupplementInfo_Insert "
                + " @CommID=" + CommID + ",@RoomID=" + RoomID + ",@CustID=" + CustID + ",@MemberCode=" 
                + MemberCode + ",@MemberName='" + MemberName + "',@Relationship='" + Relationship + "',"
                + "@MobilePhone='" + MobilePhone + "',@OtherPhone='" + OtherPhone + "',@PaperCodeAddress='"
                + PaperCodeAddress + "',@Birthday='" + Birthday + "',@WorkIndustry='" + WorkIndustry + "',"
                + "@WorkUnit='" + WorkUnit + "',@CustomerRating='" + CustomerRating + "',@SpecialCustomer='"
                + SpecialCustomer + "',@IsEnterpriseWeChat='" + IsEnterpriseWeChat + "',@Likes='" + Likes + "',"
                + "@Pet='" + Pet + "',@IsCommittee='" + IsCommittee + "',@IsPayer='" + IsPayer + "',@PaymentHabits='"
                + PaymentHabits + "',@Memo='" + Memo + "'");
            ResultStr = "true";
            return ResultStr;
        }
        /// <summary>
        /// 获取成员列表
        /// </summary>
        public string GetMemberList(DataRow dr)
        {
            // Lists members of a community. CommID is matched exactly and CustName with like, plus
            // LiveType1=1 and IsDelete = 0. IsDelete is compared directly, so a row with NULL
            // IsDelete is not returned, unlike the isnull checks used above.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]{
                {"CommID", "="},  {"CustName", "like"}});
            strWhere += " AND LiveType1=1 and IsDelete = 0 ";

            // Calls GetListDataTable with CustID ascending as the order and an explicit column
            // list, instead of the GetList used by the other read methods.
            return GetListDataTable(strWhere, "view_HSPR_Customer_LiveFilter", "", "CustID", "ASC", "CustID,CustName,Birthday,MobilePhone,CustName,OtherPhone,WorkIndustry,CustomerRating,IsEnterpriseWeChat,Likes,Pet,NewSpecialCustomer,PaperCodeAddress");
        }
        /// <summary>
        /// 删除缴费人
        /// </summary>
        public string DelPayer(DataRow dr)
        {
            // Removes one payer row outright by ID. Without an ID nothing runs and "false" is
            // returned.
            string returnStr = "false";
            string ID = "";
            if (dr.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(dr["ID"].ToString()))
            {
                ID = SqlNum(dr["ID"].ToString());
            }
            if (ID != "")
            {
                new DbHelperSQLP(BaseConfig).ExecuteSql("delete from Tb_HSPR_RoomSupplementInfoPayer where ID=" + ID);
                returnStr = "true";
            }
            return returnStr;
        }
        /// <summary>
        /// 删除住户
        /// </summary>
        public string DelHousehold(DataRow dr)
        {
            // Households are not removed. The row stays in the table and IsDelete is set to 1.
            string returnStr = "false";
            string HoldID = "";
            if (dr.Table.Columns.Contains("HoldID") && !string.IsNullOrEmpty(dr["HoldID"].ToString()))
            {
                HoldID = SqlNum(dr["HoldID"].ToString());
            }
            if (HoldID != "")
            {
                new DbHelperSQLP(BaseConfig).ExecuteSql("update Tb_HSPR_Household set IsDelete=1 where HoldID=" + HoldID);
                returnStr = "true";
            }
            return returnStr;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlStr(string value)
        {
            // Outer quotes are not added here; callers place the result between quotes themselves.
            // For example, it's becomes it''s, and null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// 数值参数校验，非数字时返回NULL
        /// </summary>
        private static string SqlNum(string value)
        {
            // Empty input stays empty and null becomes "", so the callers' != "" checks treat both
            // as absent.
            if (string.IsNullOrEmpty(value))
            {
                return value ?? "";
            }
            long number;
            // Any text that long.TryParse accepts is returned unchanged, with a sign or
            // surrounding spaces kept, so "42" stays "42". Values such as "4.2", "12a" or one
            // beyond the long range become "NULL".
            return long.TryParse(value, out number) ? value : "NULL";
        }
    }
}
