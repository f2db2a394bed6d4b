/*
 * Builds stored-procedure calls for dismantling records, each tied to a community, customer and
 * room. A caller sets Item and calls SQLParamters with the kind of call wanted. The method picks
 * the procedure name and @-name list, then adds a parameter for each of Item's eleven columns,
 * regardless of kind. For Filter, GetFilterFields joins a key condition with the caller's SQLEx
 * text.
 */
namespace RuleDataAchieve.HSPR
{
    using System;
    using System.Linq;
    using System.Text;
    using KernelDev.DataAccess;
    using DBComTables.TELTEVIA;
    public class RDAHSPRDismantling
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it sees whatever record
        /// was last assigned.
        /// </summary>
        private TbHSPRDismantling mItem;
        /// <summary>
        /// Starts with an empty record. Assigning null to Item makes the later field reads throw
        /// NullReferenceException.
        /// </summary>
        public RDAHSPRDismantling()
        {
            Item = new TbHSPRDismantling();
        }
        
        public TbHSPRDismantling Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters tDbParamters = new DbParamters();
            string strWhere = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    tDbParamters.CommandText = "Proc_HSPR_Dismantling_Insert";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@DismantlingID,@CommID,@CustID,@RoomID,@DismantlingDate,@InspRepr,"
                        + "@AccoRepr,@RoomSituation,@DismantlingSituation,@RectificationState,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    tDbParamters.CommandText = "Proc_HSPR_Dismantling_Update";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same eleven fields, so Insert also passes
                    // DismantlingID.
                    tDbParamters.ProcParamters = "@DismantlingID,@CommID,@CustID,@RoomID,@DismantlingDate,@InspRepr,"
                        + "@AccoRepr,@RoomSituation,@DismantlingSituation,@RectificationState,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    tDbParamters.CommandText = "Proc_HSPR_Dismantling_Delete";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@DismantlingID";
                    break;
                case DbParamtersEnum.Filter:
                    tDbParamters.CommandText = "Proc_HSPR_Dismantling_Filter";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    tDbParamters.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added after the switch for every Type, using whatever values Item holds at the time
            // of the call.
            tDbParamters.Add("DismantlingID", Item.DismantlingID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            tDbParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("DismantlingDate", Item.DismantlingDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("InspRepr", Item.InspRepr, 50);
            tDbParamters.Add("AccoRepr", Item.AccoRepr, 50);
            tDbParamters.Add("RoomSituation", Item.RoomSituation, 500);
            tDbParamters.Add("DismantlingSituation", Item.DismantlingSituation, 500);
            tDbParamters.Add("RectificationState", Item.RectificationState, 50);
            tDbParamters.Add("Memo", Item.Memo, 500);
            return tDbParamters;
        }
        
        private string GetFilterFields()
        {
            StringBuilder tSQL = new StringBuilder("");
            // Any nonzero DismantlingID adds a quoted condition. For example, 7 gives " And
            // DismantlingID='7'".
            if (mItem.DismantlingID.Equals(0L) == false)
            {
                tSQL.Append(" And DismantlingID='" + mItem.DismantlingID.ToString() + "'");
            }
            // SQLEx is appended as given. With no key and no SQLEx the condition is empty.
            if (!(mItem.SQLEx == null))
            {
                tSQL.Append(mItem.SQLEx.ToString());
            }
            return tSQL.ToString();
        }
    }
}
