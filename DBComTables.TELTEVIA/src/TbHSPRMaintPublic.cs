/*
 * Provides typed properties over the inherited key/value store for a set of IDs, many text fields,
 * three decimal figures and an integer IsRework. Each getter reads its key through GetValue.
 * Numbers become 0 and text becomes null when the value is missing or empty. Each setter stores a
 * string through SetValue. No property depends on another, and the class enforces no relations
 * between dates, amounts or people fields.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRMaintPublic : ExtensibleObjectBase
    {
        public TbHSPRMaintPublic()
        {
        }

        /// <summary>
        /// Restores the store from a SerializationInfo via the inherited Deserialize.
        /// </summary>
        public TbHSPRMaintPublic(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Read as a 32-bit int; text above the int range throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long MainID
        {
            get { if (GetValue("MainID") != null && GetValue("MainID") != "") return Convert.ToInt64(GetValue("MainID")); else return 0; }
            set { SetValue("MainID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long CustID
        {
            // A missing CustID reads as 0, the same as a stored zero.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string MaintPublicSign
        {
            // Text stored and returned as is; empty becomes null.
            get { if (GetValue("MaintPublicSign") != null && GetValue("MaintPublicSign") != "") return GetValue("MaintPublicSign"); else return null; }
            set { SetValue("MaintPublicSign", value); }
        }

        public string MaintItem
        {
            get { if (GetValue("MaintItem") != null && GetValue("MaintItem") != "") return GetValue("MaintItem"); else return null; }
            set { SetValue("MaintItem", value); }
        }

        public string MaintType
        {
            get { if (GetValue("MaintType") != null && GetValue("MaintType") != "") return GetValue("MaintType"); else return null; }
            set { SetValue("MaintType", value); }
        }

        public string RepairDate
        {
            get { if (GetValue("RepairDate") != null && GetValue("RepairDate") != "") return GetValue("RepairDate"); else return null; }
            set { SetValue("RepairDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string MobilePhone
        {
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        public string MainContent
        {
            get { if (GetValue("MainContent") != null && GetValue("MainContent") != "") return GetValue("MainContent"); else return null; }
            set { SetValue("MainContent", value); }
        }

        public string MainUnit
        {
            get { if (GetValue("MainUnit") != null && GetValue("MainUnit") != "") return GetValue("MainUnit"); else return null; }
            set { SetValue("MainUnit", value); }
        }

        public string MaintDep
        {
            get { if (GetValue("MaintDep") != null && GetValue("MaintDep") != "") return GetValue("MaintDep"); else return null; }
            set { SetValue("MaintDep", value); }
        }

        public string MainMan
        {
            get { if (GetValue("MainMan") != null && GetValue("MainMan") != "") return GetValue("MainMan"); else return null; }
            set { SetValue("MainMan", value); }
        }

        public string UnitsName
        {
            get { if (GetValue("UnitsName") != null && GetValue("UnitsName") != "") return GetValue("UnitsName"); else return null; }
            set { SetValue("UnitsName", value); }
        }

        public string LinkMan
        {
            get { if (GetValue("LinkMan") != null && GetValue("LinkMan") != "") return GetValue("LinkMan"); else return null; }
            set { SetValue("LinkMan", value); }
        }

        public string LinkManTel
        {
            get { if (GetValue("LinkManTel") != null && GetValue("LinkManTel") != "") return GetValue("LinkManTel"); else return null; }
            set { SetValue("LinkManTel", value); }
        }

        public string MainStartDate
        {
            // Start and end stay strings. Their order and format are not checked, so any text is
            // accepted.
            get { if (GetValue("MainStartDate") != null && GetValue("MainStartDate") != "") return GetValue("MainStartDate"); else return null; }
            set { SetValue("MainStartDate", value); }
        }

        public string MainEndDate
        {
            get { if (GetValue("MainEndDate") != null && GetValue("MainEndDate") != "") return GetValue("MainEndDate"); else return null; }
            set { SetValue("MainEndDate", value); }
        }

        public decimal WorkHour
        {
            // Example: stored "3" reads as 3m. Stored "" reads as 0 without calling Convert.
            get { if (GetValue("WorkHour") != null && GetValue("WorkHour") != "") return Convert.ToDecimal(GetValue("WorkHour")); else return 0; }
            set { SetValue("WorkHour", value.ToString()); }
        }

        public decimal MaterialFee
        {
            get { if (GetValue("MaterialFee") != null && GetValue("MaterialFee") != "") return Convert.ToDecimal(GetValue("MaterialFee")); else return 0; }
            set { SetValue("MaterialFee", value.ToString()); }
        }

        public decimal ManualFee
        {
            // Each fee is its own key; the class derives no total from them.
            get { if (GetValue("ManualFee") != null && GetValue("ManualFee") != "") return Convert.ToDecimal(GetValue("ManualFee")); else return 0; }
            set { SetValue("ManualFee", value.ToString()); }
        }

        public int IsRework
        {
            // Parsed as int here, while TbHSPRMaintCust reads the same key name as text. Stored
            // "yes" would throw FormatException through this property.
            get { if (GetValue("IsRework") != null && GetValue("IsRework") != "") return Convert.ToInt32(GetValue("IsRework")); else return 0; }
            set { SetValue("IsRework", value.ToString()); }
        }

        public string AcceptDep
        {
            // Accept* fields are plain text written and read as given, with null for an empty
            // value.
            get { if (GetValue("AcceptDep") != null && GetValue("AcceptDep") != "") return GetValue("AcceptDep"); else return null; }
            set { SetValue("AcceptDep", value); }
        }

        public string AcceptMan
        {
            get { if (GetValue("AcceptMan") != null && GetValue("AcceptMan") != "") return GetValue("AcceptMan"); else return null; }
            set { SetValue("AcceptMan", value); }
        }

        public string AcceptViews
        {
            get { if (GetValue("AcceptViews") != null && GetValue("AcceptViews") != "") return GetValue("AcceptViews"); else return null; }
            set { SetValue("AcceptViews", value); }
        }
    }
}
