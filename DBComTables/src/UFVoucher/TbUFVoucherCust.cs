/*
 * Exposes one record's keyed text values as typed properties, each getter and setter going
 * straight to the inherited GetValue and SetValue with a key equal to the property name. IID,
 * CommID and IsDirty are the numeric keys: they are stored as text, parsed with Convert on every
 * read, and give 0 when absent or empty. Every other key, CustID and CustTypeID included, stays
 * text and reads as null when absent or empty. Nothing is cached, so a value stored through
 * SetValue shows through the property at once.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherCust : ExtensibleObjectBase
    {
        public TbUFVoucherCust()
        {
        }

        /// <summary>
        /// Rebuilds the instance from serialized data by passing both arguments to the inherited
        /// Deserialize; nothing else is set up here.
        /// </summary>
        public TbUFVoucherCust(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            // Convert.ToInt32 rejects values outside the int range, so a stored "3000000000"
            // throws OverflowException rather than wrapping around.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string AreaCode
        {
            get { if (GetValue("AreaCode") != null && GetValue("AreaCode") != "") return GetValue("AreaCode"); else return null; }
            set { SetValue("AreaCode", value); }
        }

        public string AreaName
        {
            get { if (GetValue("AreaName") != null && GetValue("AreaName") != "") return GetValue("AreaName"); else return null; }
            set { SetValue("AreaName", value); }
        }

        public string CustCode
        {
            get { if (GetValue("CustCode") != null && GetValue("CustCode") != "") return GetValue("CustCode"); else return null; }
            set { SetValue("CustCode", value); }
        }

        public string CustName
        {
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public string CustShortName
        {
            get { if (GetValue("CustShortName") != null && GetValue("CustShortName") != "") return GetValue("CustShortName"); else return null; }
            set { SetValue("CustShortName", value); }
        }

        public string UFCorpID
        {
            get { if (GetValue("UFCorpID") != null && GetValue("UFCorpID") != "") return GetValue("UFCorpID"); else return null; }
            set { SetValue("UFCorpID", value); }
        }

        public string CustTypeID
        {
            get { if (GetValue("CustTypeID") != null && GetValue("CustTypeID") != "") return GetValue("CustTypeID"); else return null; }
            set { SetValue("CustTypeID", value); }
        }

        /// <summary>
        /// CustID is text in this type but long in TbUFVoucherCustLease and TbUFVoucherCustomer.
        /// Copying between them needs a parse, and an empty value becomes null here where those
        /// types give 0.
        /// </summary>
        public string CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return GetValue("CustID"); else return null; }
            set { SetValue("CustID", value); }
        }

        public int IsDirty
        {
            // Setting 0 stores "0", and reading that gives 0, the same result as a missing key, so
            // a read cannot tell an unset value from a zero one.
            get { if (GetValue("IsDirty") != null && GetValue("IsDirty") != "") return Convert.ToInt32(GetValue("IsDirty")); else return 0; }
            set { SetValue("IsDirty", value.ToString()); }
        }

        public string UpTimes
        {
            // Kept as raw text with no parsing; whatever string was stored comes back unchanged
            // unless it is empty.
            get { if (GetValue("UpTimes") != null && GetValue("UpTimes") != "") return GetValue("UpTimes"); else return null; }
            set { SetValue("UpTimes", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
