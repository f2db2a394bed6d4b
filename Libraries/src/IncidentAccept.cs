/*
 * Runs incident-accept operations chosen by an operation string, always reading parameters from
 * the first row of the supplied DataTable. Operate copies each optional column into a string that
 * defaults to empty, maps the row onto a TbHSPRIncidentAccept model pinned to Bp.LoginCommID, and
 * then branches to insert, update, delete with reasons, paged search, reminder listing, reminder
 * save, or the IncidentNewAccept flow. IncidentNewAccept fills a workIncidentAccept and calls
 * dowork. When the resulting State is 2, it can re-dispatch the incident, rebuild its handler
 * rows, queue SMS rows and trigger push calls. Every branch reports back as a string: "true",
 * "false", EasyUI grid JSON, or "true|" followed by the incident id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Transactions;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Model;
using DBComTables;
using DBComTables.TELTEVIA;
using BusinessRule;
using TypeRule;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// Inherits from PubInfo and overrides its Operate entry point. Every database call goes
    /// through VelneRo or BaseGetData using the connection string in Bp.LoginSQLConnStr.
    /// </summary>
    public class IncidentAccept : PubInfo
    {
        /// <summary>
        /// OpType selects the branch and Data carries the parameters. Data must hold at least one
        /// row, because Data.Rows[0] is read before the switch. An OpType that matches no case
        /// falls through the switch and returns the empty string that arrData starts with.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // arrData is the only return value. It holds "true" or "false" for the write branches
            // and the grid JSON for the two search branches.
            string arrData = string.Empty;
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();

            // These out values are filled by every paging call in this method and are never read
            // afterwards. They exist only because BaseGetData requires them.
            int intPageCount, intRecordCount;

            // Only the first row is used. Any further rows in Data are ignored by every branch.
            DataRow dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            string strInfoID = string.Empty;
            string strIncidentID = string.Empty;
            string strClassID = string.Empty;
            string strTypeID = string.Empty;
            string strCustID = string.Empty;
            string strRoomSignID = string.Empty;
            string strRoomSign = string.Empty;
            string strPhone = string.Empty;
            string strIncidentNum = string.Empty;
            string strIncidentDateFrom = string.Empty;
            string strIncidentDateTo = string.Empty;
            string strDispType = string.Empty;
            string strCoordinateNum = string.Empty;
            string strCoordinateNum2 = string.Empty;
            string strCoordinateNum3 = string.Empty;
            string strIncidentDateFrom2 = string.Empty;
            string strIncidentDateTo2 = string.Empty;
            string strInfoContent = string.Empty;
            string strRemindersType = string.Empty;
            string strRemark = string.Empty;
            string strIsSendMessage = string.Empty;
            string strSendMessage = string.Empty;

            // Every column is optional. A missing column leaves its string empty, and a DBNull
            // cell also becomes empty through ToString, so later code tests for "" instead of
            // null.
            if (Data.Columns.Contains("InfoID"))
            {
                strInfoID = dr["InfoID"].ToString();
            }
            if (Data.Columns.Contains("InfoContent"))
            {
                strInfoContent = dr["InfoContent"].ToString();
            }
            if (Data.Columns.Contains("RemindersType"))
            {
                strRemindersType = dr["RemindersType"].ToString();
            }
            if (Data.Columns.Contains("Remark"))
            {
                strRemark = dr["Remark"].ToString();
            }
            if (Data.Columns.Contains("IsSendMessage"))
            {
                strIsSendMessage = dr["IsSendMessage"].ToString();
            }
            if (Data.Columns.Contains("SendMessage"))
            {
                strSendMessage = dr["SendMessage"].ToString();
            }

            


            // This second group feeds the "search" filters. IncidentID is also used by the delete,
            // reminder and add branches.
            if (Data.Columns.Contains("IncidentID"))
            {
                strIncidentID = dr["IncidentID"].ToString();
            }
            if (Data.Columns.Contains("ClassID"))
            {
                strClassID = dr["ClassID"].ToString();
            }
            if (Data.Columns.Contains("TypeID"))
            {
                // Leading and trailing commas and spaces are removed so the search split sees
                // clean codes. For example, ", A,B," becomes "A,B". The add branch reads TypeID
                // from the model instead, so that branch does not use this trimming.
                strTypeID = dr["TypeID"].ToString().Trim(new char[] { ',', ' ' });
            }
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomSignID"))
            {
                strRoomSignID = dr["RoomSignID"].ToString();
            }
            if (Data.Columns.Contains("RoomSign"))
            {
                strRoomSign = dr["RoomSign"].ToString();
            }
            if (Data.Columns.Contains("Phone"))
            {
                strPhone = dr["Phone"].ToString();
            }
            if (Data.Columns.Contains("IncidentNum"))
            {
                strIncidentNum = dr["IncidentNum"].ToString();
            }
            // IncidentBeginDate and IncidentEndDate bound IncidentDate in the search.
            // ReserveStartDate and ReserveEndDate, held in the "2" variables below, bound
            // ReserveDate.
            if (Data.Columns.Contains("IncidentBeginDate"))
            {
                strIncidentDateFrom = dr["IncidentBeginDate"].ToString();
            }
            if (Data.Columns.Contains("IncidentEndDate"))
            {
                strIncidentDateTo = dr["IncidentEndDate"].ToString();
            }
            if (Data.Columns.Contains("DispType"))
            {
                strDispType = dr["DispType"].ToString();
            }
            // Each of the three coordinate numbers pairs with a different TWIncidentDispType value
            // in the search. Which column the caller fills therefore decides the dispatch type
            // being filtered on.
            if (Data.Columns.Contains("CoordinateNum"))
            {
                strCoordinateNum = dr["CoordinateNum"].ToString();
            }
            if (Data.Columns.Contains("CoordinateNum2"))
            {
                strCoordinateNum2 = dr["CoordinateNum2"].ToString();
            }
            if (Data.Columns.Contains("CoordinateNum3"))
            {
                strCoordinateNum3 = dr["CoordinateNum3"].ToString();
            }
            if (Data.Columns.Contains("ReserveStartDate"))
            {
                strIncidentDateFrom2 = dr["ReserveStartDate"].ToString();
            }
            if (Data.Columns.Contains("ReserveEndDate"))
            {
                strIncidentDateTo2 = dr["ReserveEndDate"].ToString();
            }
            // Used only by the add branch's dispatch step, where it is passed alongside DispMan to
            // HSPR_IncidentUpdateDispManUserCode.
            string strDispUserCode = "";
            if (Data.Columns.Contains("DispUserCode"))
            {
                strDispUserCode = dr["DispUserCode"].ToString();
            }
            // A comma-separated list of user codes. The add branch checks each code against the
            // processor view before recording it as a handler of the incident.
            string strUserCodes = "";
            if (Data.Columns.Contains("UserCodes"))
            {
                strUserCodes = dr["UserCodes"].ToString();
            }


            string strCommID = Bp.LoginCommID;


            TbHSPRIncidentAccept TbIncidentAccept = new TbHSPRIncidentAccept();
            // ToModel replaces the empty instance created just above with one whose properties
            // come from the columns of Data.Rows[0].
            TbIncidentAccept = BaseModel<TbHSPRIncidentAccept>.ToModel(Data.Rows[0]);
            // The community is forced to the logged-in one for every branch. Only "add" may later
            // replace it with a non-zero CommID column.
            TbIncidentAccept.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            switch (OpType)
            {
                case "add":
                    try
                    {
                        
                        // The override applies only when the CommID column exists, is not blank
                        // and is not "0". Otherwise the incident is stored under Bp.LoginCommID.
                        if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(dr["CommID"].ToString()) && dr["CommID"].ToString() != "0")
                        {
                            TbIncidentAccept.CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                        }
                        // RegionalPlace and LocationName carry ids, parsed with StrToLong. If a
                        // column is missing, the id is set to 0.
                        TbIncidentAccept.RegionalID = Data.Columns.Contains("RegionalPlace") ? AppGlobal.StrToLong(dr["RegionalPlace"].ToString()) : 0;
                        TbIncidentAccept.LocationID = Data.Columns.Contains("LocationName") ? AppGlobal.StrToLong(dr["LocationName"].ToString()) : 0;

                        // The model is passed by ref, and the dispatch steps below read
                        // TbIncidentAccept.IncidentID from it afterwards. The insert must
                        // therefore run before them.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_Insert(ref TbIncidentAccept);
                        // Only a DrClass of "2" turns the add into a dispatched incident. Any
                        // other value, or a missing column, stops after the plain insert.
                        if (Data.Columns.Contains("DrClass"))
                        {
                            if (dr["DrClass"].ToString() == "2")
                            {
                                // DispType is set to the OralDispatching member of
                                // TWIncidentDispType, converted through its string form with
                                // StrToInt. CoordinateNum is taken from the posted column.
                                TbIncidentAccept.DispType = AppGlobal.StrToInt(TypeRule.TWIncidentDispType.OralDispatching.ToString());
                                TbIncidentAccept.CoordinateNum = strCoordinateNum;
                                new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_Update(ref TbIncidentAccept);//更新报事派单标记

                                // Records the dispatcher from the mapped model's DispMan and the
                                // posted DispUserCode for this incident and community.
                                new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentUpdateDispManUserCode(TbIncidentAccept.IncidentID, TbIncidentAccept.CommID, TbIncidentAccept.DispMan, strDispUserCode);

                                // The incident's existing handler rows are deleted first, so the
                                // inserts below rebuild the list rather than add to it.
                                new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Delete(TbIncidentAccept.CommID, TbIncidentAccept.IncidentID);

                                // Splitting the model's TypeID on commas can yield empty pieces.
                                // For example, ",5,9," gives "", "5", "9", "", and the empty ones
                                // are skipped.
                                foreach (var item in TbIncidentAccept.TypeID.Split(new char[] { ',' }))
                                {
                                    if (item != "")
                                    {
                                        // The type lookup always uses Bp.LoginCommID, even when
                                        // the incident itself was stored under an overriding
                                        // CommID.
                                        string sqlWhereType = "and CommID = " + Bp.LoginCommID;
                                        // The TypeID condition is added only when the column
                                        // exists. Without it, the filter matches every type in the
                                        // community.
                                        if (Data.Columns.Contains("TypeID"))
                                        {
                                            sqlWhereType = sqlWhereType + " and TypeID  = " + AppGlobal.StrToLong(item);
                                        }
                                        var TbmodelType = new TbHSPRIncidentType();
                                        TbmodelType.SQLEx = sqlWhereType;
                                        DataTable dtType = new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentType_Filter(ref TbmodelType);
                                        // If no type row matches, nothing is inserted for this
                                        // type id and the loop moves to the next one.
                                        if (dtType.Rows.Count > 0)
                                        {
                                            // Builds a quoted IN list. Rows with CorpTypeID A and
                                            // B give ",'A','B'", and the Substring below drops the
                                            // leading comma to leave "'A','B'".
                                            string type_ = "";
                                            foreach (DataRow item_ in dtType.Rows)
                                            {
                                                type_ = type_ + ",'" + item_["CorpTypeID"].ToString() + "'";
                                            }
                                            type_ = type_.Substring(1, type_.Length - 1);
                                            string type_where = "";
                                            // A comma in UserCodes selects the per-code loop.
                                            // Otherwise the whole string is treated as a single
                                            // code, including an empty one.
                                            if (strUserCodes.IndexOf(',') > -1)
                                            {
                                                // Each code is kept only if the processor view lists
                                                // it for one of the type's CorpTypeIDs in this
                                                // community. Codes that fail the check are silently
                                                // skipped.
                                                foreach (var dis in strUserCodes.Split(new char[] { ',' }))
                                                {
                                                    type_where = "select UserCode,UserName,RoleName from View_HSPR_IncidentTypeProcessPostUser";
                                                    type_where = type_where + " where CommID = '" + Bp.LoginCommID + "' and CorpTypeID in (" + type_ + ")";
                                                    // Single quotes in the code are doubled so it stays
                                                    // inside its SQL string literal.
                                                    type_where = type_where + " and UserCode = '" + dis.Replace("'", "''") + "' ";
                                                    type_where = type_where + " group by UserCode,UserName,RoleName";
                                                    string sql = type_where;
                                                    // Page 1 with a page size of 9999 returns
                                                    // effectively every match. Only whether the result
                                                    // has any rows matters here.
                                                    DataSet dsUserType = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out intPageCount, out intRecordCount, 1, 9999, "UserCode", 0, sql, "UserCode");
                                                    if (dsUserType.Tables[0].Rows.Count > 0)
                                                    {
                                                        // One handler row is written per accepted code and
                                                        // type. For example, two valid codes and types 5 and
                                                        // 9 produce four rows.
                                                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Insert(TbIncidentAccept.CommID, TbIncidentAccept.IncidentID, AppGlobal.StrToLong(item), dis);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Same check as the loop above, applied to the whole
                                                // UserCodes value as one code.
                                                type_where = "select UserCode,UserName,RoleName from View_HSPR_IncidentTypeProcessPostUser";
                                                type_where = type_where + " where CommID = '" + Bp.LoginCommID + "' and CorpTypeID in (" + type_ + ")";
                                                type_where = type_where + " and UserCode = '" + strUserCodes.Replace("'", "''") + "' ";
                                                type_where = type_where + " group by UserCode,UserName,RoleName";
                                                string sql = type_where;
                                                DataSet dsUserType = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out intPageCount, out intRecordCount, 1, 9999, "UserCode", 0, sql, "UserCode");
                                                if (dsUserType.Tables[0].Rows.Count > 0)
                                                {
                                                    new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Insert(TbIncidentAccept.CommID, TbIncidentAccept.IncidentID, AppGlobal.StrToLong(item), strUserCodes);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // "true" is set only after every step has finished. Any exception in the
                        // insert or dispatch steps jumps to the catch, which reports just "false".
                        arrData = "true";
                    }
                    catch
                    {
                        arrData = "false";
                    }
                    break;
                // The update reloads the stored incident by IncidentID first, so that it can keep
                // the original IncidentDate.
                case "update":
                    try
                    {
                        var IncidentModel = new TbHSPRIncidentAccept();
                        IncidentModel.IncidentID = TbIncidentAccept.IncidentID;
                        // The lookup filters on IncidentID. If no row comes back, dt.Rows[0]
                        // throws and the branch returns "false".
                        DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_Filter(ref IncidentModel);

                        TbIncidentAccept.RegionalID = Data.Columns.Contains("RegionalPlace") ? AppGlobal.StrToLong(dr["RegionalPlace"].ToString()) : 0;
                        TbIncidentAccept.LocationID = Data.Columns.Contains("LocationName") ? AppGlobal.StrToLong(dr["LocationName"].ToString()) : 0;
                        // The stored IncidentDate overwrites whatever the posted row mapped in, so
                        // an update never changes when the incident was recorded.
                        TbIncidentAccept.IncidentDate = dt.Rows[0]["IncidentDate"].ToString();
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_Update(ref TbIncidentAccept);
                        arrData = "true";
                    }
                    catch
                    {
                        arrData = "false";
                    }
                    break;
                // Records the deletion through HSPR_IncidentAccept_DeleteReasons with a date and
                // reason. Both come from optional columns and stay empty when those columns are
                // missing.
                case "delete":
                    try
                    {
                        var deleteReasons = string.Empty;
                        var deleteDate = string.Empty;
                        if (Data.Columns.Contains("DeleteReasons"))
                        {
                            deleteReasons = dr["DeleteReasons"].ToString();
                        }
                        if (Data.Columns.Contains("DeleteDate"))
                        {
                            deleteDate = dr["DeleteDate"].ToString();
                        }
                        // The id, date and reason pass through StrToLong, StrToDate and ChkStr
                        // before they reach the call.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_DeleteReasons(AppGlobal.StrToLong(strIncidentID), AppGlobal.StrToDate(deleteDate), AppGlobal.ChkStr(deleteReasons));
                        arrData = "true";
                    }
                    catch
                    {
                        arrData = "false";
                    }
                    break;
                // Builds a WHERE fragment piece by piece, then asks the paged view query for one
                // page.
                case "search":
                    // Base conditions: the login community, rows not flagged deleted, and
                    // DealState either null or anything but 1. Every later piece relies on this
                    // fragment ending in a space.
                    strWhere.Append(string.Format(" AND CommID = {0} AND IsDelete = 0 AND (DealState IS NULL OR DealState <> 1) ", TbIncidentAccept.CommID));
                    // A ClassID of "0" disables the class filter. Otherwise the first character of
                    // the stored ClassID must equal the posted number.
                    if (strClassID.Trim() != "0")
                    {
                        strWhere.Append(string.Format(" AND substring(ClassID,1,1) = {0} ", AppGlobal.StrToLong(strClassID)));
                    }
                    if (strTypeID.Trim() != string.Empty)
                    {
                        // The type codes are ORed together after a false seed, so each term can
                        // begin with OR. For example, "A,B" gives "AND ( 1 <> 1 OR TypeCode like
                        // '%A%' OR TypeCode like '%B%') ".
                        string[] arrStatuss = strTypeID.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (arrStatuss.Length > 0)
                        {
                            // This fragment has no leading space. It stays valid because each
                            // preceding append ends with a space.
                            strWhere.Append("AND ( 1 <> 1 ");
                            for (int i = 0; i < arrStatuss.Length; i++)
                            {
                                string strLocation = arrStatuss[i];
                                strWhere.Append(string.Format(" OR TypeCode like '%{0}%'", AppGlobal.ChkStr(strLocation.Trim())));
                            }
                            strWhere.Append(") ");
                        }
                    }
                    // Customer and room are exact matches, while incident number and phone below
                    // are substring matches.
                    if (strCustID.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" AND CustID = '{0}' ", AppGlobal.ChkStr(strCustID.ToString().Trim())));
                    }
                    if (strRoomSignID.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" AND RoomID = '{0}' ", AppGlobal.ChkStr(strRoomSignID.ToString().Trim())));
                    }
                    if (strIncidentNum.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" AND IncidentNum like '%{0}%'", AppGlobal.ChkStr(strIncidentNum.ToString().Trim())));
                    }
                    if (strIncidentDateFrom.Trim() != string.Empty)
                    {
                        // IncidentDate bounds go through StrDateToDateHMS, while the ReserveDate
                        // bounds further down use StrDateToDate.
                        strWhere.Append(string.Format(" AND IncidentDate >= '{0}'", AppGlobal.StrDateToDateHMS(strIncidentDateFrom)));
                    }
                    if (strIncidentDateTo.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" AND IncidentDate <= '{0}'", AppGlobal.StrDateToDateHMS(strIncidentDateTo)));
                    }
                    if (strPhone.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" AND Phone like '%{0}%'", AppGlobal.ChkStr(strPhone.ToString().Trim())));
                    }
                    if (strDispType.Trim() != string.Empty)
                    {
                        // A DispType of "1" keeps only dispatched rows, and any other non-empty
                        // value keeps only undispatched ones.
                        if (strDispType == "1")
                        {
                            strWhere.Append(" AND DispType IS NOT NULL ");
                        }
                        else
                        {
                            strWhere.Append(" AND DispType IS NULL ");
                        }
                    }
                    // Each of the three coordinate filters also pins DispType to its own
                    // TWIncidentDispType value. Supplying more than one adds a DispType equality
                    // for each.
                    if (strCoordinateNum.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" and DispType = {0} ", TypeRule.TWIncidentDispType.Dispatching.ToString()));
                        strWhere.Append(string.Format(" AND CoordinateNum like '%{0}%'", AppGlobal.ChkStr(strCoordinateNum.ToString().Trim())));
                    }
                    if (strCoordinateNum2.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" and DispType = {0} ", TypeRule.TWIncidentDispType.Coordination.ToString()));
                        strWhere.Append(string.Format(" AND CoordinateNum like '%{0}%'", AppGlobal.ChkStr(strCoordinateNum2.ToString().Trim())));
                    }
                    if (strCoordinateNum3.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" and DispType = {0} ", TypeRule.TWIncidentDispType.OralDispatching.ToString()));
                        strWhere.Append(string.Format(" AND CoordinateNum like '%{0}%'", AppGlobal.ChkStr(strCoordinateNum3.ToString().Trim())));
                    }
                    if (strIncidentDateFrom2.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" AND ReserveDate >= '{0}'", AppGlobal.StrDateToDate(strIncidentDateFrom2)));
                    }
                    if (strIncidentDateTo2.Trim() != string.Empty)
                    {
                        strWhere.Append(string.Format(" AND ReserveDate <= '{0}'", AppGlobal.StrDateToDate(strIncidentDateTo2)));
                    }
                    string sqlView = "view_HSPR_IncidentAccept_Filter";
                    // The page and rows columns are required here. They are read without a
                    // Contains check and converted with Convert.ToInt32, and this branch has no
                    // catch. Results are sorted on IncidentID.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out intPageCount, out intRecordCount, strWhere.ToString(), System.Convert.ToInt32(dr["page"]), System.Convert.ToInt32(dr["rows"].ToString()), "IncidentID", 1, sqlView, "IncidentID");
                    // The DataSet is serialised into EasyUI grid JSON, which becomes the return
                    // value.
                    arrData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "RemindersSearch":
                    // Lists the reminders of one incident that are not deleted, paged by the same
                    // page and rows columns and sorted on RemindersDate.
                    string sqlReminders = "  and IncidentID = " + AppGlobal.StrToLong(strIncidentID) + " and IsDelete = 0 ";
                    var RemindersModel = new TbHSPRIncidentRemindersInfo();
                    RemindersModel.SQLEx = sqlReminders;
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out intPageCount, out intRecordCount, sqlReminders.ToString(), System.Convert.ToInt32(dr["page"]), System.Convert.ToInt32(dr["rows"].ToString()), "RemindersDate", 0, "Tb_HSPR_IncidentRemindersInfo", "InfoID");
                    arrData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                // Saves one reminder stamped with the current local time and the logged-in user's
                // code and name.
                case "addReminders":
                    try
                    {
                        var tbRemindersInfo = new TbHSPRIncidentRemindersInfo();
                        tbRemindersInfo.InfoID = AppGlobal.StrToLong(strInfoID);
                        tbRemindersInfo.IncidentID = AppGlobal.StrToLong(strIncidentID);
                        tbRemindersInfo.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        tbRemindersInfo.RemindersDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        tbRemindersInfo.UserID = Bp.LoginUserCode;
                        tbRemindersInfo.UserName = Bp.LoginUserName;
                        tbRemindersInfo.IsDelete = 0;
                        // Only an InfoID of exactly "0" inserts. Any other value updates, and that
                        // includes the empty string left when the InfoID column is missing.
                        if (strInfoID == "0")
                        {
                            new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRemindersInfo_Insert(ref tbRemindersInfo);
                        }
                        else
                        {
                            new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRemindersInfo_Update(ref tbRemindersInfo);
                        }
                        arrData = "true";
                    }
                    catch
                    {
                        arrData = "false";
                    }
                    break;
                case "IncidentNewAccept":
                    // This branch has no try block, so an exception thrown inside
                    // IncidentNewAccept propagates to the caller of Operate.
                    arrData = IncidentNewAccept(Data);
                    break;
            }
            // Returns whatever the chosen branch left in arrData, or the empty string when no case
            // matched.
            return arrData;
        }
        /// <summary>
        /// Reads the full acceptance form from the first row and runs it through
        /// workIncidentAccept.dowork. A success State of 2 unlocks the follow-up steps: optional
        /// re-dispatch, handler rebuild, SMS queueing, pushes and the optional print id.
        /// </summary>
        private string IncidentNewAccept(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string arrData = string.Empty;
            string strIncidentID = "";
            string strCommID = Bp.LoginCommID;
            // Uses the same CommID override rule as the add branch: the column must exist, be
            // non-blank and differ from "0".
            if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(dr["CommID"].ToString()) && dr["CommID"].ToString() != "0")
            {
                strCommID = dr["CommID"].ToString();
            }
            if (Data.Columns.Contains("IncidentID"))
            {
                strIncidentID = dr["IncidentID"].ToString();
            }
            string strTypeID = "";
            if (Data.Columns.Contains("TypeID"))
            {
                strTypeID = dr["TypeID"].ToString();
            }
            string strIncidentNum = "";
            if (Data.Columns.Contains("IncidentNum"))
            {
                strIncidentNum = dr["IncidentNum"].ToString();
            }
            // A hirbplace of "1" selects the indoor path below. Any other value, including a
            // missing column, selects the public-area path.
            string strhirbplace = "";
            if (Data.Columns.Contains("hirbplace"))
            {
                strhirbplace = dr["hirbplace"].ToString();
            }
            string strCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = dr["CustID"].ToString();
            }
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = dr["RoomID"].ToString();
            }
            string strRegionalPlace = "";
            if (Data.Columns.Contains("RegionalPlace"))
            {
                strRegionalPlace = dr["RegionalPlace"].ToString();
            }
            string strDeviceID = "";
            if (Data.Columns.Contains("DeviceID"))
            {
                strDeviceID = dr["DeviceID"].ToString();
            }
            string strLocationName = "";
            if (Data.Columns.Contains("LocationName"))
            {
                strLocationName = dr["LocationName"].ToString();
            }
            string strObjectIDList = "";
            if (Data.Columns.Contains("ObjectIDList"))
            {
                strObjectIDList = dr["ObjectIDList"].ToString();
            }
            string strObjectNameList = "";
            if (Data.Columns.Contains("ObjectNameList"))
            {
                strObjectNameList = dr["ObjectNameList"].ToString();
            }
            string strIncidentMan = "";
            if (Data.Columns.Contains("IncidentMan"))
            {
                strIncidentMan = dr["IncidentMan"].ToString();
            }
            string strIncidentDate = "";
            if (Data.Columns.Contains("IncidentDate"))
            {
                strIncidentDate = dr["IncidentDate"].ToString();
            }
            // hiInfoSource becomes the incident mode, and hiOPType and DrClass become the
            // operation type and class id further down.
            string strhiInfoSource = "";
            if (Data.Columns.Contains("hiInfoSource"))
            {
                strhiInfoSource = dr["hiInfoSource"].ToString();
            }
            string strDispLimit = "";
            if (Data.Columns.Contains("DispLimit"))
            {
                strDispLimit = dr["DispLimit"].ToString();
            }
            string strDealLimit = "";
            if (Data.Columns.Contains("DealLimit"))
            {
                strDealLimit = dr["DealLimit"].ToString();
            }
            string strReplyLimit = "";
            if (Data.Columns.Contains("ReplyLimit"))
            {
                strReplyLimit = dr["ReplyLimit"].ToString();
            }
            string strIncidentContent = "";
            if (Data.Columns.Contains("IncidentContent"))
            {
                strIncidentContent = dr["IncidentContent"].ToString();
            }
            string strReserveDate = "";
            if (Data.Columns.Contains("ReserveDate"))
            {
                strReserveDate = dr["ReserveDate"].ToString();
            }
            string strReserveLimit = "";
            if (Data.Columns.Contains("ReserveLimit"))
            {
                strReserveLimit = dr["ReserveLimit"].ToString();
            }
            string strPhone = "";
            if (Data.Columns.Contains("Phone"))
            {
                strPhone = dr["Phone"].ToString();
            }
            string strAdmiMan = "";
            if (Data.Columns.Contains("AdmiMan"))
            {
                strAdmiMan = dr["AdmiMan"].ToString();
            }
            string strhiOPType = "";
            if (Data.Columns.Contains("hiOPType"))
            {
                strhiOPType = dr["hiOPType"].ToString();
            }
            string strclass_ = "";
            if (Data.Columns.Contains("DrClass"))
            {
                strclass_ = dr["DrClass"].ToString();
            }

            string strDispMan = "";
            if (Data.Columns.Contains("DispMan"))
            {
                strDispMan = dr["DispMan"].ToString();
            }
            string strDispDate = "";
            if (Data.Columns.Contains("DispDate"))
            {
                strDispDate = dr["DispDate"].ToString();
            }
            string strDealMan = "";
            if (Data.Columns.Contains("DealMan"))
            {
                strDealMan = dr["DealMan"].ToString();
            }
            string strCoordinateNum = "";
            if (Data.Columns.Contains("CoordinateNum"))
            {
                strCoordinateNum = dr["CoordinateNum"].ToString();
            }
            // UserCodes reaches the work object only when DrClass is "2", together with the other
            // dispatch fields.
            string strType3UserCodes = "";
            if (Data.Columns.Contains("UserCodes"))
            {
                strType3UserCodes = dr["UserCodes"].ToString();
            }
            string TaskEqId = string.Empty;
            if (Data.Columns.Contains("TaskEqId"))
            {
                TaskEqId = dr["TaskEqId"].ToString();
            }
            // 故障图片
            string hiIncidentImgs = "";
            if (Data.Columns.Contains("hiIncidentImgs"))
            {
                hiIncidentImgs = dr["hiIncidentImgs"].ToString();
                // The first character is dropped. For example, ",a.jpg,b.jpg" becomes
                // "a.jpg,b.jpg". An empty value is left untouched so Substring is not called on
                // it.
                if(hiIncidentImgs != "")hiIncidentImgs = hiIncidentImgs.Substring(1, hiIncidentImgs.Length-1);
            }

            // 紧急程度
            string EmergencyDegree = string.Empty;
            if (Data.Columns.Contains("EmergencyDegree"))
            {
                EmergencyDegree = dr["EmergencyDegree"].ToString();
            }

            // Normalises TypeID to begin with a comma. For example, "5" becomes ",5,", "5,6"
            // becomes ",5,6", and ",5,6" is kept as is. An empty value becomes ",,".
            strTypeID = strTypeID.ToString();
            if (strTypeID.IndexOf(",") > -1)
            {//含有“，”
                if (strTypeID.Substring(0, 1) != ",")
                {//不在起始位置
                    strTypeID = ',' + strTypeID;
                }
            }
            else
            {//不含“，”
                strTypeID = ',' + strTypeID + ',';
            }

            string Reasons = "";
            if (Data.Columns.Contains("Reasons"))
            {
                Reasons = dr["Reasons"].ToString();
            }
            string IncidentSource = "";
            if (Data.Columns.Contains("IncidentSource"))
            {
                IncidentSource = dr["IncidentSource"].ToString();
            }

            string hiDuty = "";
            if (Data.Columns.Contains("hiDuty"))
            {
                hiDuty = dr["hiDuty"].ToString();
            }

            string hiIsTouSu = "";
            if (Data.Columns.Contains("hiIsTouSu"))
            {
                hiIsTouSu = dr["hiIsTouSu"].ToString();
            }

            // The work object receives the connection string and every form field, then does the
            // accept itself in dowork.
            workIncidentAccept TbIncidentAccept = new workIncidentAccept();
            TbIncidentAccept.SQLConnStr = Bp.LoginSQLConnStr;
            TbIncidentAccept.iIncidentID = AppGlobal.StrToLong(strIncidentID);
            TbIncidentAccept.iCommID = AppGlobal.StrToInt(strCommID);
            TbIncidentAccept.strTypeID = strTypeID;
            TbIncidentAccept.strIncidentNum = strIncidentNum;
            TbIncidentAccept.TaskEqId = TaskEqId;
            // Indoor incidents carry customer and room and skip the object check, with region and
            // device set to 0. Public-area incidents carry region, device, location and the object
            // lists instead, with customer and room set to 0.
            if (strhirbplace == "1")
            {
                TbIncidentAccept.IsObjectCheck = false;
                TbIncidentAccept.strIncidentPlace = "户内";
                TbIncidentAccept.iCustID = AppGlobal.StrToLong(strCustID);
                TbIncidentAccept.iRoomID = AppGlobal.StrToLong(strRoomID);
                TbIncidentAccept.iRegionalID = 0;
                TbIncidentAccept.iDeviceID = 0;
            }
            else
            {
                TbIncidentAccept.IsObjectCheck = true;
                TbIncidentAccept.strIncidentPlace = "公区";
                TbIncidentAccept.iCustID = 0;
                TbIncidentAccept.iRoomID = 0;
                TbIncidentAccept.iRegionalID = AppGlobal.StrToLong(strRegionalPlace);
                TbIncidentAccept.iDeviceID = AppGlobal.StrToLong(strDeviceID);
                TbIncidentAccept.LocationID = AppGlobal.StrToLong(strLocationName);
                TbIncidentAccept.ObjectIDList = strObjectIDList.ToString();
                TbIncidentAccept.ObjectNameList = strObjectNameList.ToString();
            }
            TbIncidentAccept.strIncidentMan = strIncidentMan;
            TbIncidentAccept.strIncidentDate = strIncidentDate;
            TbIncidentAccept.strIncidentMode = strhiInfoSource;
            TbIncidentAccept.iDealLimit = AppGlobal.StrToInt(strDealLimit);
            TbIncidentAccept.iReplyLimit = AppGlobal.StrToInt(strReplyLimit);
            TbIncidentAccept.iDispLimit = AppGlobal.StrToInt(strDispLimit);
            TbIncidentAccept.strIncidentContent = strIncidentContent;
            TbIncidentAccept.strReserveDate = strReserveDate;
            TbIncidentAccept.iReserveLimit = AppGlobal.StrToInt(strReserveLimit);
            TbIncidentAccept.strPhone = strPhone;
            TbIncidentAccept.strAdmiMan = strAdmiMan;
            TbIncidentAccept.strOPType = strhiOPType.ToString();
            TbIncidentAccept.iClassID = AppGlobal.StrToInt(strclass_.ToString());
            TbIncidentAccept.IncidentImgs = hiIncidentImgs.ToString();
            TbIncidentAccept.EmergencyDegree = EmergencyDegree;
            TbIncidentAccept.iIncidentSource = IncidentSource;
            TbIncidentAccept.strduty = hiDuty;
            TbIncidentAccept.IsTouSu = AppGlobal.StrToInt(hiIsTouSu);
            // A DrClass of "2" accepts and dispatches in one step. It sets DispType to
            // OralDispatching and passes the dispatcher, date, handler, coordinate number and user
            // codes.
            if (strclass_ == "2")
            {
                TbIncidentAccept.iDispType = AppGlobal.StrToInt(TypeRule.TWIncidentDispType.OralDispatching.ToString());
                TbIncidentAccept.strDispMan = strDispMan;
                TbIncidentAccept.strDispDate = strDispDate;
                TbIncidentAccept.strDealMan = strDealMan;
                TbIncidentAccept.strCoordinateNum = strCoordinateNum;
                TbIncidentAccept.strUserCodes = strType3UserCodes;
            }
            // dowork decides success. Only State 2 counts as success; every other state makes the
            // method return "false" without any follow-up.
            TbIncidentAccept.dowork();
            if (TbIncidentAccept.State == 2)
            {
                string strAuditType = "";
                if (Data.Columns.Contains("IsAuditing22"))
                {
                    strAuditType = dr["IsAuditing22"].ToString();
                }
                string strAutoDisp = "";
                if (Data.Columns.Contains("IsAutoDisp"))
                {
                    strAutoDisp = dr["IsAutoDisp"].ToString();
                }
                string strAuditType23 = "";
                if (Data.Columns.Contains("IsAuditing23"))
                {
                    strAuditType23 = dr["IsAuditing23"].ToString();
                }
                // The re-dispatch block runs only when both IsAuditing23 and IsAutoDisp are "1".
                // Otherwise only the print check below runs.
                if (strAuditType23 == "1" && strAutoDisp == "1")
                {
                    // The re-dispatch values come from hiDispTypeCheck and the "2"-suffixed
                    // columns, even though they are stored in variables suffixed 3.
                    string strAction3 = "";
                    if (Data.Columns.Contains("hiDispTypeCheck"))
                    {
                        strAction3 = dr["hiDispTypeCheck"].ToString();
                    }
                    string strCoordinateNum3 = "";
                    if (Data.Columns.Contains("CoordinateNum2"))
                    {
                        strCoordinateNum3 = dr["CoordinateNum2"].ToString();
                    }
                    string strDispMan3 = "";
                    if (Data.Columns.Contains("DispMan2"))
                    {
                        strDispMan3 = dr["DispMan2"].ToString();
                    }
                    string strDispDate3 = "";
                    if (Data.Columns.Contains("DispDate2"))
                    {
                        strDispDate3 = dr["DispDate2"].ToString();
                    }
                    string strDealMan3 = "";
                    if (Data.Columns.Contains("DealMan2"))
                    {
                        strDealMan3 = dr["DealMan2"].ToString();
                    }
                    string strUserCodes2 = "";
                    if (Data.Columns.Contains("UserCodes2"))
                    {
                        strUserCodes2 = dr["UserCodes2"].ToString();
                    }
                    // bool.Parse accepts only "true" or "false", ignoring case. Anything else,
                    // including an empty cell, falls into the catch and leaves the flag false,
                    // which suppresses that SMS group.
                    bool isCheckDealMan = false;
                    bool isCheckCustomer = false;
                    if (Data.Columns.Contains("vdealManCheckMsg"))
                    {
                        try
                        {
                            isCheckDealMan = bool.Parse(dr["vdealManCheckMsg"].ToString());
                        }
                        catch { isCheckDealMan = false; }

                    }
                    if (Data.Columns.Contains("vcustomerCheckMsg"))
                    {
                        try
                        {
                            isCheckCustomer = bool.Parse(dr["vcustomerCheckMsg"].ToString());
                        }
                        catch { isCheckCustomer = false; }
                    }
                    // Runs only for a positive incident id as held by the work object after
                    // dowork.
                    if (TbIncidentAccept.iIncidentID > 0)
                    {
                        var IncidentModel = new TbHSPRIncidentAccept();
                        // Reloads the stored incident to learn its DispType before this
                        // re-dispatch.
                        IncidentModel.SQLEx = " AND IncidentID='" + AppGlobal.StrToLong(strIncidentID) + "'";
                        DataTable dtIncident = new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_Filter(ref IncidentModel);
                        // prv_DispType stays 0 when no row is found. The conversion branch and the
                        // assignment update are then skipped, but the handler, SMS and push steps
                        // still run.
                        int prv_DispType = 0;
                        if(dtIncident.Rows.Count>0)
                        {
                            var drIncident = dtIncident.Rows[0];
                            prv_DispType = AppGlobal.StrToInt(drIncident["DispType"].AsString());
                            // Only a stored DispType of 1 combined with a requested action of "2"
                            // takes the conversion path. Every other combination updates the
                            // assignment fields in place.
                            if (prv_DispType == 1 && strAction3 == "2")
                            {// 1 变 2，投诉转换
                                // The conversion rewrites the whole incident from the form with
                                // DispType fixed at 2. The place is again derived from hirbplace.
                                TbHSPRIncidentAccept model = new TbHSPRIncidentAccept();
                                model.IncidentID = TbIncidentAccept.iIncidentID;
                                model.CommID = AppGlobal.StrToInt(strCommID);
                                model.CustID = AppGlobal.StrToLong(strCustID);
                                model.RoomID = AppGlobal.StrToLong(strRoomID);
                                model.TypeID = strTypeID;
                                model.IncidentNum = strIncidentNum;
                                if (strhirbplace == "1")
                                {
                                    model.IncidentPlace = "户内";
                                }
                                else
                                {
                                    model.IncidentPlace = "公区";
                                }
                                model.IncidentMan = strIncidentMan;
                                // The dates go through StrToDate and then DateTime.ToString(), so
                                // their stored text follows the current culture's format.
                                model.IncidentDate = AppGlobal.StrToDate(strIncidentDate).ToString();
                                model.IncidentMode = strhiInfoSource;
                                model.DealLimit = AppGlobal.StrToInt(strDealLimit);
                                model.IncidentContent = strIncidentContent;
                                model.ReserveDate = AppGlobal.StrToDate(strReserveDate).ToString();
                                model.ReserveLimit = AppGlobal.StrToInt(strReserveLimit);
                                model.Phone = strPhone;
                                model.AdmiMan = strAdmiMan;
                                model.DispType = 2;
                                model.DispMan = strDispMan3;
                                model.DispDate = strDispDate3;
                                model.DealMan = strDealMan3;
                                model.CoordinateNum = strCoordinateNum3;
                                model.Reasons = Reasons;
                                model.RegionalID = AppGlobal.StrToLong(strRegionalPlace);
                                model.DeviceID = AppGlobal.StrToLong(strDeviceID);
                                new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssignedConversion_Update(ref model);

                                // Each conversion also writes a change record stamped with the
                                // current time and the logged-in user's code.
                                DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange TbIncidentChange = new DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange();
                                TbIncidentChange.IncidentID = AppGlobal.StrToLong(strIncidentID);
                                TbIncidentChange.ChangeDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");//当前时间
                                TbIncidentChange.ChangeUserCode = Bp.LoginUserCode;//用户编号       

                                new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptChange_Insert(ref TbIncidentChange);
                            }
                            else
                            {
                                // Reuses the lookup model, now carrying the requested DispType,
                                // the type list, the content and the "2"-suffixed dispatch fields.
                                IncidentModel.IncidentID = TbIncidentAccept.iIncidentID;
                                IncidentModel.DispType = AppGlobal.StrToInt(strAction3);
                                IncidentModel.Reasons = "";
                                IncidentModel.TypeID = strTypeID;
                                IncidentModel.IncidentContent = strIncidentContent;
                                IncidentModel.ReserveLimit = AppGlobal.StrToInt(strReserveLimit);
                                IncidentModel.DispMan = strDispMan3;
                                IncidentModel.DispDate = strDispDate3;
                                IncidentModel.DealMan = strDealMan3;
                                IncidentModel.CoordinateNum = strCoordinateNum3;
                                IncidentModel.Reasons = Reasons;
                                new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_Update(ref IncidentModel);//更新报事派单标记
                            }
                        }
                        // Passes UserCodes2 and DealMan2 for the incident, under the form's CommID
                        // rather than the login one.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentUpdateDispManUserCode(TbIncidentAccept.iIncidentID, AppGlobal.StrToInt(strCommID), strUserCodes2, strDealMan3);
                        /*删除业务员*/
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Delete(AppGlobal.StrToInt(strCommID), TbIncidentAccept.iIncidentID);

                        /*插入业务员*/
                        foreach (var item in strTypeID.Split(new char[] { ',' }))
                        {
                            // Writes one handler row for every non-empty type id paired with every
                            // non-empty user code, without the processor-view check the add branch
                            // makes. For example, ",5,6" with "u1,u2" gives four rows.
                            if (item != "")
                            {
                                foreach (var dis in strUserCodes2.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Insert(AppGlobal.StrToInt(strCommID), TbIncidentAccept.iIncidentID, AppGlobal.StrToLong(item), dis);
                                }
                            }
                        }
                        /*短信通知*/
                        IncidentSmsInfo smsInfo = new IncidentSmsInfo();
                        // Collects the staff numbers that have been sent an SMS. The "other
                        // recipients" step later skips any number already in this list.
                        Dictionary<string, string> sendUserNumberList = new Dictionary<string, string>();
                        string smsSOrgCode = Bp.LoginOrganCorp;
                        int smsCommID = AppGlobal.StrToInt(strCommID);
                        long smsCustID = AppGlobal.StrToLong(strCustID);
                        long smsRoomSignID = AppGlobal.StrToLong(strRoomID);
                        string mobileTel = "";
                        string inMobileTel = "";
                        string smsSendUserCode = Bp.LoginUserCode;
                        string smsContent = string.Empty;
                        string userCodeGenerateRule = "000000";
                        // Each SMS id is this date-based code plus the sender's code, followed by
                        // a six-digit sequence suffix built below.
                        string userCode = new VelneRo().BulidAutoDateCode(NumericType.Second) + smsSendUserCode;
                        long userCodeSequence = 0;
                        using (DataTable dtSmsInfo = new DataTable())
                        {
                            dtSmsInfo.Columns.Add("IncidentID", typeof(string));
                            dtSmsInfo.Columns.Add("ClassName", typeof(string));
                            DataRow newRow = dtSmsInfo.NewRow();
                            newRow["IncidentID"] = TbIncidentAccept.iIncidentID;
                            // The ClassName selects the template. The "incident upgrade reminder
                            // (staff)" text is chosen after a 1-to-2 conversion, and the "incident
                            // assignment reminder (staff)" text otherwise.
                            newRow["ClassName"] = prv_DispType == 1 && strAction3 == "2" ? "报事升级提醒（员工）" : "报事分派提醒（员工）";
                            dtSmsInfo.Rows.Add(newRow);
                            // IncidentSmsInfo.Operate turns the template into the message. An
                            // empty result suppresses both the staff SMS and the other-recipient
                            // SMS.
                            smsContent = smsInfo.Operate("GetSmsContent", dtSmsInfo);
                        }
                        string updateSmsUserNumber = strDealMan3.ToString().Trim();
                        // Full-width commas are turned into ASCII commas before splitting. For
                        // example, "A，B" becomes "A,B".
                        updateSmsUserNumber = updateSmsUserNumber.Replace("，", ",");
                        if (updateSmsUserNumber != string.Empty && isCheckDealMan && smsContent != string.Empty)
                        {
                            // Handler names are de-duplicated so each person is looked up only
                            // once.
                            List<string> dealManList = updateSmsUserNumber.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToList<string>();
                            if (dealManList.Count > 0)
                            {
                                StringBuilder dealManSqlWhere = new StringBuilder();
                                dealManList.ForEach(value =>
                                {
                                    // Quotes every name with its single quotes doubled and a
                                    // trailing comma. The Substring below removes the final comma,
                                    // so A and B give "'A','B'".
                                    dealManSqlWhere.AppendFormat("'{0}',", value.Replace("'", "''"));
                                });
                                // Users are matched by UserName within the form's community and
                                // Bp.LoginOrganCode, excluding deleted users.
                                string sql = string.Format(" AND CommID = {0} AND OrganCode = '{1}' AND IsDelete = 0 AND UserName IN ({2})", AppGlobal.StrToInt(strCommID), Bp.LoginOrganCode, dealManSqlWhere.ToString().Substring(0, dealManSqlWhere.Length - 1));
                                int intPageCount, intRecordCount;
                                // Only the first page of 20 matching users is read, so at most 20
                                // staff numbers come from this lookup.
                                DataSet dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out intPageCount, out intRecordCount, sql, 1, 20, "UserCode", 0, "view_Sys_User_RoleData_AllInfo_Filter", "UserCode");
                                foreach (DataRow row in dt.Tables[0].Rows)
                                {
                                    mobileTel = row["MobileTel"].ToString();
                                    // A number is sent to only if it is exactly 11 characters long
                                    // and not already in the list, so duplicates across users
                                    // receive a single SMS.
                                    if (mobileTel != string.Empty && mobileTel.Length == 11 && !sendUserNumberList.ContainsKey(mobileTel))
                                    {
                                        sendUserNumberList.Add(mobileTel, mobileTel);
                                        userCodeSequence++;
                                        // Pads the sequence to six digits. Sequence 1 gives
                                        // "00000" + "1" = "000001", and 12 gives "000012". A
                                        // seven-digit sequence would make the Substring length
                                        // negative.
                                        string strUserCode = userCode + userCodeGenerateRule.Substring(1, userCodeGenerateRule.Length - userCodeSequence.ToString().Length) + userCodeSequence.ToString();
                                        new VelneRo(Bp.LoginSQLConnStr).Sms_Send_Insert(smsSOrgCode, smsCommID, mobileTel, smsContent, smsSendUserCode, inMobileTel, strUserCode);
                                    }
                                }
                            }
                        }
                        // The customer SMS goes to the form's Phone using the "incident assignment
                        // reminder (customer)" template. It is independent of the staff message.
                        if (isCheckCustomer)
                        {
                            string ICusMsgContent = string.Empty;
                            using (DataTable dtSmsInfo = new DataTable())
                            {
                                dtSmsInfo.Columns.Add("IncidentID", typeof(string));
                                dtSmsInfo.Columns.Add("ClassName", typeof(string));
                                DataRow newRow = dtSmsInfo.NewRow();
                                newRow["IncidentID"] = TbIncidentAccept.iIncidentID;
                                newRow["ClassName"] = "报事分派提醒（客户）";
                                dtSmsInfo.Rows.Add(newRow);
                                ICusMsgContent = smsInfo.Operate("GetSmsContent", dtSmsInfo);
                            }
                            if (!string.IsNullOrEmpty(ICusMsgContent))
                            {
                                mobileTel = strPhone;
                                if (!string.IsNullOrWhiteSpace(mobileTel) && mobileTel.Length == 11)
                                {
                                    // The date code is rebuilt, but the sequence keeps counting
                                    // from the staff sends, so suffixes stay distinct within this
                                    // call.
                                    userCode = new VelneRo().BulidAutoDateCode(NumericType.Second) + smsSendUserCode;
                                    userCodeGenerateRule = "000000";
                                    userCodeSequence++;
                                    string strCUserCode = userCode + userCodeGenerateRule.Substring(1, userCodeGenerateRule.Length - userCodeSequence.ToString().Length) + userCodeSequence.ToString();
                                    new VelneRo(Bp.LoginSQLConnStr).Sms_Send_Insert(smsSOrgCode, smsCommID, mobileTel, ICusMsgContent, smsSendUserCode, inMobileTel, strCUserCode);
                                }
                            }
                        }
                        string msgOtherSendID = "";
                        if (Data.Columns.Contains("msgOtherSendID"))
                        {
                            msgOtherSendID = dr["msgOtherSendID"].ToString();
                        }
                        // Extra recipients from msgOtherSendID receive the staff message, and only
                        // when that message is not blank.
                        if (!string.IsNullOrEmpty(msgOtherSendID) && !string.IsNullOrWhiteSpace(smsContent))
                        {
                            List<string> othersMobileTelList = msgOtherSendID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                            // Drops numbers already in sendUserNumberList, which holds only the
                            // staff numbers added above.
                            othersMobileTelList.RemoveAll(o => sendUserNumberList.ContainsKey(o));
                            foreach (string sendMobileTel in othersMobileTelList)
                            {
                                if (!string.IsNullOrEmpty(sendMobileTel) && sendMobileTel.Length == 11)
                                {
                                    userCodeGenerateRule = "000000";
                                    userCode = new VelneRo().BulidAutoDateCode(NumericType.Second) + smsSendUserCode;
                                    userCodeSequence++;
                                    string strCUserCode = userCode + userCodeGenerateRule.Substring(1, userCodeGenerateRule.Length - userCodeSequence.ToString().Length) + userCodeSequence.ToString();
                                    new VelneRo(Bp.LoginSQLConnStr).Sms_Send_Insert(smsSOrgCode, smsCommID, sendMobileTel, smsContent, smsSendUserCode, inMobileTel, strCUserCode);
                                }
                            }
                        }
                        //派单时
                        if (updateSmsUserNumber != string.Empty)
                            IncidentAcceptPush_JH.SynchPushAfterAssign(TbIncidentAccept.iIncidentID.ToString(), true);
                        else
                        {
                            // Reached only when no handler was given. The indoor place strings go
                            // to the indoor push and every other place goes to the public-area
                            // push. A non-empty handler list instead triggers
                            // SynchPushAfterAssign.
                            if (TbIncidentAccept.strIncidentPlace == "业主权属" || TbIncidentAccept.strIncidentPlace == "户内")
                            {
                                IncidentAcceptPush_JH.SynchPushIndoorIncident(TbIncidentAccept.iIncidentID.ToString());//户内家居问题推送到派单堂
                            }
                            else
                            {
                                IncidentAcceptPush_JH.SynchPushPublicIncident(TbIncidentAccept.iIncidentID.ToString());//公区设施问题推送派单堂公区设施处理人
                            }

                        }
                    }

                }
                // Runs for every State 2 result, whether or not the re-dispatch block ran.
                string vprints = "";
                if (Data.Columns.Contains("vIsPrint"))
                {
                    vprints = dr["vIsPrint"].ToString();
                }


                // A vIsPrint of "1" appends the incident id for printing. For example, id 1024
                // returns "true|1024".
                if (vprints == "1")//增加打印返回字段
                {
                    arrData = "true|" + TbIncidentAccept.iIncidentID.ToString();

                }
                else
                {
                    arrData = "true";
                }
            }
            else
            {
                // Any State other than 2 returns "false". This method catches no exceptions
                // itself, so failures in the follow-up steps propagate out of Operate.
                arrData = "false";
            }
            return arrData;
        }
    }
}
