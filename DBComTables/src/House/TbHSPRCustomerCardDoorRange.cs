/*
 * Wraps one record whose five values live in ExtensibleObjectBase under keys named after the
 * properties. DoorRangeID, CommID and IsDelete are converted from text on each read and give 0
 * when nothing is stored. DoorRangeName, DoorRangeNum and SQLEx return the stored string, with
 * empty text reported as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerCardDoorRange : ExtensibleObjectBase
    {
        public TbHSPRCustomerCardDoorRange()
        {
        }

        /// <summary>
        /// Runtime serialization constructor: it only forwards to the base Deserialize.
        /// </summary>
        public TbHSPRCustomerCardDoorRange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long DoorRangeID
        {
            get { if (GetValue("DoorRangeID") != null && GetValue("DoorRangeID") != "") return Convert.ToInt64(GetValue("DoorRangeID")); else return 0; }
            set { SetValue("DoorRangeID", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string DoorRangeName
        {
            get { if (GetValue("DoorRangeName") != null && GetValue("DoorRangeName") != "") return GetValue("DoorRangeName"); else return null; }
            set { SetValue("DoorRangeName", value); }
        }

        public string DoorRangeNum
        {
            // DoorRangeNum is kept as text, not as a number, so a value such as "007" keeps its
            // leading zeros.
            get { if (GetValue("DoorRangeNum") != null && GetValue("DoorRangeNum") != "") return GetValue("DoorRangeNum"); else return null; }
            set { SetValue("DoorRangeNum", value); }
        }

        public int IsDelete
        {
            // Returns 0 both for a missing value and for a stored "0".
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
