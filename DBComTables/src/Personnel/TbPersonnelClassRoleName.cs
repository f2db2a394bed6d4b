/*
 * Keeps one named entry with an order value, a memo, a sign and a type code, all as text in the
 * inherited key-value store keyed by property name. Each getter returns null for a missing or
 * empty value and the stored string otherwise, and each setter writes the string unchanged.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelClassRoleName : ExtensibleObjectBase
    {
        public TbPersonnelClassRoleName()
        {
        }

        public TbPersonnelClassRoleName(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string DictionaryCode
        {
            get { if (GetValue("DictionaryCode") != null && GetValue("DictionaryCode") != "") return GetValue("DictionaryCode"); else return null; }
            set { SetValue("DictionaryCode", value); }
        }

        public string DictionaryName
        {
            get { if (GetValue("DictionaryName") != null && GetValue("DictionaryName") != "") return GetValue("DictionaryName"); else return null; }
            set { SetValue("DictionaryName", value); }
        }

        /// <summary>
        /// DictionaryOrderId comes back as a string, so sorting on it directly compares text: "10"
        /// sorts before "9". Numeric order needs the caller to parse it.
        /// </summary>
        public string DictionaryOrderId
        {
            get { if (GetValue("DictionaryOrderId") != null && GetValue("DictionaryOrderId") != "") return GetValue("DictionaryOrderId"); else return null; }
            set { SetValue("DictionaryOrderId", value); }
        }

        public string DictionaryMemo
        {
            get { if (GetValue("DictionaryMemo") != null && GetValue("DictionaryMemo") != "") return GetValue("DictionaryMemo"); else return null; }
            set { SetValue("DictionaryMemo", value); }
        }

        /// <summary>
        /// No fixed set of values is enforced; any non-empty string is kept and returned.
        /// </summary>
        public string DictionarySign
        {
            get { if (GetValue("DictionarySign") != null && GetValue("DictionarySign") != "") return GetValue("DictionarySign"); else return null; }
            set { SetValue("DictionarySign", value); }
        }

        /// <summary>
        /// RoleTypeCode is plain text with no check against any list of role types in this type.
        /// </summary>
        public string RoleTypeCode
        {
            get { if (GetValue("RoleTypeCode") != null && GetValue("RoleTypeCode") != "") return GetValue("RoleTypeCode"); else return null; }
            set { SetValue("RoleTypeCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
