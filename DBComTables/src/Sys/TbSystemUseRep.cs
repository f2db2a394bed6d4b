/*
 * Holds one row as string entries in the ExtensibleObjectBase store under keys equal to the
 * property names. Two Int64 IDs and one Int32 are parsed on every read, and the three text values
 * whose names start with Use are returned exactly as stored, except that empty text becomes null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSystemUseRep : ExtensibleObjectBase
    {
        public TbSystemUseRep()
        {
        }

        /// <summary>
        /// Hands both arguments to the inherited Deserialize and sets nothing itself, so every
        /// property value comes from whatever that call loads.
        /// </summary>
        public TbSystemUseRep(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long UseRepID
        {
            get { if (GetValue("UseRepID") != null && GetValue("UseRepID") != "") return Convert.ToInt64(GetValue("UseRepID")); else return 0; }
            set { SetValue("UseRepID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RepID
        {
            get { if (GetValue("RepID") != null && GetValue("RepID") != "") return Convert.ToInt64(GetValue("RepID")); else return 0; }
            set { SetValue("RepID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// The getter does no parsing or validation, so any text stored here comes back unchanged,
        /// whatever its format, unless it is empty, which reads as null.
        /// </summary>
        public string UseCommandData
        {
            get { if (GetValue("UseCommandData") != null && GetValue("UseCommandData") != "") return GetValue("UseCommandData"); else return null; }
            set { SetValue("UseCommandData", value); }
        }

        public string UseCellData
        {
            get { if (GetValue("UseCellData") != null && GetValue("UseCellData") != "") return GetValue("UseCellData"); else return null; }
            set { SetValue("UseCellData", value); }
        }

        public string UseColData
        {
            get { if (GetValue("UseColData") != null && GetValue("UseColData") != "") return GetValue("UseColData"); else return null; }
            set { SetValue("UseColData", value); }
        }
    }
}
