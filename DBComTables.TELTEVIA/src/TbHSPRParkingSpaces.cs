/*
 * Holds one row of parking type data as keyed text values in the ExtensibleObjectBase store. Each
 * property reads its key with GetValue and writes it with SetValue. CommID, ParkingTypeID,
 * TypeSNum and IsDelete convert to numbers and read missing or empty values as 0. The name, memo
 * and SQLEx text read empty values as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRParkingSpaces : ExtensibleObjectBase
    {
        public TbHSPRParkingSpaces()
        {
        }

        public TbHSPRParkingSpaces(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// ParkingTypeID is a long, but CommID here is an int. A CommID above 2147483647 in the
        /// store makes its getter throw OverflowException rather than return a value.
        /// </summary>
        public long ParkingTypeID
        {
            get { if (GetValue("ParkingTypeID") != null && GetValue("ParkingTypeID") != "") return Convert.ToInt64(GetValue("ParkingTypeID")); else return 0; }
            set { SetValue("ParkingTypeID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string TypeMemo
        {
            get { if (GetValue("TypeMemo") != null && GetValue("TypeMemo") != "") return GetValue("TypeMemo"); else return null; }
            set { SetValue("TypeMemo", value); }
        }

        /// <summary>
        /// TypeSNum is kept only as the int's text. Nothing here checks it against any other value
        /// in the row.
        /// </summary>
        public int TypeSNum
        {
            get { if (GetValue("TypeSNum") != null && GetValue("TypeSNum") != "") return Convert.ToInt32(GetValue("TypeSNum")); else return 0; }
            set { SetValue("TypeSNum", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
