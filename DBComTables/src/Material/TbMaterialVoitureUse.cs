/*
 * Holds one vehicle-use record as properties over string fields that the inherited GetValue and
 * SetValue calls keep. IID and Flag are parsed as numbers and read 0 when empty. Every other
 * property is text and reads null when empty. Times, dates and odometer readings stay text, so
 * comparing or subtracting them is left to the caller. Serialized copies are rebuilt through the
 * inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialVoitureUse : ExtensibleObjectBase
    {
        public TbMaterialVoitureUse()
        {
        }

        public TbMaterialVoitureUse(SerializationInfo info, StreamingContext context)
        {
            // Restores fields through the base class's Deserialize. After that call, every getter
            // reads from the restored values.
            Deserialize(info, context);
        }

        public long IID
        {
            // Convert.ToInt64 turns "1024" into 1024L. Empty or absent text gives 0, and
            // non-numeric text throws a FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string VoitureCode
        {
            get { if (GetValue("VoitureCode") != null && GetValue("VoitureCode") != "") return GetValue("VoitureCode"); else return null; }
            set { SetValue("VoitureCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string UseStartTime
        {
            // Start and end times are independent text fields. Setting one does not clear or check
            // the other.
            get { if (GetValue("UseStartTime") != null && GetValue("UseStartTime") != "") return GetValue("UseStartTime"); else return null; }
            set { SetValue("UseStartTime", value); }
        }

        public string UseEndTime
        {
            get { if (GetValue("UseEndTime") != null && GetValue("UseEndTime") != "") return GetValue("UseEndTime"); else return null; }
            set { SetValue("UseEndTime", value); }
        }

        public string InceptAddress
        {
            get { if (GetValue("InceptAddress") != null && GetValue("InceptAddress") != "") return GetValue("InceptAddress"); else return null; }
            set { SetValue("InceptAddress", value); }
        }

        public string MainContent
        {
            get { if (GetValue("MainContent") != null && GetValue("MainContent") != "") return GetValue("MainContent"); else return null; }
            set { SetValue("MainContent", value); }
        }

        public string StartMilemeter
        {
            // Held as text, so the distance for a trip has to be found by parsing both
            // StartMilemeter and EndMilemeter. For example, "12000" and "12150" give 150. No
            // parsing is done here.
            get { if (GetValue("StartMilemeter") != null && GetValue("StartMilemeter") != "") return GetValue("StartMilemeter"); else return null; }
            set { SetValue("StartMilemeter", value); }
        }

        public string EndMilemeter
        {
            get { if (GetValue("EndMilemeter") != null && GetValue("EndMilemeter") != "") return GetValue("EndMilemeter"); else return null; }
            set { SetValue("EndMilemeter", value); }
        }

        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public int Flag
        {
            // Stored as the decimal text of the int. Writing -1 stores "-1", which reads back as
            // -1. An absent value reads as 0.
            get { if (GetValue("Flag") != null && GetValue("Flag") != "") return Convert.ToInt32(GetValue("Flag")); else return 0; }
            set { SetValue("Flag", value.ToString()); }
        }

        public string IntendEndDate
        {
            // Separate from EndDate. Nothing here compares the two or copies one into the other.
            get { if (GetValue("IntendEndDate") != null && GetValue("IntendEndDate") != "") return GetValue("IntendEndDate"); else return null; }
            set { SetValue("IntendEndDate", value); }
        }

        public string Driver
        {
            get { if (GetValue("Driver") != null && GetValue("Driver") != "") return GetValue("Driver"); else return null; }
            set { SetValue("Driver", value); }
        }

        public string UseNames
        {
            // Kept as one text value exactly as written. Any list structure inside it is not split
            // or checked here.
            get { if (GetValue("UseNames") != null && GetValue("UseNames") != "") return GetValue("UseNames"); else return null; }
            set { SetValue("UseNames", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public string SQLEx
        {
            // Follows the common text rule: "" and absent both return null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
