/*
 * Wraps one building record as a serializable object whose typed properties read and write text
 * values by key through the inherited GetValue and SetValue. Numeric getters return 0 and string
 * getters return null when the stored text is null or empty. Setters store value.ToString() for
 * numbers and the string itself otherwise. The constructor taking SerializationInfo restores the
 * stored values through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRBuildingCom : ExtensibleObjectBase
    {
        public TbHSPRBuildingCom()
        {
        }

        /// <summary>
        /// Deserialization constructor: the formatter calls it with the saved data, and Deserialize
        /// refills the key-value store that every property getter reads.
        /// </summary>
        public TbHSPRBuildingCom(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long BuildID
        {
            // Only null and "" fall back to 0. Any other text goes to Convert.ToInt64, so a stored
            // value such as "12a" throws FormatException, and one above long.MaxValue throws
            // OverflowException.
            get { if (GetValue("BuildID") != null && GetValue("BuildID") != "") return Convert.ToInt64(GetValue("BuildID")); else return 0; }
            set { SetValue("BuildID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int BuildSNum
        {
            get { if (GetValue("BuildSNum") != null && GetValue("BuildSNum") != "") return Convert.ToInt32(GetValue("BuildSNum")); else return 0; }
            set { SetValue("BuildSNum", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string BasicsID
        {
            get { if (GetValue("BasicsID") != null && GetValue("BasicsID") != "") return GetValue("BasicsID"); else return null; }
            set { SetValue("BasicsID", value); }
        }

        public string ConstUnitName
        {
            get { if (GetValue("ConstUnitName") != null && GetValue("ConstUnitName") != "") return GetValue("ConstUnitName"); else return null; }
            set { SetValue("ConstUnitName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
