/*
 * Represents one row whose columns sit as text in the inherited keyed store and are reached
 * through typed properties. It carries InventoryId and MerchID as 64-bit keys and several decimal
 * amounts. None of these values is computed here; each is only converted from text on read and to
 * text on write. Missing or empty values read as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubInventoryDetail : ExtensibleObjectBase
    {
        public TbClubInventoryDetail()
        {
        }

        /// <summary>
        /// Serialization constructor: the inherited Deserialize restores the stored text, and
        /// conversion happens only later, when a property is read.
        /// </summary>
        public TbClubInventoryDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public long InventoryId
        {
            get { if (GetValue("InventoryId") != null && GetValue("InventoryId") != "") return Convert.ToInt64(GetValue("InventoryId")); else return 0; }
            set { SetValue("InventoryId", value.ToString()); }
        }

        public long MerchID
        {
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        public decimal Account
        {
            // Decimal text such as "2.5" reads back as 2.5; text that isn't a number in the
            // current culture makes Convert.ToDecimal throw FormatException.
            get { if (GetValue("Account") != null && GetValue("Account") != "") return Convert.ToDecimal(GetValue("Account")); else return 0; }
            set { SetValue("Account", value.ToString()); }
        }

        public decimal AccountMoney
        {
            get { if (GetValue("AccountMoney") != null && GetValue("AccountMoney") != "") return Convert.ToDecimal(GetValue("AccountMoney")); else return 0; }
            set { SetValue("AccountMoney", value.ToString()); }
        }

        public decimal CtAccount
        {
            get { if (GetValue("CtAccount") != null && GetValue("CtAccount") != "") return Convert.ToDecimal(GetValue("CtAccount")); else return 0; }
            set { SetValue("CtAccount", value.ToString()); }
        }

        public decimal CtAccountMoney
        {
            get { if (GetValue("CtAccountMoney") != null && GetValue("CtAccountMoney") != "") return Convert.ToDecimal(GetValue("CtAccountMoney")); else return 0; }
            set { SetValue("CtAccountMoney", value.ToString()); }
        }

        /// <summary>
        /// This is a stored column, not derived from Account and CtAccount; setting Account to 10
        /// and CtAccount to 8 leaves it at 0 until it is set explicitly.
        /// </summary>
        public decimal DifferenceAccount
        {
            get { if (GetValue("DifferenceAccount") != null && GetValue("DifferenceAccount") != "") return Convert.ToDecimal(GetValue("DifferenceAccount")); else return 0; }
            set { SetValue("DifferenceAccount", value.ToString()); }
        }

        /// <summary>
        /// Likewise independent of AccountMoney and CtAccountMoney; the class never recomputes it.
        /// </summary>
        public decimal DifferenceMoney
        {
            get { if (GetValue("DifferenceMoney") != null && GetValue("DifferenceMoney") != "") return Convert.ToDecimal(GetValue("DifferenceMoney")); else return 0; }
            set { SetValue("DifferenceMoney", value.ToString()); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        public int IsPayFor
        {
            // Zero and a missing value both read as 0.
            get { if (GetValue("IsPayFor") != null && GetValue("IsPayFor") != "") return Convert.ToInt32(GetValue("IsPayFor")); else return 0; }
            set { SetValue("IsPayFor", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
