/*
 * Typed accessors for a car park record: two numeric ids plus text fields for name, position and
 * four external code and area values, all stored as text in the base value store. CommID parses as
 * int and CarparkID as long, and each returns 0 when the entry is missing or empty. Every text
 * field returns null in that case. The serialization constructor restores the store through
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCarpark : ExtensibleObjectBase
    {
        public TbHSPRCarpark()
        {
        }

        public TbHSPRCarpark(SerializationInfo info, StreamingContext context)
        {
            // Hands the serialized data to Deserialize.
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CarparkID
        {
            // Stored "" gives 0 and stored "7" gives 7. Text outside the long range makes
            // Convert.ToInt64 throw OverflowException.
            get { if (GetValue("CarparkID") != null && GetValue("CarparkID") != "") return Convert.ToInt64(GetValue("CarparkID")); else return 0; }
            set { SetValue("CarparkID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string CarparkName
        {
            get { if (GetValue("CarparkName") != null && GetValue("CarparkName") != "") return GetValue("CarparkName"); else return null; }
            // An empty name reads as null.
            set { SetValue("CarparkName", value); }
        }

        public string CarparkPosition
        {
            get { if (GetValue("CarparkPosition") != null && GetValue("CarparkPosition") != "") return GetValue("CarparkPosition"); else return null; }
            set { SetValue("CarparkPosition", value); }
        }

        /// <summary>
        /// The four code and area fields are kept as text, so leading zeros such as "007" survive;
        /// they are never parsed as numbers.
        /// </summary>
        public string BangDao_ParkCode
        {
            get { if (GetValue("BangDao_ParkCode") != null && GetValue("BangDao_ParkCode") != "") return GetValue("BangDao_ParkCode"); else return null; }
            set { SetValue("BangDao_ParkCode", value); }
        }

        public string BangDao_areaId
        {
            get { if (GetValue("BangDao_areaId") != null && GetValue("BangDao_areaId") != "") return GetValue("BangDao_areaId"); else return null; }
            set { SetValue("BangDao_areaId", value); }
        }

        public string KeTuo_ParkCode
        {
            get { if (GetValue("KeTuo_ParkCode") != null && GetValue("KeTuo_ParkCode") != "") return GetValue("KeTuo_ParkCode"); else return null; }
            set { SetValue("KeTuo_ParkCode", value); }
        }

        public string KeTuo_areaId
        {
            get { if (GetValue("KeTuo_areaId") != null && GetValue("KeTuo_areaId") != "") return GetValue("KeTuo_areaId"); else return null; }
            set { SetValue("KeTuo_areaId", value); }
        }
    }
}
