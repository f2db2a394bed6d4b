/*
 * Exposes one record from the ExtensibleObjectBase keyed store as two int properties and a set of
 * text properties. Each accessor reads through GetValue or writes through SetValue, using the
 * property's name as the key, so the class keeps nothing in fields. Int values are parsed from
 * text on every read, and a null or empty entry reads as 0. String values come back as stored,
 * except that "" becomes null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    /// <summary>
    /// No fields are declared here, so serialization carries only what the base class holds.
    /// </summary>
    [Serializable]
    public class TbOAPublicWorkSendCar : ExtensibleObjectBase
    {
        public TbOAPublicWorkSendCar()
        {
        }

        /// <summary>
        /// The deserialization constructor hands the work to the inherited Deserialize, which fills
        /// the store directly.
        /// </summary>
        public TbOAPublicWorkSendCar(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Returns 0 for a null or "" entry. Otherwise "15" gives 15, while "15.0" throws
            // FormatException on the read.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // The key string in the getter and the setter must match each other. If they differ,
            // the property writes one entry and reads another.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string UseCarMan
        {
            get { if (GetValue("UseCarMan") != null && GetValue("UseCarMan") != "") return GetValue("UseCarMan"); else return null; }
            set { SetValue("UseCarMan", value); }
        }

        public string UseMark
        {
            get { if (GetValue("UseMark") != null && GetValue("UseMark") != "") return GetValue("UseMark"); else return null; }
            set { SetValue("UseMark", value); }
        }

        /// <summary>
        /// StartDate and EndDate are separate text entries, and nothing checks that one comes
        /// before the other.
        /// </summary>
        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string OprUser
        {
            get { if (GetValue("OprUser") != null && GetValue("OprUser") != "") return GetValue("OprUser"); else return null; }
            set { SetValue("OprUser", value); }
        }

        public string Place
        {
            get { if (GetValue("Place") != null && GetValue("Place") != "") return GetValue("Place"); else return null; }
            set { SetValue("Place", value); }
        }

        /// <summary>
        /// CarNum is text, so leading zeros such as "007" are kept.
        /// </summary>
        public string CarNum
        {
            get { if (GetValue("CarNum") != null && GetValue("CarNum") != "") return GetValue("CarNum"); else return null; }
            set { SetValue("CarNum", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string UseDepart
        {
            get { if (GetValue("UseDepart") != null && GetValue("UseDepart") != "") return GetValue("UseDepart"); else return null; }
            set { SetValue("UseDepart", value); }
        }

        /// <summary>
        /// Quantity is text, so "3" and "three" are both accepted and read back unchanged.
        /// </summary>
        public string Quantity
        {
            get { if (GetValue("Quantity") != null && GetValue("Quantity") != "") return GetValue("Quantity"); else return null; }
            set { SetValue("Quantity", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
