/*
 * Gives typed access to one record whose values are held as named text entries in the inherited
 * value store. The same read rule applies to every property: missing or empty text becomes null
 * for strings and 0 for the numeric IID and SFieldOrderID.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysSearchField : ExtensibleObjectBase
    {
        public TbSysSearchField()
        {
        }

        public TbSysSearchField(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string FieldCode
        {
            get { if (GetValue("FieldCode") != null && GetValue("FieldCode") != "") return GetValue("FieldCode"); else return null; }
            set { SetValue("FieldCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// Written with int.ToString and read with Convert.ToInt32, so 3 round-trips as "3". Stored
        /// text that is not an integer, such as "3.5", throws FormatException on read, and an unset
        /// order reads as 0.
        /// </summary>
        public int SFieldOrderID
        {
            get { if (GetValue("SFieldOrderID") != null && GetValue("SFieldOrderID") != "") return Convert.ToInt32(GetValue("SFieldOrderID")); else return 0; }
            set { SetValue("SFieldOrderID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
