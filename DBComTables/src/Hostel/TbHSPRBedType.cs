/*
 * Maps a TbHSPRBedType record onto six typed properties stored as strings in ExtensibleObjectBase
 * under keys equal to their names. CommID and BedTypeNumber convert to int and BedTypeID to long.
 * The text fields are left as stored, except that empty becomes null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHSPRBedType : ExtensibleObjectBase
    {
        public TbHSPRBedType()
        {
        }

        /// <summary>
        /// Repopulates the values only via the base Deserialize; properties stay unconverted text
        /// until read.
        /// </summary>
        public TbHSPRBedType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BedTypeID
        {
            get { if (GetValue("BedTypeID") != null && GetValue("BedTypeID") != "") return Convert.ToInt64(GetValue("BedTypeID")); else return 0; }
            set { SetValue("BedTypeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string BedTypeName
        {
            get { if (GetValue("BedTypeName") != null && GetValue("BedTypeName") != "") return GetValue("BedTypeName"); else return null; }
            set { SetValue("BedTypeName", value); }
        }

        public int BedTypeNumber
        {
            // A stored "5" gives 5. A stored "5.0" is not integer text and makes Convert.ToInt32
            // throw FormatException.
            get { if (GetValue("BedTypeNumber") != null && GetValue("BedTypeNumber") != "") return Convert.ToInt32(GetValue("BedTypeNumber")); else return 0; }
            set { SetValue("BedTypeNumber", value.ToString()); }
        }

        public string BedTypeMemo
        {
            get { if (GetValue("BedTypeMemo") != null && GetValue("BedTypeMemo") != "") return GetValue("BedTypeMemo"); else return null; }
            // The setter hands the value to SetValue without trimming or length checks.
            set { SetValue("BedTypeMemo", value); }
        }
    }
}
