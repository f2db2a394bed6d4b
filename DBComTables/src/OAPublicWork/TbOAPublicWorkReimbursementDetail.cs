/*
 * Exposes one detail record in the ExtensibleObjectBase keyed store as two int properties and a
 * set of text properties. Every getter calls GetValue and every setter calls SetValue with the
 * property's name as the key, so the base store holds all the state. Ints are parsed from text on
 * each read and written back through ToString, while strings pass through unchanged. Null or empty
 * entries read as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkReimbursementDetail : ExtensibleObjectBase
    {
        public TbOAPublicWorkReimbursementDetail()
        {
        }

        /// <summary>
        /// The runtime formatter calls this constructor when restoring the object, and the
        /// inherited Deserialize refills the keyed store.
        /// </summary>
        public TbOAPublicWorkReimbursementDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // A null or empty entry gives 0. Any other text is parsed with the current culture, so
            // " 7 " gives 7, because leading and trailing white space and a sign are accepted.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_OAPublicWork_Reimbursement_InfoId
        {
            // Uses the same Int32 range and conversion as TbOAPublicWorkReimbursement.InfoId, so
            // an id copied from there fits. An unset entry reads as 0.
            get { if (GetValue("Tb_OAPublicWork_Reimbursement_InfoId") != null && GetValue("Tb_OAPublicWork_Reimbursement_InfoId") != "") return Convert.ToInt32(GetValue("Tb_OAPublicWork_Reimbursement_InfoId")); else return 0; }
            set { SetValue("Tb_OAPublicWork_Reimbursement_InfoId", value.ToString()); }
        }

        public string SubjectName
        {
            get { if (GetValue("SubjectName") != null && GetValue("SubjectName") != "") return GetValue("SubjectName"); else return null; }
            set { SetValue("SubjectName", value); }
        }

        public string SummaryName
        {
            get { if (GetValue("SummaryName") != null && GetValue("SummaryName") != "") return GetValue("SummaryName"); else return null; }
            set { SetValue("SummaryName", value); }
        }

        public string ReimbursementMoney
        {
            // The amount is kept as text, so totalling details means parsing each value. An unset
            // entry reads as null, not "0".
            get { if (GetValue("ReimbursementMoney") != null && GetValue("ReimbursementMoney") != "") return GetValue("ReimbursementMoney"); else return null; }
            set { SetValue("ReimbursementMoney", value); }
        }

        public string ReimbursementType
        {
            get { if (GetValue("ReimbursementType") != null && GetValue("ReimbursementType") != "") return GetValue("ReimbursementType"); else return null; }
            set { SetValue("ReimbursementType", value); }
        }

        public string CustName
        {
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public string PayMethod
        {
            get { if (GetValue("PayMethod") != null && GetValue("PayMethod") != "") return GetValue("PayMethod"); else return null; }
            set { SetValue("PayMethod", value); }
        }

        /// <summary>
        /// Stored as text like every string here, so blank reads as null rather than false.
        /// </summary>
        public string IsPay
        {
            get { if (GetValue("IsPay") != null && GetValue("IsPay") != "") return GetValue("IsPay"); else return null; }
            set { SetValue("IsPay", value); }
        }

        /// <summary>
        /// FileCount is text rather than int, so "" reads as null, where an int property would give
        /// 0.
        /// </summary>
        public string FileCount
        {
            get { if (GetValue("FileCount") != null && GetValue("FileCount") != "") return GetValue("FileCount"); else return null; }
            set { SetValue("FileCount", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string DepName
        {
            get { if (GetValue("DepName") != null && GetValue("DepName") != "") return GetValue("DepName"); else return null; }
            set { SetValue("DepName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
