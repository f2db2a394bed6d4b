/*
 * Holds one decomposed step of a workflow as text entries in the ExtensibleObjectBase store, each
 * keyed by the property's own name. The string getters turn a missing or empty entry into null.
 * The Int32 and Int64 getters turn one into 0 and parse anything else with Convert, which throws
 * on text that is not a number or is out of range. Setters write strings as given and numbers
 * through ToString. The serialization constructor refills the store through the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.WorkFlow
{
    /// <summary>
    /// GeneralMainCode, GeneralDecomposeCode and DisposeTime use the same key names as in
    /// TbWorkFlowAccept. Each object still keeps its own store, so setting a value here does not
    /// change another object.
    /// </summary>
    [Serializable]
    public class TbWorkFlowGeneralDecompose : ExtensibleObjectBase
    {
        public TbWorkFlowGeneralDecompose()
        {
        }

        /// <summary>
        /// Forwards to the base Deserialize. No property is checked or converted at this point, so
        /// bad numeric text only surfaces when a getter reads it.
        /// </summary>
        public TbWorkFlowGeneralDecompose(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string DecomposeCode
        {
            get { if (GetValue("DecomposeCode") != null && GetValue("DecomposeCode") != "") return GetValue("DecomposeCode"); else return null; }
            set { SetValue("DecomposeCode", value); }
        }

        public string GeneralMainCode
        {
            get { if (GetValue("GeneralMainCode") != null && GetValue("GeneralMainCode") != "") return GetValue("GeneralMainCode"); else return null; }
            set { SetValue("GeneralMainCode", value); }
        }

        public string GeneralDecomposeCode
        {
            get { if (GetValue("GeneralDecomposeCode") != null && GetValue("GeneralDecomposeCode") != "") return GetValue("GeneralDecomposeCode"); else return null; }
            set { SetValue("GeneralDecomposeCode", value); }
        }

        public long CutID
        {
            // Parsed as Int64. Both "" and a missing entry give 0, so 0 also stands for "not set".
            get { if (GetValue("CutID") != null && GetValue("CutID") != "") return Convert.ToInt64(GetValue("CutID")); else return 0; }
            set { SetValue("CutID", value.ToString()); }
        }

        public string DisposeMan
        {
            get { if (GetValue("DisposeMan") != null && GetValue("DisposeMan") != "") return GetValue("DisposeMan"); else return null; }
            set { SetValue("DisposeMan", value); }
        }

        public int DisposePope
        {
            // Convert.ToInt32 throws a FormatException on "1.5" and an OverflowException on
            // "3000000000". Both errors happen on read, not on write.
            get { if (GetValue("DisposePope") != null && GetValue("DisposePope") != "") return Convert.ToInt32(GetValue("DisposePope")); else return 0; }
            set { SetValue("DisposePope", value.ToString()); }
        }

        public int IsFinishPope
        {
            // Setting 1 stores "1", which reads back as 1. Removing the entry or storing "" gives
            // 0.
            get { if (GetValue("IsFinishPope") != null && GetValue("IsFinishPope") != "") return Convert.ToInt32(GetValue("IsFinishPope")); else return 0; }
            set { SetValue("IsFinishPope", value.ToString()); }
        }

        public int IsRemind
        {
            // Kept as an int, not a bool. Any whole number is stored and returned unchanged, so
            // the property does not limit the range.
            get { if (GetValue("IsRemind") != null && GetValue("IsRemind") != "") return Convert.ToInt32(GetValue("IsRemind")); else return 0; }
            set { SetValue("IsRemind", value.ToString()); }
        }

        public string RemindTime
        {
            // The time is kept as raw text with no date parsing, so no format is enforced on read
            // or write.
            get { if (GetValue("RemindTime") != null && GetValue("RemindTime") != "") return GetValue("RemindTime"); else return null; }
            set { SetValue("RemindTime", value); }
        }

        public string RemindMode
        {
            get { if (GetValue("RemindMode") != null && GetValue("RemindMode") != "") return GetValue("RemindMode"); else return null; }
            set { SetValue("RemindMode", value); }
        }

        public string InstTime
        {
            get { if (GetValue("InstTime") != null && GetValue("InstTime") != "") return GetValue("InstTime"); else return null; }
            set { SetValue("InstTime", value); }
        }

        public string SignTime
        {
            get { if (GetValue("SignTime") != null && GetValue("SignTime") != "") return GetValue("SignTime"); else return null; }
            set { SetValue("SignTime", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int RemindState
        {
            // Reads and writes like the other int properties. A missing entry and a stored 0 both
            // read back as 0.
            get { if (GetValue("RemindState") != null && GetValue("RemindState") != "") return Convert.ToInt32(GetValue("RemindState")); else return 0; }
            set { SetValue("RemindState", value.ToString()); }
        }

        public int DisposeResult
        {
            // A stored value such as "2" reads back as 2. Text such as "done" makes the getter
            // throw.
            get { if (GetValue("DisposeResult") != null && GetValue("DisposeResult") != "") return Convert.ToInt32(GetValue("DisposeResult")); else return 0; }
            set { SetValue("DisposeResult", value.ToString()); }
        }

        public string DisposeTime
        {
            // Stored and returned as text, exactly as set, apart from "" reading as null.
            get { if (GetValue("DisposeTime") != null && GetValue("DisposeTime") != "") return GetValue("DisposeTime"); else return null; }
            set { SetValue("DisposeTime", value); }
        }

        public int DisposeState
        {
            // Same Int32 parsing as DisposePope. A value above 2147483647 throws an
            // OverflowException when read.
            get { if (GetValue("DisposeState") != null && GetValue("DisposeState") != "") return Convert.ToInt32(GetValue("DisposeState")); else return 0; }
            set { SetValue("DisposeState", value.ToString()); }
        }

        public string DisposeDepCode
        {
            get { if (GetValue("DisposeDepCode") != null && GetValue("DisposeDepCode") != "") return GetValue("DisposeDepCode"); else return null; }
            set { SetValue("DisposeDepCode", value); }
        }

        public string TYPE
        {
            // The key is the upper-case name "TYPE". The getter and setter both use it, so they
            // reach the same entry.
            get { if (GetValue("TYPE") != null && GetValue("TYPE") != "") return GetValue("TYPE"); else return null; }
            set { SetValue("TYPE", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
