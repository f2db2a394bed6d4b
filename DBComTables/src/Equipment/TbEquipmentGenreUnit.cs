/*
 * Holds one record as named text values in the ExtensibleObjectBase store, with typed properties
 * keyed by their own names. Its properties follow TbEquipmentGenre with Unit-named sign and name
 * fields and an added OrganCode string; missing or empty text reads as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentGenreUnit : ExtensibleObjectBase
    {
        public TbEquipmentGenreUnit()
        {
        }

        public TbEquipmentGenreUnit(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Kept as text, not a number, so codes with leading zeros such as "007" keep them; an
        /// empty code reads as null.
        /// </summary>
        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// Read with Convert.ToInt64; missing or empty gives 0, and non-numeric text throws
        /// FormatException.
        /// </summary>
        public long GenreUnitID
        {
            get { if (GetValue("GenreUnitID") != null && GetValue("GenreUnitID") != "") return Convert.ToInt64(GetValue("GenreUnitID")); else return 0; }
            set { SetValue("GenreUnitID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string GenreUnitSign
        {
            get { if (GetValue("GenreUnitSign") != null && GetValue("GenreUnitSign") != "") return GetValue("GenreUnitSign"); else return null; }
            set { SetValue("GenreUnitSign", value); }
        }

        public string GenreUnitName
        {
            get { if (GetValue("GenreUnitName") != null && GetValue("GenreUnitName") != "") return GetValue("GenreUnitName"); else return null; }
            set { SetValue("GenreUnitName", value); }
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
