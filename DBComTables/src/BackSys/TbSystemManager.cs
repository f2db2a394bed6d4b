/*
 * Holds one record of named string fields in the inherited value store, read and written through
 * GetValue and SetValue under keys equal to the property names. Each string getter turns a missing
 * or empty value into null, so callers never receive an empty string. IsDelete parses the stored
 * text as an int and falls back to 0. The serialization constructor rebuilds an instance from
 * serialized data.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    /// <summary>
    /// Marks the type for .NET runtime serialization, paired with the info/context constructor
    /// below.
    /// </summary>
    [Serializable]
    public class TbSystemManager : ExtensibleObjectBase
    {
        public TbSystemManager()
        {
        }

        /// <summary>
        /// .NET serialization calls this constructor to rebuild the object, and it hands all the
        /// work to the inherited Deserialize.
        /// </summary>
        public TbSystemManager(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ManagerCode
        {
            // The empty-string test means a blank value reads back as absent: after ManagerCode =
            // "" the getter returns null, not "".
            get { if (GetValue("ManagerCode") != null && GetValue("ManagerCode") != "") return GetValue("ManagerCode"); else return null; }
            set { SetValue("ManagerCode", value); }
        }

        public string SQLEx
        {
            // Same null-or-empty rule as above; the getter and setter keys must match exactly, or
            // a write would never be seen by a read.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string ManagerType
        {
            get { if (GetValue("ManagerType") != null && GetValue("ManagerType") != "") return GetValue("ManagerType"); else return null; }
            set { SetValue("ManagerType", value); }
        }

        public string ManagerName
        {
            get { if (GetValue("ManagerName") != null && GetValue("ManagerName") != "") return GetValue("ManagerName"); else return null; }
            set { SetValue("ManagerName", value); }
        }

        public string LoginCode
        {
            get { if (GetValue("LoginCode") != null && GetValue("LoginCode") != "") return GetValue("LoginCode"); else return null; }
            set { SetValue("LoginCode", value); }
        }

        public string LoginPassWD
        {
            get { if (GetValue("LoginPassWD") != null && GetValue("LoginPassWD") != "") return GetValue("LoginPassWD"); else return null; }
            set { SetValue("LoginPassWD", value); }
        }

        public string IPAddress
        {
            get { if (GetValue("IPAddress") != null && GetValue("IPAddress") != "") return GetValue("IPAddress"); else return null; }
            set { SetValue("IPAddress", value); }
        }

        public string MobileTel
        {
            get { if (GetValue("MobileTel") != null && GetValue("MobileTel") != "") return GetValue("MobileTel"); else return null; }
            set { SetValue("MobileTel", value); }
        }

        public string EMail
        {
            get { if (GetValue("EMail") != null && GetValue("EMail") != "") return GetValue("EMail"); else return null; }
            set { SetValue("EMail", value); }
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

        public string Borough
        {
            get { if (GetValue("Borough") != null && GetValue("Borough") != "") return GetValue("Borough"); else return null; }
            set { SetValue("Borough", value); }
        }

        public int IsDelete
        {
            // Missing or empty text reads as 0, and other text is parsed, so "1" gives 1; text
            // that is not an integer makes Convert.ToInt32 throw FormatException.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            // Stored as decimal text so the flag shares the string store with the other fields and
            // round-trips through the getter above.
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
