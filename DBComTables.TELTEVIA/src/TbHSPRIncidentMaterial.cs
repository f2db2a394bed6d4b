/*
 * Exposes one TbHSPRIncidentMaterial record as typed properties over the string key-value store it
 * inherits from ExtensibleObjectBase. Each getter reads its key through GetValue and each setter
 * writes text through SetValue, so the object holds only strings and converts them on every
 * access. A missing or empty key reads back as 0 for numeric properties and null for text, so a
 * stored 0 and a value that was never set look the same to callers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentMaterial : ExtensibleObjectBase
    {
        public TbHSPRIncidentMaterial()
        {
        }

        /// <summary>
        /// The runtime formatter calls this constructor when it restores a [Serializable] instance;
        /// it passes info and context unchanged to the inherited Deserialize and sets no property
        /// itself.
        /// </summary>
        public TbHSPRIncidentMaterial(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // The key is read twice to test for null and "" and once more to convert. Any other
            // text goes through Convert.ToInt64, so "abc" throws FormatException and
            // "99999999999999999999" throws OverflowException instead of falling back to 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            // The number is stored as its text, so 42 becomes "42"; writing 0 stores "0", which a
            // later read cannot tell apart from an absent key.
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public string MaterialName
        {
            get { if (GetValue("MaterialName") != null && GetValue("MaterialName") != "") return GetValue("MaterialName"); else return null; }
            // The string is passed through as given; writing "" later reads back as null because
            // the getter folds empty text into null.
            set { SetValue("MaterialName", value); }
        }

        public string MaterialModel
        {
            get { if (GetValue("MaterialModel") != null && GetValue("MaterialModel") != "") return GetValue("MaterialModel"); else return null; }
            set { SetValue("MaterialModel", value); }
        }

        public string Unitage
        {
            get { if (GetValue("Unitage") != null && GetValue("Unitage") != "") return GetValue("Unitage"); else return null; }
            set { SetValue("Unitage", value); }
        }

        public decimal Price
        {
            // Convert.ToDecimal and decimal.ToString both use the current culture, so text written
            // under one decimal separator may parse wrongly or throw when read under another;
            // 12.50 keeps its trailing zero on a round trip.
            get { if (GetValue("Price") != null && GetValue("Price") != "") return Convert.ToDecimal(GetValue("Price")); else return 0; }
            set { SetValue("Price", value.ToString()); }
        }

        public decimal Volume
        {
            get { if (GetValue("Volume") != null && GetValue("Volume") != "") return Convert.ToDecimal(GetValue("Volume")); else return 0; }
            set { SetValue("Volume", value.ToString()); }
        }

        public decimal Amount
        {
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            // Amount is a separate key; nothing in this class derives it from Price or Volume.
            set { SetValue("Amount", value.ToString()); }
        }

        public int MaterialType
        {
            get { if (GetValue("MaterialType") != null && GetValue("MaterialType") != "") return Convert.ToInt32(GetValue("MaterialType")); else return 0; }
            set { SetValue("MaterialType", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
