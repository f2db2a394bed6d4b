/*
 * Holds a record over ExtensibleObjectBase with integer CorpID, BranchID and IsDelete and text
 * SQLEx and BranchName, each stored as a string under the key of the same name. Integer reads
 * return 0 for a missing or empty entry and parse any other value with Convert.ToInt32. Text reads
 * return null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbHSPRBranch : ExtensibleObjectBase
    {
        public TbHSPRBranch()
        {
        }

        public TbHSPRBranch(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public int BranchID
        {
            get { if (GetValue("BranchID") != null && GetValue("BranchID") != "") return Convert.ToInt32(GetValue("BranchID")); else return 0; }
            set { SetValue("BranchID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string BranchName
        {
            get { if (GetValue("BranchName") != null && GetValue("BranchName") != "") return GetValue("BranchName"); else return null; }
            set { SetValue("BranchName", value); }
        }

        /// <summary>
        /// IsDelete round-trips any integer: setting 2 stores "2" and reads back 2, with no
        /// restriction to 0 or 1.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
