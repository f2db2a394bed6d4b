/*
 * Holds one record of SetID, CommID, the four Clean text fields and SQLEx. Each value is a string
 * stored under its own key through the inherited GetValue and SetValue of ExtensibleObjectBase.
 * Typed properties convert on the way in and out, so these setters only ever hand text to the base
 * store.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCleanSet : ExtensibleObjectBase
    {
        public TbHSPRCleanSet()
        {
        }

        /// <summary>
        /// Used when .NET serialization rebuilds the object. Restoring the stored values is left to
        /// the inherited Deserialize.
        /// </summary>
        public TbHSPRCleanSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int SetID
        {
            // Missing or empty text reads as 0, so an unset SetID and a stored 0 look the same.
            // Non-numeric text makes Convert.ToInt32 throw FormatException.
            get { if (GetValue("SetID") != null && GetValue("SetID") != "") return Convert.ToInt32(GetValue("SetID")); else return 0; }
            set { SetValue("SetID", value.ToString()); }
        }

        public int CommID
        {
            // CommID is an int here, so stored text above 2147483647 makes Convert.ToInt32 throw
            // OverflowException. The other records in this namespace read CommID as long.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string CleanRegional
        {
            // Null and the empty string both read back as null, so writing "" and then reading
            // gives null.
            get { if (GetValue("CleanRegional") != null && GetValue("CleanRegional") != "") return GetValue("CleanRegional"); else return null; }
            set { SetValue("CleanRegional", value); }
        }

        public string CleanProject
        {
            get { if (GetValue("CleanProject") != null && GetValue("CleanProject") != "") return GetValue("CleanProject"); else return null; }
            set { SetValue("CleanProject", value); }
        }

        public string CleanContent
        {
            get { if (GetValue("CleanContent") != null && GetValue("CleanContent") != "") return GetValue("CleanContent"); else return null; }
            set { SetValue("CleanContent", value); }
        }

        public string CleanRemarks
        {
            get { if (GetValue("CleanRemarks") != null && GetValue("CleanRemarks") != "") return GetValue("CleanRemarks"); else return null; }
            set { SetValue("CleanRemarks", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
