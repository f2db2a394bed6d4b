/*
 * Presents one personnel type record as typed properties over the inherited key/value store.
 * Getters read text with GetValue and setters write it with SetValue under keys equal to the
 * property names. The class declares no fields of its own. A missing or empty value reads as 0 for
 * TypeID and as null for the text properties.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelType : ExtensibleObjectBase
    {
        public TbPersonnelType()
        {
        }

        public TbPersonnelType(SerializationInfo info, StreamingContext context)
        {
            // Sets nothing itself, so the restored contents come from the inherited Deserialize.
            Deserialize(info, context);
        }

        public long TypeID
        {
            // Convert.ToInt64 parses the stored text, so "42" gives 42, while "4x" throws
            // FormatException.
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
