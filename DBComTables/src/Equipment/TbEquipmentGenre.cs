/*
 * Holds one record as named text values in the ExtensibleObjectBase store, with typed properties
 * keyed by their own names. A missing or empty value reads as 0 for GenreID and IsDelete and null
 * for the strings; other text is converted and throws if not numeric.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentGenre : ExtensibleObjectBase
    {
        public TbEquipmentGenre()
        {
        }

        public TbEquipmentGenre(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Reads 0 when missing or empty, the same as a stored "0".
        /// </summary>
        public long GenreID
        {
            get { if (GetValue("GenreID") != null && GetValue("GenreID") != "") return Convert.ToInt64(GetValue("GenreID")); else return 0; }
            set { SetValue("GenreID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string GenreSign
        {
            get { if (GetValue("GenreSign") != null && GetValue("GenreSign") != "") return GetValue("GenreSign"); else return null; }
            set { SetValue("GenreSign", value); }
        }

        public string GenreName
        {
            get { if (GetValue("GenreName") != null && GetValue("GenreName") != "") return GetValue("GenreName"); else return null; }
            set { SetValue("GenreName", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        /// <summary>
        /// An int flag stored as text; any integer parses, and missing reads 0.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
