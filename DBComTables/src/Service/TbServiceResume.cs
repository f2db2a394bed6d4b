/*
 * Models one personal profile as typed properties over the inherited key-to-string store, with
 * each property using the entry named like itself. Only InfoID and Laborage are converted, through
 * Convert.ToInt64. All other fields, including dates, Stature, Sex and the photo, are kept as text
 * and returned unchanged unless empty, in which case they read as null. Setters write strings
 * back, numbers via ToString, so a value set here is what a later get converts. The serialization
 * constructor fills the store with Deserialize, and no other fields are declared.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    [Serializable]
    public class TbServiceResume : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets nothing itself, so every property reads whatever the inherited store holds at
        /// construction.
        /// </summary>
        public TbServiceResume()
        {
        }

        /// <summary>
        /// Deserialize restores every entry at once, and properties read from the store afterwards,
        /// so no per-field assignment is needed.
        /// </summary>
        public TbServiceResume(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // For example, "2048" reads as 2048, while null or "" reads as 0, the same value an
            // unset ID gives.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string ContactName
        {
            get { if (GetValue("ContactName") != null && GetValue("ContactName") != "") return GetValue("ContactName"); else return null; }
            set { SetValue("ContactName", value); }
        }

        public string ContactPhoto
        {
            // The photo is just a string value in the store; no file or image handling happens
            // here.
            get { if (GetValue("ContactPhoto") != null && GetValue("ContactPhoto") != "") return GetValue("ContactPhoto"); else return null; }
            set { SetValue("ContactPhoto", value); }
        }

        public string Sex
        {
            // Text, not an enum, so any non-empty value is accepted and returned.
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string BirthDate
        {
            // Kept as text; nothing here parses it into a date.
            get { if (GetValue("BirthDate") != null && GetValue("BirthDate") != "") return GetValue("BirthDate"); else return null; }
            set { SetValue("BirthDate", value); }
        }

        public string Stature
        {
            // A text field, not a number, so no unit or range is applied.
            get { if (GetValue("Stature") != null && GetValue("Stature") != "") return GetValue("Stature"); else return null; }
            set { SetValue("Stature", value); }
        }

        public string Seeing
        {
            get { if (GetValue("Seeing") != null && GetValue("Seeing") != "") return GetValue("Seeing"); else return null; }
            set { SetValue("Seeing", value); }
        }

        public string Diploma
        {
            get { if (GetValue("Diploma") != null && GetValue("Diploma") != "") return GetValue("Diploma"); else return null; }
            set { SetValue("Diploma", value); }
        }

        public string Specialty
        {
            get { if (GetValue("Specialty") != null && GetValue("Specialty") != "") return GetValue("Specialty"); else return null; }
            set { SetValue("Specialty", value); }
        }

        public string Language
        {
            get { if (GetValue("Language") != null && GetValue("Language") != "") return GetValue("Language"); else return null; }
            set { SetValue("Language", value); }
        }

        public string WorkTime
        {
            // Text, so durations are neither checked nor converted.
            get { if (GetValue("WorkTime") != null && GetValue("WorkTime") != "") return GetValue("WorkTime"); else return null; }
            set { SetValue("WorkTime", value); }
        }

        public string ToStationDate
        {
            // Free text like BirthDate, with no date validation.
            get { if (GetValue("ToStationDate") != null && GetValue("ToStationDate") != "") return GetValue("ToStationDate"); else return null; }
            set { SetValue("ToStationDate", value); }
        }

        public string Province
        {
            get { if (GetValue("Province") != null && GetValue("Province") != "") return GetValue("Province"); else return null; }
            set { SetValue("Province", value); }
        }

        public string City
        {
            get { if (GetValue("City") != null && GetValue("City") != "") return GetValue("City"); else return null; }
            set { SetValue("City", value); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        public string Post
        {
            get { if (GetValue("Post") != null && GetValue("Post") != "") return GetValue("Post"); else return null; }
            set { SetValue("Post", value); }
        }

        public string Tel
        {
            get { if (GetValue("Tel") != null && GetValue("Tel") != "") return GetValue("Tel"); else return null; }
            set { SetValue("Tel", value); }
        }

        public string HandSet
        {
            // Phone numbers are text, so leading zeros and separators survive the round trip.
            get { if (GetValue("HandSet") != null && GetValue("HandSet") != "") return GetValue("HandSet"); else return null; }
            set { SetValue("HandSet", value); }
        }

        public string Email
        {
            get { if (GetValue("Email") != null && GetValue("Email") != "") return GetValue("Email"); else return null; }
            set { SetValue("Email", value); }
        }

        public string Web
        {
            get { if (GetValue("Web") != null && GetValue("Web") != "") return GetValue("Web"); else return null; }
            set { SetValue("Web", value); }
        }

        /// <summary>
        /// Work location uses its own keys, separate from Province and City, so setting one pair
        /// leaves the other unchanged.
        /// </summary>
        public string WorkProvince
        {
            get { if (GetValue("WorkProvince") != null && GetValue("WorkProvince") != "") return GetValue("WorkProvince"); else return null; }
            set { SetValue("WorkProvince", value); }
        }

        public string WorkCity
        {
            get { if (GetValue("WorkCity") != null && GetValue("WorkCity") != "") return GetValue("WorkCity"); else return null; }
            set { SetValue("WorkCity", value); }
        }

        public string WorkKind
        {
            get { if (GetValue("WorkKind") != null && GetValue("WorkKind") != "") return GetValue("WorkKind"); else return null; }
            set { SetValue("WorkKind", value); }
        }

        public string Position
        {
            get { if (GetValue("Position") != null && GetValue("Position") != "") return GetValue("Position"); else return null; }
            set { SetValue("Position", value); }
        }

        public long Laborage
        {
            // Convert.ToInt64 accepts only whole numbers in long range: "5000" gives 5000,
            // "5000.50" throws FormatException, and null or "" gives 0.
            get { if (GetValue("Laborage") != null && GetValue("Laborage") != "") return Convert.ToInt64(GetValue("Laborage")); else return 0; }
            // Stores the culture-formatted long, so 5000 is stored as "5000", which the getter
            // parses back.
            set { SetValue("Laborage", value.ToString()); }
        }

        public string WorkExperience
        {
            // Returned whole; only an empty entry is turned into null.
            get { if (GetValue("WorkExperience") != null && GetValue("WorkExperience") != "") return GetValue("WorkExperience"); else return null; }
            set { SetValue("WorkExperience", value); }
        }

        public string TeachExperience
        {
            get { if (GetValue("TeachExperience") != null && GetValue("TeachExperience") != "") return GetValue("TeachExperience"); else return null; }
            set { SetValue("TeachExperience", value); }
        }

        public string Certificate
        {
            get { if (GetValue("Certificate") != null && GetValue("Certificate") != "") return GetValue("Certificate"); else return null; }
            set { SetValue("Certificate", value); }
        }

        public string Appraise
        {
            get { if (GetValue("Appraise") != null && GetValue("Appraise") != "") return GetValue("Appraise"); else return null; }
            set { SetValue("Appraise", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public string RegPassword
        {
            // Held and returned as plain text under the same empty-to-null rule, with no
            // transformation applied.
            get { if (GetValue("RegPassword") != null && GetValue("RegPassword") != "") return GetValue("RegPassword"); else return null; }
            set { SetValue("RegPassword", value); }
        }

        public string IsAuditing
        {
            // A string flag: empty reads as null, and any other text is returned for callers to
            // interpret.
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return GetValue("IsAuditing"); else return null; }
            set { SetValue("IsAuditing", value); }
        }

        public string IssueDate
        {
            // IssueDate is text here, as in the other record types, and is not converted to a
            // date.
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string SQLEx
        {
            // An opaque string under its own key; this class never builds or runs anything from
            // it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
