/*
 * Holds one record's values in a string-keyed store inherited from ExtensibleObjectBase and
 * exposes each value as a property whose name matches its key. Getters read through GetValue and
 * turn both null and empty text into null, or into 0 for the one numeric field. Setters write
 * through SetValue, and the number is turned into text first. The serialization constructor
 * refills the store through the inherited Deserialize, so the properties read back whatever was
 * restored.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    /// <summary>
    /// The attribute marks the type for runtime serialization, and the (SerializationInfo,
    /// StreamingContext) constructor below is the matching rebuild path.
    /// </summary>
    [Serializable]
    public class TbPersonnelUserFilesPrintCode : ExtensibleObjectBase
    {
        public TbPersonnelUserFilesPrintCode()
        {
        }

        public TbPersonnelUserFilesPrintCode(SerializationInfo info, StreamingContext context)
        {
            // Values are not read here one by one; the base class repopulates the shared store
            // that every getter queries.
            Deserialize(info, context);
        }

        public string UserFilesPrintCode
        {
            // GetValue runs up to three times per read. A stored "" comes back as null, so callers
            // cannot tell an empty value from one never set.
            get { if (GetValue("UserFilesPrintCode") != null && GetValue("UserFilesPrintCode") != "") return GetValue("UserFilesPrintCode"); else return null; }
            set { SetValue("UserFilesPrintCode", value); }
        }

        public string UserFilesPrintName
        {
            get { if (GetValue("UserFilesPrintName") != null && GetValue("UserFilesPrintName") != "") return GetValue("UserFilesPrintName"); else return null; }
            set { SetValue("UserFilesPrintName", value); }
        }

        public int UserFilesPrintNum
        {
            // Text is parsed with Convert.ToInt32: "12" gives 12, and null or "" gives 0. "abc"
            // throws FormatException, and "3000000000" throws OverflowException.
            get { if (GetValue("UserFilesPrintNum") != null && GetValue("UserFilesPrintNum") != "") return Convert.ToInt32(GetValue("UserFilesPrintNum")); else return 0; }
            // Stored as text, so setting 0 writes "0", which reads back as 0, the same result as
            // an absent value.
            set { SetValue("UserFilesPrintNum", value.ToString()); }
        }

        public string UserFilesPrintDate
        {
            get { if (GetValue("UserFilesPrintDate") != null && GetValue("UserFilesPrintDate") != "") return GetValue("UserFilesPrintDate"); else return null; }
            set { SetValue("UserFilesPrintDate", value); }
        }

        public string UserFilesPrintUser
        {
            get { if (GetValue("UserFilesPrintUser") != null && GetValue("UserFilesPrintUser") != "") return GetValue("UserFilesPrintUser"); else return null; }
            set { SetValue("UserFilesPrintUser", value); }
        }

        public string UserFilesPrintUserCode
        {
            get { if (GetValue("UserFilesPrintUserCode") != null && GetValue("UserFilesPrintUserCode") != "") return GetValue("UserFilesPrintUserCode"); else return null; }
            set { SetValue("UserFilesPrintUserCode", value); }
        }

        public string UserFilesPrintType
        {
            get { if (GetValue("UserFilesPrintType") != null && GetValue("UserFilesPrintType") != "") return GetValue("UserFilesPrintType"); else return null; }
            set { SetValue("UserFilesPrintType", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
