/*
 * Keeps one subject row as string entries in the ExtensibleObjectBase store under keys named after
 * the properties. IID is parsed as Int64 and CommID, BalanOrient, SubjLev and IsDirty as Int32 on
 * each read, with 0 for a null or empty entry, while text properties return null for empty text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherAccSubj : ExtensibleObjectBase
    {
        public TbUFVoucherAccSubj()
        {
        }

        /// <summary>
        /// Forwards both serialization arguments to the inherited Deserialize without setting any
        /// defaults.
        /// </summary>
        public TbUFVoucherAccSubj(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SubjType
        {
            get { if (GetValue("SubjType") != null && GetValue("SubjType") != "") return GetValue("SubjType"); else return null; }
            set { SetValue("SubjType", value); }
        }

        public string SubjCode
        {
            get { if (GetValue("SubjCode") != null && GetValue("SubjCode") != "") return GetValue("SubjCode"); else return null; }
            set { SetValue("SubjCode", value); }
        }

        public string SubjName
        {
            get { if (GetValue("SubjName") != null && GetValue("SubjName") != "") return GetValue("SubjName"); else return null; }
            set { SetValue("SubjName", value); }
        }

        public string DispName
        {
            get { if (GetValue("DispName") != null && GetValue("DispName") != "") return GetValue("DispName"); else return null; }
            set { SetValue("DispName", value); }
        }

        /// <summary>
        /// BalanOrient holds any Int32 the caller sets; the getter does not restrict it to
        /// particular values, and an unset entry reads as 0.
        /// </summary>
        public int BalanOrient
        {
            get { if (GetValue("BalanOrient") != null && GetValue("BalanOrient") != "") return Convert.ToInt32(GetValue("BalanOrient")); else return 0; }
            set { SetValue("BalanOrient", value.ToString()); }
        }

        /// <summary>
        /// SubjLev is parsed on every read; text such as "2" returns 2, while an entry that is not
        /// an integer makes Convert.ToInt32 throw.
        /// </summary>
        public int SubjLev
        {
            get { if (GetValue("SubjLev") != null && GetValue("SubjLev") != "") return Convert.ToInt32(GetValue("SubjLev")); else return 0; }
            set { SetValue("SubjLev", value.ToString()); }
        }

        /// <summary>
        /// SubjectTypeID and SubjectID are kept as text rather than numbers, so no parsing happens
        /// and any string format survives a round trip.
        /// </summary>
        public string SubjectTypeID
        {
            get { if (GetValue("SubjectTypeID") != null && GetValue("SubjectTypeID") != "") return GetValue("SubjectTypeID"); else return null; }
            set { SetValue("SubjectTypeID", value); }
        }

        public string SubjectID
        {
            get { if (GetValue("SubjectID") != null && GetValue("SubjectID") != "") return GetValue("SubjectID"); else return null; }
            set { SetValue("SubjectID", value); }
        }

        /// <summary>
        /// IsDirty is an int, not a bool: the setter stores value.ToString(), so 1 becomes "1", and
        /// any other integer is accepted too.
        /// </summary>
        public int IsDirty
        {
            get { if (GetValue("IsDirty") != null && GetValue("IsDirty") != "") return Convert.ToInt32(GetValue("IsDirty")); else return 0; }
            set { SetValue("IsDirty", value.ToString()); }
        }

        /// <summary>
        /// UpTimes is plain text with no date handling, so the stored string is returned as
        /// written.
        /// </summary>
        public string UpTimes
        {
            get { if (GetValue("UpTimes") != null && GetValue("UpTimes") != "") return GetValue("UpTimes"); else return null; }
            set { SetValue("UpTimes", value); }
        }

        public string UFCorpID
        {
            get { if (GetValue("UFCorpID") != null && GetValue("UFCorpID") != "") return GetValue("UFCorpID"); else return null; }
            set { SetValue("UFCorpID", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
