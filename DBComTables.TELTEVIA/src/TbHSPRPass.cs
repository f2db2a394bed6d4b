/*
 * Holds one pass row as keyed text values in the ExtensibleObjectBase store. Each property reads
 * through GetValue and writes through SetValue, so the base store is the only state. CommID,
 * PassID, RenoID and Sex convert between text and numbers and read missing or empty values as 0.
 * All other fields, dates included, stay as text and read empty values as null. Instances are
 * built empty and filled through the setters, or rebuilt by the serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRPass : ExtensibleObjectBase
    {
        public TbHSPRPass()
        {
        }

        /// <summary>
        /// Refills the base store from serialized data through Deserialize; the properties read
        /// that store afterwards.
        /// </summary>
        public TbHSPRPass(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long PassID
        {
            get { if (GetValue("PassID") != null && GetValue("PassID") != "") return Convert.ToInt64(GetValue("PassID")); else return 0; }
            set { SetValue("PassID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// RenoID is read with Convert.ToInt64, so "15" gives 15 and missing or empty gives 0. A
        /// stored 0 cannot be told apart from no RenoID at all.
        /// </summary>
        public long RenoID
        {
            get { if (GetValue("RenoID") != null && GetValue("RenoID") != "") return Convert.ToInt64(GetValue("RenoID")); else return 0; }
            set { SetValue("RenoID", value.ToString()); }
        }

        public string PassSign
        {
            get { if (GetValue("PassSign") != null && GetValue("PassSign") != "") return GetValue("PassSign"); else return null; }
            set { SetValue("PassSign", value); }
        }

        public string RenoPermitSign
        {
            get { if (GetValue("RenoPermitSign") != null && GetValue("RenoPermitSign") != "") return GetValue("RenoPermitSign"); else return null; }
            set { SetValue("RenoPermitSign", value); }
        }

        public string PassMan
        {
            get { if (GetValue("PassMan") != null && GetValue("PassMan") != "") return GetValue("PassMan"); else return null; }
            set { SetValue("PassMan", value); }
        }

        /// <summary>
        /// Sex is stored as the int's text and read back with Convert.ToInt32, with missing or
        /// empty giving 0. The code gives no meaning to particular numbers.
        /// </summary>
        public int Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return Convert.ToInt32(GetValue("Sex")); else return 0; }
            set { SetValue("Sex", value.ToString()); }
        }

        public string PaperSign
        {
            get { if (GetValue("PaperSign") != null && GetValue("PaperSign") != "") return GetValue("PaperSign"); else return null; }
            set { SetValue("PaperSign", value); }
        }

        public string PassName
        {
            get { if (GetValue("PassName") != null && GetValue("PassName") != "") return GetValue("PassName"); else return null; }
            set { SetValue("PassName", value); }
        }

        public string AttnName
        {
            get { if (GetValue("AttnName") != null && GetValue("AttnName") != "") return GetValue("AttnName"); else return null; }
            set { SetValue("AttnName", value); }
        }

        /// <summary>
        /// PassDate, PassStartDate and PassEndDate are plain strings with no parsing or ordering
        /// check. A start date later than the end date is accepted here without complaint.
        /// </summary>
        public string PassDate
        {
            get { if (GetValue("PassDate") != null && GetValue("PassDate") != "") return GetValue("PassDate"); else return null; }
            set { SetValue("PassDate", value); }
        }

        public string PassStartDate
        {
            get { if (GetValue("PassStartDate") != null && GetValue("PassStartDate") != "") return GetValue("PassStartDate"); else return null; }
            set { SetValue("PassStartDate", value); }
        }

        public string PassEndDate
        {
            get { if (GetValue("PassEndDate") != null && GetValue("PassEndDate") != "") return GetValue("PassEndDate"); else return null; }
            set { SetValue("PassEndDate", value); }
        }

        public string PassSubject
        {
            get { if (GetValue("PassSubject") != null && GetValue("PassSubject") != "") return GetValue("PassSubject"); else return null; }
            set { SetValue("PassSubject", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string PaperAddress
        {
            get { if (GetValue("PaperAddress") != null && GetValue("PaperAddress") != "") return GetValue("PaperAddress"); else return null; }
            set { SetValue("PaperAddress", value); }
        }

        /// <summary>
        /// Statue is read like the other text fields: any non-empty text comes back as stored, and
        /// empty reads as null.
        /// </summary>
        public string Statue
        {
            get { if (GetValue("Statue") != null && GetValue("Statue") != "") return GetValue("Statue"); else return null; }
            set { SetValue("Statue", value); }
        }
    }
}
