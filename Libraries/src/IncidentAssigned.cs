/*
 * Runs one incident-dispatch operation chosen by OpType and returns its outcome as a string. It
 * first copies every optional column of the first row of Data into local strings, with "" when a
 * column is absent, and builds a TbHSPRIncidentAccept model from that row. The switch then takes
 * one of five paths. "batch" re-dispatches a list of incidents, "update" rewrites one dispatch and
 * its handler rows, and "delete" removes an incident with reasons; these three, and "add", report
 * "true" or "false". "search" builds a WHERE fragment and returns a paged EasyUI grid as JSON.
 * Every database call goes through a new BusinessRule.VelneRo built from Bp.LoginSQLConnStr.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Common;

namespace Libraries
{
    /// <summary>
    /// 报事分派
    /// </summary>
    internal class IncidentAssigned : PubInfo
    {
        /// <summary>
        /// 操作入口,此方法必须有此声明,并且所有业务操作均从此方法开始
        /// </summary>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays "" when OpType matches none of the cases, so the caller gets an empty string
            // rather than "true" or "false".
            string strResult = "";
            EasyUiTree jsTree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Filled through out parameters by the paging helpers in "update" and "search"; each
            // call overwrites them and neither value is returned.
            int pageCount = 0;
            int recordCount = 0;
            // Only the first row is read. An empty Data table throws here, before any try block,
            // so the exception reaches the caller instead of becoming "false".
            DataRow dr = Data.Rows[0];
            // Each field starts as "" and stays "" when its column is missing; the code below
            // treats "" as "not supplied".
            string strIncidentNum = "";
            string strClassName = "";
            string strSelClass = "";
            string strCustName = "";
            string strRoomSign = "";
            string strCustID = "";
            string strRoomID = "";
            string strTypeID = "";
            string strIncidentBeginDate = "";
            string strIncidentEndDate = "";
            string strPhone = "";
            string strInfoID = "";
            string strInfoContent = "";
            string strRemindersType = "";
            string strRemark = "";
            string strIsSendMessage = "";
            string strSendMessage = "";
            string strPhrasesCom = "";
            string strRegionalID = "";
            string strRegionalPlace = "";
            string strRegionalName = "";
            string strRegionalNum = "";
            string strRegionalMemo = "";
            string strIncidentID = "";
            string strIncidentPlace = "";
            string strIncidentMan = "";
            string strIncidentDate = "";
            string inComeMethod = "";
            string strDealLimit = "";
            string strIncidentContent = "";
            string strReserveDate = "";
            string strReserveLimit = "";
            string strAdmiMan = "";
            string strDeviceID = "";
            string strLocationID = "";
            string strimgSpan = "";
            string strDrDispType = "";
            string strReserveStartDate = "";
            string strReserveEndDate = "";
            string strCoordinateNum = "";
            string strCoordinateNum2 = "";
            string strCoordinateNum3 = "";
            string strSelRoomID = "";
            string strDispType = "";

            // Defaults to "0", which in "search" leaves out the incident date range filter unless
            // the request sends IsSearch = "1".
            string strIsSearch = "0";
            string strDispMan = "";
            string strIsTouSu = "";
            string strDuty = "";
            string strIncidentSource = "";

            // Every field is read only when its column exists. A present column holding DBNull
            // also gives "", because DBNull.ToString returns an empty string.
            if (Data.Columns.Contains("IncidentID"))
            {
                strIncidentID = dr["IncidentID"].ToString();
            }
            if (Data.Columns.Contains("IncidentNum"))
            {
                strIncidentNum = dr["IncidentNum"].ToString();
            }
            if (Data.Columns.Contains("ClassName"))
            {
                strClassName = dr["ClassName"].ToString();
            }
            if (Data.Columns.Contains("SelClass"))
            {
                strSelClass = dr["SelClass"].ToString();
            }
            if (Data.Columns.Contains("CustName"))
            {
                strCustName = dr["CustName"].ToString();
            }
            if (Data.Columns.Contains("RoomSign"))
            {
                strRoomSign = dr["RoomSign"].ToString();
            }
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("TypeID"))
            {
                strTypeID = dr["TypeID"].ToString();
            }
            if (Data.Columns.Contains("IncidentBeginDate"))
            {
                strIncidentBeginDate = dr["IncidentBeginDate"].ToString();
            }
            if (Data.Columns.Contains("IncidentEndDate"))
            {
                strIncidentEndDate = dr["IncidentEndDate"].ToString();
            }
            if (Data.Columns.Contains("Phone"))
            {
                strPhone = dr["Phone"].ToString();
            }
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
            if (Data.Columns.Contains("PhrasesCom"))
            {
                strPhrasesCom = dr["PhrasesCom"].ToString();
            }
            if (Data.Columns.Contains("RegionalID"))
            {
                strRegionalID = dr["RegionalID"].ToString();
            }
            if (Data.Columns.Contains("RegionalPlace"))
            {
                strRegionalPlace = dr["RegionalPlace"].ToString();
            }
            if (Data.Columns.Contains("RegionalName"))
            {
                strRegionalName = dr["RegionalName"].ToString();
            }
            if (Data.Columns.Contains("RegionalNum"))
            {
                strRegionalNum = dr["RegionalNum"].ToString();
            }
            if (Data.Columns.Contains("RegionalMemo"))
            {
                strRegionalMemo = dr["RegionalMemo"].ToString();
            }
            if (Data.Columns.Contains("IncidentPlace"))
            {
                strIncidentPlace = dr["IncidentPlace"].ToString();
            }
            if (Data.Columns.Contains("IncidentMan"))
            {
                strIncidentMan = dr["IncidentMan"].ToString();
            }
            if (Data.Columns.Contains("IncidentDate"))
            {
                strIncidentDate = dr["IncidentDate"].ToString();
            }
            // The InfoSource column feeds inComeMethod, which later becomes IncidentMode on the
            // model.
            if (Data.Columns.Contains("InfoSource"))
            {
                inComeMethod = dr["InfoSource"].ToString();
            }
            if (Data.Columns.Contains("DealLimit"))
            {
                strDealLimit = dr["DealLimit"].ToString();
            }
            if (Data.Columns.Contains("IncidentContent"))
            {
                strIncidentContent = dr["IncidentContent"].ToString();
            }
            if (Data.Columns.Contains("ReserveDate"))
            {
                strReserveDate = dr["ReserveDate"].ToString();
            }
            if (Data.Columns.Contains("ReserveLimit"))
            {
                strReserveLimit = dr["ReserveLimit"].ToString();
            }
            if (Data.Columns.Contains("AdmiMan"))
            {
                strAdmiMan = dr["AdmiMan"].ToString();
            }
            if (Data.Columns.Contains("DeviceID"))
            {
                strDeviceID = dr["DeviceID"].ToString();
            }
            if (Data.Columns.Contains("LocationID"))
            {
                strLocationID = dr["LocationID"].ToString();
            }
            if (Data.Columns.Contains("imgSpan"))
            {
                strimgSpan = dr["imgSpan"].ToString();
            }
            // Radio-button value: "rbDispType1" selects dispatch type 1 and any other value
            // selects type 2, both here and in "batch".
            if (Data.Columns.Contains("DrDispType"))
            {
                strDrDispType = dr["DrDispType"].ToString();
            }
            if (Data.Columns.Contains("ReserveStartDate"))
            {
                strReserveStartDate = dr["ReserveStartDate"].ToString();
            }
            if (Data.Columns.Contains("ReserveEndDate"))
            {
                strReserveEndDate = dr["ReserveEndDate"].ToString();
            }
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
            if (Data.Columns.Contains("SelRoomID"))
            {
                strSelRoomID = dr["SelRoomID"].ToString();
            }
            // Read from the hiDispType column. "update" compares it with the type chosen by
            // DrDispType to decide whether the dispatch is converted.
            if (Data.Columns.Contains("hiDispType"))
            {
                strDispType = dr["hiDispType"].ToString();
            }
            // "1" turns on the incident date range filter in "search".
            if (Data.Columns.Contains("IsSearch"))
            {
                strIsSearch = dr["IsSearch"].ToString();
            }
            // Used as a LIKE filter in "search" and passed to the delete call in "delete".
            if (Data.Columns.Contains("DispMan"))
            {
                strDispMan = dr["DispMan"].ToString();
            }

            // A fixed text value for this field, like the ones for Duty and IncidentSource, is
            // skipped in "search" as if nothing were chosen.
            if (Data.Columns.Contains("IsTouSu"))
            {
                strIsTouSu = dr["IsTouSu"].ToString();
            }

            if (Data.Columns.Contains("Duty"))
            {
                strDuty = dr["Duty"].ToString();
            }

            if (Data.Columns.Contains("IncidentSource"))
            {
                strIncidentSource = dr["IncidentSource"].ToString();
            }

            // ToModel maps the row into the model. The assignments below then overwrite selected
            // properties with parsed values. Properties they do not touch, such as DealMan,
            // DispMan, DispDate and Reasons, keep whatever ToModel gave them.
            DBComTables.TELTEVIA.TbHSPRIncidentAccept info = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();
            info = BaseModel<DBComTables.TELTEVIA.TbHSPRIncidentAccept>.ToModel(Data.Rows[0]);

            info.IncidentID = AppGlobal.StrToLong(strIncidentID);
            // CommID always comes from the login context, never from the request row.
            info.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            info.TypeID = strTypeID;
            info.IncidentNum = strIncidentNum;
            info.IncidentPlace = strIncidentPlace;
            info.CustID = AppGlobal.StrToLong(strCustID);
            info.RoomID = AppGlobal.StrToLong(strRoomID);
            info.RegionalID = AppGlobal.StrToLong(strRegionalID);
            info.IncidentMan = strIncidentMan;
            info.IncidentDate = strIncidentDate;
            info.IncidentMode = inComeMethod;
            info.DealLimit = AppGlobal.StrToInt(strDealLimit);
            info.IncidentContent = strIncidentContent;
            info.ReserveDate = strReserveDate;
            info.ReserveLimit = AppGlobal.StrToInt(strReserveLimit);
            info.Phone = strPhone;
            info.AdmiMan = strAdmiMan;
            // Numeric columns go through AppGlobal conversions, so the model holds long and int
            // values while the raw strings stay available for the SQL filters.
            info.DeviceID = AppGlobal.StrToLong(strDeviceID);
            info.LocationID = AppGlobal.StrToLong(strLocationID);
            info.IncidentImgs = strimgSpan;
            info.CoordinateNum = strCoordinateNum;
            // Only the exact value "rbDispType1" gives 1. Empty or any other text gives 2.
            info.DispType = strDrDispType == "rbDispType1" ? 1 : 2;

            switch (OpType)
            {
                // Makes no database call and always reports "true".
                case "add":
                    try
                    {
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "batch":
                    // Read without a column check and outside the try block. If
                    // IncidentAssignedIncidentIDs is missing, the exception propagates to the
                    // caller rather than producing "false".
                    string strAssignedIDs = dr["IncidentAssignedIncidentIDs"].ToString();
                    // Pipe-separated IDs with empty entries dropped, e.g. "12|15||20" becomes 12,
                    // 15 and 20.
                    string[] arrAssignedID = strAssignedIDs.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    // The type and the prefix travel together: type 1 with "P", otherwise type 2
                    // with "X". Both are passed to the coordinate number generator below.
                    int batchDispType = 1;
                    string coordinatePrefix = "P";
                    if (strDrDispType != "rbDispType1")
                    {
                        batchDispType = 2;
                        coordinatePrefix = "X";
                    }
                    try
                    {
                        // All incidents share one try. An exception on any ID stops the loop and
                        // reports "false", but incidents already processed keep their changes.
                        foreach (string assignedID in arrAssignedID)
                        {
                            DBComTables.TELTEVIA.TbHSPRIncidentAccept filterInfo = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();
                            filterInfo.IncidentID = AppGlobal.StrToLong(assignedID);
                            // Loads the stored incident. Rows[0] throws when the ID matches
                            // nothing, which ends the batch as "false".
                            DataTable acceptTable = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_Filter(ref filterInfo);
                            DataRow acceptRow = acceptTable.Rows[0];
                            // && binds tighter than ||, so handler rows are rebuilt when the
                            // stored DispType is "0", or when a pageType column is present and
                            // equals "1".
                            if (acceptRow["DispType"].ToString() == "0" || Data.Columns.Contains("pageType") && dr["pageType"].ToString().Trim() == "1")
                            {
                                // Existing handler rows are deleted first, so re-dispatching an
                                // incident replaces its handlers instead of adding duplicates.
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Delete(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(assignedID));
                                // Inserts one handler row for every pair of the incident's type
                                // IDs and the request's user codes. For example, TypeID "3,7" with
                                // UserCodes "a,b" gives four rows: (3,a), (3,b), (7,a) and (7,b).
                                // UserCodes is read without a column check, so a missing column
                                // throws and the batch reports "false".
                                foreach (string acceptTypeID in acceptRow["TypeID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    foreach (string dealUserCode in dr["UserCodes"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                                    {
                                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Insert(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(assignedID), AppGlobal.StrToLong(acceptTypeID), dealUserCode);
                                    }
                                }
                            }

                            // A fresh model, so the update receives only the fields set here and
                            // nothing else from the stored record.
                            DBComTables.TELTEVIA.TbHSPRIncidentAccept batchInfo = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();
                            batchInfo.IncidentID = AppGlobal.StrToLong(assignedID);
                            batchInfo.DispType = batchDispType;
                            batchInfo.DispMan = Bp.LoginUserName;
                            // The dispatcher is always the logged-in user name, stamped with the
                            // server's current time.
                            batchInfo.DispDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            // DealMan comes from the request row through ToModel, so every
                            // incident in the batch gets the same value.
                            batchInfo.DealMan = info.DealMan;
                            // A new coordinate number is generated for each incident, using the
                            // batch's type and prefix.
                            batchInfo.CoordinateNum = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_GetCoordinateNum(AppGlobal.StrToInt(Bp.LoginCommID), batchDispType, coordinatePrefix);

                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_Update2(ref batchInfo);
                            // Disposal only happens after a successful update; an exception skips
                            // it.
                            acceptTable.Dispose();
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
                        string dispUserCode = "";
                        // Both values are optional and stay "" when their columns are absent.
                        if (Data.Columns.Contains("DispUserCode"))
                        {
                            dispUserCode = dr["DispUserCode"].ToString();
                        }
                        string userCodes = "";
                        if (Data.Columns.Contains("UserCodes"))
                        {
                            userCodes = dr["UserCodes"].ToString();
                        }
                        // A conversion happens only when hiDispType is non-empty, not "0", and
                        // differs from the type picked by DrDispType. For example, hiDispType "1"
                        // with DrDispType "rbDispType2" gives info.DispType 2, and "1" is not "2",
                        // so this branch runs. hiDispType "2" with the same choice takes the plain
                        // update instead.
                        if (strDispType != string.Empty && strDispType != "0" && strDispType != info.DispType.ToString())
                        {
                            // Copies the request model field by field into a new record, but
                            // forces DispType to 2 whatever the request chose.
                            DBComTables.TELTEVIA.TbHSPRIncidentAccept accInfo = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();
                            accInfo.IncidentID = info.IncidentID;
                            accInfo.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            accInfo.CustID = info.CustID;
                            accInfo.RoomID = info.RoomID;
                            accInfo.TypeID = strTypeID;
                            accInfo.IncidentNum = info.IncidentNum;
                            accInfo.IncidentPlace = info.IncidentPlace;
                            accInfo.IncidentMan = info.IncidentMan;
                            accInfo.IncidentDate = info.IncidentDate;
                            accInfo.IncidentMode = info.IncidentMode;
                            accInfo.DealLimit = info.DealLimit;
                            accInfo.IncidentContent = info.IncidentContent;
                            accInfo.ReserveDate = info.ReserveDate;
                            accInfo.ReserveLimit = info.ReserveLimit;
                            accInfo.Phone = info.Phone;
                            accInfo.AdmiMan = info.AdmiMan;
                            accInfo.DispType = 2;//转为口头派工
                            accInfo.DispMan = info.DispMan;
                            accInfo.DispDate = info.DispDate;
                            accInfo.DealMan = info.DealMan;
                            accInfo.CoordinateNum = info.CoordinateNum;
                            accInfo.Reasons = info.Reasons;
                            accInfo.RegionalID = info.RegionalID;
                            accInfo.DeviceID = info.DeviceID;

                            // Performs the conversion update; the next step adds a change entry
                            // for it.
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssignedConversion_Update(ref accInfo);

                            // The change entry stores only the incident ID, the current server
                            // time and the login user code.
                            DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange changeInfo = new DBComTables.TELTEVIA.TbHSPRIncidentAcceptChange();
                            changeInfo.IncidentID = accInfo.IncidentID;
                            changeInfo.ChangeDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            changeInfo.ChangeUserCode = Bp.LoginUserCode;

                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptChange_Insert(ref changeInfo);

                        }
                        else
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_Update(ref info);

                        // Runs after either branch and records the dispatcher together with the
                        // login user code for this incident.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentUpdateDispManUserCode(info.IncidentID, info.CommID, info.DispMan, Bp.LoginUserCode);

                        // Deletes every handler row for the incident; the loop below re-inserts
                        // only the users that qualify for each type.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Delete(info.CommID,info.IncidentID);
                        // This Split keeps empty entries, e.g. "3,,7" gives "3", "", "7". The
                        // check inside the loop skips the empty ones.
                        string[] arrTypeID = info.TypeID.Split(new char[] { ',' });
                        foreach(string singleTypeID in arrTypeID)
                        {
                            if(singleTypeID != "")
                            {
                                // The filter is limited to the login community. Because
                                // info.TypeID comes from strTypeID, which stays empty without a
                                // TypeID column, the column test passes whenever the loop reaches
                                // this point.
                                string strSQL = "and CommID = " + Bp.LoginCommID;
                                if (Data.Columns.Contains("TypeID"))
                                {
                                    strSQL += " and TypeID  = " + AppGlobal.StrToLong(singleTypeID);
                                }

                                DBComTables.TELTEVIA.TbHSPRIncidentType typeInfo = new DBComTables.TELTEVIA.TbHSPRIncidentType();
                                typeInfo.SQLEx = strSQL;

                                // Returns the incident type rows whose CorpTypeID values decide
                                // which users may handle this type.
                                DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentType_Filter(ref typeInfo);
                                if(dt.Rows.Count > 0)
                                {
                                    string strCorpTypeIDs = "";
                                    foreach (DataRow typeDr in dt.Rows)
                                    {
                                        // Builds a quoted list with a leading comma. For example,
                                        // CorpTypeIDs A and B give ",'A','B'", and the Substring
                                        // below strips the first character to leave "'A','B'".
                                        // Rows.Count > 0 guarantees the string is never empty at
                                        // that point.
                                        strCorpTypeIDs += ",'" + typeDr["CorpTypeID"].ToString() + "'";
                                    }
                                    strCorpTypeIDs = strCorpTypeIDs.Substring(1, strCorpTypeIDs.Length - 1);

                                    string sql = "";
                                    // With a comma present, each code is checked on its own.
                                    // Otherwise the whole string is treated as one code, so an
                                    // empty userCodes is queried as UserCode = ''.
                                    if (userCodes.IndexOf(',') > -1)
                                    {
                                        // Empty entries are kept here as well, so "a,,b" also
                                        // queries an empty user code.
                                        string[] userCodeArray = userCodes.Split(new char[] { ',' });
                                        foreach(string userCode in userCodeArray)
                                        {
                                            sql = "select UserCode,UserName,RoleName from View_HSPR_IncidentTypeProcessPostUser";
                                            sql += " where CommID = '" + Bp.LoginCommID + "' and CorpTypeID in (" + strCorpTypeIDs + ")";

                                            // Single quotes are doubled before the code is placed
                                            // inside the quoted SQL literal.
                                            sql += " and UserCode = '" + userCode.Replace("'", "''") + "' ";

                                            sql += " group by UserCode,UserName,RoleName";
                                            // Fetches up to 9999 rows on page 1, but only whether
                                            // any row exists is used: a handler row is inserted
                                            // only when the user is found for this community and
                                            // the type's CorpTypeIDs.
                                            DataSet userSet = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, 1, 9999, "UserCode", 0, sql, "UserCode");
                                            if (userSet.Tables[0].Rows.Count > 0)
                                            {
                                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Insert(info.CommID, info.IncidentID, AppGlobal.StrToLong(singleTypeID), userCode);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same lookup as above, applied to the whole userCodes
                                        // string as one code.
                                        sql = "select UserCode,UserName,RoleName from View_HSPR_IncidentTypeProcessPostUser";
                                        sql += " where CommID = '" + Bp.LoginCommID + "' and CorpTypeID in (" + strCorpTypeIDs + ")";

                                        sql += " and UserCode = '" + userCodes.Replace("'", "''") + "' ";

                                        sql += " group by UserCode,UserName,RoleName";
                                        DataSet userSet = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, 1, 9999, "UserCode", 0, sql, "UserCode");
                                        if (userSet.Tables[0].Rows.Count > 0)
                                        {
                                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAcceptDeal_Insert(info.CommID, info.IncidentID, AppGlobal.StrToLong(singleTypeID), userCodes);
                                        }
                                    }
                                }
                            }
                        }

                        // "true" means every step finished. Any exception in the conversion, the
                        // dispatcher update or the handler rebuild jumps to the catch and reports
                        // "false".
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
                        // Reasons and date are optional and stay empty without their columns. The
                        // deleting user is always the login user code.
                        string deleteReasons = string.Empty;
                        string deleteDate = string.Empty;
                        string deleteUserCode = Bp.LoginUserCode;
                        if (Data.Columns.Contains("DeleteReasons"))
                        {
                            deleteReasons = dr["DeleteReasons"].ToString();
                        }
                        if (Data.Columns.Contains("DeleteDate"))
                        {
                            deleteDate = dr["DeleteDate"].ToString();
                        }
                        // Reads DispMan again; it is the same column already loaded at the start,
                        // so the value is unchanged.
                        if (Data.Columns.Contains("DispMan"))
                        {
                            strDispMan = dr["DispMan"].ToString();
                        }



                        // Passes the incident ID, the DeleteDate converted by StrToDate, the
                        // reasons passed through ChkStr, the dispatcher and the deleting user in
                        // one call.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_Delete(AppGlobal.StrToLong(strIncidentID), AppGlobal.StrToDate(deleteDate), AppGlobal.ChkStr(deleteReasons), strDispMan, deleteUserCode);

                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                // "search" has no try block, so any exception reaches the caller. The page and
                // rows columns must exist and hold integers, or Convert.ToInt32 and the row
                // indexer throw.
                case "search":
                    int commID = AppGlobal.StrToInt(Bp.LoginCommID);
                    // Base filter: not deleted, DispType 0, DrClass 1, the login community, and
                    // DealState either null or not 1. Every later condition is appended with
                    // "and".
                    string sqlWhere2 = "  and IsDelete = 0  and  DispType = 0  and DrClass = 1  And CommID = " + commID + " and (DealState is null or DealState <> 1) ";

                    if (strIsSearch == "0")
                    {
                        strDrDispType = "0";
                    }

                    // A fixed text value for the place is treated like empty and adds no filter.
                    if (strIncidentPlace != "" && strIncidentPlace != "报事位置")
                    {
                        sqlWhere2 += " and IncidentPlace = '" + strIncidentPlace.Replace("'", "''") + "' ";
                    }

                    if (strTypeID != "")
                    {
                        // Quotes are removed, and every non-blank part becomes a LIKE on TypeCode,
                        // joined with OR. For example, "01,0203" gives "and ( TypeCode like '%01%'
                        // OR TypeCode like '%0203%')". The blank check trims, but the untrimmed
                        // part is the one appended.
                        string[] typearr = strTypeID.Replace("'", "").Split(new char[] { ',' });
                        string nbsp = "";
                        for (int i = 0; i < typearr.Length; i++)
                        {
                            if (typearr[i].Trim() != "")
                            {
                                if (nbsp == "")
                                {
                                    nbsp += " TypeCode like '%" + typearr[i] + "%'";
                                }
                                else
                                {
                                    nbsp += " OR TypeCode like '%" + typearr[i] + "%'";
                                }
                            }
                        }
                        if (nbsp != "")
                        {
                            sqlWhere2 += " and (" + nbsp + ")";
                        }
                    }

                    if (strSelClass != string.Empty && strSelClass != "0")
                    {
                        // Matches the first character of ClassID against the integer value of
                        // SelClass; "0" and "" add no filter.
                        sqlWhere2 += " and substring(ClassID,1,1) = " + AppGlobal.StrToInt(strSelClass) + " ";
                    }
                    // The incident date range applies only when IsSearch is "1" and both ends are
                    // given.
                    if (strIsSearch == "1")
                    {
                        if (strIncidentBeginDate != "" && strIncidentEndDate != "")
                        {
                            string date = AppGlobal.StrDateToDate(strIncidentBeginDate.ToString());
                            if (date != "")
                            {
                                sqlWhere2 += "and IncidentDate >= '" + date + "' ";
                            }
                            // The end date is extended to 23:59:59, so incidents at any time on
                            // the last day still match.
                            string date2 = AppGlobal.StrDateToDate(strIncidentEndDate.ToString()) + " 23:59:59";
                            if (date2 != "")
                            {
                                sqlWhere2 += "and IncidentDate <= '" + date2 + "' ";
                            }
                        }
                    }

                    // The reserve date range does not depend on IsSearch; it needs both ends.
                    if (strReserveStartDate != "" && strReserveEndDate != "")
                    {
                        string date = AppGlobal.StrDateToDate(strReserveStartDate);
                        if (date != "")
                        {
                            sqlWhere2 += " and ReserveDate > = '" + date + "'";
                        }
                        string date2 = AppGlobal.StrDateToDate(strReserveEndDate) + " 23:59:59";
                        if (date2 != "")
                        {
                            sqlWhere2 += " and ReserveDate < = '" + date2 + "'";
                        }
                    }

                    // The incident number is passed through AppGlobal.ToWildcard before being
                    // placed between the % signs.
                    if (strIncidentNum != "")
                    {
                        sqlWhere2 += " and IncidentNum like '%" + AppGlobal.ToWildcard(strIncidentNum) + "%' ";
                    }
                    if (strCoordinateNum != "")
                    {
                        // Each of the three coordinate number fields also pins DispType to its own
                        // TypeRule.TWIncidentDispType value before matching CoordinateNum.
                        sqlWhere2 += " and DispType = " + TypeRule.TWIncidentDispType.Dispatching + " and CoordinateNum like '%" + AppGlobal.ToWildcard(strCoordinateNum) + "%'";
                    }
                    if (strCoordinateNum2 != "")
                    {
                        sqlWhere2 += " and DispType = " + TypeRule.TWIncidentDispType.Coordination + " and CoordinateNum like '%" + AppGlobal.ToWildcard(strCoordinateNum2) + "%'";
                    }
                    if (strCoordinateNum3 != "")
                    {
                        sqlWhere2 += " and DispType = " + TypeRule.TWIncidentDispType.OralDispatching + " and CoordinateNum like '%" + AppGlobal.ToWildcard(strCoordinateNum3) + "%'";
                    }
                    if (strCustName != "")
                    {
                        sqlWhere2 += " and CustName like '%" + strCustName.Replace("'", "''") + "%' ";
                    }

                    // The room filter is an exact numeric match after StrToLong.
                    if (strSelRoomID != "")
                    {
                        sqlWhere2 += " and RoomID = " + AppGlobal.StrToLong(strSelRoomID) + " ";
                    }

                    if (strDispMan != "")
                    {
                        sqlWhere2 += " and DispMan like '%" + strDispMan.Replace("'", "''") + "%' ";
                    }

                    if (strIsTouSu != "" && strIsTouSu != "投诉")
                    {
                        sqlWhere2 += " and IsTouSu = '" + strIsTouSu.Replace("'", "''") + "'";
                    }

                    if (strDuty != "" && strDuty != "报事责任")
                    {
                        sqlWhere2 += " and Duty = '" + strDuty.Replace("'", "''") + "'";
                    }

                    if (strIncidentSource != "" && strIncidentSource != "报事来源")
                    {
                        sqlWhere2 += " and IncidentSource = '" + strIncidentSource.Replace("'", "''") + "'";
                    }

                    // Pages view_HSPR_IncidentAssigned_Filter by IncidentID with the collected
                    // WHERE fragment and the requested page and rows. The result set becomes
                    // EasyUI grid JSON.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sqlWhere2.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IncidentID", 1, "view_HSPR_IncidentAssigned_Filter", "IncidentID");
                    strResult = JSONHelper.ToEasyUiGrid(ds);
                    break;
            }
            // Carries the result of whichever case ran, or "" for an unknown OpType.
            return strResult;
        }
    }
}
