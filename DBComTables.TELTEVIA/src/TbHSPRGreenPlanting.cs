/*
 * Holds one planting record in the base-class string store: three IDs and a volume are exposed as
 * numbers, and date, charge and memo as text. Getters treat null or an empty string as absent and
 * return 0 or null. Setters store numbers as their ToString text. PlantID, BeltID and VegeID are
 * only stored numbers; nothing here looks them up.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRGreenPlanting : ExtensibleObjectBase
    {
        public TbHSPRGreenPlanting()
        {
        }

        public TbHSPRGreenPlanting(SerializationInfo info, StreamingContext context)
        {
            // Restores the stored values from serialized data through the base Deserialize.
            Deserialize(info, context);
        }

        public long PlantID
        {
            get { if (GetValue("PlantID") != null && GetValue("PlantID") != "") return Convert.ToInt64(GetValue("PlantID")); else return 0; }
            set { SetValue("PlantID", value.ToString()); }
        }

        public long BeltID
        {
            get { if (GetValue("BeltID") != null && GetValue("BeltID") != "") return Convert.ToInt64(GetValue("BeltID")); else return 0; }
            set { SetValue("BeltID", value.ToString()); }
        }

        public long VegeID
        {
            get { if (GetValue("VegeID") != null && GetValue("VegeID") != "") return Convert.ToInt64(GetValue("VegeID")); else return 0; }
            set { SetValue("VegeID", value.ToString()); }
        }

        public int PlantVolume
        {
            // Parsed with Convert.ToInt32, so a stored "12.5" throws FormatException and a value
            // above 2147483647 throws OverflowException; an unset volume reads as 0, the same as a
            // stored 0.
            get { if (GetValue("PlantVolume") != null && GetValue("PlantVolume") != "") return Convert.ToInt32(GetValue("PlantVolume")); else return 0; }
            set { SetValue("PlantVolume", value.ToString()); }
        }

        public string PlantDate
        {
            get { if (GetValue("PlantDate") != null && GetValue("PlantDate") != "") return GetValue("PlantDate"); else return null; }
            set { SetValue("PlantDate", value); }
        }

        /// <summary>
        /// Kept as raw text, so any arithmetic on the charge has to parse it first.
        /// </summary>
        public string PlantCharge
        {
            get { if (GetValue("PlantCharge") != null && GetValue("PlantCharge") != "") return GetValue("PlantCharge"); else return null; }
            set { SetValue("PlantCharge", value); }
        }

        public string PlantMemo
        {
            get { if (GetValue("PlantMemo") != null && GetValue("PlantMemo") != "") return GetValue("PlantMemo"); else return null; }
            set { SetValue("PlantMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
