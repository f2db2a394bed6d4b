/*
 * Typed entity for one service-matching row, backed by the string store of ExtensibleObjectBase.
 * Each property uses its own name as the key for GetValue and SetValue. ScID, CommID, ScType and
 * ScNum convert through text and read 0 when missing or empty; the string properties read null.
 * The business Insert sets ScID itself, and the paged list orders by ScTyCode, then ScNum.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunityServiceMatching : ExtensibleObjectBase
    {
        public TbHSPRCommunityServiceMatching()
        {
        }

        public TbHSPRCommunityServiceMatching(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ScID
        {
            // The business Insert overwrites ScID with the number its GetMaxNum read for CommID,
            // so a value set here before an insert does not reach the insert command.
            get { if (GetValue("ScID") != null && GetValue("ScID") != "") return Convert.ToInt64(GetValue("ScID")); else return 0; }
            set { SetValue("ScID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// ScType is an int and reads 0 when unset, while ScTyCode is text and reads null. ScTyCode
        /// is the first order column of the paged list.
        /// </summary>
        public int ScType
        {
            get { if (GetValue("ScType") != null && GetValue("ScType") != "") return Convert.ToInt32(GetValue("ScType")); else return 0; }
            set { SetValue("ScType", value.ToString()); }
        }

        public string ScTyCode
        {
            get { if (GetValue("ScTyCode") != null && GetValue("ScTyCode") != "") return GetValue("ScTyCode"); else return null; }
            set { SetValue("ScTyCode", value); }
        }

        /// <summary>
        /// ScNum is the second order column of the paged list. "7" reads 7, and non-numeric text
        /// throws FormatException.
        /// </summary>
        public int ScNum
        {
            get { if (GetValue("ScNum") != null && GetValue("ScNum") != "") return Convert.ToInt32(GetValue("ScNum")); else return 0; }
            set { SetValue("ScNum", value.ToString()); }
        }

        public string ScName
        {
            get { if (GetValue("ScName") != null && GetValue("ScName") != "") return GetValue("ScName"); else return null; }
            set { SetValue("ScName", value); }
        }

        public string ScAddress
        {
            get { if (GetValue("ScAddress") != null && GetValue("ScAddress") != "") return GetValue("ScAddress"); else return null; }
            set { SetValue("ScAddress", value); }
        }

        public string ScLinkMan
        {
            get { if (GetValue("ScLinkMan") != null && GetValue("ScLinkMan") != "") return GetValue("ScLinkMan"); else return null; }
            set { SetValue("ScLinkMan", value); }
        }

        public string ScLinkPhone
        {
            get { if (GetValue("ScLinkPhone") != null && GetValue("ScLinkPhone") != "") return GetValue("ScLinkPhone"); else return null; }
            set { SetValue("ScLinkPhone", value); }
        }

        public string ScMemo
        {
            get { if (GetValue("ScMemo") != null && GetValue("ScMemo") != "") return GetValue("ScMemo"); else return null; }
            set { SetValue("ScMemo", value); }
        }
    }
}
