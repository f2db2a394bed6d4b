/*
 * Serializable record of one document's metadata, kept as a typed view over the base class's keyed
 * string store. Four fields are ints (DocState, DocType, PageNum, DispNum), one is a long (CutID),
 * and the rest are text, including every date field. Each getter reads the store again and maps a
 * null or empty string to 0 or null, so defaults and blanks look the same to callers. Setters
 * write numbers as their ToString text and text as given. Restoration from serialized data goes
 * through the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Document
{
    [Serializable]
    public class TbDocumentBaseInfo : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets nothing, so every property reads from the store in whatever state the base class
        /// creates it.
        /// </summary>
        public TbDocumentBaseInfo()
        {
        }

        /// <summary>
        /// Only the base Deserialize restores data, and values are converted on read, so a bad
        /// numeric string restored here throws only when its property is accessed.
        /// </summary>
        public TbDocumentBaseInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string DocBaseInfoCode
        {
            // DocBaseInfoCode is text, so an empty code reads back as null.
            get { if (GetValue("DocBaseInfoCode") != null && GetValue("DocBaseInfoCode") != "") return GetValue("DocBaseInfoCode"); else return null; }
            set { SetValue("DocBaseInfoCode", value); }
        }

        public int DocState
        {
            // DocState and DocType are raw ints with no range check: any integer text is accepted,
            // "" reads as 0, and non-numeric text throws FormatException.
            get { if (GetValue("DocState") != null && GetValue("DocState") != "") return Convert.ToInt32(GetValue("DocState")); else return 0; }
            set { SetValue("DocState", value.ToString()); }
        }

        public int DocType
        {
            get { if (GetValue("DocType") != null && GetValue("DocType") != "") return Convert.ToInt32(GetValue("DocType")); else return 0; }
            set { SetValue("DocType", value.ToString()); }
        }

        public string ComeType
        {
            get { if (GetValue("ComeType") != null && GetValue("ComeType") != "") return GetValue("ComeType"); else return null; }
            set { SetValue("ComeType", value); }
        }

        public string EnrolCode
        {
            get { if (GetValue("EnrolCode") != null && GetValue("EnrolCode") != "") return GetValue("EnrolCode"); else return null; }
            set { SetValue("EnrolCode", value); }
        }

        public string FileCode
        {
            get { if (GetValue("FileCode") != null && GetValue("FileCode") != "") return GetValue("FileCode"); else return null; }
            set { SetValue("FileCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string FileType
        {
            get { if (GetValue("FileType") != null && GetValue("FileType") != "") return GetValue("FileType"); else return null; }
            set { SetValue("FileType", value); }
        }

        public string SecretLevel
        {
            get { if (GetValue("SecretLevel") != null && GetValue("SecretLevel") != "") return GetValue("SecretLevel"); else return null; }
            set { SetValue("SecretLevel", value); }
        }

        public string FullDate
        {
            // FullDate is not parsed: the stored string is returned as it is, or null when it is
            // blank.
            get { if (GetValue("FullDate") != null && GetValue("FullDate") != "") return GetValue("FullDate"); else return null; }
            set { SetValue("FullDate", value); }
        }

        public int PageNum
        {
            // PageNum "12" reads as 12, but a value with a decimal point such as "12.0" makes
            // Convert.ToInt32 throw.
            get { if (GetValue("PageNum") != null && GetValue("PageNum") != "") return Convert.ToInt32(GetValue("PageNum")); else return 0; }
            set { SetValue("PageNum", value.ToString()); }
        }

        public string SortCode
        {
            get { if (GetValue("SortCode") != null && GetValue("SortCode") != "") return GetValue("SortCode"); else return null; }
            set { SetValue("SortCode", value); }
        }

        public string ElectronCode
        {
            get { if (GetValue("ElectronCode") != null && GetValue("ElectronCode") != "") return GetValue("ElectronCode"); else return null; }
            set { SetValue("ElectronCode", value); }
        }

        public string FlowDegree
        {
            get { if (GetValue("FlowDegree") != null && GetValue("FlowDegree") != "") return GetValue("FlowDegree"); else return null; }
            set { SetValue("FlowDegree", value); }
        }

        public string Motif
        {
            get { if (GetValue("Motif") != null && GetValue("Motif") != "") return GetValue("Motif"); else return null; }
            set { SetValue("Motif", value); }
        }

        public string FrontUnit
        {
            get { if (GetValue("FrontUnit") != null && GetValue("FrontUnit") != "") return GetValue("FrontUnit"); else return null; }
            set { SetValue("FrontUnit", value); }
        }

        public string DrafMan
        {
            get { if (GetValue("DrafMan") != null && GetValue("DrafMan") != "") return GetValue("DrafMan"); else return null; }
            set { SetValue("DrafMan", value); }
        }

        public string DrafDate
        {
            // DrafDate, like DispDate and FullDate, is plain text, so comparing two of them
            // compares strings, not dates.
            get { if (GetValue("DrafDate") != null && GetValue("DrafDate") != "") return GetValue("DrafDate"); else return null; }
            set { SetValue("DrafDate", value); }
        }

        public string MeetUnit
        {
            get { if (GetValue("MeetUnit") != null && GetValue("MeetUnit") != "") return GetValue("MeetUnit"); else return null; }
            set { SetValue("MeetUnit", value); }
        }

        public string MeetMan
        {
            get { if (GetValue("MeetMan") != null && GetValue("MeetMan") != "") return GetValue("MeetMan"); else return null; }
            set { SetValue("MeetMan", value); }
        }

        public string CheckMan
        {
            get { if (GetValue("CheckMan") != null && GetValue("CheckMan") != "") return GetValue("CheckMan"); else return null; }
            set { SetValue("CheckMan", value); }
        }

        public string SignMan
        {
            get { if (GetValue("SignMan") != null && GetValue("SignMan") != "") return GetValue("SignMan"); else return null; }
            set { SetValue("SignMan", value); }
        }

        public string DispDate
        {
            get { if (GetValue("DispDate") != null && GetValue("DispDate") != "") return GetValue("DispDate"); else return null; }
            set { SetValue("DispDate", value); }
        }

        public int DispNum
        {
            // DispNum reads 0 when blank, the same as a stored "0".
            get { if (GetValue("DispNum") != null && GetValue("DispNum") != "") return Convert.ToInt32(GetValue("DispNum")); else return 0; }
            set { SetValue("DispNum", value.ToString()); }
        }

        public string MainUnit
        {
            get { if (GetValue("MainUnit") != null && GetValue("MainUnit") != "") return GetValue("MainUnit"); else return null; }
            set { SetValue("MainUnit", value); }
        }

        public string CopyUnit
        {
            get { if (GetValue("CopyUnit") != null && GetValue("CopyUnit") != "") return GetValue("CopyUnit"); else return null; }
            set { SetValue("CopyUnit", value); }
        }

        public string ProofMan
        {
            get { if (GetValue("ProofMan") != null && GetValue("ProofMan") != "") return GetValue("ProofMan"); else return null; }
            set { SetValue("ProofMan", value); }
        }

        public string PrintMan
        {
            get { if (GetValue("PrintMan") != null && GetValue("PrintMan") != "") return GetValue("PrintMan"); else return null; }
            set { SetValue("PrintMan", value); }
        }

        public string FormerPlace
        {
            get { if (GetValue("FormerPlace") != null && GetValue("FormerPlace") != "") return GetValue("FormerPlace"); else return null; }
            set { SetValue("FormerPlace", value); }
        }

        public string BurdenMan
        {
            get { if (GetValue("BurdenMan") != null && GetValue("BurdenMan") != "") return GetValue("BurdenMan"); else return null; }
            set { SetValue("BurdenMan", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string Content
        {
            // Content goes through the same getter as the short fields, and no length limit is
            // applied here.
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public long CutID
        {
            // CutID is a long, so "9000000000" reads fine, while the int fields in this type would
            // throw on it.
            get { if (GetValue("CutID") != null && GetValue("CutID") != "") return Convert.ToInt64(GetValue("CutID")); else return 0; }
            set { SetValue("CutID", value.ToString()); }
        }

        public string DocumentTypeCode
        {
            // DocumentTypeCode is a text key separate from the int DocType, so setting one does
            // not change the other.
            get { if (GetValue("DocumentTypeCode") != null && GetValue("DocumentTypeCode") != "") return GetValue("DocumentTypeCode"); else return null; }
            set { SetValue("DocumentTypeCode", value); }
        }

        public string SQLEx
        {
            // SQLEx is stored and returned verbatim, like the other text fields, and reads as null
            // when blank.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
