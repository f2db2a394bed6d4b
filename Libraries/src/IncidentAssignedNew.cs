/*
 * Reads the first row of a posted DataTable into local strings and then, depending on OpType, does
 * one of four things. It can assign one or several incidents through a stored procedure and send a
 * push after each one. It can save a reminder and send an urging push, discard an incident, or
 * build a filtered, paged query whose rows come back as EasyUI grid JSON. Login context
 * (community, user code, user name, connection string) comes from Bp, and database work goes
 * through BusinessRule.VelneRo, Dapper and BaseGetData. JsonToDataTable is a separate static
 * helper that turns a JSON array of objects into a DataTable, the same kind of input Operate
 * takes.
 */
using Common;
using Dapper;
using Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// Derives from PubInfo and overrides Operate; it has no fields, so each call works only from
    /// its arguments and the login context on Bp.
    /// </summary>
    public class IncidentAssignedNew : PubInfo
    {

        #region 操作
        /// <summary>
        /// Returns a status or data string whose form depends on OpType: "true" or a "false" text
        /// for batch, addReminders and delete, grid JSON for search, and an empty string for any
        /// other OpType because the default case leaves the initial value.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string _returnValue = "";
            DataSet tempDataSet = new DataSet();
            // Filled only by the paged query in the search branch; the other branches never read
            // them.
            int pageCount, recordCount;


            #region DATA

            // Only the first row is ever read, so Data must hold at least one row; with zero rows
            // the indexer throws before any branch runs.
            DataRow dr = Data.Rows[0];

            // Every field starts as an empty string, so a column the caller did not send reads as
            // "" in the branches below, except strIsSearch, which defaults to "0".
            string strIncidentNum = "";
            string strClassName = "";
            string strSelClassID = "";
            string strCustName = "";
            string strRoomSign = "";
            string strCustID = "";
            string strRoomID = "";
            string strTypeID = "";
            string strIncidentBeginDate = "";
            string strIncidentEndDate = "";
            string strIncidentID = "";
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
            string strIncidentPlace = "";
            string strIncidentMan = "";
            string strIncidentDate = "";
            string strInfoSource = "";
            string strDealLimit = "";
            string strIncidentContent = "";
            string strReserveDate = "";
            string strReserveLimit = "";
            string strAdmiMan = "";
            string strDeviceID = "";
            string strLocationID = "";
            string strImgSpan = "";
            // Fed from the DrDispType column. It is a different variable from strAcceptDisptype,
            // which differs only in letter case and is fed from the DispType column.
            string strAcceptDispType = "";
            string strReserveStartDate = "";
            string strReserveEndDate = "";
            string strCoordinateNum = "";
            string strCoordinateNum2 = "";
            string strCoordinateNum3 = "";
            string strSelRoomID = "";
            string strDispType = "";
            // With the default "0", a search request that omits IsSearch skips the incident-date
            // range filter, which applies only when IsSearch is "1".
            string strIsSearch = "0";
            string strDispMan = "";
            string strIsTouSu = "";
            string strDuty = "";
            string strIncidentSource = "";
            string strDispDate = "";
            string strDealMan = "";
            string strUserCodes = "";
            // Holds the DispType column. This is the value passed as @DispType to the assignment
            // procedure, and it also picks which urging push addReminders sends.
            string strAcceptDisptype = "";
            string strBigCorpTypeID = "";
            string strCommID = "";
            string strBigCorpTypeCode = "";
            string strDeleteMan = "";
            string strDispRemarks = "";

            // A CommID of "0" from the row is ignored, and the value falls back to the login
            // community when it converts to 0. Only the addReminders branch uses strCommID; the
            // other branches read Bp.LoginCommID directly.
            if (Data.Columns.Contains("CommID") && dr["CommID"].ToString() != "0")
            {
                strCommID = dr["CommID"].ToString();
            }
            if (AppGlobal.StrToInt(strCommID) == 0)
            {
                strCommID = Bp.LoginCommID;
            }
            // Each optional column is copied with ToString, so a DBNull cell becomes an empty
            // string, the same as a missing column.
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
                strSelClassID = dr["SelClass"].ToString();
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
            if (Data.Columns.Contains("InfoSource"))
            {
                strInfoSource = dr["InfoSource"].ToString();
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
                strImgSpan = dr["imgSpan"].ToString();
            }
            // DrDispType goes into strAcceptDispType, not into strDispType or strAcceptDisptype;
            // the three similar names hold three different columns.
            if (Data.Columns.Contains("DrDispType"))
            {
                strAcceptDispType = dr["DrDispType"].ToString();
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
            // The hiDispType column is stored as strDispType.
            if (Data.Columns.Contains("hiDispType"))
            {
                strDispType = dr["hiDispType"].ToString();
            }
            if (Data.Columns.Contains("IsSearch"))
            {
                strIsSearch = dr["IsSearch"].ToString();
            }
            if (Data.Columns.Contains("DispMan"))
            {
                strDispMan = dr["DispMan"].ToString();
            }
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
            if (Data.Columns.Contains("DispDate"))
            {
                strDispDate = dr["DispDate"].ToString();
            }
            if (Data.Columns.Contains("DealMan"))
            {
                strDealMan = dr["DealMan"].ToString();
            }
            if (Data.Columns.Contains("UserCodes"))
            {
                strUserCodes = dr["UserCodes"].ToString();
            }
            // The DispType column is stored in strAcceptDisptype (lower-case t), the variable that
            // the batch and addReminders branches read.
            if (Data.Columns.Contains("DispType"))
            {
                strAcceptDisptype = dr["DispType"].ToString();
            }
            if (Data.Columns.Contains("BigCorpTypeID"))
            {
                strBigCorpTypeID = dr["BigCorpTypeID"].ToString();
            }
            if (Data.Columns.Contains("BigCorpTypeCode"))
            {
                strBigCorpTypeCode = dr["BigCorpTypeCode"].ToString();
            }
            if (Data.Columns.Contains("DispRemarks"))
            {
                strDispRemarks = dr["DispRemarks"].ToString();
            }
            #endregion
            // The model is first filled from the whole row by BaseModel.ToModel, then selected
            // properties are overwritten with the converted strings. CommID takes the login
            // community rather than strCommID, and DispType is forced to Dispatching regardless of
            // input.
            DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew objModel = new DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew();
            objModel = BaseModel<DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew>.ToModel(Data.Rows[0]);
            objModel.IncidentID = AppGlobal.StrToLong(strIncidentID);
            objModel.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            objModel.TypeID = strTypeID;
            objModel.IncidentNum = strIncidentNum;
            objModel.IncidentPlace = strIncidentPlace;
            objModel.CustID = AppGlobal.StrToLong(strCustID);
            objModel.RoomID = AppGlobal.StrToLong(strRoomID);
            objModel.RegionalID = AppGlobal.StrToLong(strRegionalID);
            objModel.IncidentMan = strIncidentMan;
            objModel.IncidentDate = strIncidentDate;
            objModel.IncidentMode = strInfoSource;
            objModel.DealLimit = AppGlobal.StrToDec(strDealLimit);
            objModel.IncidentContent = strIncidentContent;
            objModel.ReserveDate = strReserveDate;
            objModel.ReserveLimit = AppGlobal.StrToInt(strReserveLimit);
            objModel.Phone = strPhone;
            objModel.AdmiMan = strAdmiMan;
            objModel.DeviceID = AppGlobal.StrToLong(strDeviceID);
            objModel.LocationID = AppGlobal.StrToLong(strLocationID);
            objModel.IncidentImgs = strImgSpan;
            objModel.CoordinateNum = strCoordinateNum;
            // 指派分配时当采用分配的坐席都是处置的
            objModel.DispType = TypeRule.TWIncidentDispType.Dispatching.GetHashCode();
            // The comma- or otherwise-joined user codes from UserCodes are stored unchanged as the
            // handler codes.
            objModel.DealManCode = strUserCodes;

            // Branches that catch errors return a "false" string instead of throwing; the search
            // branch has no try, so its conversion and query errors reach the caller.
            switch (OpType)
            {
                #region #批量指派#
                // When a single IncidentID is posted, only that incident is assigned. Otherwise
                // the IDs come from the pipe-separated IncidentAssignedIncidentIDs column.
                case "batch":
                    if (strIncidentID != "")
                    {
                        // The coordinate number is fetched from the business rule for the login
                        // community, the Dispatching type and "P", replacing any CoordinateNum
                        // sent in the row before it is passed to the procedure.
                        strCoordinateNum = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_GetCoordinateNum(AppGlobal.StrToInt(Bp.LoginCommID), TypeRule.TWIncidentDispType.Dispatching, "P");
                        try
                        {
                            // Dapper's Execute opens the closed connection itself, and the using
                            // block closes it after the procedure and the push finish.
                            using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                            {
                                DynamicParameters paramcreateby = new DynamicParameters();
                                // All parameters go to the procedure as the raw strings read from
                                // the row, not the converted values on objModel.
                                paramcreateby.Add("@IncidentID", strIncidentID, null, null, null, null, null);
                                paramcreateby.Add("@DispType", strAcceptDisptype, null, null, null, null, null);
                                paramcreateby.Add("@Duty", strDuty, null, null, null, null, null);
                                paramcreateby.Add("@DispMan", strDispMan, null, null, null, null, null);
                                paramcreateby.Add("@DispDate", strDispDate, null, null, null, null, null);
                                paramcreateby.Add("@DealMan", strDealMan, null, null, null, null, null);
                                paramcreateby.Add("@CoordinateNum", strCoordinateNum, null, null, null, null, null);
                                paramcreateby.Add("@BigCorpTypeCode", strBigCorpTypeCode, null, null, null, null, null);
                                paramcreateby.Add("@BigCorpTypeID", strBigCorpTypeID, null, null, null, null, null);
                                paramcreateby.Add("@UserCode", strUserCodes, null, null, null, null, null);
                                paramcreateby.Add("@DealLimit", strDealLimit, null, null, null, null, null);
                                paramcreateby.Add("@DispRemarks", strDispRemarks, null, null, null, null, null);
                                // The procedure may run for up to 120 seconds. The push that
                                // follows is inside the same try, so an exception from it also
                                // produces a false result after the procedure has already run.
                                conn.Execute("Proc_HSPR_IncidentAccept_Assigned", paramcreateby, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                                // 微信推送
                                IncidentAcceptPush_JH.SynchPushAfterAssign(strIncidentID, true);
                                _returnValue = "true";
                            }
                        }
                        catch (Exception ex)
                        {
                            // This path joins the message with a colon, while the multi-ID path
                            // below uses a pipe, so callers parsing the result must accept both.
                            _returnValue = "false:" + ex.Message;
                        }
                    }
                    else
                    {
                        string strIDs = Data.Rows[0]["IncidentAssignedIncidentIDs"].ToString();
                        // Reading a column that is absent throws ArgumentException, which happens
                        // outside the try. Empty segments are dropped, so "12|15||" yields the two
                        // IDs "12" and "15", and an empty value yields none.
                        string[] strsIDs = Data.Rows[0]["IncidentAssignedIncidentIDs"].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        try
                        {
                            // A single try surrounds the whole loop. If one ID fails, the IDs
                            // before it stay assigned and pushed, the rest are skipped, and the
                            // error text is returned.
                            foreach (string _strID in strsIDs)
                            {
                                // A new coordinate number is requested for each incident, inside
                                // the try, so a failure here also ends the loop.
                                strCoordinateNum = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_GetCoordinateNum(AppGlobal.StrToInt(Bp.LoginCommID), TypeRule.TWIncidentDispType.Dispatching, "P");
                                using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                                {
                                    DynamicParameters paramcreateby = new DynamicParameters();
                                    paramcreateby.Add("@IncidentID", _strID, null, null, null, null, null);
                                    paramcreateby.Add("@DispType", strAcceptDisptype, null, null, null, null, null);
                                    paramcreateby.Add("@Duty", strDuty, null, null, null, null, null);
                                    paramcreateby.Add("@DispMan", strDispMan, null, null, null, null, null);
                                    paramcreateby.Add("@DispDate", strDispDate, null, null, null, null, null);
                                    paramcreateby.Add("@DealMan", strDealMan, null, null, null, null, null);
                                    paramcreateby.Add("@CoordinateNum", strCoordinateNum, null, null, null, null, null);
                                    paramcreateby.Add("@BigCorpTypeCode", strBigCorpTypeCode, null, null, null, null, null);
                                    paramcreateby.Add("@BigCorpTypeID", strBigCorpTypeID, null, null, null, null, null);
                                    paramcreateby.Add("@UserCode", strUserCodes, null, null, null, null, null);
                                    paramcreateby.Add("@DealLimit", strDealLimit, null, null, null, null, null);
                                    paramcreateby.Add("@DispRemarks", strDispRemarks, null, null, null, null, null);
                                    conn.Execute("Proc_HSPR_IncidentAccept_Assigned", paramcreateby, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                                    // 微信推送
                                    IncidentAcceptPush_JH.SynchPushAfterAssign(_strID, true);
                                }
                            }
                            // Reached only after every ID succeeded; an empty ID list also returns
                            // "true" without touching the database.
                            _returnValue = "true";
                        }
                        catch (Exception ex)
                        {
                            _returnValue = "false|" + ex.Message;
                        }
                    }
                    break;
                #endregion

                #region #添加提醒#
                // Builds a reminder record for the incident, stamped with the current time and
                // login user, then saves it and sends an urging push.
                case "addReminders":
                    try
                    {
                        DBComTables.TELTEVIA.TbHSPRIncidentRemindersInfo infoModel = new DBComTables.TELTEVIA.TbHSPRIncidentRemindersInfo();
                        infoModel.InfoID = AppGlobal.StrToLong(strInfoID);
                        infoModel.IncidentID = AppGlobal.StrToLong(strIncidentID);
                        infoModel.CommID = AppGlobal.StrToInt(strCommID);
                        // Local server time, formatted as a 24-hour timestamp string.
                        infoModel.RemindersDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        infoModel.UserID = Bp.LoginUserCode;
                        infoModel.UserName = Bp.LoginUserName;
                        infoModel.IsDelete = 0; 

                        // Only the exact text "0" inserts a new reminder. Any other value,
                        // including the "" left by a missing InfoID column, goes to the update
                        // call.
                        if (strInfoID == "0")
                        {
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRemindersInfo_Insert(ref infoModel);
                        }
                        else
                        {
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRemindersInfo_Update(ref infoModel);
                        }
                        // 微信推送 已指派  /  未满意   提醒
                        if (strAcceptDisptype == "1")
                        {
                            // Sets the static Global_Var.LoginUserName to the current user
                            // immediately before each push call.
                            Global_Var.LoginUserName = Bp.LoginUserName;
                            IncidentAcceptPush_JH.SynchPushUrgingAfterAssigned(strIncidentID);
                        }
                        else
                        {
                            Global_Var.LoginUserName = Bp.LoginUserName;
                            IncidentAcceptPush_JH.SynchPushUrgingWhenNotAssign(strIncidentID);
                        }
                        _returnValue = "true";
                    }
                    catch
                    {
                        _returnValue = "false";
                    }
                    break;
                #endregion

                // Discards the incident: the reason, date and deleting user are read only here,
                // and the login user code is passed separately as the log code.
                case "delete":
                    #region DeleteDate  废弃
                    try
                    {
                        string strDelecteReasons = string.Empty;
                        string strDeleteDate = string.Empty;
                        string strLogCode = Bp.LoginUserCode;
                        if (Data.Columns.Contains("DeleteReasons"))
                        {
                            strDelecteReasons = dr["DeleteReasons"].ToString();
                        }
                        if (Data.Columns.Contains("DeleteDate"))
                        {
                            strDeleteDate = dr["DeleteDate"].ToString();
                        }
                        if (Data.Columns.Contains("DeleteMan"))
                        {
                            strDeleteMan = dr["DeleteMan"].ToString();
                        }
                        // The date string goes through AppGlobal.StrToDate and the reason through
                        // AppGlobal.ChkStr before reaching the business rule.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_Delete(AppGlobal.StrToLong(strIncidentID), AppGlobal.StrToDate(strDeleteDate), AppGlobal.ChkStr(strDelecteReasons), strDeleteMan, strLogCode);
                        _returnValue = "true|废弃成功!";
                    }
                    catch (Exception ex)
                    {
                        // The exception text is placed in parentheses after the fixed failure
                        // text, still behind a "false|" prefix.
                        _returnValue = "false|废弃失败!!(" + ex.Message + ")";
                    }
                    #endregion
                    break;
                // Builds a WHERE fragment by appending conditions to a base filter, then requests
                // one page of the assigned-incident view and returns it as grid JSON.
                case "search":
                    #region #查询#
                    int intCommID = AppGlobal.StrToInt(Bp.LoginCommID);
                    // The base filter keeps rows that are not deleted, have DispType 0 and DrClass
                    // 1, belong to the login community, and whose DealState is null or not 1.
                    // Every later condition starts with " and " so it can be appended directly.
                    string strWhere = "  and IsDelete = 0  and  DispType = 0  and DrClass = 1  And CommID = " + intCommID + " and (DealState is null or DealState <> 1) ";



                    if (strIsSearch == "0")
                    {
                        strAcceptDispType = "0";
                    }
                    //客户端、web端
                    if (strIncidentPlace != "" && strIncidentPlace != "报事位置")
                    {
                        // Single quotes in the value are doubled so the text stays one SQL string
                        // literal. The fixed label text compared above means no filter was chosen.
                        strWhere += " and IncidentPlace = '" + strIncidentPlace.Replace("'", "''") + "' ";
                    }
                    if (strTypeID != "")
                    {
                        // Quotes are stripped and the list is split on commas, and each non-blank
                        // entry becomes a TypeCode substring match joined by OR. For example,
                        // "01,02" appends " and ( TypeCode like '%01%' OR TypeCode like '%02%')".
                        // Entries are checked with Trim but used untrimmed, so "01, 02" matches '%
                        // 02%'.
                        string[] strTypeIDs = strTypeID.Replace("'", "").Split(',');
                        string strWhereTypeCode = "";
                        for (int i = 0; i < strTypeIDs.Length; i++)
                        {
                            if (strTypeIDs[i].Trim() != "")
                            {
                                if (strWhereTypeCode == "")
                                {
                                    strWhereTypeCode += " TypeCode like '%" + strTypeIDs[i] + "%'";
                                }
                                else
                                {
                                    strWhereTypeCode += " OR TypeCode like '%" + strTypeIDs[i] + "%'";
                                }
                            }
                        }
                        if (strWhereTypeCode != "")
                        {
                            strWhere += " and (" + strWhereTypeCode + ")";
                        }
                    }
                    if (strSelClassID != string.Empty && strSelClassID != "0")
                    {
                        // Compares only the first character of ClassID with the integer value of
                        // SelClass; "0" or empty means all classes.
                        strWhere += " and substring(ClassID,1,1) = " + AppGlobal.StrToInt(strSelClassID) + " ";
                    }
                    // Incident-date bounds are used only when IsSearch is "1" and both dates are
                    // given; a request with just one of the two dates adds no date filter.
                    if (strIsSearch == "1")
                    {
                        //客户端App查询不带时间参数
                        if (strIncidentBeginDate != "" && strIncidentEndDate != "")
                        {
                            string beginAnswer = AppGlobal.StrDateToDate(strIncidentBeginDate.ToString());
                            if (beginAnswer != "")
                            {
                                strWhere += "and IncidentDate >= '" + beginAnswer + "' ";
                            }
                            // Appending 23:59:59 to the end date makes the upper bound include the
                            // whole last day.
                            string endAnswer = AppGlobal.StrDateToDate(strIncidentEndDate.ToString()) + " 23:59:59";
                            if (endAnswer != "")
                            {
                                strWhere += "and IncidentDate <= '" + endAnswer + "' ";
                            }
                        }
                    }
                    // The reserve-date range does not depend on IsSearch, and it likewise needs
                    // both ends and extends the end bound to the last second of the day.
                    if (strReserveStartDate != "" && strReserveEndDate != "")
                    {
                        string beginReserve = AppGlobal.StrDateToDate(strReserveStartDate);
                        if (beginReserve != "")
                        {
                            strWhere += " and ReserveDate > = '" + beginReserve + "'";
                        }
                        string endReserve = AppGlobal.StrDateToDate(strReserveEndDate) + " 23:59:59";
                        if (endReserve != "")
                        {
                            strWhere += " and ReserveDate < = '" + endReserve + "'";
                        }
                    }
                    if (strIncidentNum != "")
                    {
                        // Incident and coordinate numbers go through AppGlobal.ToWildcard, whereas
                        // the name and text fields below only double their single quotes.
                        strWhere += " and IncidentNum like '%" + AppGlobal.ToWildcard(strIncidentNum) + "%' ";
                    }
                    // Each of the three coordinate-number inputs pairs a DispType condition for
                    // its own dispatch type with a substring match on CoordinateNum. In this
                    // branch strCoordinateNum still holds the posted value, since only the batch
                    // branch replaces it.
                    if (strCoordinateNum != "")
                    {
                        strWhere += " and DispType = " + TypeRule.TWIncidentDispType.Dispatching.ToString() + " and CoordinateNum like '%" + AppGlobal.ToWildcard(strCoordinateNum) + "%'";
                    }
                    if (strCoordinateNum2 != "")
                    {
                        strWhere += " and DispType = " + TypeRule.TWIncidentDispType.Coordination.ToString() + " and CoordinateNum like '%" + AppGlobal.ToWildcard(strCoordinateNum2) + "%'";
                    }
                    if (strCoordinateNum3 != "")
                    {
                        strWhere += " and DispType = " + TypeRule.TWIncidentDispType.OralDispatching.ToString() + " and CoordinateNum like '%" + AppGlobal.ToWildcard(strCoordinateNum3) + "%'";
                    }
                    if (strCustName != "")
                    {
                        strWhere += " and CustName like '%" + strCustName.Replace("'", "''") + "%' ";
                    }
                    if (strSelRoomID != "")
                    {
                        // The room filter is an exact numeric match after conversion with
                        // StrToLong.
                        strWhere += " and RoomID = " + AppGlobal.StrToLong(strSelRoomID) + " ";
                    }
                    if (strDispMan != "")
                    {
                        strWhere += " and DispMan like '%" + strDispMan.Replace("'", "''") + "%' ";
                    }
                    // IsTouSu, Duty and IncidentSource each skip their filter when empty or equal
                    // to their fixed label text, and otherwise require an exact match.
                    if (strIsTouSu != "" && strIsTouSu != "投诉")
                    {
                        strWhere += " and IsTouSu = '" + strIsTouSu.Replace("'", "''") + "'";
                    }
                    if (strDuty != "" && strDuty != "报事责任")
                    {
                        strWhere += " and Duty = '" + strDuty.Replace("'", "''") + "'";
                    }
                    if (strIncidentSource != "" && strIncidentSource != "报事来源")
                    {
                        strWhere += " and IncidentSource = '" + strIncidentSource.Replace("'", "''") + "'";
                    }
                    // 过滤处理完的已完成状态的记录，已完成的在完成界面中看到
                 
                    tempDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr
                     , out pageCount
                     , out recordCount
                     , strWhere
                     , Convert.ToInt32(dr["page"])
                     , Convert.ToInt32(dr["rows"].ToString())
                     , "IncidentID"
                     , 1
                     , "view_HSPR_IncidentAssigned_Filter"
                     , "IncidentID");
                    // The paged query above takes its page number and page size from the row's
                    // page and rows columns, which must exist and be numeric. It sorts by
                    // IncidentID from view_HSPR_IncidentAssigned_Filter, and the resulting DataSet
                    // is turned into EasyUI grid JSON.
                    _returnValue = JSONHelper.ToEasyUiGrid(tempDataSet);
                    #endregion
                    break;
                // Unknown OpType values fall through here and return the empty string.
                default:
                    break;
            }
            return _returnValue;
        }
        #endregion


        #region JSON->DataTable
        /// <summary>
        /// JSON->DataTable
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static DataTable JsonToDataTable(string json)
        {
            // Expects a JSON array of objects. Columns are taken from the first object only, and
            // each later object fills one new row.
            DataTable dataTable = new DataTable();  //实例化
            DataTable result;
            try
            {
                System.Web.Script.Serialization.JavaScriptSerializer javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Lifts JavaScriptSerializer's default maximum input length so large payloads can
                // be deserialized.
                javaScriptSerializer.MaxJsonLength = Int32.MaxValue; //取得最大数值
                // The top level must be a JSON array. Each element is cast to Dictionary<string,
                // object> by the foreach, so a non-object element throws InvalidCastException. An
                // empty array returns a table with no columns and no rows.
                ArrayList arrayList = javaScriptSerializer.Deserialize<ArrayList>(json);
                if (arrayList.Count > 0)
                {
                    foreach (Dictionary<string, object> dictionary in arrayList)
                    {
                        // An element with no keys stops the conversion and returns the rows built
                        // so far, dropping any elements after it.
                        if (dictionary.Keys.Count<string>() == 0)
                        {
                            result = dataTable;
                            return result;
                        }
                        // The schema is built once, from the first object. A null value gives a
                        // column with the default string type, and any other value fixes the
                        // column type to that value's runtime type.
                        if (dataTable.Columns.Count == 0)
                        {
                            foreach (string current in dictionary.Keys)
                            {
                                if (dictionary[current] == null)
                                {
                                    dataTable.Columns.Add(current);//若是空，则Add
                                }
                                else
                                {
                                    dataTable.Columns.Add(current, dictionary[current].GetType());
                                }
                            }
                        }
                        DataRow dataRow = dataTable.NewRow();
                        foreach (string current in dictionary.Keys)
                        {
                            // Later objects must use only keys present in the first object, since
                            // assigning to an unknown column name throws ArgumentException. Their
                            // values must also fit the types fixed by the first object.
                            dataRow[current] = dictionary[current];
                        }
                        dataTable.Rows.Add(dataRow);
                    }
                }
            }
            catch
            {
                // Rethrows unchanged, so deserialization, cast and column errors reach the caller
                // with their original stack trace.
                throw;
            }
            result = dataTable;
            return result;
        }
        #endregion
    }
}
