/*
 * Exposes one stored record through typed properties, each backed by a string kept in
 * ExtensibleObjectBase under the property's name. Numeric getters parse the stored string with
 * Convert and return 0 when it is null or empty. Text getters return null in the same case.
 * Setters write the value's string form. The serialization constructor passes its payload to the
 * base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentCoordinate : ExtensibleObjectBase
    {
        public TbHSPRIncidentCoordinate()
        {
        }

        /// <summary>
        /// The serializer calls this constructor to restore an instance, and it relies on the base
        /// Deserialize to repopulate the stored values.
        /// </summary>
        public TbHSPRIncidentCoordinate(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public string CoordinateMan
        {
            get { if (GetValue("CoordinateMan") != null && GetValue("CoordinateMan") != "") return GetValue("CoordinateMan"); else return null; }
            set { SetValue("CoordinateMan", value); }
        }

        public string CoordinateDate
        {
            // CoordinateDate is a string with no date parsing or format check, so the stored text
            // comes back exactly as written, except that an empty string reads as null.
            get { if (GetValue("CoordinateDate") != null && GetValue("CoordinateDate") != "") return GetValue("CoordinateDate"); else return null; }
            set { SetValue("CoordinateDate", value); }
        }

        public string CoordinateContent
        {
            get { if (GetValue("CoordinateContent") != null && GetValue("CoordinateContent") != "") return GetValue("CoordinateContent"); else return null; }
            set { SetValue("CoordinateContent", value); }
        }

        public int IsDelete
        {
            // IsDelete is held as an int: setting 1 stores "1", and a value that was never set
            // reads as 0, the same as an explicit 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string UnfinishedReason
        {
            get { if (GetValue("UnfinishedReason") != null && GetValue("UnfinishedReason") != "") return GetValue("UnfinishedReason"); else return null; }
            set { SetValue("UnfinishedReason", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
