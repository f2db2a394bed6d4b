/*
 * Maps one household member record onto named string fields in the inherited store through typed
 * properties. CommID, IsDelete and IsEntrust parse as ints, and HoldID, CustID, RoomID and
 * MemberCode parse as longs; each reads 0 when the field is null or empty. All other properties
 * are text that reads as null when null or empty. Setters store numbers via ToString() and text
 * unchanged, and no property validates or derives another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRHousehold : ExtensibleObjectBase
    {
        public TbHSPRHousehold()
        {
        }

        /// <summary>
        /// Serialization constructor: delegates entirely to the inherited Deserialize with the
        /// supplied info and context.
        /// </summary>
        public TbHSPRHousehold(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is a 32-bit int, so a stored string above 2147483647 throws OverflowException
            // in Convert.ToInt32, whereas HoldID, CustID and RoomID accept 64-bit values.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long HoldID
        {
            get { if (GetValue("HoldID") != null && GetValue("HoldID") != "") return Convert.ToInt64(GetValue("HoldID")); else return 0; }
            set { SetValue("HoldID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        /// <summary>
        /// Surname and Name are separate fields. Nothing here joins or trims them, so each returns
        /// exactly what was set, except that "" reads as null.
        /// </summary>
        public string Surname
        {
            get { if (GetValue("Surname") != null && GetValue("Surname") != "") return GetValue("Surname"); else return null; }
            set { SetValue("Surname", value); }
        }

        public string Name
        {
            get { if (GetValue("Name") != null && GetValue("Name") != "") return GetValue("Name"); else return null; }
            set { SetValue("Name", value); }
        }

        public string Sex
        {
            // Sex is free text; no fixed set of values is checked here.
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string Birthday
        {
            // Birthday is kept as a string, so no date parsing or validation happens here; any
            // text is accepted and returned as stored.
            get { if (GetValue("Birthday") != null && GetValue("Birthday") != "") return GetValue("Birthday"); else return null; }
            set { SetValue("Birthday", value); }
        }

        public string Nationality
        {
            get { if (GetValue("Nationality") != null && GetValue("Nationality") != "") return GetValue("Nationality"); else return null; }
            set { SetValue("Nationality", value); }
        }

        public string WorkUnit
        {
            get { if (GetValue("WorkUnit") != null && GetValue("WorkUnit") != "") return GetValue("WorkUnit"); else return null; }
            set { SetValue("WorkUnit", value); }
        }

        public string PaperName
        {
            // PaperName and PaperCode are stored separately as text, so a code with leading zeros
            // or letters keeps its exact form.
            get { if (GetValue("PaperName") != null && GetValue("PaperName") != "") return GetValue("PaperName"); else return null; }
            set { SetValue("PaperName", value); }
        }

        public string PaperCode
        {
            get { if (GetValue("PaperCode") != null && GetValue("PaperCode") != "") return GetValue("PaperCode"); else return null; }
            set { SetValue("PaperCode", value); }
        }

        public string PassSign
        {
            get { if (GetValue("PassSign") != null && GetValue("PassSign") != "") return GetValue("PassSign"); else return null; }
            set { SetValue("PassSign", value); }
        }

        public string MobilePhone
        {
            // Phone numbers are text, so a leading zero or a plus sign set here is stored and
            // returned intact; a numeric property would lose it.
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string Relationship
        {
            get { if (GetValue("Relationship") != null && GetValue("Relationship") != "") return GetValue("Relationship"); else return null; }
            set { SetValue("Relationship", value); }
        }

        public string StayTime
        {
            // StayTime and ChargeTime are strings; these accessors do no time parsing or format
            // check.
            get { if (GetValue("StayTime") != null && GetValue("StayTime") != "") return GetValue("StayTime"); else return null; }
            set { SetValue("StayTime", value); }
        }

        public string ChargeCause
        {
            get { if (GetValue("ChargeCause") != null && GetValue("ChargeCause") != "") return GetValue("ChargeCause"); else return null; }
            set { SetValue("ChargeCause", value); }
        }

        public string ChargeTime
        {
            get { if (GetValue("ChargeTime") != null && GetValue("ChargeTime") != "") return GetValue("ChargeTime"); else return null; }
            set { SetValue("ChargeTime", value); }
        }

        public string InquirePwd
        {
            get { if (GetValue("InquirePwd") != null && GetValue("InquirePwd") != "") return GetValue("InquirePwd"); else return null; }
            set { SetValue("InquirePwd", value); }
        }

        public string InquireAccount
        {
            get { if (GetValue("InquireAccount") != null && GetValue("InquireAccount") != "") return GetValue("InquireAccount"); else return null; }
            set { SetValue("InquireAccount", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public long MemberCode
        {
            // MemberCode parses as a long although MemberName is text. A stored code of "" or null
            // reads as 0, so a member with code 0 cannot be told apart from one with none.
            get { if (GetValue("MemberCode") != null && GetValue("MemberCode") != "") return Convert.ToInt64(GetValue("MemberCode")); else return 0; }
            set { SetValue("MemberCode", value.ToString()); }
        }

        public string MemberName
        {
            get { if (GetValue("MemberName") != null && GetValue("MemberName") != "") return GetValue("MemberName"); else return null; }
            set { SetValue("MemberName", value); }
        }

        public string Job
        {
            get { if (GetValue("Job") != null && GetValue("Job") != "") return GetValue("Job"); else return null; }
            set { SetValue("Job", value); }
        }

        public int IsDelete
        {
            // IsDelete parses to an int with no range check. A never-set record reads as 0,
            // identical to an explicit 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string Linkman
        {
            get { if (GetValue("Linkman") != null && GetValue("Linkman") != "") return GetValue("Linkman"); else return null; }
            set { SetValue("Linkman", value); }
        }

        public string LinkManTel
        {
            // Linkman and LinkManTel are independent fields; setting one neither clears nor
            // requires the other.
            get { if (GetValue("LinkManTel") != null && GetValue("LinkManTel") != "") return GetValue("LinkManTel"); else return null; }
            set { SetValue("LinkManTel", value); }
        }

        public string FixedTel
        {
            get { if (GetValue("FixedTel") != null && GetValue("FixedTel") != "") return GetValue("FixedTel"); else return null; }
            set { SetValue("FixedTel", value); }
        }

        public int IsEntrust
        {
            // IsEntrust reads any stored integer unchanged. A missing field and "0" both give 0,
            // and a non-numeric string such as "yes" throws FormatException.
            get { if (GetValue("IsEntrust") != null && GetValue("IsEntrust") != "") return Convert.ToInt32(GetValue("IsEntrust")); else return 0; }
            set { SetValue("IsEntrust", value.ToString()); }
        }
    }
}
