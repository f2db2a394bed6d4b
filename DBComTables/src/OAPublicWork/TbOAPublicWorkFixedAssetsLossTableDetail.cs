/*
 * Exposes one record as typed properties over the string key/value store inherited from
 * ExtensibleObjectBase, with each property name used as its storage key. Getters read the stored
 * text and treat both null and "" as unset, returning 0 for the integer properties and null for
 * the string ones. Setters write integers through ToString and strings unchanged. As a result, an
 * explicit 0 or an empty string cannot be told apart from a value that was never set.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkFixedAssetsLossTableDetail : ExtensibleObjectBase
    {
        public TbOAPublicWorkFixedAssetsLossTableDetail()
        {
        }

        /// <summary>
        /// Restores the stored values by passing the serialized data straight to the base
        /// Deserialize. No property is set here.
        /// </summary>
        public TbOAPublicWorkFixedAssetsLossTableDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoID
        {
            // Convert.ToInt32 parses the stored text, so "12" gives 12. Non-numeric text throws
            // FormatException, and a number outside the int range throws OverflowException,
            // instead of falling back to 0.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt32(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public int FixedAssetsLossTableID
        {
            get { if (GetValue("FixedAssetsLossTableID") != null && GetValue("FixedAssetsLossTableID") != "") return Convert.ToInt32(GetValue("FixedAssetsLossTableID")); else return 0; }
            set { SetValue("FixedAssetsLossTableID", value.ToString()); }
        }

        public string PName
        {
            get { if (GetValue("PName") != null && GetValue("PName") != "") return GetValue("PName"); else return null; }
            set { SetValue("PName", value); }
        }

        public string Model
        {
            get { if (GetValue("Model") != null && GetValue("Model") != "") return GetValue("Model"); else return null; }
            set { SetValue("Model", value); }
        }

        public string Unit
        {
            get { if (GetValue("Unit") != null && GetValue("Unit") != "") return GetValue("Unit"); else return null; }
            set { SetValue("Unit", value); }
        }

        public string Price
        {
            // Price is kept as raw text with no numeric check. Callers that compute with it must
            // parse it themselves.
            get { if (GetValue("Price") != null && GetValue("Price") != "") return GetValue("Price"); else return null; }
            set { SetValue("Price", value); }
        }

        public int Quantity
        {
            get { if (GetValue("Quantity") != null && GetValue("Quantity") != "") return Convert.ToInt32(GetValue("Quantity")); else return 0; }
            set { SetValue("Quantity", value.ToString()); }
        }

        public string OriginalValue
        {
            get { if (GetValue("OriginalValue") != null && GetValue("OriginalValue") != "") return GetValue("OriginalValue"); else return null; }
            set { SetValue("OriginalValue", value); }
        }

        public string NetWorth
        {
            get { if (GetValue("NetWorth") != null && GetValue("NetWorth") != "") return GetValue("NetWorth"); else return null; }
            set { SetValue("NetWorth", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
