/*
 * Exposes a record's named string entries as typed properties through the base class's GetValue
 * and SetValue. All but IsDirty are text and come back null when empty. IsDirty is parsed with
 * Convert.ToInt32 on each read and reads as 0 when unset. SubjectTypeID and SubjectTypePID stay
 * strings, so comparing them compares text, and "01" and "1" differ.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.JDEVoucher
{
    [Serializable]
    public class TbJDEVoucherSubjectType : ExtensibleObjectBase
    {
        public TbJDEVoucherSubjectType()
        {
        }

        public TbJDEVoucherSubjectType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SubjectTypeID
        {
            get { if (GetValue("SubjectTypeID") != null && GetValue("SubjectTypeID") != "") return GetValue("SubjectTypeID"); else return null; }
            set { SetValue("SubjectTypeID", value); }
        }

        public string SubjectTypeCode
        {
            get { if (GetValue("SubjectTypeCode") != null && GetValue("SubjectTypeCode") != "") return GetValue("SubjectTypeCode"); else return null; }
            set { SetValue("SubjectTypeCode", value); }
        }

        public string SubjectTypeName
        {
            get { if (GetValue("SubjectTypeName") != null && GetValue("SubjectTypeName") != "") return GetValue("SubjectTypeName"); else return null; }
            set { SetValue("SubjectTypeName", value); }
        }

        /// <summary>
        /// Returned as stored text. An empty entry reads as null, so a record without a value
        /// cannot be told apart from one set to the empty string.
        /// </summary>
        public string SubjectTypePID
        {
            get { if (GetValue("SubjectTypePID") != null && GetValue("SubjectTypePID") != "") return GetValue("SubjectTypePID"); else return null; }
            set { SetValue("SubjectTypePID", value); }
        }

        public int IsDirty
        {
            get { if (GetValue("IsDirty") != null && GetValue("IsDirty") != "") return Convert.ToInt32(GetValue("IsDirty")); else return 0; }
            set { SetValue("IsDirty", value.ToString()); }
        }

        /// <summary>
        /// Kept as raw text with no date or number parsing, so its format is whatever the caller
        /// wrote.
        /// </summary>
        public string UpTimes
        {
            get { if (GetValue("UpTimes") != null && GetValue("UpTimes") != "") return GetValue("UpTimes"); else return null; }
            set { SetValue("UpTimes", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
