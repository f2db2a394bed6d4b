/*
 * Exposes one record, held as keyed strings in the inherited ExtensibleObjectBase store, as typed
 * properties: two 64-bit ids (KeyId and InfoId), a RandCode text, a user-files code, certificate
 * code and name, three date strings and an SQLEx text. Every accessor goes through GetValue or
 * SetValue. Null or empty reads back as null, or as 0 for the two long ids.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCertificateTemp : ExtensibleObjectBase
    {
        public TbPersonnelCertificateTemp()
        {
        }

        public TbPersonnelCertificateTemp(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long KeyId
        {
            // KeyId is written as its decimal text and parsed back with Convert.ToInt64; null or
            // empty reads as 0.
            get { if (GetValue("KeyId") != null && GetValue("KeyId") != "") return Convert.ToInt64(GetValue("KeyId")); else return 0; }
            set { SetValue("KeyId", value.ToString()); }
        }

        public string RandCode
        {
            // RandCode is stored and returned as text, unchecked; an empty value reads back as
            // null.
            get { if (GetValue("RandCode") != null && GetValue("RandCode") != "") return GetValue("RandCode"); else return null; }
            set { SetValue("RandCode", value); }
        }

        public long InfoId
        {
            // InfoId is kept under its own key, apart from KeyId, so setting one never changes the
            // other.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string CertificateCode
        {
            get { if (GetValue("CertificateCode") != null && GetValue("CertificateCode") != "") return GetValue("CertificateCode"); else return null; }
            set { SetValue("CertificateCode", value); }
        }

        public string CertificateName
        {
            get { if (GetValue("CertificateName") != null && GetValue("CertificateName") != "") return GetValue("CertificateName"); else return null; }
            set { SetValue("CertificateName", value); }
        }

        public string SignDate
        {
            // SignDate, CheckDate and CouldUseDate are plain strings with no parsing, so their
            // format is whatever the caller set.
            get { if (GetValue("SignDate") != null && GetValue("SignDate") != "") return GetValue("SignDate"); else return null; }
            set { SetValue("SignDate", value); }
        }

        public string CheckDate
        {
            get { if (GetValue("CheckDate") != null && GetValue("CheckDate") != "") return GetValue("CheckDate"); else return null; }
            set { SetValue("CheckDate", value); }
        }

        public string CouldUseDate
        {
            get { if (GetValue("CouldUseDate") != null && GetValue("CouldUseDate") != "") return GetValue("CouldUseDate"); else return null; }
            set { SetValue("CouldUseDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
