/*
 * Turns one party-membership record into the settings for a stored-procedure call. A caller fills
 * Item, then calls SQLParamters with an operation kind. The switch picks the procedure name and
 * the parameter names it takes. After that, every field of Item is added as a parameter, whatever
 * the operation. For Filter, GetFilterFields builds one condition fragment from the key field and
 * the SQLEx text of Item. Both methods read only Item, so Item must be set before the call.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 数据访问层
    /// </summary>
    public class RDAPersonnelParty
    {
        /// <summary>
        /// This record is read by both SQLParamters and GetFilterFields. If Item is set to null,
        /// either method throws when it reads the first field.
        /// </summary>
        private TbPersonnelParty mItem;
        public RDAPersonnelParty()
        {
            // Starting with an empty record means SQLParamters can run right after construction
            // without hitting a null record.
            this.Item = new TbPersonnelParty();
        }
    
        public TbPersonnelParty Item
        {
            set { this.mItem = value; }
            get { return this.mItem; }
        }

        /// <summary>
        /// Each call builds a new DbParamters, so nothing carries over between calls. Only the
        /// current contents of Item decide the result.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters mDbParamters = new DbParamters();
            string mFilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_Personnel_Party_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same eighteen parameters, in the same order as
                    // the Add calls after the switch.
                    mDbParamters.ProcParamters = "@PartyCode,@CommID,@UnitCode,@LodgeCode,@Suigenderism,@CustID,@PartyApplyTime,@ConfirmActiveTime,@CultureOfHuman,@TrainTime,@ConfirmObjectTime,@ConfirmYbPartyTime,@ConversionTime,@WorkingPlace,@PartyFilesWhereer,@OrganizeWhereer,@PartyMoneySituation,@Marsk";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Personnel_Party_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@PartyCode,@CommID,@UnitCode,@LodgeCode,@Suigenderism,@CustID,@PartyApplyTime,@ConfirmActiveTime,@CultureOfHuman,@TrainTime,@ConfirmObjectTime,@ConfirmYbPartyTime,@ConversionTime,@WorkingPlace,@PartyFilesWhereer,@OrganizeWhereer,@PartyMoneySituation,@Marsk";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Personnel_Party_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key, although every field is still added below.
                    mDbParamters.ProcParamters = "@PartyCode";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Personnel_Party_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    // The filter parameter is added before the field parameters, so it sits first
                    // in the collection. With an empty Item it carries the empty string.
                    mDbParamters.Add("SQLEx", mFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every field is added for every operation. Text fields get a numeric third argument,
            // and the date fields pass SqlDbType.DateTime instead.
            mDbParamters.Add("PartyCode", mItem.PartyCode, 50);
            mDbParamters.Add("CommID", mItem.CommID, 50);
            mDbParamters.Add("UnitCode", mItem.UnitCode, 50);
            mDbParamters.Add("LodgeCode", mItem.LodgeCode, 50);
            mDbParamters.Add("Suigenderism", mItem.Suigenderism, 50);
            mDbParamters.Add("CustID", mItem.CustID, 50);
            mDbParamters.Add("PartyApplyTime", mItem.PartyApplyTime, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("ConfirmActiveTime", mItem.ConfirmActiveTime, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("CultureOfHuman", mItem.CultureOfHuman, 50);
            mDbParamters.Add("TrainTime", mItem.TrainTime, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("ConfirmObjectTime", mItem.ConfirmObjectTime, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("ConfirmYbPartyTime", mItem.ConfirmYbPartyTime, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("ConversionTime", mItem.ConversionTime, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("WorkingPlace", mItem.WorkingPlace, 200);
            mDbParamters.Add("PartyFilesWhereer", mItem.PartyFilesWhereer, 100);
            mDbParamters.Add("OrganizeWhereer", mItem.OrganizeWhereer, 100);
            mDbParamters.Add("PartyMoneySituation", mItem.PartyMoneySituation, 100);
            mDbParamters.Add("Marsk", mItem.Marsk, 200);
            return mDbParamters;
        }

        /// <summary>
        /// The condition text is built in a fixed order: the key condition first, then SQLEx.
        /// Example: PartyCode A'1 with a null SQLEx gives " And PartyCode='A''1'", because Replace
        /// doubles the quote. When both are null the result is "". SQLEx is appended exactly as
        /// given, with no separator added.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SfQuery = new StringBuilder("");
            if(mItem.PartyCode!=null)
            {
                SfQuery.Append(" And PartyCode='" + mItem.PartyCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                SfQuery.Append(mItem.SQLEx.ToString());
            }
            return SfQuery.ToString();
        }
    }
}
