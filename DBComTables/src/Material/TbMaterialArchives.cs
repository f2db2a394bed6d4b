/*
 * Maps one material archive record onto the key/value store of ExtensibleObjectBase, where each
 * property reads and writes one string entry whose key matches the property name. String
 * properties turn a null or empty entry into null. The int and decimal properties parse the text
 * with Convert and fall back to 0. Numbers are written through ToString, so a value written and
 * read under the same culture comes back unchanged. No property here is derived from another:
 * TotalValue, for instance, is stored text and is not computed from Amount and UnitPrice.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    /// <summary>
    /// Marked serializable; the two-argument constructor below has the signature that
    /// ISerializable-based deserialization looks for.
    /// </summary>
    [Serializable]
    public class TbMaterialArchives : ExtensibleObjectBase
    {
        public TbMaterialArchives()
        {
        }

        /// <summary>
        /// Passes the serialization data straight to the base Deserialize and sets no property
        /// itself, so any values come from what that call fills in.
        /// </summary>
        public TbMaterialArchives(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string MaterialCode
        {
            // Each getter calls GetValue up to three times, once per check and once to return, so
            // the key literal must be identical in all of them and in the setter.
            get { if (GetValue("MaterialCode") != null && GetValue("MaterialCode") != "") return GetValue("MaterialCode"); else return null; }
            set { SetValue("MaterialCode", value); }
        }

        public int CommID
        {
            // CommID is parsed with Convert.ToInt32, so "15" gives 15 and an empty or missing
            // entry gives 0; text that is not an integer, or that is outside the int range,
            // throws.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string MaterialName
        {
            get { if (GetValue("MaterialName") != null && GetValue("MaterialName") != "") return GetValue("MaterialName"); else return null; }
            set { SetValue("MaterialName", value); }
        }

        public string MaterialSign
        {
            get { if (GetValue("MaterialSign") != null && GetValue("MaterialSign") != "") return GetValue("MaterialSign"); else return null; }
            set { SetValue("MaterialSign", value); }
        }

        public string E_MaterialSign
        {
            get { if (GetValue("E_MaterialSign") != null && GetValue("E_MaterialSign") != "") return GetValue("E_MaterialSign"); else return null; }
            set { SetValue("E_MaterialSign", value); }
        }

        public string CardSign
        {
            get { if (GetValue("CardSign") != null && GetValue("CardSign") != "") return GetValue("CardSign"); else return null; }
            set { SetValue("CardSign", value); }
        }

        public string Model
        {
            get { if (GetValue("Model") != null && GetValue("Model") != "") return GetValue("Model"); else return null; }
            set { SetValue("Model", value); }
        }

        public string Unitage
        {
            get { if (GetValue("Unitage") != null && GetValue("Unitage") != "") return GetValue("Unitage"); else return null; }
            set { SetValue("Unitage", value); }
        }

        public string ProduceCorpCode
        {
            get { if (GetValue("ProduceCorpCode") != null && GetValue("ProduceCorpCode") != "") return GetValue("ProduceCorpCode"); else return null; }
            set { SetValue("ProduceCorpCode", value); }
        }

        public string DealerCorpCode
        {
            get { if (GetValue("DealerCorpCode") != null && GetValue("DealerCorpCode") != "") return GetValue("DealerCorpCode"); else return null; }
            set { SetValue("DealerCorpCode", value); }
        }

        public string FixingCorpCode
        {
            get { if (GetValue("FixingCorpCode") != null && GetValue("FixingCorpCode") != "") return GetValue("FixingCorpCode"); else return null; }
            set { SetValue("FixingCorpCode", value); }
        }

        public string UseLife
        {
            get { if (GetValue("UseLife") != null && GetValue("UseLife") != "") return GetValue("UseLife"); else return null; }
            set { SetValue("UseLife", value); }
        }

        public decimal Amount
        {
            // Amount is written with decimal.ToString and read with Convert.ToDecimal, so under a
            // culture with a dot separator 2.5m is stored as "2.5" and reads back as 2.5m. A
            // stored 0 and an absent value both read as 0.
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }

        public decimal UnitPrice
        {
            get { if (GetValue("UnitPrice") != null && GetValue("UnitPrice") != "") return Convert.ToDecimal(GetValue("UnitPrice")); else return 0; }
            set { SetValue("UnitPrice", value.ToString()); }
        }

        public string TotalValue
        {
            // Unlike Amount and UnitPrice this stays a string, so no parsing happens and malformed
            // numeric text never throws here; empty text still becomes null.
            get { if (GetValue("TotalValue") != null && GetValue("TotalValue") != "") return GetValue("TotalValue"); else return null; }
            set { SetValue("TotalValue", value); }
        }

        public string CorpCode
        {
            get { if (GetValue("CorpCode") != null && GetValue("CorpCode") != "") return GetValue("CorpCode"); else return null; }
            set { SetValue("CorpCode", value); }
        }

        public string Capability
        {
            get { if (GetValue("Capability") != null && GetValue("Capability") != "") return GetValue("Capability"); else return null; }
            set { SetValue("Capability", value); }
        }

        public string SideEquipment
        {
            get { if (GetValue("SideEquipment") != null && GetValue("SideEquipment") != "") return GetValue("SideEquipment"); else return null; }
            set { SetValue("SideEquipment", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string ClientCode
        {
            // ClientCode and OutTypeCode are plain text entries as well; an empty entry reads as
            // null, so a caller comparing against "" will never match.
            get { if (GetValue("ClientCode") != null && GetValue("ClientCode") != "") return GetValue("ClientCode"); else return null; }
            set { SetValue("ClientCode", value); }
        }

        public string OutTypeCode
        {
            get { if (GetValue("OutTypeCode") != null && GetValue("OutTypeCode") != "") return GetValue("OutTypeCode"); else return null; }
            set { SetValue("OutTypeCode", value); }
        }

        public string SQLEx
        {
            // SQLEx follows the same rule as the other strings: null or empty stored text reads
            // back as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
