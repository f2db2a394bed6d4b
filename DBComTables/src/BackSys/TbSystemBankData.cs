/*
 * Keeps one bank's settings as typed properties over the inherited string value store, each keyed
 * by its property name. BankID and CorpSID are read as long through Convert.ToInt64. WaitMinute,
 * BackRowNum, BankState, IsDelete and BankType are read as int through Convert.ToInt32, and all
 * other properties are text. Every getter maps a null or empty stored value to 0 or null, and
 * every setter stores a string, so numbers pass through ToString on the way in. The class only
 * holds values: no directory is checked, no time is compared and no format is applied here.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemBankData : ExtensibleObjectBase
    {
        public TbSystemBankData()
        {
        }

        public TbSystemBankData(SerializationInfo info, StreamingContext context)
        {
            // Serialization entry point; it delegates to the inherited Deserialize and adds no
            // checks on the restored directories, times or formats.
            Deserialize(info, context);
        }

        public long BankID
        {
            // BankID uses Convert.ToInt64, so ids beyond int range, such as 5000000000, read back
            // intact; text outside long range throws OverflowException on read.
            get { if (GetValue("BankID") != null && GetValue("BankID") != "") return Convert.ToInt64(GetValue("BankID")); else return 0; }
            set { SetValue("BankID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string BankName
        {
            get { if (GetValue("BankName") != null && GetValue("BankName") != "") return GetValue("BankName"); else return null; }
            set { SetValue("BankName", value); }
        }

        public string ReadDir
        {
            // ReadDir, WriteDir, BankInDir and BankOutDir are stored as given, with no path
            // normalisation or existence check. An empty path reads back as null, so code that
            // passes it to Path.Combine must handle null.
            get { if (GetValue("ReadDir") != null && GetValue("ReadDir") != "") return GetValue("ReadDir"); else return null; }
            set { SetValue("ReadDir", value); }
        }

        public string WriteDir
        {
            get { if (GetValue("WriteDir") != null && GetValue("WriteDir") != "") return GetValue("WriteDir"); else return null; }
            set { SetValue("WriteDir", value); }
        }

        public string RunBeginTime
        {
            // RunBeginTime and RunEndTime are text, not TimeSpan or DateTime, and no parsing or
            // ordering between them is enforced here; an end earlier than the begin is stored as
            // is.
            get { if (GetValue("RunBeginTime") != null && GetValue("RunBeginTime") != "") return GetValue("RunBeginTime"); else return null; }
            set { SetValue("RunBeginTime", value); }
        }

        public string RunEndTime
        {
            get { if (GetValue("RunEndTime") != null && GetValue("RunEndTime") != "") return GetValue("RunEndTime"); else return null; }
            set { SetValue("RunEndTime", value); }
        }

        public int WaitMinute
        {
            // WaitMinute reads 0 when unset, the same as an explicit 0. A stored "1.5" throws
            // FormatException on read, because Convert.ToInt32 accepts only whole numbers in text.
            get { if (GetValue("WaitMinute") != null && GetValue("WaitMinute") != "") return Convert.ToInt32(GetValue("WaitMinute")); else return 0; }
            set { SetValue("WaitMinute", value.ToString()); }
        }

        public string BankInDir
        {
            get { if (GetValue("BankInDir") != null && GetValue("BankInDir") != "") return GetValue("BankInDir"); else return null; }
            set { SetValue("BankInDir", value); }
        }

        public string BankOutDir
        {
            get { if (GetValue("BankOutDir") != null && GetValue("BankOutDir") != "") return GetValue("BankOutDir"); else return null; }
            set { SetValue("BankOutDir", value); }
        }

        public string BankInFile
        {
            get { if (GetValue("BankInFile") != null && GetValue("BankInFile") != "") return GetValue("BankInFile"); else return null; }
            set { SetValue("BankInFile", value); }
        }

        public string BankOutFile
        {
            get { if (GetValue("BankOutFile") != null && GetValue("BankOutFile") != "") return GetValue("BankOutFile"); else return null; }
            set { SetValue("BankOutFile", value); }
        }

        public string SendFileFormat
        {
            // The format properties from here on are opaque strings to this class; their content
            // passes through unchanged, except that empty becomes null.
            get { if (GetValue("SendFileFormat") != null && GetValue("SendFileFormat") != "") return GetValue("SendFileFormat"); else return null; }
            set { SetValue("SendFileFormat", value); }
        }

        public string BankFileFormat
        {
            get { if (GetValue("BankFileFormat") != null && GetValue("BankFileFormat") != "") return GetValue("BankFileFormat"); else return null; }
            set { SetValue("BankFileFormat", value); }
        }

        public string FirstHeadFormat
        {
            get { if (GetValue("FirstHeadFormat") != null && GetValue("FirstHeadFormat") != "") return GetValue("FirstHeadFormat"); else return null; }
            set { SetValue("FirstHeadFormat", value); }
        }

        public string SecondHeadFormat
        {
            get { if (GetValue("SecondHeadFormat") != null && GetValue("SecondHeadFormat") != "") return GetValue("SecondHeadFormat"); else return null; }
            set { SetValue("SecondHeadFormat", value); }
        }

        public string SendPerRowFormat
        {
            get { if (GetValue("SendPerRowFormat") != null && GetValue("SendPerRowFormat") != "") return GetValue("SendPerRowFormat"); else return null; }
            set { SetValue("SendPerRowFormat", value); }
        }

        public string BackPerRowFormat
        {
            get { if (GetValue("BackPerRowFormat") != null && GetValue("BackPerRowFormat") != "") return GetValue("BackPerRowFormat"); else return null; }
            set { SetValue("BackPerRowFormat", value); }
        }

        public int BackRowNum
        {
            // BackRowNum parses like the other int fields: "2" reads as 2, "" or null reads as 0,
            // and " 2 " also reads as 2, because Int32 parsing allows surrounding white space.
            get { if (GetValue("BackRowNum") != null && GetValue("BackRowNum") != "") return Convert.ToInt32(GetValue("BackRowNum")); else return 0; }
            set { SetValue("BackRowNum", value.ToString()); }
        }

        public int BankState
        {
            get { if (GetValue("BankState") != null && GetValue("BankState") != "") return Convert.ToInt32(GetValue("BankState")); else return 0; }
            set { SetValue("BankState", value.ToString()); }
        }

        public long CorpSID
        {
            // CorpSID is the second long field; a long written by value.ToString(), including a
            // negative one such as -5, parses back to the same number in the same culture.
            get { if (GetValue("CorpSID") != null && GetValue("CorpSID") != "") return Convert.ToInt64(GetValue("CorpSID")); else return 0; }
            set { SetValue("CorpSID", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string HeadPerRowFormat
        {
            get { if (GetValue("HeadPerRowFormat") != null && GetValue("HeadPerRowFormat") != "") return GetValue("HeadPerRowFormat"); else return null; }
            set { SetValue("HeadPerRowFormat", value); }
        }

        public string SendHeadFileFormat
        {
            get { if (GetValue("SendHeadFileFormat") != null && GetValue("SendHeadFileFormat") != "") return GetValue("SendHeadFileFormat"); else return null; }
            set { SetValue("SendHeadFileFormat", value); }
        }

        public string BankHeadFileFormat
        {
            get { if (GetValue("BankHeadFileFormat") != null && GetValue("BankHeadFileFormat") != "") return GetValue("BankHeadFileFormat"); else return null; }
            set { SetValue("BankHeadFileFormat", value); }
        }

        public int BankType
        {
            // BankType follows the same null-or-empty-to-0 rule, so an unset type and type 0
            // cannot be told apart.
            get { if (GetValue("BankType") != null && GetValue("BankType") != "") return Convert.ToInt32(GetValue("BankType")); else return 0; }
            set { SetValue("BankType", value.ToString()); }
        }
    }
}
