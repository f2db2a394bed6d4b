/*
 * Exposes one record's named text entries as typed properties, with RepID parsed as long and the
 * counts and flags parsed as int on every read. Missing or empty text yields 0 for numbers and
 * null for strings. CommandData, CellData and ColData are single strings with no structure imposed
 * here, so any format inside them is decoded by callers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSystemReport : ExtensibleObjectBase
    {
        public TbSystemReport()
        {
        }

        public TbSystemReport(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Parsed with Convert.ToInt64, so a stored "3000000000", beyond the int range, still reads
        /// correctly; an unset entry reads as 0.
        /// </summary>
        public long RepID
        {
            get { if (GetValue("RepID") != null && GetValue("RepID") != "") return Convert.ToInt64(GetValue("RepID")); else return 0; }
            set { SetValue("RepID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string RepType
        {
            get { if (GetValue("RepType") != null && GetValue("RepType") != "") return GetValue("RepType"); else return null; }
            set { SetValue("RepType", value); }
        }

        public string RepName
        {
            get { if (GetValue("RepName") != null && GetValue("RepName") != "") return GetValue("RepName"); else return null; }
            set { SetValue("RepName", value); }
        }

        public string RepEtCell
        {
            get { if (GetValue("RepEtCell") != null && GetValue("RepEtCell") != "") return GetValue("RepEtCell"); else return null; }
            set { SetValue("RepEtCell", value); }
        }

        /// <summary>
        /// An unset entry also returns 0, so a caller dividing by PerRowCount must guard against
        /// zero.
        /// </summary>
        public int PerRowCount
        {
            get { if (GetValue("PerRowCount") != null && GetValue("PerRowCount") != "") return Convert.ToInt32(GetValue("PerRowCount")); else return 0; }
            set { SetValue("PerRowCount", value.ToString()); }
        }

        public int IsComplement
        {
            get { if (GetValue("IsComplement") != null && GetValue("IsComplement") != "") return Convert.ToInt32(GetValue("IsComplement")); else return 0; }
            set { SetValue("IsComplement", value.ToString()); }
        }

        /// <summary>
        /// HeadRowNum, LastRowNum and PerRowCount are stored independently; nothing here checks
        /// that HeadRowNum is at most LastRowNum or that a count is positive.
        /// </summary>
        public int HeadRowNum
        {
            get { if (GetValue("HeadRowNum") != null && GetValue("HeadRowNum") != "") return Convert.ToInt32(GetValue("HeadRowNum")); else return 0; }
            set { SetValue("HeadRowNum", value.ToString()); }
        }

        public int LastRowNum
        {
            get { if (GetValue("LastRowNum") != null && GetValue("LastRowNum") != "") return Convert.ToInt32(GetValue("LastRowNum")); else return 0; }
            set { SetValue("LastRowNum", value.ToString()); }
        }

        /// <summary>
        /// Reads 0 both for an explicit "0" and for a missing entry.
        /// </summary>
        public int IsPublic
        {
            get { if (GetValue("IsPublic") != null && GetValue("IsPublic") != "") return Convert.ToInt32(GetValue("IsPublic")); else return 0; }
            set { SetValue("IsPublic", value.ToString()); }
        }

        /// <summary>
        /// One string holding whatever text the caller wrote; an empty value reads back as null, so
        /// callers must test for null before using it.
        /// </summary>
        public string CommandData
        {
            get { if (GetValue("CommandData") != null && GetValue("CommandData") != "") return GetValue("CommandData"); else return null; }
            set { SetValue("CommandData", value); }
        }

        public string CellData
        {
            get { if (GetValue("CellData") != null && GetValue("CellData") != "") return GetValue("CellData"); else return null; }
            set { SetValue("CellData", value); }
        }

        public string ColData
        {
            get { if (GetValue("ColData") != null && GetValue("ColData") != "") return GetValue("ColData"); else return null; }
            set { SetValue("ColData", value); }
        }
    }
}
