/*
 * Holds a record over ExtensibleObjectBase with text DictionaryCode, DictionarySort,
 * DictionarySign, DictionaryName, DictionaryMemo, DictionaryOrganCode and SQLEx, plus an integer
 * DictionaryOrderId, each stored under the key of the same name. Most text getters return null for
 * a missing or empty entry. DictionarySort returns an empty string instead, so callers can
 * concatenate or compare it without a null check.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbDictionarySort : ExtensibleObjectBase
    {
        public TbDictionarySort()
        {
        }

        public TbDictionarySort(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string DictionaryCode
        {
            get { if (GetValue("DictionaryCode") != null && GetValue("DictionaryCode") != "") return GetValue("DictionaryCode"); else return null; }
            set { SetValue("DictionaryCode", value); }
        }

        public string DictionarySort
        {
            // Unlike the other text properties, a missing or empty DictionarySort reads as ""
            // rather than null. Setting it to null therefore also reads back as "".
            get { if (GetValue("DictionarySort") != null && GetValue("DictionarySort") != "") return GetValue("DictionarySort"); else return ""; }
            set { SetValue("DictionarySort", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string DictionarySign
        {
            get { if (GetValue("DictionarySign") != null && GetValue("DictionarySign") != "") return GetValue("DictionarySign"); else return null; }
            set { SetValue("DictionarySign", value); }
        }

        public string DictionaryName
        {
            get { if (GetValue("DictionaryName") != null && GetValue("DictionaryName") != "") return GetValue("DictionaryName"); else return null; }
            set { SetValue("DictionaryName", value); }
        }

        /// <summary>
        /// An unset DictionaryOrderId reads as 0, the same as an explicit 0, and a non-numeric
        /// stored value makes Convert.ToInt32 throw on read.
        /// </summary>
        public int DictionaryOrderId
        {
            get { if (GetValue("DictionaryOrderId") != null && GetValue("DictionaryOrderId") != "") return Convert.ToInt32(GetValue("DictionaryOrderId")); else return 0; }
            set { SetValue("DictionaryOrderId", value.ToString()); }
        }

        public string DictionaryMemo
        {
            get { if (GetValue("DictionaryMemo") != null && GetValue("DictionaryMemo") != "") return GetValue("DictionaryMemo"); else return null; }
            set { SetValue("DictionaryMemo", value); }
        }

        public string DictionaryOrganCode
        {
            get { if (GetValue("DictionaryOrganCode") != null && GetValue("DictionaryOrganCode") != "") return GetValue("DictionaryOrganCode"); else return null; }
            set { SetValue("DictionaryOrganCode", value); }
        }
    }
}
