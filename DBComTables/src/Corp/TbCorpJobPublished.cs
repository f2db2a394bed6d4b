/*
 * Holds one record as named string values with typed properties over it. IID and CorpID are
 * converted from text with Convert.ToInt64 and Convert.ToInt32. Every other property, including
 * counts and times, is returned as the stored string. Blank or missing values read as 0 for
 * numbers and null for text, and setters store text under the same key the getter reads.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpJobPublished : ExtensibleObjectBase
    {
        public TbCorpJobPublished()
        {
        }

        public TbCorpJobPublished(SerializationInfo info, StreamingContext context)
        {
            // The deserialization path loads the values through the inherited Deserialize. The
            // parameterless constructor leaves loading to the caller.
            Deserialize(info, context);
        }

        public long IID
        {
            // Stored "15" reads as 15. Stored "15.0" makes Convert.ToInt64 throw FormatException,
            // because only whole numbers are accepted.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpID
        {
            // The setter stores value.ToString(), so writing -1 stores "-1", which reads back as
            // -1. Only 0 collides with the blank case.
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string JobsName
        {
            get { if (GetValue("JobsName") != null && GetValue("JobsName") != "") return GetValue("JobsName"); else return null; }
            set { SetValue("JobsName", value); }
        }

        public string Nature
        {
            get { if (GetValue("Nature") != null && GetValue("Nature") != "") return GetValue("Nature"); else return null; }
            set { SetValue("Nature", value); }
        }

        public string JobAdd
        {
            get { if (GetValue("JobAdd") != null && GetValue("JobAdd") != "") return GetValue("JobAdd"); else return null; }
            set { SetValue("JobAdd", value); }
        }

        public string Nums
        {
            // Nums is text, not a number. A value like "3-5" or "several" is returned as written
            // and never reaches Convert, so reading it cannot throw.
            get { if (GetValue("Nums") != null && GetValue("Nums") != "") return GetValue("Nums"); else return null; }
            set { SetValue("Nums", value); }
        }

        public string Qualif
        {
            get { if (GetValue("Qualif") != null && GetValue("Qualif") != "") return GetValue("Qualif"); else return null; }
            set { SetValue("Qualif", value); }
        }

        public string Age
        {
            get { if (GetValue("Age") != null && GetValue("Age") != "") return GetValue("Age"); else return null; }
            set { SetValue("Age", value); }
        }

        public string Intro
        {
            get { if (GetValue("Intro") != null && GetValue("Intro") != "") return GetValue("Intro"); else return null; }
            set { SetValue("Intro", value); }
        }

        public string Treatment
        {
            get { if (GetValue("Treatment") != null && GetValue("Treatment") != "") return GetValue("Treatment"); else return null; }
            set { SetValue("Treatment", value); }
        }

        public string SendTime
        {
            // Times are plain strings with no parsing here. Ordering them as strings follows
            // character order, not time order.
            get { if (GetValue("SendTime") != null && GetValue("SendTime") != "") return GetValue("SendTime"); else return null; }
            set { SetValue("SendTime", value); }
        }

        public string EffectiveTime
        {
            // As with SendTime, an empty effective time reads as null, so callers have to handle
            // null before parsing.
            get { if (GetValue("EffectiveTime") != null && GetValue("EffectiveTime") != "") return GetValue("EffectiveTime"); else return null; }
            set { SetValue("EffectiveTime", value); }
        }

        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string Language
        {
            get { if (GetValue("Language") != null && GetValue("Language") != "") return GetValue("Language"); else return null; }
            set { SetValue("Language", value); }
        }

        public string Other
        {
            get { if (GetValue("Other") != null && GetValue("Other") != "") return GetValue("Other"); else return null; }
            set { SetValue("Other", value); }
        }

        public string OtherTrea
        {
            get { if (GetValue("OtherTrea") != null && GetValue("OtherTrea") != "") return GetValue("OtherTrea"); else return null; }
            set { SetValue("OtherTrea", value); }
        }

        public string JobWay
        {
            get { if (GetValue("JobWay") != null && GetValue("JobWay") != "") return GetValue("JobWay"); else return null; }
            set { SetValue("JobWay", value); }
        }

        public string LinkWay
        {
            // The getter only finds what the setter wrote under "LinkWay", so the key text has to
            // match in both accessors.
            get { if (GetValue("LinkWay") != null && GetValue("LinkWay") != "") return GetValue("LinkWay"); else return null; }
            set { SetValue("LinkWay", value); }
        }
    }
}
