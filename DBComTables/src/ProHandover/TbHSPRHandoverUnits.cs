/*
 * Represents one record of this kind as properties over the ExtensibleObjectBase key-value store.
 * Each property reads and writes the key with its own name. Most fields are plain text, which
 * reads as null when missing or empty. CommID and IsDelete are int, UnitID is long, and all three
 * read as 0 when missing or empty. Setters convert numbers to text with ToString before storing,
 * and the serialization constructor refills the store through the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.ProHandover
{
    [Serializable]
    public class TbHSPRHandoverUnits : ExtensibleObjectBase
    {
        public TbHSPRHandoverUnits()
        {
        }

        public TbHSPRHandoverUnits(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Parsed with Convert.ToInt32, so stored text outside the int range throws
            // OverflowException, while the same text in UnitID would parse.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long UnitID
        {
            // Convert.ToInt64 gives UnitID the wider range: "3000000000" reads as 3000000000 here
            // but would overflow CommID. Empty gives 0.
            get { if (GetValue("UnitID") != null && GetValue("UnitID") != "") return Convert.ToInt64(GetValue("UnitID")); else return 0; }
            set { SetValue("UnitID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string UnitName
        {
            get { if (GetValue("UnitName") != null && GetValue("UnitName") != "") return GetValue("UnitName"); else return null; }
            set { SetValue("UnitName", value); }
        }

        public string UnitType
        {
            get { if (GetValue("UnitType") != null && GetValue("UnitType") != "") return GetValue("UnitType"); else return null; }
            set { SetValue("UnitType", value); }
        }

        public string UnitRespMan
        {
            get { if (GetValue("UnitRespMan") != null && GetValue("UnitRespMan") != "") return GetValue("UnitRespMan"); else return null; }
            set { SetValue("UnitRespMan", value); }
        }

        public string UnitRespManTel
        {
            get { if (GetValue("UnitRespManTel") != null && GetValue("UnitRespManTel") != "") return GetValue("UnitRespManTel"); else return null; }
            set { SetValue("UnitRespManTel", value); }
        }

        public string LinkMan
        {
            get { if (GetValue("LinkMan") != null && GetValue("LinkMan") != "") return GetValue("LinkMan"); else return null; }
            set { SetValue("LinkMan", value); }
        }

        public string LinkManTel
        {
            get { if (GetValue("LinkManTel") != null && GetValue("LinkManTel") != "") return GetValue("LinkManTel"); else return null; }
            set { SetValue("LinkManTel", value); }
        }

        public string UnitAddress
        {
            // Address, postcode, phone and fax fields are free text with no format checks. Setting
            // "" reads back as null.
            get { if (GetValue("UnitAddress") != null && GetValue("UnitAddress") != "") return GetValue("UnitAddress"); else return null; }
            set { SetValue("UnitAddress", value); }
        }

        public string ZipCode
        {
            get { if (GetValue("ZipCode") != null && GetValue("ZipCode") != "") return GetValue("ZipCode"); else return null; }
            set { SetValue("ZipCode", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string UnitFax
        {
            get { if (GetValue("UnitFax") != null && GetValue("UnitFax") != "") return GetValue("UnitFax"); else return null; }
            set { SetValue("UnitFax", value); }
        }

        public int IsDelete
        {
            // IsDelete is an int, not a bool, so any stored integer text is returned as is, and
            // missing or empty reads as 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
