/*
 * Holds one job-application record as a serializable object whose values live in the base class's
 * keyed string store, read through GetValue and written through SetValue under a key equal to each
 * property name. Every property is a thin typed view over that store: setters write a string, and
 * getters read it back and either convert it to int or long or return it as text. A null or empty
 * stored string reads as 0 for numbers and as null for text. The second constructor rebuilds the
 * store from serialized data through the base Deserialize, and the class declares no fields of its
 * own.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbShopJobReg : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets nothing itself, so every property reads from the store in whatever state the base
        /// class creates it.
        /// </summary>
        public TbShopJobReg()
        {
        }

        /// <summary>
        /// This is the constructor signature .NET custom serialization calls; the base Deserialize
        /// does all the restoring, since this class has no fields to copy.
        /// </summary>
        public TbShopJobReg(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int JobID
        {
            // JobID is read as a 32-bit int: a stored "42" gives 42 and null or "" gives 0, while
            // text such as "abc" or a value above 2147483647 makes Convert.ToInt32 throw instead
            // of falling back to 0.
            get { if (GetValue("JobID") != null && GetValue("JobID") != "") return Convert.ToInt32(GetValue("JobID")); else return 0; }
            // Stores the number as its ToString text, so setting 0 writes "0", which reads back
            // the same as an unset value.
            set { SetValue("JobID", value.ToString()); }
        }

        public long InviID
        {
            // InviID and CorpSID are parsed as 64-bit, so a stored "3000000000" reads correctly
            // here but would overflow an int property such as JobID.
            get { if (GetValue("InviID") != null && GetValue("InviID") != "") return Convert.ToInt64(GetValue("InviID")); else return 0; }
            set { SetValue("InviID", value.ToString()); }
        }

        public long CorpSID
        {
            get { if (GetValue("CorpSID") != null && GetValue("CorpSID") != "") return Convert.ToInt64(GetValue("CorpSID")); else return 0; }
            set { SetValue("CorpSID", value.ToString()); }
        }

        public string JobsName
        {
            // Text getters return the stored string unchanged when it has content, and null both
            // when nothing is stored and when "" is stored, so callers should test for null rather
            // than for empty.
            get { if (GetValue("JobsName") != null && GetValue("JobsName") != "") return GetValue("JobsName"); else return null; }
            // A null or "" is written as given, and either one reads back as null.
            set { SetValue("JobsName", value); }
        }

        public string CandidatesName
        {
            get { if (GetValue("CandidatesName") != null && GetValue("CandidatesName") != "") return GetValue("CandidatesName"); else return null; }
            set { SetValue("CandidatesName", value); }
        }

        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string Birthday
        {
            // Birthday is kept as raw text with no date parsing or format check, so any string
            // round-trips unchanged.
            get { if (GetValue("Birthday") != null && GetValue("Birthday") != "") return GetValue("Birthday"); else return null; }
            set { SetValue("Birthday", value); }
        }

        public int Height
        {
            // Height follows the same rule as JobID: a blank value reads 0 and non-numeric text
            // throws FormatException.
            get { if (GetValue("Height") != null && GetValue("Height") != "") return Convert.ToInt32(GetValue("Height")); else return 0; }
            set { SetValue("Height", value.ToString()); }
        }

        public string Vision
        {
            get { if (GetValue("Vision") != null && GetValue("Vision") != "") return GetValue("Vision"); else return null; }
            set { SetValue("Vision", value); }
        }

        public string Diploma
        {
            get { if (GetValue("Diploma") != null && GetValue("Diploma") != "") return GetValue("Diploma"); else return null; }
            set { SetValue("Diploma", value); }
        }

        public string Specialized
        {
            get { if (GetValue("Specialized") != null && GetValue("Specialized") != "") return GetValue("Specialized"); else return null; }
            set { SetValue("Specialized", value); }
        }

        public string CLanguage
        {
            get { if (GetValue("CLanguage") != null && GetValue("CLanguage") != "") return GetValue("CLanguage"); else return null; }
            set { SetValue("CLanguage", value); }
        }

        public string WorkingLife
        {
            get { if (GetValue("WorkingLife") != null && GetValue("WorkingLife") != "") return GetValue("WorkingLife"); else return null; }
            set { SetValue("WorkingLife", value); }
        }

        public string Hillock
        {
            get { if (GetValue("Hillock") != null && GetValue("Hillock") != "") return GetValue("Hillock"); else return null; }
            set { SetValue("Hillock", value); }
        }

        public string Area
        {
            get { if (GetValue("Area") != null && GetValue("Area") != "") return GetValue("Area"); else return null; }
            set { SetValue("Area", value); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        public int Code
        {
            // Code is numeric in this type, so a stored "007" reads back as 7 and is rewritten as
            // "7" if it is set again.
            get { if (GetValue("Code") != null && GetValue("Code") != "") return Convert.ToInt32(GetValue("Code")); else return 0; }
            set { SetValue("Code", value.ToString()); }
        }

        public string telePhone
        {
            // The key is spelled "telePhone" with a lower-case t; keep the string exactly as it
            // stands so it keeps matching the entry already in the store.
            get { if (GetValue("telePhone") != null && GetValue("telePhone") != "") return GetValue("telePhone"); else return null; }
            set { SetValue("telePhone", value); }
        }

        public string MobilePhone
        {
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string Email
        {
            get { if (GetValue("Email") != null && GetValue("Email") != "") return GetValue("Email"); else return null; }
            set { SetValue("Email", value); }
        }

        public string MainPage
        {
            get { if (GetValue("MainPage") != null && GetValue("MainPage") != "") return GetValue("MainPage"); else return null; }
            set { SetValue("MainPage", value); }
        }

        public string WorkPlace
        {
            get { if (GetValue("WorkPlace") != null && GetValue("WorkPlace") != "") return GetValue("WorkPlace"); else return null; }
            set { SetValue("WorkPlace", value); }
        }

        public string WorkNature
        {
            get { if (GetValue("WorkNature") != null && GetValue("WorkNature") != "") return GetValue("WorkNature"); else return null; }
            set { SetValue("WorkNature", value); }
        }

        public string DutyPost
        {
            get { if (GetValue("DutyPost") != null && GetValue("DutyPost") != "") return GetValue("DutyPost"); else return null; }
            set { SetValue("DutyPost", value); }
        }

        public string TreatmentMon
        {
            get { if (GetValue("TreatmentMon") != null && GetValue("TreatmentMon") != "") return GetValue("TreatmentMon"); else return null; }
            set { SetValue("TreatmentMon", value); }
        }

        public string Employment
        {
            get { if (GetValue("Employment") != null && GetValue("Employment") != "") return GetValue("Employment"); else return null; }
            set { SetValue("Employment", value); }
        }

        public string Education
        {
            get { if (GetValue("Education") != null && GetValue("Education") != "") return GetValue("Education"); else return null; }
            set { SetValue("Education", value); }
        }

        public string Certificate
        {
            get { if (GetValue("Certificate") != null && GetValue("Certificate") != "") return GetValue("Certificate"); else return null; }
            set { SetValue("Certificate", value); }
        }

        public string Appraisal
        {
            get { if (GetValue("Appraisal") != null && GetValue("Appraisal") != "") return GetValue("Appraisal"); else return null; }
            set { SetValue("Appraisal", value); }
        }

        public string Note
        {
            get { if (GetValue("Note") != null && GetValue("Note") != "") return GetValue("Note"); else return null; }
            set { SetValue("Note", value); }
        }

        public string Photo
        {
            // Photo is only text in the store, and nothing it may refer to is loaded or checked
            // here.
            get { if (GetValue("Photo") != null && GetValue("Photo") != "") return GetValue("Photo"); else return null; }
            set { SetValue("Photo", value); }
        }

        public string SQLEx
        {
            // SQLEx is handled like every other text field: it is stored and returned verbatim,
            // and a blank value reads as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
