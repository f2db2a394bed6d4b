/*
 * Exposes a bank-use record as typed properties over the string store that ExtensibleObjectBase
 * provides through GetValue and SetValue, with each property's own name as its key. Numeric
 * properties return 0 when the stored string is null or empty. Otherwise they parse it with
 * Convert, so non-numeric text throws FormatException and out-of-range text throws
 * OverflowException. String properties return null for empty text. Setters write numbers with
 * ToString and strings unchanged, so setting "" reads back as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemBankUseSet : ExtensibleObjectBase
    {
        public TbSystemBankUseSet()
        {
        }

        /// <summary>
        /// Rebuilds the object by passing both serialization arguments to the inherited
        /// Deserialize; the property getters then read whatever values it restored.
        /// </summary>
        public TbSystemBankUseSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// CommID is an int here but a long on TbSystemCommunity, so a stored "3000000000" reads
        /// there but throws OverflowException in this getter.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long BankID
        {
            get { if (GetValue("BankID") != null && GetValue("BankID") != "") return Convert.ToInt64(GetValue("BankID")); else return 0; }
            set { SetValue("BankID", value.ToString()); }
        }

        public string UnitSign
        {
            get { if (GetValue("UnitSign") != null && GetValue("UnitSign") != "") return GetValue("UnitSign"); else return null; }
            set { SetValue("UnitSign", value); }
        }

        public string OpenDate
        {
            get { if (GetValue("OpenDate") != null && GetValue("OpenDate") != "") return GetValue("OpenDate"); else return null; }
            set { SetValue("OpenDate", value); }
        }

        public string NewAccount
        {
            get { if (GetValue("NewAccount") != null && GetValue("NewAccount") != "") return GetValue("NewAccount"); else return null; }
            set { SetValue("NewAccount", value); }
        }

        public string OldAccount
        {
            get { if (GetValue("OldAccount") != null && GetValue("OldAccount") != "") return GetValue("OldAccount"); else return null; }
            set { SetValue("OldAccount", value); }
        }

        public string CardAccount
        {
            get { if (GetValue("CardAccount") != null && GetValue("CardAccount") != "") return GetValue("CardAccount"); else return null; }
            set { SetValue("CardAccount", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
