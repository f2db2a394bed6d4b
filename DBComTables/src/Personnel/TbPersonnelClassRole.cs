/*
 * Stores one record of text fields plus a 64-bit InfoId through GetValue and SetValue, keyed by
 * property name. Unset or empty text reads as null and an unset InfoId as 0. A serialized copy is
 * restored through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelClassRole : ExtensibleObjectBase
    {
        public TbPersonnelClassRole()
        {
        }

        public TbPersonnelClassRole(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Reading InfoId parses the stored text each time; non-numeric text throws FormatException
        /// rather than falling back to 0.
        /// </summary>
        public long InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string RoleClassName
        {
            get { if (GetValue("RoleClassName") != null && GetValue("RoleClassName") != "") return GetValue("RoleClassName"); else return null; }
            set { SetValue("RoleClassName", value); }
        }

        /// <summary>
        /// Num is returned as text, not parsed, so "007" keeps its leading zeros and non-numeric
        /// text is accepted.
        /// </summary>
        public string Num
        {
            get { if (GetValue("Num") != null && GetValue("Num") != "") return GetValue("Num"); else return null; }
            set { SetValue("Num", value); }
        }

        /// <summary>
        /// ClassDays is likewise raw text; no counting, splitting or range check happens in this
        /// type.
        /// </summary>
        public string ClassDays
        {
            get { if (GetValue("ClassDays") != null && GetValue("ClassDays") != "") return GetValue("ClassDays"); else return null; }
            set { SetValue("ClassDays", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
