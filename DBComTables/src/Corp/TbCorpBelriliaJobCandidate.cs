/*
 * Holds one job candidate record as string values in the inherited store, behind one typed
 * property per key. IID and JobIID parse as 64-bit integers and CorpID as a 32-bit integer, each
 * returning 0 when its key is missing or empty. Every other property, including dates, heights,
 * salaries and phone numbers, is plain text, returned unchanged or as null when missing or empty.
 * Education, training, family and work history are flattened into numbered keys with three slots
 * each, so the record holds at most three entries per history kind.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpBelriliaJobCandidate : ExtensibleObjectBase
    {
        public TbCorpBelriliaJobCandidate()
        {
        }

        /// <summary>
        /// Rebuilds the object from serialized data by passing info and context to the inherited
        /// Deserialize. No property setter is called here, so no value is converted on the way in.
        /// </summary>
        public TbCorpBelriliaJobCandidate(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID, JobIID and CorpID are the only values parsed into numbers. Text that isn't an
            // integer, such as "12a", makes the getter throw FormatException rather than return 0,
            // because only null and "" fall back.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpID
        {
            // CorpID parses as Int32 while IID and JobIID parse as Int64. An out-of-range value
            // like "2147483648" therefore reads fine through JobIID but throws OverflowException
            // here.
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public long JobIID
        {
            // JobIID is stored in its own key alongside IID, so setting one never changes the
            // other. A candidate created without setting it reads JobIID as 0.
            get { if (GetValue("JobIID") != null && GetValue("JobIID") != "") return Convert.ToInt64(GetValue("JobIID")); else return 0; }
            set { SetValue("JobIID", value.ToString()); }
        }

        /// <summary>
        /// UserName is plain text. An empty value reads as null, so check for null rather than ""
        /// before using it.
        /// </summary>
        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        /// <summary>
        /// Salary is text, not a number, so ranges or units such as "5000-8000" are stored as
        /// given; sorting or comparing it needs parsing by the caller.
        /// </summary>
        public string Salary
        {
            get { if (GetValue("Salary") != null && GetValue("Salary") != "") return GetValue("Salary"); else return null; }
            set { SetValue("Salary", value); }
        }

        /// <summary>
        /// Sex is free text; no set of allowed values is checked on set or get.
        /// </summary>
        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        /// <summary>
        /// BirthDay is kept as a string, not a DateTime, so its format is whatever was stored and
        /// the getter never parses it. An empty string reads as null, just like a missing date.
        /// </summary>
        public string BirthDay
        {
            get { if (GetValue("BirthDay") != null && GetValue("BirthDay") != "") return GetValue("BirthDay"); else return null; }
            set { SetValue("BirthDay", value); }
        }

        public string Nation
        {
            get { if (GetValue("Nation") != null && GetValue("Nation") != "") return GetValue("Nation"); else return null; }
            set { SetValue("Nation", value); }
        }

        /// <summary>
        /// Height and BodyWeight are text, so units and decimals are kept as written, and
        /// arithmetic needs the caller to parse them.
        /// </summary>
        public string Height
        {
            get { if (GetValue("Height") != null && GetValue("Height") != "") return GetValue("Height"); else return null; }
            set { SetValue("Height", value); }
        }

        public string BodyWeight
        {
            get { if (GetValue("BodyWeight") != null && GetValue("BodyWeight") != "") return GetValue("BodyWeight"); else return null; }
            set { SetValue("BodyWeight", value); }
        }

        /// <summary>
        /// Political and Marriage are stored as free text without checking against any code list.
        /// </summary>
        public string Political
        {
            get { if (GetValue("Political") != null && GetValue("Political") != "") return GetValue("Political"); else return null; }
            set { SetValue("Political", value); }
        }

        public string Marriage
        {
            get { if (GetValue("Marriage") != null && GetValue("Marriage") != "") return GetValue("Marriage"); else return null; }
            set { SetValue("Marriage", value); }
        }

        /// <summary>
        /// Hometown is a plain text key with no link to Address or AddressType.
        /// </summary>
        public string Hometown
        {
            get { if (GetValue("Hometown") != null && GetValue("Hometown") != "") return GetValue("Hometown"); else return null; }
            set { SetValue("Hometown", value); }
        }

        public string Account
        {
            get { if (GetValue("Account") != null && GetValue("Account") != "") return GetValue("Account"); else return null; }
            set { SetValue("Account", value); }
        }

        /// <summary>
        /// Academic holds a single text value, independent of the per-slot EducationAcademic1 to
        /// EducationAcademic3 keys further down; setting one does not update the others.
        /// </summary>
        public string Academic
        {
            get { if (GetValue("Academic") != null && GetValue("Academic") != "") return GetValue("Academic"); else return null; }
            set { SetValue("Academic", value); }
        }

        /// <summary>
        /// Graduation is text, not a date or year number, so comparing two values compares strings.
        /// </summary>
        public string Graduation
        {
            get { if (GetValue("Graduation") != null && GetValue("Graduation") != "") return GetValue("Graduation"); else return null; }
            set { SetValue("Graduation", value); }
        }

        /// <summary>
        /// IDCardNum is text, so leading zeros and any letter characters are preserved; parsing it
        /// as a number would lose them.
        /// </summary>
        public string IDCardNum
        {
            get { if (GetValue("IDCardNum") != null && GetValue("IDCardNum") != "") return GetValue("IDCardNum"); else return null; }
            set { SetValue("IDCardNum", value); }
        }

        /// <summary>
        /// JobTitle is distinct from JobsPost further down; each is its own key.
        /// </summary>
        public string JobTitle
        {
            get { if (GetValue("JobTitle") != null && GetValue("JobTitle") != "") return GetValue("JobTitle"); else return null; }
            set { SetValue("JobTitle", value); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        /// <summary>
        /// Address and AddressType are separate keys. Nothing links their values or checks that one
        /// is set when the other is.
        /// </summary>
        public string AddressType
        {
            get { if (GetValue("AddressType") != null && GetValue("AddressType") != "") return GetValue("AddressType"); else return null; }
            set { SetValue("AddressType", value); }
        }

        /// <summary>
        /// MedicalHistory is free text with no length limit applied here; an empty string reads as
        /// null.
        /// </summary>
        public string MedicalHistory
        {
            get { if (GetValue("MedicalHistory") != null && GetValue("MedicalHistory") != "") return GetValue("MedicalHistory"); else return null; }
            set { SetValue("MedicalHistory", value); }
        }

        /// <summary>
        /// TelNum keeps its exact text, including any leading plus sign or separators, since it is
        /// never converted to a number.
        /// </summary>
        public string TelNum
        {
            get { if (GetValue("TelNum") != null && GetValue("TelNum") != "") return GetValue("TelNum"); else return null; }
            set { SetValue("TelNum", value); }
        }

        /// <summary>
        /// EMail is stored as given without format validation.
        /// </summary>
        public string EMail
        {
            get { if (GetValue("EMail") != null && GetValue("EMail") != "") return GetValue("EMail"); else return null; }
            set { SetValue("EMail", value); }
        }

        /// <summary>
        /// Education history is flattened into three numbered slots, each with a time, school,
        /// specialty and academic key. Slot numbers come only from the property names, so a caller
        /// filling slots in a loop has to pick the property by index itself, and a fourth entry has
        /// no place to go. Unfilled slots read as null.
        /// </summary>
        public string EducationTime1
        {
            get { if (GetValue("EducationTime1") != null && GetValue("EducationTime1") != "") return GetValue("EducationTime1"); else return null; }
            set { SetValue("EducationTime1", value); }
        }

        public string EducationSchool1
        {
            get { if (GetValue("EducationSchool1") != null && GetValue("EducationSchool1") != "") return GetValue("EducationSchool1"); else return null; }
            set { SetValue("EducationSchool1", value); }
        }

        public string EducationSpecialty1
        {
            get { if (GetValue("EducationSpecialty1") != null && GetValue("EducationSpecialty1") != "") return GetValue("EducationSpecialty1"); else return null; }
            set { SetValue("EducationSpecialty1", value); }
        }

        public string EducationAcademic1
        {
            get { if (GetValue("EducationAcademic1") != null && GetValue("EducationAcademic1") != "") return GetValue("EducationAcademic1"); else return null; }
            set { SetValue("EducationAcademic1", value); }
        }

        /// <summary>
        /// Second education slot. It can be filled even when the first is empty, since nothing
        /// enforces slot order.
        /// </summary>
        public string EducationTime2
        {
            get { if (GetValue("EducationTime2") != null && GetValue("EducationTime2") != "") return GetValue("EducationTime2"); else return null; }
            set { SetValue("EducationTime2", value); }
        }

        public string EducationSchool2
        {
            get { if (GetValue("EducationSchool2") != null && GetValue("EducationSchool2") != "") return GetValue("EducationSchool2"); else return null; }
            set { SetValue("EducationSchool2", value); }
        }

        public string EducationSpecialty2
        {
            get { if (GetValue("EducationSpecialty2") != null && GetValue("EducationSpecialty2") != "") return GetValue("EducationSpecialty2"); else return null; }
            set { SetValue("EducationSpecialty2", value); }
        }

        public string EducationAcademic2
        {
            get { if (GetValue("EducationAcademic2") != null && GetValue("EducationAcademic2") != "") return GetValue("EducationAcademic2"); else return null; }
            set { SetValue("EducationAcademic2", value); }
        }

        /// <summary>
        /// Third education slot. Its keys read null until set, even when slots 1 and 2 are filled.
        /// </summary>
        public string EducationTime3
        {
            get { if (GetValue("EducationTime3") != null && GetValue("EducationTime3") != "") return GetValue("EducationTime3"); else return null; }
            set { SetValue("EducationTime3", value); }
        }

        public string EducationSchool3
        {
            get { if (GetValue("EducationSchool3") != null && GetValue("EducationSchool3") != "") return GetValue("EducationSchool3"); else return null; }
            set { SetValue("EducationSchool3", value); }
        }

        public string EducationSpecialty3
        {
            get { if (GetValue("EducationSpecialty3") != null && GetValue("EducationSpecialty3") != "") return GetValue("EducationSpecialty3"); else return null; }
            set { SetValue("EducationSpecialty3", value); }
        }

        public string EducationAcademic3
        {
            get { if (GetValue("EducationAcademic3") != null && GetValue("EducationAcademic3") != "") return GetValue("EducationAcademic3"); else return null; }
            set { SetValue("EducationAcademic3", value); }
        }

        /// <summary>
        /// Training history uses the same three-slot layout, with time, TrainOrgan, content and
        /// certificate keys per slot. TrainTime values are text, so a range stays in one string.
        /// </summary>
        public string TrainTime1
        {
            get { if (GetValue("TrainTime1") != null && GetValue("TrainTime1") != "") return GetValue("TrainTime1"); else return null; }
            set { SetValue("TrainTime1", value); }
        }

        public string TrainOrgan1
        {
            get { if (GetValue("TrainOrgan1") != null && GetValue("TrainOrgan1") != "") return GetValue("TrainOrgan1"); else return null; }
            set { SetValue("TrainOrgan1", value); }
        }

        public string TrainContent1
        {
            get { if (GetValue("TrainContent1") != null && GetValue("TrainContent1") != "") return GetValue("TrainContent1"); else return null; }
            set { SetValue("TrainContent1", value); }
        }

        /// <summary>
        /// TrainCertificate values are text and are not checked against the TrainContent in the
        /// same slot.
        /// </summary>
        public string TrainCertificate1
        {
            get { if (GetValue("TrainCertificate1") != null && GetValue("TrainCertificate1") != "") return GetValue("TrainCertificate1"); else return null; }
            set { SetValue("TrainCertificate1", value); }
        }

        public string TrainTime2
        {
            get { if (GetValue("TrainTime2") != null && GetValue("TrainTime2") != "") return GetValue("TrainTime2"); else return null; }
            set { SetValue("TrainTime2", value); }
        }

        public string TrainOrgan2
        {
            get { if (GetValue("TrainOrgan2") != null && GetValue("TrainOrgan2") != "") return GetValue("TrainOrgan2"); else return null; }
            set { SetValue("TrainOrgan2", value); }
        }

        public string TrainContent2
        {
            get { if (GetValue("TrainContent2") != null && GetValue("TrainContent2") != "") return GetValue("TrainContent2"); else return null; }
            set { SetValue("TrainContent2", value); }
        }

        public string TrainCertificate2
        {
            get { if (GetValue("TrainCertificate2") != null && GetValue("TrainCertificate2") != "") return GetValue("TrainCertificate2"); else return null; }
            set { SetValue("TrainCertificate2", value); }
        }

        /// <summary>
        /// Third training slot; as with education, a fourth training entry has no key.
        /// </summary>
        public string TrainTime3
        {
            get { if (GetValue("TrainTime3") != null && GetValue("TrainTime3") != "") return GetValue("TrainTime3"); else return null; }
            set { SetValue("TrainTime3", value); }
        }

        public string TrainOrgan3
        {
            get { if (GetValue("TrainOrgan3") != null && GetValue("TrainOrgan3") != "") return GetValue("TrainOrgan3"); else return null; }
            set { SetValue("TrainOrgan3", value); }
        }

        public string TrainContent3
        {
            get { if (GetValue("TrainContent3") != null && GetValue("TrainContent3") != "") return GetValue("TrainContent3"); else return null; }
            set { SetValue("TrainContent3", value); }
        }

        public string TrainCertificate3
        {
            get { if (GetValue("TrainCertificate3") != null && GetValue("TrainCertificate3") != "") return GetValue("TrainCertificate3"); else return null; }
            set { SetValue("TrainCertificate3", value); }
        }

        /// <summary>
        /// Family members take three slots of five keys each: name, connection, unit, address and
        /// contact. Emptiness is judged per key, so a slot with a name but no contact returns null
        /// only for FamilyContact.
        /// </summary>
        public string FamilyName1
        {
            get { if (GetValue("FamilyName1") != null && GetValue("FamilyName1") != "") return GetValue("FamilyName1"); else return null; }
            set { SetValue("FamilyName1", value); }
        }

        public string FamilyConnection1
        {
            get { if (GetValue("FamilyConnection1") != null && GetValue("FamilyConnection1") != "") return GetValue("FamilyConnection1"); else return null; }
            set { SetValue("FamilyConnection1", value); }
        }

        public string FamilyUnit1
        {
            get { if (GetValue("FamilyUnit1") != null && GetValue("FamilyUnit1") != "") return GetValue("FamilyUnit1"); else return null; }
            set { SetValue("FamilyUnit1", value); }
        }

        public string FamilyAddress1
        {
            get { if (GetValue("FamilyAddress1") != null && GetValue("FamilyAddress1") != "") return GetValue("FamilyAddress1"); else return null; }
            set { SetValue("FamilyAddress1", value); }
        }

        /// <summary>
        /// FamilyContact values are text, so phone numbers keep leading zeros.
        /// </summary>
        public string FamilyContact1
        {
            get { if (GetValue("FamilyContact1") != null && GetValue("FamilyContact1") != "") return GetValue("FamilyContact1"); else return null; }
            set { SetValue("FamilyContact1", value); }
        }

        public string FamilyName2
        {
            get { if (GetValue("FamilyName2") != null && GetValue("FamilyName2") != "") return GetValue("FamilyName2"); else return null; }
            set { SetValue("FamilyName2", value); }
        }

        public string FamilyConnection2
        {
            get { if (GetValue("FamilyConnection2") != null && GetValue("FamilyConnection2") != "") return GetValue("FamilyConnection2"); else return null; }
            set { SetValue("FamilyConnection2", value); }
        }

        public string FamilyUnit2
        {
            get { if (GetValue("FamilyUnit2") != null && GetValue("FamilyUnit2") != "") return GetValue("FamilyUnit2"); else return null; }
            set { SetValue("FamilyUnit2", value); }
        }

        public string FamilyAddress2
        {
            get { if (GetValue("FamilyAddress2") != null && GetValue("FamilyAddress2") != "") return GetValue("FamilyAddress2"); else return null; }
            set { SetValue("FamilyAddress2", value); }
        }

        public string FamilyContact2
        {
            get { if (GetValue("FamilyContact2") != null && GetValue("FamilyContact2") != "") return GetValue("FamilyContact2"); else return null; }
            set { SetValue("FamilyContact2", value); }
        }

        public string FamilyName3
        {
            get { if (GetValue("FamilyName3") != null && GetValue("FamilyName3") != "") return GetValue("FamilyName3"); else return null; }
            set { SetValue("FamilyName3", value); }
        }

        public string FamilyConnection3
        {
            get { if (GetValue("FamilyConnection3") != null && GetValue("FamilyConnection3") != "") return GetValue("FamilyConnection3"); else return null; }
            set { SetValue("FamilyConnection3", value); }
        }

        public string FamilyUnit3
        {
            get { if (GetValue("FamilyUnit3") != null && GetValue("FamilyUnit3") != "") return GetValue("FamilyUnit3"); else return null; }
            set { SetValue("FamilyUnit3", value); }
        }

        public string FamilyAddress3
        {
            get { if (GetValue("FamilyAddress3") != null && GetValue("FamilyAddress3") != "") return GetValue("FamilyAddress3"); else return null; }
            set { SetValue("FamilyAddress3", value); }
        }

        public string FamilyContact3
        {
            get { if (GetValue("FamilyContact3") != null && GetValue("FamilyContact3") != "") return GetValue("FamilyContact3"); else return null; }
            set { SetValue("FamilyContact3", value); }
        }

        /// <summary>
        /// Work history has three slots of time, unit, post and witnesses keys. WorkTime is a
        /// string, so a period stays as written and slots are not ordered by date; the slot number
        /// alone carries position.
        /// </summary>
        public string WorkTime1
        {
            get { if (GetValue("WorkTime1") != null && GetValue("WorkTime1") != "") return GetValue("WorkTime1"); else return null; }
            set { SetValue("WorkTime1", value); }
        }

        public string WorkUnit1
        {
            get { if (GetValue("WorkUnit1") != null && GetValue("WorkUnit1") != "") return GetValue("WorkUnit1"); else return null; }
            set { SetValue("WorkUnit1", value); }
        }

        public string WorkPost1
        {
            get { if (GetValue("WorkPost1") != null && GetValue("WorkPost1") != "") return GetValue("WorkPost1"); else return null; }
            set { SetValue("WorkPost1", value); }
        }

        /// <summary>
        /// WorkWitnesses is a single text value per slot, so several witnesses would share one
        /// string.
        /// </summary>
        public string WorkWitnesses1
        {
            get { if (GetValue("WorkWitnesses1") != null && GetValue("WorkWitnesses1") != "") return GetValue("WorkWitnesses1"); else return null; }
            set { SetValue("WorkWitnesses1", value); }
        }

        public string WorkTime2
        {
            get { if (GetValue("WorkTime2") != null && GetValue("WorkTime2") != "") return GetValue("WorkTime2"); else return null; }
            set { SetValue("WorkTime2", value); }
        }

        public string WorkUnit2
        {
            get { if (GetValue("WorkUnit2") != null && GetValue("WorkUnit2") != "") return GetValue("WorkUnit2"); else return null; }
            set { SetValue("WorkUnit2", value); }
        }

        public string WorkPost2
        {
            get { if (GetValue("WorkPost2") != null && GetValue("WorkPost2") != "") return GetValue("WorkPost2"); else return null; }
            set { SetValue("WorkPost2", value); }
        }

        public string WorkWitnesses2
        {
            get { if (GetValue("WorkWitnesses2") != null && GetValue("WorkWitnesses2") != "") return GetValue("WorkWitnesses2"); else return null; }
            set { SetValue("WorkWitnesses2", value); }
        }

        /// <summary>
        /// Third work slot; earlier slots may be left empty while this one is filled.
        /// </summary>
        public string WorkTime3
        {
            get { if (GetValue("WorkTime3") != null && GetValue("WorkTime3") != "") return GetValue("WorkTime3"); else return null; }
            set { SetValue("WorkTime3", value); }
        }

        public string WorkUnit3
        {
            get { if (GetValue("WorkUnit3") != null && GetValue("WorkUnit3") != "") return GetValue("WorkUnit3"); else return null; }
            set { SetValue("WorkUnit3", value); }
        }

        public string WorkPost3
        {
            get { if (GetValue("WorkPost3") != null && GetValue("WorkPost3") != "") return GetValue("WorkPost3"); else return null; }
            set { SetValue("WorkPost3", value); }
        }

        public string WorkWitnesses3
        {
            get { if (GetValue("WorkWitnesses3") != null && GetValue("WorkWitnesses3") != "") return GetValue("WorkWitnesses3"); else return null; }
            set { SetValue("WorkWitnesses3", value); }
        }

        /// <summary>
        /// RecentlyCompanyName, BeginEndTime, JobsPost, AnnualSalary and Responsibilities form an
        /// unnumbered block apart from the WorkTime slots. None of them is copied to or from slot
        /// 1.
        /// </summary>
        public string RecentlyCompanyName
        {
            get { if (GetValue("RecentlyCompanyName") != null && GetValue("RecentlyCompanyName") != "") return GetValue("RecentlyCompanyName"); else return null; }
            set { SetValue("RecentlyCompanyName", value); }
        }

        /// <summary>
        /// BeginEndTime is one text value; the getter does no splitting or date parsing.
        /// </summary>
        public string BeginEndTime
        {
            get { if (GetValue("BeginEndTime") != null && GetValue("BeginEndTime") != "") return GetValue("BeginEndTime"); else return null; }
            set { SetValue("BeginEndTime", value); }
        }

        public string JobsPost
        {
            get { if (GetValue("JobsPost") != null && GetValue("JobsPost") != "") return GetValue("JobsPost"); else return null; }
            set { SetValue("JobsPost", value); }
        }

        /// <summary>
        /// AnnualSalary, like Salary, is text and is kept separate from it; reading one never falls
        /// back to the other.
        /// </summary>
        public string AnnualSalary
        {
            get { if (GetValue("AnnualSalary") != null && GetValue("AnnualSalary") != "") return GetValue("AnnualSalary"); else return null; }
            set { SetValue("AnnualSalary", value); }
        }

        public string Responsibilities
        {
            get { if (GetValue("Responsibilities") != null && GetValue("Responsibilities") != "") return GetValue("Responsibilities"); else return null; }
            set { SetValue("Responsibilities", value); }
        }

        /// <summary>
        /// Specialty and Hobby are free text keys. Empty input reads back as null, so a blank form
        /// field and an unset field look the same.
        /// </summary>
        public string Specialty
        {
            get { if (GetValue("Specialty") != null && GetValue("Specialty") != "") return GetValue("Specialty"); else return null; }
            set { SetValue("Specialty", value); }
        }

        public string Hobby
        {
            get { if (GetValue("Hobby") != null && GetValue("Hobby") != "") return GetValue("Hobby"); else return null; }
            set { SetValue("Hobby", value); }
        }

        /// <summary>
        /// SQLEx is one more text key with the same null-for-empty rule; no other member of the
        /// class reads it.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
