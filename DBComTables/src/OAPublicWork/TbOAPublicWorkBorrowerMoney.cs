/*
 * Holds one money-borrowing request as properties over string fields kept by the inherited
 * GetValue and SetValue calls. InfoId and Tb_WorkFlow_FlowSort_InfoId are parsed into ints and
 * read 0 when empty. All other properties are text that reads null when empty. This includes the
 * amount and the check flag, so neither is converted or checked here. Deserialized copies get
 * their fields from the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkBorrowerMoney : ExtensibleObjectBase
    {
        public TbOAPublicWorkBorrowerMoney()
        {
        }

        public TbOAPublicWorkBorrowerMoney(SerializationInfo info, StreamingContext context)
        {
            // Hands the serialized fields to the base class's Deserialize. The getters then read
            // the restored values.
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Writing 7 stores "7". Reading parses it back, returns 0 for empty text, and throws a
            // FormatException for text such as "7x".
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // Parsed with Convert.ToInt32 like InfoId, so an empty value reads as 0 rather than
            // null.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string PayMethod
        {
            get { if (GetValue("PayMethod") != null && GetValue("PayMethod") != "") return GetValue("PayMethod"); else return null; }
            set { SetValue("PayMethod", value); }
        }

        public string BorrowerMoney
        {
            // Unlike the decimal amounts on other records, this amount is plain text. "1,000.50"
            // is kept exactly as written, and the caller must parse it to do arithmetic.
            get { if (GetValue("BorrowerMoney") != null && GetValue("BorrowerMoney") != "") return GetValue("BorrowerMoney"); else return null; }
            set { SetValue("BorrowerMoney", value); }
        }

        public string AskForDate
        {
            get { if (GetValue("AskForDate") != null && GetValue("AskForDate") != "") return GetValue("AskForDate"); else return null; }
            set { SetValue("AskForDate", value); }
        }

        public string HowUse
        {
            get { if (GetValue("HowUse") != null && GetValue("HowUse") != "") return GetValue("HowUse"); else return null; }
            set { SetValue("HowUse", value); }
        }

        public string Mark
        {
            get { if (GetValue("Mark") != null && GetValue("Mark") != "") return GetValue("Mark"); else return null; }
            set { SetValue("Mark", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string IsCheckOver
        {
            // Text, not a bool, so any marker value the caller writes is kept as is. Only "" is
            // turned into null on read.
            get { if (GetValue("IsCheckOver") != null && GetValue("IsCheckOver") != "") return GetValue("IsCheckOver"); else return null; }
            set { SetValue("IsCheckOver", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string UseDepart
        {
            get { if (GetValue("UseDepart") != null && GetValue("UseDepart") != "") return GetValue("UseDepart"); else return null; }
            set { SetValue("UseDepart", value); }
        }

        public string UseUser
        {
            // No link to UserCode is kept here. The two are set and read on their own.
            get { if (GetValue("UseUser") != null && GetValue("UseUser") != "") return GetValue("UseUser"); else return null; }
            set { SetValue("UseUser", value); }
        }

        public string SQLEx
        {
            // Text field under its own key, read with the same null-for-empty rule.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
