/*
 * Holds one discipline-type row (a CommID, a DisID key, a name and a memo) as string values in the
 * inherited store, with typed properties that convert on access. Missing or empty values read as 0
 * or null, and SQLEx carries extra filter text for RDAHostelDisciplineType.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelDisciplineType : ExtensibleObjectBase
    {
        public TbHostelDisciplineType()
        {
        }

        public TbHostelDisciplineType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Parsed with Convert.ToInt64; 0 means unset, which the data-access filter treats as no
        /// key condition.
        /// </summary>
        public long DisID
        {
            get { if (GetValue("DisID") != null && GetValue("DisID") != "") return Convert.ToInt64(GetValue("DisID")); else return 0; }
            set { SetValue("DisID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// Setting an empty string stores it, but the getter then returns null.
        /// </summary>
        public string DisTypeName
        {
            get { if (GetValue("DisTypeName") != null && GetValue("DisTypeName") != "") return GetValue("DisTypeName"); else return null; }
            set { SetValue("DisTypeName", value); }
        }

        public string DisMemo
        {
            get { if (GetValue("DisMemo") != null && GetValue("DisMemo") != "") return GetValue("DisMemo"); else return null; }
            set { SetValue("DisMemo", value); }
        }
    }
}
