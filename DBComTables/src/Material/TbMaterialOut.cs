/*
 * Holds one outbound line as string entries in ExtensibleObjectBase, carrying OutBatchCode,
 * MaterialCode, ClientCode and OutTypeCode as text. IID is parsed as a long, and OutAmount and
 * OutUnitPrice as decimals, each defaulting to 0 when the entry is null or empty. Text fields
 * return null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialOut : ExtensibleObjectBase
    {
        public TbMaterialOut()
        {
        }

        public TbMaterialOut(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Convert.ToInt64 turns "1001" into 1001, and a non-numeric entry throws instead of
            // returning 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OutBatchCode
        {
            get { if (GetValue("OutBatchCode") != null && GetValue("OutBatchCode") != "") return GetValue("OutBatchCode"); else return null; }
            set { SetValue("OutBatchCode", value); }
        }

        public string MaterialCode
        {
            get { if (GetValue("MaterialCode") != null && GetValue("MaterialCode") != "") return GetValue("MaterialCode"); else return null; }
            set { SetValue("MaterialCode", value); }
        }

        public string OutTime
        {
            get { if (GetValue("OutTime") != null && GetValue("OutTime") != "") return GetValue("OutTime"); else return null; }
            set { SetValue("OutTime", value); }
        }

        public decimal OutAmount
        {
            // Setting 4.25m stores its ToString text, and reading parses it back to 4.25m as long
            // as the culture matches; a stored 0 and an absent entry both read as 0.
            get { if (GetValue("OutAmount") != null && GetValue("OutAmount") != "") return Convert.ToDecimal(GetValue("OutAmount")); else return 0; }
            set { SetValue("OutAmount", value.ToString()); }
        }

        public decimal OutUnitPrice
        {
            get { if (GetValue("OutUnitPrice") != null && GetValue("OutUnitPrice") != "") return Convert.ToDecimal(GetValue("OutUnitPrice")); else return 0; }
            set { SetValue("OutUnitPrice", value.ToString()); }
        }

        public string OutPlace
        {
            // OutPlace is free text and is returned exactly as stored unless it is empty.
            get { if (GetValue("OutPlace") != null && GetValue("OutPlace") != "") return GetValue("OutPlace"); else return null; }
            set { SetValue("OutPlace", value); }
        }

        public string ClientCode
        {
            // ClientCode and OutTypeCode use the same key names as the archive record's properties
            // of the same name.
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
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
