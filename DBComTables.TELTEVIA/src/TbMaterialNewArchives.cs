/*
 * Maps one record onto typed properties over the base GetValue and SetValue, each keyed by its own
 * property name. Text fields pass through as strings. CommID, AhvID, TypeID and IsDelete are
 * stored as text and parsed on each read. A null or empty value reads as null for text and 0 for
 * numbers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbMaterialNewArchives : ExtensibleObjectBase
    {
        public TbMaterialNewArchives()
        {
        }

        public TbMaterialNewArchives(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long AhvID
        {
            // Each read calls GetValue up to three times and parses the text again, because this
            // getter caches nothing.
            get { if (GetValue("AhvID") != null && GetValue("AhvID") != "") return Convert.ToInt64(GetValue("AhvID")); else return 0; }
            set { SetValue("AhvID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long TypeID
        {
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        public string MaterialSign
        {
            get { if (GetValue("MaterialSign") != null && GetValue("MaterialSign") != "") return GetValue("MaterialSign"); else return null; }
            // Returns the stored string itself. Only the empty string is mapped to null, so
            // whitespace-only text comes back as it is.
            set { SetValue("MaterialSign", value); }
        }

        public string MaterialName
        {
            get { if (GetValue("MaterialName") != null && GetValue("MaterialName") != "") return GetValue("MaterialName"); else return null; }
            set { SetValue("MaterialName", value); }
        }

        public string Model
        {
            get { if (GetValue("Model") != null && GetValue("Model") != "") return GetValue("Model"); else return null; }
            set { SetValue("Model", value); }
        }

        public string Unitage
        {
            get { if (GetValue("Unitage") != null && GetValue("Unitage") != "") return GetValue("Unitage"); else return null; }
            set { SetValue("Unitage", value); }
        }

        public string Supplier
        {
            get { if (GetValue("Supplier") != null && GetValue("Supplier") != "") return GetValue("Supplier"); else return null; }
            set { SetValue("Supplier", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            // Setting 1 stores "1" and reads back as 1. Text such as "true" cannot be parsed by
            // Convert.ToInt32 and throws FormatException.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
