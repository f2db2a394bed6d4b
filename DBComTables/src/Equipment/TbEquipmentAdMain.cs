/*
 * Wraps a record held in the inherited name-value store and exposes each key as a typed property
 * whose name matches the key. Each getter reads its key through GetValue and treats a null or
 * empty value as missing, giving 0 for MainID and null for the text properties. Each setter writes
 * back through SetValue, with MainID turned into its decimal text first, so 17 is stored as "17".
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentAdMain : ExtensibleObjectBase
    {
        public TbEquipmentAdMain()
        {
        }

        /// <summary>
        /// Runtime serialization rebuilds the object through this signature. It only passes its
        /// arguments on to the inherited Deserialize and sets no property itself.
        /// </summary>
        public TbEquipmentAdMain(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int MainID
        {
            // A stored "17" reads as 17. Letters make Convert.ToInt32 throw FormatException, and a
            // value past the int range throws OverflowException.
            get { if (GetValue("MainID") != null && GetValue("MainID") != "") return Convert.ToInt32(GetValue("MainID")); else return 0; }
            set { SetValue("MainID", value.ToString()); }
        }

        public string EquipmentCode
        {
            // Here EquipmentCode is free text, so a stored empty code reads back as null rather
            // than "".
            get { if (GetValue("EquipmentCode") != null && GetValue("EquipmentCode") != "") return GetValue("EquipmentCode"); else return null; }
            set { SetValue("EquipmentCode", value); }
        }

        public string AdMainName
        {
            get { if (GetValue("AdMainName") != null && GetValue("AdMainName") != "") return GetValue("AdMainName"); else return null; }
            set { SetValue("AdMainName", value); }
        }

        public string MostlyPar
        {
            get { if (GetValue("MostlyPar") != null && GetValue("MostlyPar") != "") return GetValue("MostlyPar"); else return null; }
            set { SetValue("MostlyPar", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
