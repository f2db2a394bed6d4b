/*
 * Stores one bank account row as string entries in the ExtensibleObjectBase store under
 * property-named keys. BankAccountID and BankAccountPID are text, unlike the numeric IID of the
 * sibling classes, and only CommID and IsDirty are parsed as integers on read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherBankAccount : ExtensibleObjectBase
    {
        public TbUFVoucherBankAccount()
        {
        }

        /// <summary>
        /// Forwards serialization data to the inherited Deserialize and sets nothing else.
        /// </summary>
        public TbUFVoucherBankAccount(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Being text, BankAccountID is not parsed, so any string survives a round trip, while ""
        /// reads back as null.
        /// </summary>
        public string BankAccountID
        {
            get { if (GetValue("BankAccountID") != null && GetValue("BankAccountID") != "") return GetValue("BankAccountID"); else return null; }
            set { SetValue("BankAccountID", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string BankAccountCode
        {
            get { if (GetValue("BankAccountCode") != null && GetValue("BankAccountCode") != "") return GetValue("BankAccountCode"); else return null; }
            set { SetValue("BankAccountCode", value); }
        }

        public string BankAccountName
        {
            get { if (GetValue("BankAccountName") != null && GetValue("BankAccountName") != "") return GetValue("BankAccountName"); else return null; }
            set { SetValue("BankAccountName", value); }
        }

        /// <summary>
        /// BankAccountPID is also plain text, and nothing here checks that it matches any
        /// BankAccountID.
        /// </summary>
        public string BankAccountPID
        {
            get { if (GetValue("BankAccountPID") != null && GetValue("BankAccountPID") != "") return GetValue("BankAccountPID"); else return null; }
            set { SetValue("BankAccountPID", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// IsDirty accepts any int; the setter writes value.ToString() and the getter parses with
        /// Convert.ToInt32, returning 0 when the entry is empty.
        /// </summary>
        public int IsDirty
        {
            get { if (GetValue("IsDirty") != null && GetValue("IsDirty") != "") return Convert.ToInt32(GetValue("IsDirty")); else return 0; }
            set { SetValue("IsDirty", value.ToString()); }
        }

        /// <summary>
        /// UpTimes is returned as the exact text stored, with no date conversion.
        /// </summary>
        public string UpTimes
        {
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
