/*
 * Holds one material-use record as typed properties over string fields that the inherited GetValue
 * and SetValue calls keep, with each property's own name as its key. Text properties read null
 * when GetValue gives null or empty text. IID parses its text into a long and falls back to 0. A
 * new record starts from the parameterless constructor. A serialized record is refilled by the
 * inherited Deserialize, after which the same getters apply.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialUse : ExtensibleObjectBase
    {
        public TbMaterialUse()
        {
        }

        /// <summary>
        /// Has the (SerializationInfo, StreamingContext) signature that .NET serialization calls
        /// when it rebuilds an ISerializable object, and leaves all field restoring to the
        /// inherited Deserialize.
        /// </summary>
        public TbMaterialUse(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Absent and empty text both read as 0, so a stored "0" looks the same as no IID. Text
            // that is not an integer, such as "12a", makes Convert.ToInt64 throw a
            // FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string MaterialCode
        {
            // Setting "" and reading back gives null, because empty text counts as no value.
            get { if (GetValue("MaterialCode") != null && GetValue("MaterialCode") != "") return GetValue("MaterialCode"); else return null; }
            set { SetValue("MaterialCode", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string UseDate
        {
            get { if (GetValue("UseDate") != null && GetValue("UseDate") != "") return GetValue("UseDate"); else return null; }
            set { SetValue("UseDate", value); }
        }

        public string Ascription
        {
            get { if (GetValue("Ascription") != null && GetValue("Ascription") != "") return GetValue("Ascription"); else return null; }
            set { SetValue("Ascription", value); }
        }

        public string Manager
        {
            get { if (GetValue("Manager") != null && GetValue("Manager") != "") return GetValue("Manager"); else return null; }
            set { SetValue("Manager", value); }
        }

        public string UsePlace
        {
            get { if (GetValue("UsePlace") != null && GetValue("UsePlace") != "") return GetValue("UsePlace"); else return null; }
            set { SetValue("UsePlace", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
