/*
 * Exposes one personnel record as typed properties over the ExtensibleObjectBase string store.
 * PerID and CommID are the only converted columns: they are parsed with Convert and read 0 when
 * null or empty. Every other column, including dates, height and weight, is text returned exactly
 * as stored, with empty turned into null. Values are looked up by column name, so the order of the
 * properties or of setter calls has no effect on what is stored.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRSecurityPersonnel : ExtensibleObjectBase
    {
        public TbHSPRSecurityPersonnel()
        {
        }

        public TbHSPRSecurityPersonnel(SerializationInfo info, StreamingContext context)
        {
            // Deserialization constructor; the base class restores the stored column values.
            Deserialize(info, context);
        }

        public long PerID
        {
            // PerID is read with Convert.ToInt64. An unset id reads 0, and non-numeric text throws
            // FormatException.
            get { if (GetValue("PerID") != null && GetValue("PerID") != "") return Convert.ToInt64(GetValue("PerID")); else return 0; }
            set { SetValue("PerID", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx is declared before CommID here but is looked up by name like every other
            // column, so its position changes nothing.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int CommID
        {
            // CommID uses Convert.ToInt32 here, so values beyond int range throw OverflowException
            // on read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string PerNumber
        {
            // PerNumber, WorkNum and WorkID are text, so leading zeros such as "0042" are kept
            // rather than lost to number conversion.
            get { if (GetValue("PerNumber") != null && GetValue("PerNumber") != "") return GetValue("PerNumber"); else return null; }
            set { SetValue("PerNumber", value); }
        }

        public string PerName
        {
            get { if (GetValue("PerName") != null && GetValue("PerName") != "") return GetValue("PerName"); else return null; }
            set { SetValue("PerName", value); }
        }

        public string PerSex
        {
            // PerSex is free text with no fixed set of allowed values.
            get { if (GetValue("PerSex") != null && GetValue("PerSex") != "") return GetValue("PerSex"); else return null; }
            set { SetValue("PerSex", value); }
        }

        public string Folk
        {
            get { if (GetValue("Folk") != null && GetValue("Folk") != "") return GetValue("Folk"); else return null; }
            set { SetValue("Folk", value); }
        }

        public string WorkNum
        {
            get { if (GetValue("WorkNum") != null && GetValue("WorkNum") != "") return GetValue("WorkNum"); else return null; }
            set { SetValue("WorkNum", value); }
        }

        public string WorkID
        {
            get { if (GetValue("WorkID") != null && GetValue("WorkID") != "") return GetValue("WorkID"); else return null; }
            set { SetValue("WorkID", value); }
        }

        public string Stature
        {
            // Stature and Avoirdupois are strings, not numbers. "175" comes back as "175", and
            // units or other non-numeric text are accepted without error.
            get { if (GetValue("Stature") != null && GetValue("Stature") != "") return GetValue("Stature"); else return null; }
            set { SetValue("Stature", value); }
        }

        public string Avoirdupois
        {
            get { if (GetValue("Avoirdupois") != null && GetValue("Avoirdupois") != "") return GetValue("Avoirdupois"); else return null; }
            set { SetValue("Avoirdupois", value); }
        }

        public string Culture
        {
            get { if (GetValue("Culture") != null && GetValue("Culture") != "") return GetValue("Culture"); else return null; }
            set { SetValue("Culture", value); }
        }

        public string Birthday
        {
            // Birthday is raw text with no date parsing, so an invalid date is stored and returned
            // as given.
            get { if (GetValue("Birthday") != null && GetValue("Birthday") != "") return GetValue("Birthday"); else return null; }
            set { SetValue("Birthday", value); }
        }

        public string Marriage
        {
            get { if (GetValue("Marriage") != null && GetValue("Marriage") != "") return GetValue("Marriage"); else return null; }
            set { SetValue("Marriage", value); }
        }

        public string Government
        {
            // Government, like Culture and Marriage, is free text stored unchanged.
            get { if (GetValue("Government") != null && GetValue("Government") != "") return GetValue("Government"); else return null; }
            set { SetValue("Government", value); }
        }

        public string JobType
        {
            // JobType, JobDept, Post and Answerfor are independent text columns, and none is
            // checked against another.
            get { if (GetValue("JobType") != null && GetValue("JobType") != "") return GetValue("JobType"); else return null; }
            set { SetValue("JobType", value); }
        }

        public string JobDept
        {
            get { if (GetValue("JobDept") != null && GetValue("JobDept") != "") return GetValue("JobDept"); else return null; }
            set { SetValue("JobDept", value); }
        }

        public string Post
        {
            get { if (GetValue("Post") != null && GetValue("Post") != "") return GetValue("Post"); else return null; }
            set { SetValue("Post", value); }
        }

        public string Answerfor
        {
            get { if (GetValue("Answerfor") != null && GetValue("Answerfor") != "") return GetValue("Answerfor"); else return null; }
            set { SetValue("Answerfor", value); }
        }

        public string JoinDate
        {
            // JoinDate, EnterDate, ProlongDate, AdjustDate and DimissionDate are separate strings.
            // Nothing here enforces their order, for example that DimissionDate falls after
            // JoinDate.
            get { if (GetValue("JoinDate") != null && GetValue("JoinDate") != "") return GetValue("JoinDate"); else return null; }
            set { SetValue("JoinDate", value); }
        }

        public string EnterDate
        {
            get { if (GetValue("EnterDate") != null && GetValue("EnterDate") != "") return GetValue("EnterDate"); else return null; }
            set { SetValue("EnterDate", value); }
        }

        public string ProlongDate
        {
            get { if (GetValue("ProlongDate") != null && GetValue("ProlongDate") != "") return GetValue("ProlongDate"); else return null; }
            set { SetValue("ProlongDate", value); }
        }

        public string AdjustDate
        {
            get { if (GetValue("AdjustDate") != null && GetValue("AdjustDate") != "") return GetValue("AdjustDate"); else return null; }
            set { SetValue("AdjustDate", value); }
        }

        public string DimissionDate
        {
            get { if (GetValue("DimissionDate") != null && GetValue("DimissionDate") != "") return GetValue("DimissionDate"); else return null; }
            set { SetValue("DimissionDate", value); }
        }

        public string BeforeUnit
        {
            // BeforeUnit is free text; empty reads back as null.
            get { if (GetValue("BeforeUnit") != null && GetValue("BeforeUnit") != "") return GetValue("BeforeUnit"); else return null; }
            set { SetValue("BeforeUnit", value); }
        }

        public string HomeAddress
        {
            // HomeAddress and LinkMode are stored exactly as set, with no trimming or format
            // check.
            get { if (GetValue("HomeAddress") != null && GetValue("HomeAddress") != "") return GetValue("HomeAddress"); else return null; }
            set { SetValue("HomeAddress", value); }
        }

        public string LinkMode
        {
            get { if (GetValue("LinkMode") != null && GetValue("LinkMode") != "") return GetValue("LinkMode"); else return null; }
            set { SetValue("LinkMode", value); }
        }

        public string LinkMan
        {
            // LinkMan and LinkTel are set separately, so one can be filled while the other stays
            // null.
            get { if (GetValue("LinkMan") != null && GetValue("LinkMan") != "") return GetValue("LinkMan"); else return null; }
            set { SetValue("LinkMan", value); }
        }

        public string LinkTel
        {
            get { if (GetValue("LinkTel") != null && GetValue("LinkTel") != "") return GetValue("LinkTel"); else return null; }
            set { SetValue("LinkTel", value); }
        }

        public string IDNumber
        {
            // IDNumber is text, so a trailing letter or leading zeros stay intact. A numeric
            // conversion would reject the letter or drop the zeros.
            get { if (GetValue("IDNumber") != null && GetValue("IDNumber") != "") return GetValue("IDNumber"); else return null; }
            set { SetValue("IDNumber", value); }
        }

        public string Remark
        {
            // Remark is a free-text note; an empty remark reads as null.
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }
    }
}
