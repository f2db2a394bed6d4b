/*
 * Holds one pay-meanings row in the inherited GetValue/SetValue slots: four numbered text slots,
 * PayMeanings1 to PayMeanings4, and four numbered integer slots, IsUse1 to IsUse4. String getters
 * return the text, or null when it is null or empty. Integer getters parse with Convert.ToInt32
 * and return 0 in that case. Setters write each value as text under its own key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelPayMeanings : ExtensibleObjectBase
    {
        public TbPersonnelPayMeanings()
        {
        }

        public TbPersonnelPayMeanings(SerializationInfo info, StreamingContext context)
        {
            // The inherited Deserialize is the only step, since this type declares no fields of
            // its own to restore.
            Deserialize(info, context);
        }

        public string PayMeaningsCode
        {
            // An empty PayMeaningsCode reads as null, so a row whose code was set to "" can't be
            // told from one never given a code.
            get { if (GetValue("PayMeaningsCode") != null && GetValue("PayMeaningsCode") != "") return GetValue("PayMeaningsCode"); else return null; }
            set { SetValue("PayMeaningsCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string PayMeanings1
        {
            get { if (GetValue("PayMeanings1") != null && GetValue("PayMeanings1") != "") return GetValue("PayMeanings1"); else return null; }
            set { SetValue("PayMeanings1", value); }
        }

        public string PayMeanings2
        {
            get { if (GetValue("PayMeanings2") != null && GetValue("PayMeanings2") != "") return GetValue("PayMeanings2"); else return null; }
            set { SetValue("PayMeanings2", value); }
        }

        public string PayMeanings3
        {
            get { if (GetValue("PayMeanings3") != null && GetValue("PayMeanings3") != "") return GetValue("PayMeanings3"); else return null; }
            set { SetValue("PayMeanings3", value); }
        }

        public string PayMeanings4
        {
            get { if (GetValue("PayMeanings4") != null && GetValue("PayMeanings4") != "") return GetValue("PayMeanings4"); else return null; }
            set { SetValue("PayMeanings4", value); }
        }

        public int IsUse1
        {
            // IsUse1 to IsUse4 are independent slots. Reading "1" gives 1 and a missing slot gives
            // 0, while "yes" throws FormatException rather than mapping to a number.
            get { if (GetValue("IsUse1") != null && GetValue("IsUse1") != "") return Convert.ToInt32(GetValue("IsUse1")); else return 0; }
            set { SetValue("IsUse1", value.ToString()); }
        }

        public int IsUse2
        {
            get { if (GetValue("IsUse2") != null && GetValue("IsUse2") != "") return Convert.ToInt32(GetValue("IsUse2")); else return 0; }
            set { SetValue("IsUse2", value.ToString()); }
        }

        public int IsUse3
        {
            get { if (GetValue("IsUse3") != null && GetValue("IsUse3") != "") return Convert.ToInt32(GetValue("IsUse3")); else return 0; }
            set { SetValue("IsUse3", value.ToString()); }
        }

        public int IsUse4
        {
            // Setting IsUse4 to 1 stores "1" under the key "IsUse4". Nothing here checks that the
            // value is 0 or 1, so any Int32 is kept.
            get { if (GetValue("IsUse4") != null && GetValue("IsUse4") != "") return Convert.ToInt32(GetValue("IsUse4")); else return 0; }
            set { SetValue("IsUse4", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
