/*
 * Exposes one record from the ExtensibleObjectBase keyed store as two int properties and a set of
 * text properties. Every accessor goes through GetValue or SetValue with a key equal to its
 * property name, so the base store is the only shared state. Int entries are parsed on every read
 * and written back as text, and blank text reads as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkReimbursement : ExtensibleObjectBase
    {
        public TbOAPublicWorkReimbursement()
        {
        }

        /// <summary>
        /// Restores the store through the inherited Deserialize, and no property setter runs during
        /// this path.
        /// </summary>
        public TbOAPublicWorkReimbursement(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Parsing happens on each read, so bad text fails every time InfoId is read, not when
            // it was stored. For example, "12a" throws FormatException.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // An unset entry reads as 0, which a caller cannot tell apart from an explicit 0.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string ReimbursementDate
        {
            get { if (GetValue("ReimbursementDate") != null && GetValue("ReimbursementDate") != "") return GetValue("ReimbursementDate"); else return null; }
            set { SetValue("ReimbursementDate", value); }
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

        public string RealUserCode
        {
            get { if (GetValue("RealUserCode") != null && GetValue("RealUserCode") != "") return GetValue("RealUserCode"); else return null; }
            set { SetValue("RealUserCode", value); }
        }

        /// <summary>
        /// The amount is text, and no numeric or decimal check is made, so "12.50" and "12,50" are
        /// both kept exactly as given.
        /// </summary>
        public string RealMoney
        {
            get { if (GetValue("RealMoney") != null && GetValue("RealMoney") != "") return GetValue("RealMoney"); else return null; }
            set { SetValue("RealMoney", value); }
        }

        /// <summary>
        /// IsPay is text, so blank reads as null rather than false.
        /// </summary>
        public string IsPay
        {
            get { if (GetValue("IsPay") != null && GetValue("IsPay") != "") return GetValue("IsPay"); else return null; }
            set { SetValue("IsPay", value); }
        }

        public string UseDepart
        {
            get { if (GetValue("UseDepart") != null && GetValue("UseDepart") != "") return GetValue("UseDepart"); else return null; }
            set { SetValue("UseDepart", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
