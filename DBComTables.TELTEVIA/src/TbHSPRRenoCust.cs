/*
 * Exposes one record's named text values as typed properties through the inherited GetValue and
 * SetValue. Ids, counts and flags are integers parsed on each read and read as 0 when absent or
 * empty. Every date here is plain text returned as stored, or null when empty. No property is
 * computed from another; each reads and writes only its own key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRenoCust : ExtensibleObjectBase
    {
        public TbHSPRRenoCust()
        {
        }

        /// <summary>
        /// Deserialization constructor that only forwards to the inherited Deserialize.
        /// </summary>
        public TbHSPRRenoCust(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Int32 parse: "3" reads as 3 and absent reads as 0. Text beyond int range throws
            // OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RenoID
        {
            // Int64 parse on each read. An unset id reads as 0 rather than null.
            get { if (GetValue("RenoID") != null && GetValue("RenoID") != "") return Convert.ToInt64(GetValue("RenoID")); else return 0; }
            set { SetValue("RenoID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            // Int64 parse; non-numeric text throws FormatException when read.
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long CustID
        {
            // Same Int64 parsing as RoomID, with 0 for absent or empty text.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string ApplyDate
        {
            // Date kept as raw text with no parsing or format check; empty reads as null.
            get { if (GetValue("ApplyDate") != null && GetValue("ApplyDate") != "") return GetValue("ApplyDate"); else return null; }
            set { SetValue("ApplyDate", value); }
        }

        public string MobilePhone
        {
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string AdmiMan
        {
            get { if (GetValue("AdmiMan") != null && GetValue("AdmiMan") != "") return GetValue("AdmiMan"); else return null; }
            set { SetValue("AdmiMan", value); }
        }

        public string AdmiDate
        {
            get { if (GetValue("AdmiDate") != null && GetValue("AdmiDate") != "") return GetValue("AdmiDate"); else return null; }
            set { SetValue("AdmiDate", value); }
        }

        public string FormerReno
        {
            get { if (GetValue("FormerReno") != null && GetValue("FormerReno") != "") return GetValue("FormerReno"); else return null; }
            set { SetValue("FormerReno", value); }
        }

        public string ConsContent
        {
            get { if (GetValue("ConsContent") != null && GetValue("ConsContent") != "") return GetValue("ConsContent"); else return null; }
            set { SetValue("ConsContent", value); }
        }

        /// <summary>
        /// Text, not DateTime, so any format the writer used is returned unchanged and no ordering
        /// against the end dates is checked here.
        /// </summary>
        public string RenoStartDate
        {
            get { if (GetValue("RenoStartDate") != null && GetValue("RenoStartDate") != "") return GetValue("RenoStartDate"); else return null; }
            set { SetValue("RenoStartDate", value); }
        }

        /// <summary>
        /// Stored separately from ExpRenoDays; neither is derived from the other here.
        /// </summary>
        public string ExpRenoEndDate
        {
            get { if (GetValue("ExpRenoEndDate") != null && GetValue("ExpRenoEndDate") != "") return GetValue("ExpRenoEndDate"); else return null; }
            set { SetValue("ExpRenoEndDate", value); }
        }

        /// <summary>
        /// Raw text like the other dates; null when empty.
        /// </summary>
        public string ActRenoEndDate
        {
            get { if (GetValue("ActRenoEndDate") != null && GetValue("ActRenoEndDate") != "") return GetValue("ActRenoEndDate"); else return null; }
            set { SetValue("ActRenoEndDate", value); }
        }

        public string ConsUnit
        {
            get { if (GetValue("ConsUnit") != null && GetValue("ConsUnit") != "") return GetValue("ConsUnit"); else return null; }
            set { SetValue("ConsUnit", value); }
        }

        public string QuaGrades
        {
            get { if (GetValue("QuaGrades") != null && GetValue("QuaGrades") != "") return GetValue("QuaGrades"); else return null; }
            set { SetValue("QuaGrades", value); }
        }

        public string OfficeAddr
        {
            get { if (GetValue("OfficeAddr") != null && GetValue("OfficeAddr") != "") return GetValue("OfficeAddr"); else return null; }
            set { SetValue("OfficeAddr", value); }
        }

        public string LiceNumber
        {
            get { if (GetValue("LiceNumber") != null && GetValue("LiceNumber") != "") return GetValue("LiceNumber"); else return null; }
            set { SetValue("LiceNumber", value); }
        }

        public string UnitRespMan
        {
            get { if (GetValue("UnitRespMan") != null && GetValue("UnitRespMan") != "") return GetValue("UnitRespMan"); else return null; }
            set { SetValue("UnitRespMan", value); }
        }

        public string UnitRespManTel
        {
            get { if (GetValue("UnitRespManTel") != null && GetValue("UnitRespManTel") != "") return GetValue("UnitRespManTel"); else return null; }
            set { SetValue("UnitRespManTel", value); }
        }

        public string SceneRespMan
        {
            get { if (GetValue("SceneRespMan") != null && GetValue("SceneRespMan") != "") return GetValue("SceneRespMan"); else return null; }
            set { SetValue("SceneRespMan", value); }
        }

        public string SceneRespManTel
        {
            get { if (GetValue("SceneRespManTel") != null && GetValue("SceneRespManTel") != "") return GetValue("SceneRespManTel"); else return null; }
            set { SetValue("SceneRespManTel", value); }
        }

        public int AdmissionNum
        {
            // Int32 count; absent reads as 0, the same as a stored 0.
            get { if (GetValue("AdmissionNum") != null && GetValue("AdmissionNum") != "") return Convert.ToInt32(GetValue("AdmissionNum")); else return 0; }
            set { SetValue("AdmissionNum", value.ToString()); }
        }

        public int Islive
        {
            // Integer flag with no range check, so any integer text is accepted and read back.
            get { if (GetValue("Islive") != null && GetValue("Islive") != "") return Convert.ToInt32(GetValue("Islive")); else return 0; }
            set { SetValue("Islive", value.ToString()); }
        }

        public int IsSubmit
        {
            // Integer flag; absent or empty text reads as 0.
            get { if (GetValue("IsSubmit") != null && GetValue("IsSubmit") != "") return Convert.ToInt32(GetValue("IsSubmit")); else return 0; }
            set { SetValue("IsSubmit", value.ToString()); }
        }

        public string RenoPermitSign
        {
            // Text; an empty value reads as null.
            get { if (GetValue("RenoPermitSign") != null && GetValue("RenoPermitSign") != "") return GetValue("RenoPermitSign"); else return null; }
            set { SetValue("RenoPermitSign", value); }
        }

        public string Handling
        {
            get { if (GetValue("Handling") != null && GetValue("Handling") != "") return GetValue("Handling"); else return null; }
            set { SetValue("Handling", value); }
        }

        public int DrawingProg
        {
            // Stored as an int with no bounds enforced here. Text beyond int range throws
            // OverflowException on read.
            get { if (GetValue("DrawingProg") != null && GetValue("DrawingProg") != "") return Convert.ToInt32(GetValue("DrawingProg")); else return 0; }
            set { SetValue("DrawingProg", value.ToString()); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDecoration
        {
            // Integer flag, parsed on each read; absent reads as 0.
            get { if (GetValue("IsDecoration") != null && GetValue("IsDecoration") != "") return Convert.ToInt32(GetValue("IsDecoration")); else return 0; }
            set { SetValue("IsDecoration", value.ToString()); }
        }

        public string Engineering
        {
            get { if (GetValue("Engineering") != null && GetValue("Engineering") != "") return GetValue("Engineering"); else return null; }
            set { SetValue("Engineering", value); }
        }

        public int IsOrderly
        {
            // Separate from the Orderly text; setting one does not change the other.
            get { if (GetValue("IsOrderly") != null && GetValue("IsOrderly") != "") return Convert.ToInt32(GetValue("IsOrderly")); else return 0; }
            set { SetValue("IsOrderly", value.ToString()); }
        }

        public string Orderly
        {
            // Text stored under its own key; empty reads as null.
            get { if (GetValue("Orderly") != null && GetValue("Orderly") != "") return GetValue("Orderly"); else return null; }
            set { SetValue("Orderly", value); }
        }

        public int ExpRenoDays
        {
            // Not computed from RenoStartDate and ExpRenoEndDate; it is only what was stored, or
            // 0.
            get { if (GetValue("ExpRenoDays") != null && GetValue("ExpRenoDays") != "") return Convert.ToInt32(GetValue("ExpRenoDays")); else return 0; }
            set { SetValue("ExpRenoDays", value.ToString()); }
        }

        public string ExtensionDate
        {
            // Raw text, returned as stored or null when empty.
            get { if (GetValue("ExtensionDate") != null && GetValue("ExtensionDate") != "") return GetValue("ExtensionDate"); else return null; }
            set { SetValue("ExtensionDate", value); }
        }

        public string DownTimeRecord
        {
            get { if (GetValue("DownTimeRecord") != null && GetValue("DownTimeRecord") != "") return GetValue("DownTimeRecord"); else return null; }
            set { SetValue("DownTimeRecord", value); }
        }

        public int ActRenoDays
        {
            // Stored on its own key and not derived from RenoStartDate and ActRenoEndDate here;
            // absent reads as 0.
            get { if (GetValue("ActRenoDays") != null && GetValue("ActRenoDays") != "") return Convert.ToInt32(GetValue("ActRenoDays")); else return 0; }
            set { SetValue("ActRenoDays", value.ToString()); }
        }

        public string RenoStatus
        {
            // Held as free text; nothing here restricts it to a set of values.
            get { if (GetValue("RenoStatus") != null && GetValue("RenoStatus") != "") return GetValue("RenoStatus"); else return null; }
            set { SetValue("RenoStatus", value); }
        }

        public string RenoChangeDate
        {
            get { if (GetValue("RenoChangeDate") != null && GetValue("RenoChangeDate") != "") return GetValue("RenoChangeDate"); else return null; }
            set { SetValue("RenoChangeDate", value); }
        }

        public string RenoChangeReason
        {
            get { if (GetValue("RenoChangeReason") != null && GetValue("RenoChangeReason") != "") return GetValue("RenoChangeReason"); else return null; }
            set { SetValue("RenoChangeReason", value); }
        }

        public string HistoryRecord
        {
            // Returned as one stored text value; nothing here appends to it, so a setter call
            // replaces the whole text.
            get { if (GetValue("HistoryRecord") != null && GetValue("HistoryRecord") != "") return GetValue("HistoryRecord"); else return null; }
            set { SetValue("HistoryRecord", value); }
        }
    }
}
