/*
 * Holds a record that pairs a FitemCode with its own FitemssCode and FitemssName, plus IID, CommID
 * and SQLEx, all stored as strings by key in ExtensibleObjectBase. Every property reads and writes
 * through GetValue and SetValue, and the numeric ones convert on each access.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbUFFitemss : ExtensibleObjectBase
    {
        public TbUFFitemss()
        {
        }

        public TbUFFitemss(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            // The setter stores value.ToString(), so IID 0 is written as "0" and reads back as 0,
            // the same result an unset IID gives.
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string FitemCode
        {
            get { if (GetValue("FitemCode") != null && GetValue("FitemCode") != "") return GetValue("FitemCode"); else return null; }
            set { SetValue("FitemCode", value); }
        }

        public string FitemssCode
        {
            // FitemssCode is a separate key from FitemCode; setting one never changes the other.
            get { if (GetValue("FitemssCode") != null && GetValue("FitemssCode") != "") return GetValue("FitemssCode"); else return null; }
            set { SetValue("FitemssCode", value); }
        }

        public string FitemssName
        {
            get { if (GetValue("FitemssName") != null && GetValue("FitemssName") != "") return GetValue("FitemssName"); else return null; }
            set { SetValue("FitemssName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
