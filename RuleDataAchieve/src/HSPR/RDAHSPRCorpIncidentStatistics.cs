/*
 * Builds the stored-procedure call for one corp incident statistics record. A caller fills Item,
 * then asks SQLParamters for a command of a given kind. SQLParamters picks the procedure name and
 * @-name list for that kind, then adds a parameter for every column of Item whatever the kind. For
 * Filter, the private GetFilterFields turns Item's key and its SQLEx text into one condition
 * string. The only state shared between the members is Item, which each call reads at the moment
 * it runs.
 */
namespace RuleDataAchieve.HSPR
{
    using System;
    using System.Linq;
    using System.Text;
    using KernelDev.DataAccess;
    using DBComTables.TELTEVIA;
    public class RDAHSPRCorpIncidentStatistics
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through the property, so both see the same record.
        /// </summary>
        private TbHSPRCorpIncidentStatistics mItem;
        /// <summary>
        /// Starts with an empty record so SQLParamters can run before Item is assigned. If Item is
        /// later set to null, the field reads in SQLParamters throw NullReferenceException.
        /// </summary>
        public RDAHSPRCorpIncidentStatistics()
        {
            Item = new TbHSPRCorpIncidentStatistics();
        }
        
        public TbHSPRCorpIncidentStatistics Item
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
        
        /// <summary>
        /// Returns a new DbParamters on each call, so two calls share nothing except the values
        /// they copied from Item.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters tDbParamters = new DbParamters();
            string strWhere = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentStatistics_Insert";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert names the community, the type, the two date ranges and the region.
                    // Update names the key and the count and percentage columns. The values
                    // outside each list are still added below.
                    tDbParamters.ProcParamters = "@CommID,@TypeCode,@IncidentBeginDate,@IncidentEndDate,"
                        + "@MainStartEndDate,@MainEndEndDate,@StatisticalRegion";
                    break;
                case DbParamtersEnum.Update:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentStatistics_Update";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@IID,@OrganCode,@CommID,@TypeCode,@CoordinationHappenNum,@CoordinationFinishNum,@CoordinationPercentage,"
                        + "@DConformityNum,@DispatchingHappenNum,@DispatchingFinishNum,@DispatchingPercentage,@RegularNum,"
                        + "@OverdueNum,@RegularPercentage,@OverduePercentage,@DispatchingNum";
                    break;
                case DbParamtersEnum.Delete:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentStatistics_Delete";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentStatistics_Filter";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    // The condition is built from Item at this point, so changing Item afterwards
                    // does not alter the string already added as SQLEx.
                    strWhere = GetFilterFields();
                    tDbParamters.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every column is added after the switch, whatever Type was given. Text columns pass a
            // number where the others pass a SqlDbType.
            tDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("OrganCode", Item.OrganCode, 20);
            tDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            tDbParamters.Add("TypeCode", Item.TypeCode, System.Data.SqlDbType.NVarChar);
            tDbParamters.Add("CoordinationHappenNum", Item.CoordinationHappenNum, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("CoordinationFinishNum", Item.CoordinationFinishNum, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("CoordinationPercentage", Item.CoordinationPercentage, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("DConformityNum", Item.DConformityNum, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("DispatchingHappenNum", Item.DispatchingHappenNum, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("DispatchingFinishNum", Item.DispatchingFinishNum, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("DispatchingPercentage", Item.DispatchingPercentage, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("RegularNum", Item.RegularNum, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("OverdueNum", Item.OverdueNum, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("RegularPercentage", Item.RegularPercentage, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("OverduePercentage", Item.OverduePercentage, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("DispatchingNum", Item.DispatchingNum, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("IncidentBeginDate", Item.IncidentBeginDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("IncidentEndDate", Item.IncidentEndDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("MainStartEndDate", Item.MainStartEndDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("MainEndEndDate", Item.MainEndEndDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("StatisticalRegion", Item.StatisticalRegion, 50);
            return tDbParamters;
        }
        
        private string GetFilterFields()
        {
            StringBuilder tSQL = new StringBuilder("");
            // Any nonzero IID, negative ones included, adds a condition with the value quoted as
            // text. For example, IID 42 gives " And IID='42'".
            if (mItem.IID.Equals(0L) == false)
            {
                tSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            // SQLEx is appended exactly as given, after the key condition. With IID 0 and SQLEx
            // null the method returns an empty string.
            if (!(mItem.SQLEx == null))
            {
                tSQL.Append(mItem.SQLEx.ToString());
            }
            return tSQL.ToString();
        }
    }
}
