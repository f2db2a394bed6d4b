/*
 * Wraps one party record as text slots in the inherited GetValue/SetValue store; every property
 * here is a string over its own key. Each getter returns the slot text unchanged, or null when the
 * slot is null or empty. Each setter stores the given string as is. No property parses its text,
 * so the time fields and the code fields alike accept any string. The serialization constructor
 * hands its arguments to the inherited Deserialize to refill the slots.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelParty : ExtensibleObjectBase
    {
        public TbPersonnelParty()
        {
        }

        /// <summary>
        /// The class declares no fields of its own, so the inherited Deserialize is the only step
        /// needed to repopulate this object.
        /// </summary>
        public TbPersonnelParty(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string PartyCode
        {
            // A slot set to "" reads back as null, so a null test alone covers both an unset and
            // an empty PartyCode.
            get { if (GetValue("PartyCode") != null && GetValue("PartyCode") != "") return GetValue("PartyCode"); else return null; }
            set { SetValue("PartyCode", value); }
        }

        public string CommID
        {
            // CommID is text here, unlike the integer CommID on TbPersonnelTrainCoursePlan. The
            // value is therefore stored and compared as a string.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        public string UnitCode
        {
            get { if (GetValue("UnitCode") != null && GetValue("UnitCode") != "") return GetValue("UnitCode"); else return null; }
            set { SetValue("UnitCode", value); }
        }

        public string LodgeCode
        {
            get { if (GetValue("LodgeCode") != null && GetValue("LodgeCode") != "") return GetValue("LodgeCode"); else return null; }
            set { SetValue("LodgeCode", value); }
        }

        public string Suigenderism
        {
            get { if (GetValue("Suigenderism") != null && GetValue("Suigenderism") != "") return GetValue("Suigenderism"); else return null; }
            set { SetValue("Suigenderism", value); }
        }

        public string CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return GetValue("CustID"); else return null; }
            set { SetValue("CustID", value); }
        }

        public string PartyApplyTime
        {
            // PartyApplyTime and the other time properties below return the stored text. No date
            // parsing or range check is done, so any text, including one that is not a valid date,
            // is kept and returned as given.
            get { if (GetValue("PartyApplyTime") != null && GetValue("PartyApplyTime") != "") return GetValue("PartyApplyTime"); else return null; }
            set { SetValue("PartyApplyTime", value); }
        }

        public string ConfirmActiveTime
        {
            get { if (GetValue("ConfirmActiveTime") != null && GetValue("ConfirmActiveTime") != "") return GetValue("ConfirmActiveTime"); else return null; }
            set { SetValue("ConfirmActiveTime", value); }
        }

        public string CultureOfHuman
        {
            get { if (GetValue("CultureOfHuman") != null && GetValue("CultureOfHuman") != "") return GetValue("CultureOfHuman"); else return null; }
            set { SetValue("CultureOfHuman", value); }
        }

        public string TrainTime
        {
            get { if (GetValue("TrainTime") != null && GetValue("TrainTime") != "") return GetValue("TrainTime"); else return null; }
            set { SetValue("TrainTime", value); }
        }

        public string ConfirmObjectTime
        {
            get { if (GetValue("ConfirmObjectTime") != null && GetValue("ConfirmObjectTime") != "") return GetValue("ConfirmObjectTime"); else return null; }
            set { SetValue("ConfirmObjectTime", value); }
        }

        public string ConfirmYbPartyTime
        {
            get { if (GetValue("ConfirmYbPartyTime") != null && GetValue("ConfirmYbPartyTime") != "") return GetValue("ConfirmYbPartyTime"); else return null; }
            set { SetValue("ConfirmYbPartyTime", value); }
        }

        public string ConversionTime
        {
            get { if (GetValue("ConversionTime") != null && GetValue("ConversionTime") != "") return GetValue("ConversionTime"); else return null; }
            set { SetValue("ConversionTime", value); }
        }

        public string WorkingPlace
        {
            get { if (GetValue("WorkingPlace") != null && GetValue("WorkingPlace") != "") return GetValue("WorkingPlace"); else return null; }
            set { SetValue("WorkingPlace", value); }
        }

        /// <summary>
        /// Setting null and setting an empty string both read back as null. The setter passes the
        /// value to SetValue unchanged, so the distinction between the two is not visible through
        /// this getter.
        /// </summary>
        public string PartyFilesWhereer
        {
            get { if (GetValue("PartyFilesWhereer") != null && GetValue("PartyFilesWhereer") != "") return GetValue("PartyFilesWhereer"); else return null; }
            set { SetValue("PartyFilesWhereer", value); }
        }

        public string OrganizeWhereer
        {
            get { if (GetValue("OrganizeWhereer") != null && GetValue("OrganizeWhereer") != "") return GetValue("OrganizeWhereer"); else return null; }
            set { SetValue("OrganizeWhereer", value); }
        }

        public string PartyMoneySituation
        {
            get { if (GetValue("PartyMoneySituation") != null && GetValue("PartyMoneySituation") != "") return GetValue("PartyMoneySituation"); else return null; }
            set { SetValue("PartyMoneySituation", value); }
        }

        public string Marsk
        {
            // Marsk is used as named. Like the other slots it has no conversion, so its text
            // round-trips exactly unless it is empty.
            get { if (GetValue("Marsk") != null && GetValue("Marsk") != "") return GetValue("Marsk"); else return null; }
            set { SetValue("Marsk", value); }
        }

        public string SQLEx
        {
            // SQLEx is one more string slot under the key "SQLEx"; nothing in this type reads or
            // builds its text.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
