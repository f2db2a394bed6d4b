/*
 * Holds one incident record as a large set of keyed string values in the ExtensibleObjectBase
 * store, exposed through typed properties. Many fields come in two forms, an unprefixed name and
 * an i- or str-prefixed one (IncidentID and iIncidentID, TypeID and strTypeID, DispMan and
 * strDispMan). Each form sits under its own key, so writing one leaves the other unchanged.
 * Getters parse numbers with Convert.ToInt32, Convert.ToInt64 or Convert.ToDecimal and the flag
 * IsObjectCheck with Convert.ToBoolean. A missing or empty value yields 0, false or null, except
 * strIncidentPlace, which yields an empty string. Setters store numbers and the bool through
 * ToString.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentAccept : ExtensibleObjectBase
    {
        public TbHSPRIncidentAccept()
        {
        }

        public TbHSPRIncidentAccept(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds the stored values by handing the serialized data to the base Deserialize;
            // an object made with the parameterless constructor starts empty, so its properties
            // read as 0, false, null or "".
            Deserialize(info, context);
        }

        public int CommID
        {
            // Each read calls GetValue up to three times: once when the value is null, twice when
            // it is "", and three times when a number is present and gets parsed.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IncidentID
        {
            // Stored under "IncidentID", separate from iIncidentID; setting IncidentID = 7 leaves
            // iIncidentID reading 0 until it is set too.
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string TypeID
        {
            // TypeID is text and is independent of strTypeID and TypeCode; each keeps its own key.
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return GetValue("TypeID"); else return null; }
            set { SetValue("TypeID", value); }
        }

        public string IncidentContent
        {
            get { if (GetValue("IncidentContent") != null && GetValue("IncidentContent") != "") return GetValue("IncidentContent"); else return null; }
            set { SetValue("IncidentContent", value); }
        }

        public int ReserveLimit
        {
            // ReserveLimit and iReserveLimit are separate ints under separate keys; an unset limit
            // reads as 0, the same as a stored 0.
            get { if (GetValue("ReserveLimit") != null && GetValue("ReserveLimit") != "") return Convert.ToInt32(GetValue("ReserveLimit")); else return 0; }
            set { SetValue("ReserveLimit", value.ToString()); }
        }

        public string DealMan
        {
            get { if (GetValue("DealMan") != null && GetValue("DealMan") != "") return GetValue("DealMan"); else return null; }
            set { SetValue("DealMan", value); }
        }

        public string MainEndDate
        {
            // Dates such as MainEndDate and MainStartDate are stored and returned as the text
            // given; nothing here parses them or checks their order.
            get { if (GetValue("MainEndDate") != null && GetValue("MainEndDate") != "") return GetValue("MainEndDate"); else return null; }
            set { SetValue("MainEndDate", value); }
        }

        public string DealSituation
        {
            get { if (GetValue("DealSituation") != null && GetValue("DealSituation") != "") return GetValue("DealSituation"); else return null; }
            set { SetValue("DealSituation", value); }
        }

        public string CustComments
        {
            get { if (GetValue("CustComments") != null && GetValue("CustComments") != "") return GetValue("CustComments"); else return null; }
            set { SetValue("CustComments", value); }
        }

        public string ServiceQuality
        {
            get { if (GetValue("ServiceQuality") != null && GetValue("ServiceQuality") != "") return GetValue("ServiceQuality"); else return null; }
            set { SetValue("ServiceQuality", value); }
        }

        public string ArticlesFacilities
        {
            get { if (GetValue("ArticlesFacilities") != null && GetValue("ArticlesFacilities") != "") return GetValue("ArticlesFacilities"); else return null; }
            set { SetValue("ArticlesFacilities", value); }
        }

        public string Signatory
        {
            get { if (GetValue("Signatory") != null && GetValue("Signatory") != "") return GetValue("Signatory"); else return null; }
            set { SetValue("Signatory", value); }
        }

        public int DealState
        {
            // DealState is an int parsed with Convert.ToInt32; the meaning of its values is not
            // defined in this class.
            get { if (GetValue("DealState") != null && GetValue("DealState") != "") return Convert.ToInt32(GetValue("DealState")); else return 0; }
            set { SetValue("DealState", value.ToString()); }
        }

        public string IncidentMemo
        {
            get { if (GetValue("IncidentMemo") != null && GetValue("IncidentMemo") != "") return GetValue("IncidentMemo"); else return null; }
            set { SetValue("IncidentMemo", value); }
        }

        public string FinishUser
        {
            get { if (GetValue("FinishUser") != null && GetValue("FinishUser") != "") return GetValue("FinishUser"); else return null; }
            set { SetValue("FinishUser", value); }
        }

        public long RegionalID
        {
            // RegionalID is a long and iRegionalID is another long under its own key; the two are
            // not kept in sync.
            get { if (GetValue("RegionalID") != null && GetValue("RegionalID") != "") return Convert.ToInt64(GetValue("RegionalID")); else return 0; }
            set { SetValue("RegionalID", value.ToString()); }
        }

        public long LocationID
        {
            get { if (GetValue("LocationID") != null && GetValue("LocationID") != "") return Convert.ToInt64(GetValue("LocationID")); else return 0; }
            set { SetValue("LocationID", value.ToString()); }
        }

        public int DispType
        {
            // DispType and iDispType are separate ints; a stored "1.0" throws FormatException
            // because only whole-number text parses.
            get { if (GetValue("DispType") != null && GetValue("DispType") != "") return Convert.ToInt32(GetValue("DispType")); else return 0; }
            set { SetValue("DispType", value.ToString()); }
        }

        public string CoordinateNum
        {
            get { if (GetValue("CoordinateNum") != null && GetValue("CoordinateNum") != "") return GetValue("CoordinateNum"); else return null; }
            set { SetValue("CoordinateNum", value); }
        }

        public string DispMan
        {
            get { if (GetValue("DispMan") != null && GetValue("DispMan") != "") return GetValue("DispMan"); else return null; }
            set { SetValue("DispMan", value); }
        }

        public string IncidentDate
        {
            get { if (GetValue("IncidentDate") != null && GetValue("IncidentDate") != "") return GetValue("IncidentDate"); else return null; }
            set { SetValue("IncidentDate", value); }
        }

        public string SQLConnStr
        {
            // Held in the same keyed store as the record fields and read and written the same way
            // as any other text property.
            get { if (GetValue("SQLConnStr") != null && GetValue("SQLConnStr") != "") return GetValue("SQLConnStr"); else return null; }
            set { SetValue("SQLConnStr", value); }
        }

        public long iIncidentID
        {
            // The i-prefixed copy of the incident ID; it parses independently, so a value set only
            // under IncidentID does not appear here.
            get { if (GetValue("iIncidentID") != null && GetValue("iIncidentID") != "") return Convert.ToInt64(GetValue("iIncidentID")); else return 0; }
            set { SetValue("iIncidentID", value.ToString()); }
        }

        public int iCommID
        {
            get { if (GetValue("iCommID") != null && GetValue("iCommID") != "") return Convert.ToInt32(GetValue("iCommID")); else return 0; }
            set { SetValue("iCommID", value.ToString()); }
        }

        public string strTypeID
        {
            // Independent of TypeID; setting one does not fill the other.
            get { if (GetValue("strTypeID") != null && GetValue("strTypeID") != "") return GetValue("strTypeID"); else return null; }
            set { SetValue("strTypeID", value); }
        }

        public string strIncidentNum
        {
            get { if (GetValue("strIncidentNum") != null && GetValue("strIncidentNum") != "") return GetValue("strIncidentNum"); else return null; }
            set { SetValue("strIncidentNum", value); }
        }

        public string TaskEqId
        {
            get { if (GetValue("TaskEqId") != null && GetValue("TaskEqId") != "") return GetValue("TaskEqId"); else return null; }
            set { SetValue("TaskEqId", value); }
        }

        public bool IsObjectCheck
        {
            // Setting true stores "True" via bool.ToString; Convert.ToBoolean accepts "True" or
            // "false" in any letter case, but a stored "1" or "0" throws FormatException. Unset
            // reads as false.
            get { if (GetValue("IsObjectCheck") != null && GetValue("IsObjectCheck") != "") return Convert.ToBoolean(GetValue("IsObjectCheck")); else return false; }
            set { SetValue("IsObjectCheck", value.ToString()); }
        }

        public string strIncidentPlace
        {
            // An absent or empty value reads as "" here, not null as with the other text
            // properties, so callers get a non-null string and setting "" round-trips as "".
            get { if (GetValue("strIncidentPlace") != null && GetValue("strIncidentPlace") != "") return GetValue("strIncidentPlace"); else return ""; }
            set { SetValue("strIncidentPlace", value); }
        }

        public long iCustID
        {
            // iCustID, iRoomID, iRegionalID and iDeviceID are longs under their own keys, apart
            // from CustID, RoomID, RegionalID and DeviceID.
            get { if (GetValue("iCustID") != null && GetValue("iCustID") != "") return Convert.ToInt64(GetValue("iCustID")); else return 0; }
            set { SetValue("iCustID", value.ToString()); }
        }

        public long iRoomID
        {
            get { if (GetValue("iRoomID") != null && GetValue("iRoomID") != "") return Convert.ToInt64(GetValue("iRoomID")); else return 0; }
            set { SetValue("iRoomID", value.ToString()); }
        }

        public long iRegionalID
        {
            get { if (GetValue("iRegionalID") != null && GetValue("iRegionalID") != "") return Convert.ToInt64(GetValue("iRegionalID")); else return 0; }
            set { SetValue("iRegionalID", value.ToString()); }
        }

        public long iDeviceID
        {
            get { if (GetValue("iDeviceID") != null && GetValue("iDeviceID") != "") return Convert.ToInt64(GetValue("iDeviceID")); else return 0; }
            set { SetValue("iDeviceID", value.ToString()); }
        }

        public string ObjectIDList
        {
            // ObjectIDList and ObjectNameList are single strings; this class neither splits nor
            // checks them, so any list format is up to the code that fills them.
            get { if (GetValue("ObjectIDList") != null && GetValue("ObjectIDList") != "") return GetValue("ObjectIDList"); else return null; }
            set { SetValue("ObjectIDList", value); }
        }

        public string ObjectNameList
        {
            get { if (GetValue("ObjectNameList") != null && GetValue("ObjectNameList") != "") return GetValue("ObjectNameList"); else return null; }
            set { SetValue("ObjectNameList", value); }
        }

        public string strIncidentMan
        {
            get { if (GetValue("strIncidentMan") != null && GetValue("strIncidentMan") != "") return GetValue("strIncidentMan"); else return null; }
            set { SetValue("strIncidentMan", value); }
        }

        public string strIncidentDate
        {
            get { if (GetValue("strIncidentDate") != null && GetValue("strIncidentDate") != "") return GetValue("strIncidentDate"); else return null; }
            set { SetValue("strIncidentDate", value); }
        }

        public string strIncidentMode
        {
            get { if (GetValue("strIncidentMode") != null && GetValue("strIncidentMode") != "") return GetValue("strIncidentMode"); else return null; }
            set { SetValue("strIncidentMode", value); }
        }

        public int iDealLimit
        {
            // iDealLimit, iReplyLimit and iDispLimit are ints under their own keys, apart from
            // DealLimit, ReplyLimit and DispLimit.
            get { if (GetValue("iDealLimit") != null && GetValue("iDealLimit") != "") return Convert.ToInt32(GetValue("iDealLimit")); else return 0; }
            set { SetValue("iDealLimit", value.ToString()); }
        }

        public int iReplyLimit
        {
            get { if (GetValue("iReplyLimit") != null && GetValue("iReplyLimit") != "") return Convert.ToInt32(GetValue("iReplyLimit")); else return 0; }
            set { SetValue("iReplyLimit", value.ToString()); }
        }

        public int iDispLimit
        {
            get { if (GetValue("iDispLimit") != null && GetValue("iDispLimit") != "") return Convert.ToInt32(GetValue("iDispLimit")); else return 0; }
            set { SetValue("iDispLimit", value.ToString()); }
        }

        public string strIncidentContent
        {
            get { if (GetValue("strIncidentContent") != null && GetValue("strIncidentContent") != "") return GetValue("strIncidentContent"); else return null; }
            set { SetValue("strIncidentContent", value); }
        }

        public string strReserveDate
        {
            get { if (GetValue("strReserveDate") != null && GetValue("strReserveDate") != "") return GetValue("strReserveDate"); else return null; }
            set { SetValue("strReserveDate", value); }
        }

        public int iReserveLimit
        {
            get { if (GetValue("iReserveLimit") != null && GetValue("iReserveLimit") != "") return Convert.ToInt32(GetValue("iReserveLimit")); else return 0; }
            set { SetValue("iReserveLimit", value.ToString()); }
        }

        public string strPhone
        {
            get { if (GetValue("strPhone") != null && GetValue("strPhone") != "") return GetValue("strPhone"); else return null; }
            set { SetValue("strPhone", value); }
        }

        public string strAdmiMan
        {
            get { if (GetValue("strAdmiMan") != null && GetValue("strAdmiMan") != "") return GetValue("strAdmiMan"); else return null; }
            set { SetValue("strAdmiMan", value); }
        }

        public string strOPType
        {
            get { if (GetValue("strOPType") != null && GetValue("strOPType") != "") return GetValue("strOPType"); else return null; }
            set { SetValue("strOPType", value); }
        }

        public int iClassID
        {
            get { if (GetValue("iClassID") != null && GetValue("iClassID") != "") return Convert.ToInt32(GetValue("iClassID")); else return 0; }
            set { SetValue("iClassID", value.ToString()); }
        }

        public string IncidentImgs
        {
            // Image references are kept as one text value, returned exactly as stored.
            get { if (GetValue("IncidentImgs") != null && GetValue("IncidentImgs") != "") return GetValue("IncidentImgs"); else return null; }
            set { SetValue("IncidentImgs", value); }
        }

        public int EmergencyDegree
        {
            // EmergencyDegree is parsed with Convert.ToInt32; unset reads as 0, and a value above
            // 2147483647 throws OverflowException.
            get { if (GetValue("EmergencyDegree") != null && GetValue("EmergencyDegree") != "") return Convert.ToInt32(GetValue("EmergencyDegree")); else return 0; }
            set { SetValue("EmergencyDegree", value.ToString()); }
        }

        public string iIncidentSource
        {
            // Despite its prefix, iIncidentSource is a string, not a number; it is stored apart
            // from IncidentSource.
            get { if (GetValue("iIncidentSource") != null && GetValue("iIncidentSource") != "") return GetValue("iIncidentSource"); else return null; }
            set { SetValue("iIncidentSource", value); }
        }

        public string strduty
        {
            get { if (GetValue("strduty") != null && GetValue("strduty") != "") return GetValue("strduty"); else return null; }
            set { SetValue("strduty", value); }
        }

        public int IsTouSu
        {
            // IsTouSu is an int flag parsed from text; unset and a stored "0" both read as 0.
            get { if (GetValue("IsTouSu") != null && GetValue("IsTouSu") != "") return Convert.ToInt32(GetValue("IsTouSu")); else return 0; }
            set { SetValue("IsTouSu", value.ToString()); }
        }

        public int iDispType
        {
            get { if (GetValue("iDispType") != null && GetValue("iDispType") != "") return Convert.ToInt32(GetValue("iDispType")); else return 0; }
            set { SetValue("iDispType", value.ToString()); }
        }

        public string strDispMan
        {
            // strDispMan and DispMan, like strDispDate and DispDate, are separate keys; filling
            // one leaves the other null.
            get { if (GetValue("strDispMan") != null && GetValue("strDispMan") != "") return GetValue("strDispMan"); else return null; }
            set { SetValue("strDispMan", value); }
        }

        public string strDispDate
        {
            get { if (GetValue("strDispDate") != null && GetValue("strDispDate") != "") return GetValue("strDispDate"); else return null; }
            set { SetValue("strDispDate", value); }
        }

        public string strDealMan
        {
            get { if (GetValue("strDealMan") != null && GetValue("strDealMan") != "") return GetValue("strDealMan"); else return null; }
            set { SetValue("strDealMan", value); }
        }

        public string strCoordinateNum
        {
            get { if (GetValue("strCoordinateNum") != null && GetValue("strCoordinateNum") != "") return GetValue("strCoordinateNum"); else return null; }
            set { SetValue("strCoordinateNum", value); }
        }

        public string strUserCodes
        {
            get { if (GetValue("strUserCodes") != null && GetValue("strUserCodes") != "") return GetValue("strUserCodes"); else return null; }
            set { SetValue("strUserCodes", value); }
        }

        public string State
        {
            // State is text, unlike the int DealState, and is read and written under its own key.
            get { if (GetValue("State") != null && GetValue("State") != "") return GetValue("State"); else return null; }
            set { SetValue("State", value); }
        }

        public long CustID
        {
            // CustID and RoomID are longs; setting CustID = 1001 stores "1001" and reads back
            // 1001.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string IncidentNum
        {
            get { if (GetValue("IncidentNum") != null && GetValue("IncidentNum") != "") return GetValue("IncidentNum"); else return null; }
            set { SetValue("IncidentNum", value); }
        }

        public string IncidentPlace
        {
            get { if (GetValue("IncidentPlace") != null && GetValue("IncidentPlace") != "") return GetValue("IncidentPlace"); else return null; }
            set { SetValue("IncidentPlace", value); }
        }

        public string IncidentMan
        {
            get { if (GetValue("IncidentMan") != null && GetValue("IncidentMan") != "") return GetValue("IncidentMan"); else return null; }
            set { SetValue("IncidentMan", value); }
        }

        public string IncidentMode
        {
            get { if (GetValue("IncidentMode") != null && GetValue("IncidentMode") != "") return GetValue("IncidentMode"); else return null; }
            set { SetValue("IncidentMode", value); }
        }

        public int DealLimit
        {
            // DealLimit is an int separate from iDealLimit; unset reads as 0.
            get { if (GetValue("DealLimit") != null && GetValue("DealLimit") != "") return Convert.ToInt32(GetValue("DealLimit")); else return 0; }
            set { SetValue("DealLimit", value.ToString()); }
        }

        public string ReserveDate
        {
            get { if (GetValue("ReserveDate") != null && GetValue("ReserveDate") != "") return GetValue("ReserveDate"); else return null; }
            set { SetValue("ReserveDate", value); }
        }

        public string Phone
        {
            get { if (GetValue("Phone") != null && GetValue("Phone") != "") return GetValue("Phone"); else return null; }
            set { SetValue("Phone", value); }
        }

        public string AdmiMan
        {
            get { if (GetValue("AdmiMan") != null && GetValue("AdmiMan") != "") return GetValue("AdmiMan"); else return null; }
            set { SetValue("AdmiMan", value); }
        }

        public string DispDate
        {
            get { if (GetValue("DispDate") != null && GetValue("DispDate") != "") return GetValue("DispDate"); else return null; }
            set { SetValue("DispDate", value); }
        }

        public string Reasons
        {
            get { if (GetValue("Reasons") != null && GetValue("Reasons") != "") return GetValue("Reasons"); else return null; }
            set { SetValue("Reasons", value); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        public int ReplyLimit
        {
            get { if (GetValue("ReplyLimit") != null && GetValue("ReplyLimit") != "") return Convert.ToInt32(GetValue("ReplyLimit")); else return 0; }
            set { SetValue("ReplyLimit", value.ToString()); }
        }

        public int DispLimit
        {
            get { if (GetValue("DispLimit") != null && GetValue("DispLimit") != "") return Convert.ToInt32(GetValue("DispLimit")); else return 0; }
            set { SetValue("DispLimit", value.ToString()); }
        }

        public int DrClass
        {
            // DrClass is an int parsed from text, with 0 for a missing value.
            get { if (GetValue("DrClass") != null && GetValue("DrClass") != "") return Convert.ToInt32(GetValue("DrClass")); else return 0; }
            set { SetValue("DrClass", value.ToString()); }
        }

        public string IncidentSource
        {
            get { if (GetValue("IncidentSource") != null && GetValue("IncidentSource") != "") return GetValue("IncidentSource"); else return null; }
            set { SetValue("IncidentSource", value); }
        }

        public string Duty
        {
            get { if (GetValue("Duty") != null && GetValue("Duty") != "") return GetValue("Duty"); else return null; }
            set { SetValue("Duty", value); }
        }

        public string CloseUserCode
        {
            get { if (GetValue("CloseUserCode") != null && GetValue("CloseUserCode") != "") return GetValue("CloseUserCode"); else return null; }
            set { SetValue("CloseUserCode", value); }
        }

        public string CloseUser
        {
            get { if (GetValue("CloseUser") != null && GetValue("CloseUser") != "") return GetValue("CloseUser"); else return null; }
            set { SetValue("CloseUser", value); }
        }

        public string CloseSituation
        {
            get { if (GetValue("CloseSituation") != null && GetValue("CloseSituation") != "") return GetValue("CloseSituation"); else return null; }
            set { SetValue("CloseSituation", value); }
        }

        public int CloseType
        {
            // CloseType and IsClose are separate ints, each under its own key; setting one does
            // not change the other.
            get { if (GetValue("CloseType") != null && GetValue("CloseType") != "") return Convert.ToInt32(GetValue("CloseType")); else return 0; }
            set { SetValue("CloseType", value.ToString()); }
        }

        public int IsClose
        {
            get { if (GetValue("IsClose") != null && GetValue("IsClose") != "") return Convert.ToInt32(GetValue("IsClose")); else return 0; }
            set { SetValue("IsClose", value.ToString()); }
        }

        public string CloseTime
        {
            get { if (GetValue("CloseTime") != null && GetValue("CloseTime") != "") return GetValue("CloseTime"); else return null; }
            set { SetValue("CloseTime", value); }
        }

        public string NoNormalCloseReasons
        {
            // Text kept apart from CloseSituation; each has its own key.
            get { if (GetValue("NoNormalCloseReasons") != null && GetValue("NoNormalCloseReasons") != "") return GetValue("NoNormalCloseReasons"); else return null; }
            set { SetValue("NoNormalCloseReasons", value); }
        }

        public string AdmiDate
        {
            get { if (GetValue("AdmiDate") != null && GetValue("AdmiDate") != "") return GetValue("AdmiDate"); else return null; }
            set { SetValue("AdmiDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string MainStartDate
        {
            get { if (GetValue("MainStartDate") != null && GetValue("MainStartDate") != "") return GetValue("MainStartDate"); else return null; }
            set { SetValue("MainStartDate", value); }
        }

        public int IsDelete
        {
            // IsDelete is an int flag; unset reads as 0, and setting 1 stores "1".
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string CallIncidentType
        {
            get { if (GetValue("CallIncidentType") != null && GetValue("CallIncidentType") != "") return GetValue("CallIncidentType"); else return null; }
            set { SetValue("CallIncidentType", value); }
        }

        public string ProcessIncidentImgs
        {
            get { if (GetValue("ProcessIncidentImgs") != null && GetValue("ProcessIncidentImgs") != "") return GetValue("ProcessIncidentImgs"); else return null; }
            set { SetValue("ProcessIncidentImgs", value); }
        }

        public int IsReWork
        {
            // IsReWork is an int; ReWorkDate, ReWorkCreater and ReWorkContent are separate text
            // keys and are not cleared when it changes.
            get { if (GetValue("IsReWork") != null && GetValue("IsReWork") != "") return Convert.ToInt32(GetValue("IsReWork")); else return 0; }
            set { SetValue("IsReWork", value.ToString()); }
        }

        public string ReWorkDate
        {
            get { if (GetValue("ReWorkDate") != null && GetValue("ReWorkDate") != "") return GetValue("ReWorkDate"); else return null; }
            set { SetValue("ReWorkDate", value); }
        }

        public string ReWorkCreater
        {
            get { if (GetValue("ReWorkCreater") != null && GetValue("ReWorkCreater") != "") return GetValue("ReWorkCreater"); else return null; }
            set { SetValue("ReWorkCreater", value); }
        }

        public string ReWorkContent
        {
            get { if (GetValue("ReWorkContent") != null && GetValue("ReWorkContent") != "") return GetValue("ReWorkContent"); else return null; }
            set { SetValue("ReWorkContent", value); }
        }

        public string DeleteReasons
        {
            get { if (GetValue("DeleteReasons") != null && GetValue("DeleteReasons") != "") return GetValue("DeleteReasons"); else return null; }
            set { SetValue("DeleteReasons", value); }
        }

        public string DeleteDate
        {
            get { if (GetValue("DeleteDate") != null && GetValue("DeleteDate") != "") return GetValue("DeleteDate"); else return null; }
            set { SetValue("DeleteDate", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public int IsStatistics
        {
            // IsStatistics is an int flag parsed with Convert.ToInt32.
            get { if (GetValue("IsStatistics") != null && GetValue("IsStatistics") != "") return Convert.ToInt32(GetValue("IsStatistics")); else return 0; }
            set { SetValue("IsStatistics", value.ToString()); }
        }

        public decimal DueAmount
        {
            // Both the setter's ToString and the getter's Convert.ToDecimal use the current
            // culture, so the text round-trips when written and read under the same culture; under
            // a dot-separator culture 12.5m is stored as "12.5". Unset reads as 0.
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public int IsTell
        {
            // IsTell is an int flag; unset reads as 0.
            get { if (GetValue("IsTell") != null && GetValue("IsTell") != "") return Convert.ToInt32(GetValue("IsTell")); else return 0; }
            set { SetValue("IsTell", value.ToString()); }
        }

        public string PrintTime
        {
            get { if (GetValue("PrintTime") != null && GetValue("PrintTime") != "") return GetValue("PrintTime"); else return null; }
            set { SetValue("PrintTime", value); }
        }

        public int PrintCount
        {
            // PrintCount is a stored int with no increment helper; a caller must read it, add one
            // and set it back, so 0 is returned when it was never set.
            get { if (GetValue("PrintCount") != null && GetValue("PrintCount") != "") return Convert.ToInt32(GetValue("PrintCount")); else return 0; }
            set { SetValue("PrintCount", value.ToString()); }
        }

        public string PrintUserName
        {
            get { if (GetValue("PrintUserName") != null && GetValue("PrintUserName") != "") return GetValue("PrintUserName"); else return null; }
            set { SetValue("PrintUserName", value); }
        }

        public int IsReceipt
        {
            // IsReceipt is an int; ReceiptUserName is a separate text key.
            get { if (GetValue("IsReceipt") != null && GetValue("IsReceipt") != "") return Convert.ToInt32(GetValue("IsReceipt")); else return 0; }
            set { SetValue("IsReceipt", value.ToString()); }
        }

        public string ReceiptUserName
        {
            get { if (GetValue("ReceiptUserName") != null && GetValue("ReceiptUserName") != "") return GetValue("ReceiptUserName"); else return null; }
            set { SetValue("ReceiptUserName", value); }
        }

        public string SignDate
        {
            get { if (GetValue("SignDate") != null && GetValue("SignDate") != "") return GetValue("SignDate"); else return null; }
            set { SetValue("SignDate", value); }
        }

        public string EID
        {
            get { if (GetValue("EID") != null && GetValue("EID") != "") return GetValue("EID"); else return null; }
            set { SetValue("EID", value); }
        }

        public string DispUserCode
        {
            get { if (GetValue("DispUserCode") != null && GetValue("DispUserCode") != "") return GetValue("DispUserCode"); else return null; }
            set { SetValue("DispUserCode", value); }
        }

        public string ReceivingDate
        {
            get { if (GetValue("ReceivingDate") != null && GetValue("ReceivingDate") != "") return GetValue("ReceivingDate"); else return null; }
            set { SetValue("ReceivingDate", value); }
        }

        public string ArriveData
        {
            get { if (GetValue("ArriveData") != null && GetValue("ArriveData") != "") return GetValue("ArriveData"); else return null; }
            set { SetValue("ArriveData", value); }
        }

        public string Warranty
        {
            get { if (GetValue("Warranty") != null && GetValue("Warranty") != "") return GetValue("Warranty"); else return null; }
            set { SetValue("Warranty", value); }
        }

        public string SignatoryImg
        {
            // The signature image is a text value returned exactly as stored.
            get { if (GetValue("SignatoryImg") != null && GetValue("SignatoryImg") != "") return GetValue("SignatoryImg"); else return null; }
            set { SetValue("SignatoryImg", value); }
        }

        public string DeleteUserCode
        {
            get { if (GetValue("DeleteUserCode") != null && GetValue("DeleteUserCode") != "") return GetValue("DeleteUserCode"); else return null; }
            set { SetValue("DeleteUserCode", value); }
        }

        public string KPToSMReasons
        {
            // KPToSMReasons, KPToSMTime and KPToSMUserCode are three independent text keys.
            get { if (GetValue("KPToSMReasons") != null && GetValue("KPToSMReasons") != "") return GetValue("KPToSMReasons"); else return null; }
            set { SetValue("KPToSMReasons", value); }
        }

        public string KPToSMTime
        {
            get { if (GetValue("KPToSMTime") != null && GetValue("KPToSMTime") != "") return GetValue("KPToSMTime"); else return null; }
            set { SetValue("KPToSMTime", value); }
        }

        public string KPToSMUserCode
        {
            get { if (GetValue("KPToSMUserCode") != null && GetValue("KPToSMUserCode") != "") return GetValue("KPToSMUserCode"); else return null; }
            set { SetValue("KPToSMUserCode", value); }
        }

        public int IsReply
        {
            // IsReply is an int flag parsed from text; unset reads as 0.
            get { if (GetValue("IsReply") != null && GetValue("IsReply") != "") return Convert.ToInt32(GetValue("IsReply")); else return 0; }
            set { SetValue("IsReply", value.ToString()); }
        }

        public string ReplyResult
        {
            get { if (GetValue("ReplyResult") != null && GetValue("ReplyResult") != "") return GetValue("ReplyResult"); else return null; }
            set { SetValue("ReplyResult", value); }
        }

        public string ReplyeValuate
        {
            // The key "ReplyeValuate" is spelled this way in both accessors; stored data must use
            // the same key for this property to find it.
            get { if (GetValue("ReplyeValuate") != null && GetValue("ReplyeValuate") != "") return GetValue("ReplyeValuate"); else return null; }
            set { SetValue("ReplyeValuate", value); }
        }
    }
}
