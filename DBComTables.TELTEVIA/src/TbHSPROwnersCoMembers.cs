/*
 * Holds one member record over the inherited string value store, with each property keyed by its
 * own name. MemberID and OCDayID are longs that read 0 when the entry is missing or empty. Every
 * other field, Age included, is text that reads null in that case, and nothing here parses or
 * validates it. OCDayID uses the same key and long type as in TbHSPROwnersCoDays.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPROwnersCoMembers : ExtensibleObjectBase
    {
        public TbHSPROwnersCoMembers()
        {
        }

        /// <summary>
        /// State is restored only through the base's Deserialize.
        /// </summary>
        public TbHSPROwnersCoMembers(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long MemberID
        {
            // MemberID = 0 and an unset MemberID both read as 0.
            get { if (GetValue("MemberID") != null && GetValue("MemberID") != "") return Convert.ToInt64(GetValue("MemberID")); else return 0; }
            set { SetValue("MemberID", value.ToString()); }
        }

        public long OCDayID
        {
            get { if (GetValue("OCDayID") != null && GetValue("OCDayID") != "") return Convert.ToInt64(GetValue("OCDayID")); else return 0; }
            set { SetValue("OCDayID", value.ToString()); }
        }

        public string MemberName
        {
            get { if (GetValue("MemberName") != null && GetValue("MemberName") != "") return GetValue("MemberName"); else return null; }
            set { SetValue("MemberName", value); }
        }

        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string Education
        {
            get { if (GetValue("Education") != null && GetValue("Education") != "") return GetValue("Education"); else return null; }
            set { SetValue("Education", value); }
        }

        public string Age
        {
            // Age is text, not a number: "35" comes back as "35" without conversion. Numeric
            // comparison needs the caller to parse it, and non-numeric text is kept rather than
            // rejected.
            get { if (GetValue("Age") != null && GetValue("Age") != "") return GetValue("Age"); else return null; }
            set { SetValue("Age", value); }
        }

        public string Political
        {
            get { if (GetValue("Political") != null && GetValue("Political") != "") return GetValue("Political"); else return null; }
            set { SetValue("Political", value); }
        }

        public string Duty
        {
            get { if (GetValue("Duty") != null && GetValue("Duty") != "") return GetValue("Duty"); else return null; }
            set { SetValue("Duty", value); }
        }

        public string IDnumber
        {
            // IDnumber stays text, so leading zeros and any letters are kept as written.
            get { if (GetValue("IDnumber") != null && GetValue("IDnumber") != "") return GetValue("IDnumber"); else return null; }
            set { SetValue("IDnumber", value); }
        }

        public string Telephone
        {
            // Telephone is free text with no format check, and an empty string reads back as null.
            get { if (GetValue("Telephone") != null && GetValue("Telephone") != "") return GetValue("Telephone"); else return null; }
            set { SetValue("Telephone", value); }
        }

        public string WorkUnit
        {
            get { if (GetValue("WorkUnit") != null && GetValue("WorkUnit") != "") return GetValue("WorkUnit"); else return null; }
            set { SetValue("WorkUnit", value); }
        }

        public string PersonalProfile
        {
            // PersonalProfile is stored whole as one string, and an empty profile reads as null.
            get { if (GetValue("PersonalProfile") != null && GetValue("PersonalProfile") != "") return GetValue("PersonalProfile"); else return null; }
            set { SetValue("PersonalProfile", value); }
        }

        public string SQLEx
        {
            // SQLEx passes through unchanged as text, as in the other classes here, and an empty
            // value reads as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
