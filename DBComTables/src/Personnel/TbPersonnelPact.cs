/*
 * Carries one pact row as text slots in the inherited GetValue/SetValue store and exposes them as
 * typed properties. Reads treat a null or empty slot as unset: PactID and IsDelete then give 0,
 * and the string properties give null. Otherwise PactID and IsDelete parse the slot text and the
 * rest return it unchanged. Writes store each value as text under the property's own key. The
 * serialization constructor restores the slots through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelPact : ExtensibleObjectBase
    {
        public TbPersonnelPact()
        {
        }

        public TbPersonnelPact(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long PactID
        {
            // Parsed as a 64-bit value, so "123456789012" reads back as 123456789012. Text past
            // the Int64 range throws OverflowException.
            get { if (GetValue("PactID") != null && GetValue("PactID") != "") return Convert.ToInt64(GetValue("PactID")); else return 0; }
            set { SetValue("PactID", value.ToString()); }
        }

        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string PactType
        {
            get { if (GetValue("PactType") != null && GetValue("PactType") != "") return GetValue("PactType"); else return null; }
            set { SetValue("PactType", value); }
        }

        /// <summary>
        /// PactDays, PactStartDate and PactEndDate are kept and returned as raw text with no
        /// parsing. No format, and no ordering between the two dates, is checked here.
        /// </summary>
        public string PactDays
        {
            get { if (GetValue("PactDays") != null && GetValue("PactDays") != "") return GetValue("PactDays"); else return null; }
            set { SetValue("PactDays", value); }
        }

        public string PactStartDate
        {
            get { if (GetValue("PactStartDate") != null && GetValue("PactStartDate") != "") return GetValue("PactStartDate"); else return null; }
            set { SetValue("PactStartDate", value); }
        }

        public string PactEndDate
        {
            get { if (GetValue("PactEndDate") != null && GetValue("PactEndDate") != "") return GetValue("PactEndDate"); else return null; }
            set { SetValue("PactEndDate", value); }
        }

        public string PactMemo
        {
            get { if (GetValue("PactMemo") != null && GetValue("PactMemo") != "") return GetValue("PactMemo"); else return null; }
            set { SetValue("PactMemo", value); }
        }

        public int IsDelete
        {
            // Reads 0 both when the slot holds "0" and when it is missing or empty, so the two
            // cases can't be told apart through this property.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string PactNum
        {
            get { if (GetValue("PactNum") != null && GetValue("PactNum") != "") return GetValue("PactNum"); else return null; }
            set { SetValue("PactNum", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
