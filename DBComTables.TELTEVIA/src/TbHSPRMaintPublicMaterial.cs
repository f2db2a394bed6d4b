/*
 * Holds one material line as typed properties over the inherited string value store, with each
 * property keyed by its own name. The int and long ids and the three decimals read 0 when their
 * entry is missing or empty; the four text fields read null in that case. CommID, IID, MainID and
 * SQLEx use the same keys and types as in TbHSPRMaintPublicDetail.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRMaintPublicMaterial : ExtensibleObjectBase
    {
        public TbHSPRMaintPublicMaterial()
        {
        }

        /// <summary>
        /// State is restored only through the base's Deserialize of the given data.
        /// </summary>
        public TbHSPRMaintPublicMaterial(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IID
        {
            // Convert.ToInt64 accepts the full long range, so an IID too large for an int still
            // reads back; non-numeric text throws FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long MainID
        {
            get { if (GetValue("MainID") != null && GetValue("MainID") != "") return Convert.ToInt64(GetValue("MainID")); else return 0; }
            set { SetValue("MainID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string MaterialName
        {
            get { if (GetValue("MaterialName") != null && GetValue("MaterialName") != "") return GetValue("MaterialName"); else return null; }
            set { SetValue("MaterialName", value); }
        }

        public string MaterialModel
        {
            get { if (GetValue("MaterialModel") != null && GetValue("MaterialModel") != "") return GetValue("MaterialModel"); else return null; }
            set { SetValue("MaterialModel", value); }
        }

        public string Unitage
        {
            // Unitage is free text, and nothing ties it to the decimal fields.
            get { if (GetValue("Unitage") != null && GetValue("Unitage") != "") return GetValue("Unitage"); else return null; }
            set { SetValue("Unitage", value); }
        }

        public decimal Price
        {
            get { if (GetValue("Price") != null && GetValue("Price") != "") return Convert.ToDecimal(GetValue("Price")); else return 0; }
            set { SetValue("Price", value.ToString()); }
        }

        public decimal Volume
        {
            // No property here multiplies Price by Volume into Amount, so each of the three holds
            // only what was last set on it.
            get { if (GetValue("Volume") != null && GetValue("Volume") != "") return Convert.ToDecimal(GetValue("Volume")); else return 0; }
            set { SetValue("Volume", value.ToString()); }
        }

        public decimal Amount
        {
            // As with Price and Volume, an unset Amount and an Amount of 0 both read as 0.
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }
    }
}
