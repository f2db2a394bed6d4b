/*
 * Saves one incident record and its related rows through BusinessRule.VelneRo calls, each built on
 * SQLConnStr, as a single background unit of work. The caller fills the public request fields,
 * calls dowork, then reads State, Percent, ErrMsg and the time fields. dowork writes the main
 * record first, choosing insert or update by strOPType, then rewrites the incident's object links.
 * Only for the 分派管理 class does it then rebuild the assignment and the per-type handler rows, by
 * matching strUserCodes against a view. Any exception stops the remaining steps and is recorded in
 * the response fields instead of being rethrown.
 */
using System;
using System.Data;
using System.Linq;
using KernelDev;
using DBComTables;
using DBComTables.TELTEVIA;
using BusinessRule;
using Model;
using Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.EnumType;
using Libraries;

namespace Libraries
{
    /// <summary>
    /// One instance holds the state of one run: fields such as iIncidentID are overwritten during
    /// dowork and read back by the caller afterwards.
    /// </summary>
    public class workIncidentAccept
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        /// <summary>
        /// Passed to every BusinessRule.VelneRo instance and to BaseGetData.GetDefinitionList; a
        /// new VelneRo is created for each call.
        /// </summary>
        public string SQLConnStr;

        #region Request
        /// <summary>
        /// Input for updates. On insert it is replaced by the value the insert call returns, and
        /// that value then keys the object rows and handler rows.
        /// </summary>
        public Int64 iIncidentID;
        public Int32 iCommID;
        /// <summary>
        /// Comma-separated type IDs. In the 分派管理 branch each non-empty entry is converted with
        /// AppGlobal.StrToLong and handled separately.
        /// </summary>
        public string strTypeID;
        public string strIncidentNum;
        public string strIncidentPlace;
        public Int64 iCustID;
        public Int64 iRoomID;
        public Int64 iRegionalID;
        public string strIncidentMan;
        public string strIncidentDate;
        public string strIncidentMode;
        public Int32 iDealLimit;
        public Int32 iDispLimit;
        public Int32 iReplyLimit;
        public string strIncidentContent;
        public string strReserveDate;
        public Int32 iReserveLimit;
        public string strPhone;
        public string strAdmiMan;
        /// <summary>
        /// Compared with "insert" after ToLower, so the match ignores case; any other value takes
        /// the update path. It must not be null, since ToLower is called on it.
        /// </summary>
        public string strOPType;
        public Int32 iDispType;
        public string strDispMan;
        public string strDispDate;
        public string strDealMan;
        public string strCoordinateNum;
        public Int32 iClassID;
        public Int64 iDeviceID;
        public string ErrMsg;
        public string ReqPath;
        /// <summary>
        /// When true, ObjectIDList is split on commas and each entry becomes one object row; when
        /// false, the incident's object rows are only deleted.
        /// </summary>
        public bool IsObjectCheck;
        public string ObjectIDList;
        public string ObjectNameList;
        public Int64 LocationID;
        public string IncidentImgs;
        public string TaskEqId;
        public string EmergencyDegree;
        public string iIncidentSource;
        public string strduty;
        public Int32 IsTouSu;

        #endregion

        #region 响应
        public int State = 0;
        public int Percent = 0;
        public bool Result = false;
        /// <summary>
        /// Read as input despite its region: either a comma-separated list of user codes or, when
        /// it has no comma, one code. These codes are checked against each incident type's handler
        /// posts.
        /// </summary>
        public string strUserCodes = "";
        #endregion

        /// <summary>
        /// Runs every step in order on the calling thread. Later steps use the iIncidentID set by
        /// earlier ones, so the order must hold: insert or update, then emergency degree, then
        /// objects, then dispatch.
        /// </summary>
        public void dowork()
        {
            try
            {
                // Progress counters for a single item: i becomes 1 at the end, so Percent works
                // out to 1 / 1 * 100 = 100 before State is set.
                int i = 0;
                int iTotal = 1;
                decimal iNoTotal = Convert.ToDecimal(iTotal);
                {
                    #region 营销事件
                    TbHSPRIncidentAccept aCaseExecute = new TbHSPRIncidentAccept();
                    aCaseExecute.IncidentID = iIncidentID;
                    aCaseExecute.CommID = iCommID;
                    aCaseExecute.TypeID = strTypeID;
                    aCaseExecute.IncidentNum = strIncidentNum;
                    aCaseExecute.IncidentPlace = strIncidentPlace;
                    aCaseExecute.CustID = iCustID;
                    aCaseExecute.RoomID = iRoomID;
                    aCaseExecute.RegionalID = iRegionalID;
                    aCaseExecute.IncidentMan = strIncidentMan;
                    aCaseExecute.IncidentDate = strIncidentDate;
                    aCaseExecute.IncidentMode = strIncidentMode;
                    aCaseExecute.DealLimit = iDealLimit;
                    aCaseExecute.ReplyLimit = iReplyLimit;
                    aCaseExecute.DispLimit = iDispLimit;
                    aCaseExecute.IncidentContent = strIncidentContent;
                    aCaseExecute.ReserveDate = strReserveDate;
                    aCaseExecute.ReserveLimit = iReserveLimit;
                    aCaseExecute.Phone = strPhone;
                    aCaseExecute.AdmiMan = strAdmiMan;
                    aCaseExecute.DeviceID = iDeviceID;
                    aCaseExecute.LocationID = this.LocationID;
                    aCaseExecute.IncidentImgs = this.IncidentImgs;
                    aCaseExecute.DrClass = this.iClassID;
                    aCaseExecute.IncidentSource = this.iIncidentSource;
                    aCaseExecute.Duty = this.strduty;
                    aCaseExecute.IsTouSu = this.IsTouSu;
                    aCaseExecute.TaskEqId = this.TaskEqId;
                    // EmergencyDegree arrives as a string and is converted with AppGlobal.StrToInt
                    // before it is stored.
                    aCaseExecute.EmergencyDegree = AppGlobal.StrToInt(this.EmergencyDegree);
                    if (strOPType.ToLower() == "insert")
                    {
                        // The returned ID replaces iIncidentID. aCaseExecute is passed by ref, so
                        // the call may also write values back into it.
                        iIncidentID = new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_Insert(ref aCaseExecute);
                        if (!string.IsNullOrEmpty(this.TaskEqId))
                        {
                            // Runs only on insert, and only when a task equipment ID was supplied.
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_EqUpdate(ref aCaseExecute);
                        }
                    }
                    else
                    {
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_Update(ref aCaseExecute);
                    }

                    // Runs after either branch, so the emergency degree is written for both new
                    // and existing incidents.
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_UpdateEmergencyDegree(ref aCaseExecute);


                    if (this.IsObjectCheck)
                    {
                        // Existing links are deleted first, so a re-save replaces the list instead
                        // of adding duplicates. Example: ObjectIDList "5,,7" yields two rows, 5
                        // and 7, because RemoveEmptyEntries drops the blank entry.
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptObject_DeleteALL(iIncidentID);
                        TbHSPRIncidentAcceptObject aIncidentAcceptObject = new TbHSPRIncidentAcceptObject();
                        string[] strObjectIDs = this.ObjectIDList.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int ii = 0; ii < strObjectIDs.Length; ii++)
                        {
                            // The same object is reused for every row, so the key is reset on each
                            // pass rather than keeping a value the previous insert may have
                            // written back by ref.
                            aIncidentAcceptObject.IncidentAcceptObjectID = 0; //自增主键
                            aIncidentAcceptObject.IncidentID = iIncidentID;
                            aIncidentAcceptObject.CommID = iCommID;
                            aIncidentAcceptObject.ObjectID = AppGlobal.StrToLong(strObjectIDs[ii]);
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptObject_Insert(ref aIncidentAcceptObject);

                        }
                    }
                    else
                    {
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptObject_DeleteALL(iIncidentID);
                    }
                    
                    #endregion

                    #region 分派管理
                    // Assignment and handler rows are rebuilt only for this class; for any other
                    // class the work ends after the object step.
                    if(iClassID==(int)清责事件分类.分派管理)
                    {
                        // A separate record that carries only the dispatch fields, so the
                        // assignment update does not pick up the acceptance fields set above.
                        TbHSPRIncidentAccept aDispatch = new TbHSPRIncidentAccept();
                        aDispatch.IncidentID = iIncidentID;
                        aDispatch.DispType = iDispType;
                        aDispatch.TypeID = strTypeID;
                        aDispatch.IncidentContent = strIncidentContent;
                        aDispatch.ReserveLimit = iReserveLimit;
                        aDispatch.DispMan = strDispMan;
                        aDispatch.DispDate = strDispDate;
                        aDispatch.DealMan = strDealMan;
                        aDispatch.CoordinateNum = strCoordinateNum;

                        
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAssigned_Update(ref aDispatch);  
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentUpdateDispManUserCode(aCaseExecute.IncidentID, aCaseExecute.CommID, aCaseExecute.DispMan, this.strDispMan);
                        // Clears all handler rows for the incident before they are re-added per
                        // type below, so a repeat run does not duplicate them.
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptDeal_Delete(aCaseExecute.CommID, aCaseExecute.IncidentID);
                        // Splits aCaseExecute.TypeID, which was set from strTypeID. Entries left
                        // empty by leading, trailing or doubled commas are skipped.
                        foreach (string s in aCaseExecute.TypeID.Split(','))
                        {
                            if (s == "") 
                            {
                                continue;
                            }
                            // Builds the filter fragment passed as SQLEx. The type ID is re-parsed
                            // as a number, so only its numeric value enters the text.
                            string pWefIn = "and CommID = " + iCommID.ToString();
                            pWefIn += " and TypeID  in( " + AppGlobal.StrToLong(s).ToString() + " )";
                            TbHSPRIncidentType aTbHSPRIncidentType = new TbHSPRIncidentType();
                            aTbHSPRIncidentType.SQLEx = pWefIn;
                            DataTable d = new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentType_Filter(ref aTbHSPRIncidentType);
                            // A type with no matching row adds no handler rows.
                            if (d.Rows.Count > 0)
                            {
                                string strCorpTypeID = "";
                                foreach (DataRow row in d.Rows)
                                {
                                    // Each CorpTypeID is quoted with its single quotes doubled,
                                    // giving a list such as ",'A','B'". The Substring below drops
                                    // the leading comma, leaving "'A','B'".
                                    strCorpTypeID += ",'" + row["CorpTypeID"].ToString().Replace("'", "''") + "'";
                                }
                                strCorpTypeID = strCorpTypeID.Substring(1, strCorpTypeID.Length - 1);

                                string strWef = "";
                                // A comma means several users. Each is queried on its own and
                                // inserted only if it belongs to one of the type's corp types.
                                if (strUserCodes.IndexOf(',') > -1)
                                {
                                    foreach (string strUserCode in strUserCodes.Split(','))
                                    {
                                        // The query is rebuilt on each pass, and any quotes in the
                                        // user code are doubled before it is embedded.
                                        strWef = "select UserCode,UserName,RoleName from View_HSPR_IncidentTypeProcessPostUser";
                                        strWef += " where CommID = '" + iCommID.ToString() + "' and CorpTypeID in (" + strCorpTypeID + ")";
                                        strWef += " and UserCode = '" + strUserCode.Replace("'", "''") + "' ";
                                        strWef += " group by UserCode,UserName,RoleName";
                                        int PageCount;
                                        int RecordTotal;
                                        DataSet ds = BaseGetData.GetDefinitionList(SQLConnStr,
                                                                                out PageCount,
                                                                                out RecordTotal,
                                                                                1,
                                                                                9999,
                                                                                "UserCode",
                                                                                0,
                                                                                strWef,
                                                                                "UserCode");

                                        // Only whether any row comes back matters; the row
                                        // contents are never read.
                                        if (ds.Tables[0].Rows.Count > 0)
                                        {
                                            new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptDeal_Insert(aCaseExecute.CommID, aCaseExecute.IncidentID, AppGlobal.StrToLong(s),strUserCode);
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a comma, the whole strUserCodes value is treated as
                                    // one user code and checked the same way.
                                    strWef = "select UserCode,UserName,RoleName from View_HSPR_IncidentTypeProcessPostUser";
                                    strWef += " where CommID = '" + iCommID.ToString() + "' and CorpTypeID in (" + strCorpTypeID + ")";
                                    strWef += " and UserCode = '" + strUserCodes.Replace("'", "''") + "' ";
                                    strWef += " group by UserCode,UserName,RoleName";
                                    int PageCount;
                                    int RecordTotal;
                                    DataSet ds = BaseGetData.GetDefinitionList(SQLConnStr,
                                                                            out PageCount,
                                                                            out RecordTotal,
                                                                            1,
                                                                            9999,
                                                                            "UserCode",
                                                                            0,
                                                                            strWef,
                                                                            "UserCode");

                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        // The whole strUserCodes value is stored as the user code.
                                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAcceptDeal_Insert(aCaseExecute.CommID, aCaseExecute.IncidentID, AppGlobal.StrToLong(s), strUserCodes);
                                    }
                                }
                            }
                        }
                    }
                    #endregion

                    #region 更新进度

                    i = i + 1;
                    Percent = Convert.ToInt32(((decimal)i / iNoTotal) * (decimal)100);
                    // Reached only when every step above has succeeded.
                    State = BgWorkState.完成;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with ReqPath, then records the message and time. State is set
                // to the error value so callers can tell failure from completion.
                AppGlobal.LogError(ex,this.ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs on success and on failure alike, so FinishTime is set whenever dowork
                // returns.
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }
    }
}
