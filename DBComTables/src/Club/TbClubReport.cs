/*
 * Wraps one report definition as properties over the inherited string key/value store, each keyed
 * by its own name. Codes, names, version and file name stay as text, with empty reading back as
 * null. RepID, IsDelete and IsNewVer are parsed with Convert and read 0 when missing or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubReport : ExtensibleObjectBase
    {
        public TbClubReport()
        {
        }

        public TbClubReport(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long RepID
        {
            // A long key read with Convert.ToInt64; TbClubReportUse and TbClubUseRep both carry a
            // long RepID under the same key name.
            get { if (GetValue("RepID") != null && GetValue("RepID") != "") return Convert.ToInt64(GetValue("RepID")); else return 0; }
            set { SetValue("RepID", value.ToString()); }
        }

        public string RepCode
        {
            get { if (GetValue("RepCode") != null && GetValue("RepCode") != "") return GetValue("RepCode"); else return null; }
            set { SetValue("RepCode", value); }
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
        /// The version is kept as text, so no ordering or comparison of versions happens here; "10"
        /// and "9" are just strings.
        /// </summary>
        public string RepVersion
        {
            get { if (GetValue("RepVersion") != null && GetValue("RepVersion") != "") return GetValue("RepVersion"); else return null; }
            set { SetValue("RepVersion", value); }
        }

        public string RepFileName
        {
            get { if (GetValue("RepFileName") != null && GetValue("RepFileName") != "") return GetValue("RepFileName"); else return null; }
            set { SetValue("RepFileName", value); }
        }

        /// <summary>
        /// Reading 0 can mean either a stored 0 or a value that was never set.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// Independent of RepVersion: setting the version does not change this int, and any int,
        /// not only 0 or 1, is stored.
        /// </summary>
        public int IsNewVer
        {
            get { if (GetValue("IsNewVer") != null && GetValue("IsNewVer") != "") return Convert.ToInt32(GetValue("IsNewVer")); else return 0; }
            set { SetValue("IsNewVer", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
