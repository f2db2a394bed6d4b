/*
 * Holds one material-type record as text slots in the inherited GetValue/SetValue store, with a
 * typed property over each slot. Every getter treats a null or empty slot as unset and returns 0
 * or null. Otherwise MaterialTypeID is parsed as a 64-bit integer and the string properties return
 * the text as is. Every setter writes its value back as text under the same key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelMaterialType : ExtensibleObjectBase
    {
        public TbPersonnelMaterialType()
        {
        }

        /// <summary>
        /// This signature is the one formatter-based deserialization calls on ISerializable types.
        /// All state lives in the inherited slots, so Deserialize is the only step.
        /// </summary>
        public TbPersonnelMaterialType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long MaterialTypeID
        {
            // Text "42" reads as 42 and a missing or empty slot reads as 0. Non-numeric text such
            // as "4a" makes Convert.ToInt64 throw a FormatException.
            get { if (GetValue("MaterialTypeID") != null && GetValue("MaterialTypeID") != "") return Convert.ToInt64(GetValue("MaterialTypeID")); else return 0; }
            set { SetValue("MaterialTypeID", value.ToString()); }
        }

        public string MaterialTypeName
        {
            get { if (GetValue("MaterialTypeName") != null && GetValue("MaterialTypeName") != "") return GetValue("MaterialTypeName"); else return null; }
            set { SetValue("MaterialTypeName", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string MaterialTypeNo
        {
            get { if (GetValue("MaterialTypeNo") != null && GetValue("MaterialTypeNo") != "") return GetValue("MaterialTypeNo"); else return null; }
            set { SetValue("MaterialTypeNo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
