/*
 * Holds one pay get-mode record in the inherited GetValue/SetValue slot store. It mixes string
 * properties with the integer ones GetModeOrderId, GetModeKind, IsEdit and CalculateWay. Integer
 * getters parse the slot with Convert.ToInt32 and give 0 when it is null or empty; string getters
 * give the text, or null in that case. Setters store integers as their ToString text under the
 * same key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelPayGetMode : ExtensibleObjectBase
    {
        public TbPersonnelPayGetMode()
        {
        }

        public TbPersonnelPayGetMode(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string GetModeCode
        {
            get { if (GetValue("GetModeCode") != null && GetValue("GetModeCode") != "") return GetValue("GetModeCode"); else return null; }
            set { SetValue("GetModeCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string GetModeName
        {
            get { if (GetValue("GetModeName") != null && GetValue("GetModeName") != "") return GetValue("GetModeName"); else return null; }
            set { SetValue("GetModeName", value); }
        }

        public int GetModeOrderId
        {
            // Missing and empty both read as 0, so an order of 0 can't be told from an unset
            // order. "7" reads as 7, while "7.5" throws FormatException.
            get { if (GetValue("GetModeOrderId") != null && GetValue("GetModeOrderId") != "") return Convert.ToInt32(GetValue("GetModeOrderId")); else return 0; }
            set { SetValue("GetModeOrderId", value.ToString()); }
        }

        public string GetModeSign
        {
            get { if (GetValue("GetModeSign") != null && GetValue("GetModeSign") != "") return GetValue("GetModeSign"); else return null; }
            set { SetValue("GetModeSign", value); }
        }

        public int GetModeKind
        {
            get { if (GetValue("GetModeKind") != null && GetValue("GetModeKind") != "") return Convert.ToInt32(GetValue("GetModeKind")); else return 0; }
            set { SetValue("GetModeKind", value.ToString()); }
        }

        public int IsEdit
        {
            // IsEdit, like the other int slots, rejects text outside the Int32 range: "3000000000"
            // throws OverflowException instead of wrapping.
            get { if (GetValue("IsEdit") != null && GetValue("IsEdit") != "") return Convert.ToInt32(GetValue("IsEdit")); else return 0; }
            set { SetValue("IsEdit", value.ToString()); }
        }

        public int CalculateWay
        {
            get { if (GetValue("CalculateWay") != null && GetValue("CalculateWay") != "") return Convert.ToInt32(GetValue("CalculateWay")); else return 0; }
            set { SetValue("CalculateWay", value.ToString()); }
        }
    }
}
