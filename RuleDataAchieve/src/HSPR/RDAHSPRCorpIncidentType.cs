/*
 * Builds stored-procedure calls for corp incident types, which form a tree whose levels are
 * encoded in the length of TypeCode. SQLParamters chooses the procedure and @-name list for the
 * requested kind, then adds a parameter for every column of Item. Filter and GetMaxNum take their
 * condition from GetFilterFields, which uses the key and SQLEx. GetTreeNodeMaxChildNum instead
 * builds a condition from TypeCode that selects the codes one level below it, using the length of
 * TypeCode measured before the switch.
 */
namespace RuleDataAchieve.HSPR
{
    using System;
    using System.Linq;
    using System.Text;
    using KernelDev.DataAccess;
    using DBComTables.TELTEVIA;
    public class RDAHSPRCorpIncidentType
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields and through the property by
        /// SQLParamters.
        /// </summary>
        private TbHSPRCorpIncidentType mItem;
        /// <summary>
        /// Starts with an empty record so SQLParamters works before Item is assigned. A null Item
        /// makes SQLParamters throw NullReferenceException at its first TypeCode check.
        /// </summary>
        public RDAHSPRCorpIncidentType()
        {
            Item = new TbHSPRCorpIncidentType();
        }
        
        public TbHSPRCorpIncidentType Item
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
        /// Returns a fresh DbParamters on each call. Which procedure and condition it holds depends
        /// only on Type and the current contents of Item.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            // Used only by the GetTreeNodeMaxChildNum case to carry the condition it builds.
            StringBuilder tSQL = new StringBuilder("");
            DbParamters tDbParamters = new DbParamters();
            string strWhere = "";
            int iMod = 0;
            int iModChild = 0;
            // A null TypeCode is treated as length 0, so the child lookup below searches the first
            // level of the tree.
            if (Item.TypeCode == null)
            {
                iMod = 0;
            }
            else
            {
                iMod = Item.TypeCode.Length;
            }
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentType_Insert";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@CorpTypeID,@TypeCode,@TypeName,@DealLimit,@ReserveHint,@TypeMemo,"
                        + "@IsTreeRoot,@IsDelete,@IncidentPlace,@DealLimit2,@ClassID,@CorpTypeIndex,@IsTousu,@RatedWorkHour,"
                        + "@KPIRatio,@IsEnabled,@DispLimit,@ReplyLimit,@Duty,@ComWarrantyTime,@IndustryWarrantyTime,"
                        + "@ComRepairTime,@IndustryRepairTime,@IsBigClass,@OrderLimit,@CloseLimit,@IsUploadPictures,"
                        + "@IsReturnVisit,@ReturnVisitRate,@BelongProfessional,@ReturnPerformance";
                    break;
                case DbParamtersEnum.Update:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentType_Update";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same thirty-one fields, and both include the key
                    // CorpTypeID.
                    tDbParamters.ProcParamters = "@CorpTypeID,@TypeCode,@TypeName,@DealLimit,@ReserveHint,@TypeMemo,"
                        + "@IsTreeRoot,@IsDelete,@IncidentPlace,@DealLimit2,@ClassID,@CorpTypeIndex,@IsTousu,@RatedWorkHour,"
                        + "@KPIRatio,@IsEnabled,@DispLimit,@ReplyLimit,@Duty,@ComWarrantyTime,@IndustryWarrantyTime,"
                        + "@ComRepairTime,@IndustryRepairTime,@IsBigClass,@OrderLimit,@CloseLimit,@IsUploadPictures,"
                        + "@IsReturnVisit,@ReturnVisitRate,@BelongProfessional,@ReturnPerformance";
                    break;
                case DbParamtersEnum.Delete:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentType_Delete";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@CorpTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentType_Filter";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    tDbParamters.Add("SQLEx", strWhere, 1000);
                    break;
                // Uses exactly the same condition as Filter; only the procedure called is
                // different.
                case DbParamtersEnum.GetMaxNum:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentType_GetMaxNum";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    tDbParamters.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    tDbParamters.CommandText = "Proc_HSPR_CorpIncidentType_GetMaxChildNum";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    // A child code is taken to be the parent code plus four more characters.
                    iModChild = (iMod + 4);
                    // Matches codes that start with the parent code and are exactly one level
                    // longer. For TypeCode "0102", iMod is 4 and iModChild is 8, which gives " And
                    // (SUBSTRING(TypeCode,1,4) = '0102') AND (LEN(TypeCode) = 8)". Single quotes
                    // inside TypeCode are doubled so the SQL literal stays closed. With a null
                    // TypeCode the length test becomes 4, which selects first-level codes.
                    strWhere = (" And (SUBSTRING(TypeCode,1,"
                                + (iMod.ToString() + (") = \'"
                                + ((Item.TypeCode == null ? "" : Item.TypeCode.Replace("'", "''")) + ("\') AND (LEN(TypeCode) = "
                                + (iModChild.ToString() + ")"))))));
                    tSQL.Append(strWhere);
                    tDbParamters.Add("SQLEx", tSQL.ToString(), 1000);
                    break;
            }
            // All columns are added after the switch for every Type. Text columns pass a number
            // where the others pass a SqlDbType.
            tDbParamters.Add("CorpTypeID", Item.CorpTypeID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("TypeCode", Item.TypeCode, 40);
            tDbParamters.Add("TypeName", Item.TypeName, 30);
            tDbParamters.Add("DealLimit", Item.DealLimit, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("ReserveHint", Item.ReserveHint, System.Data.SqlDbType.Int);
            tDbParamters.Add("TypeMemo", Item.TypeMemo, 200);
            tDbParamters.Add("IsTreeRoot", Item.IsTreeRoot, System.Data.SqlDbType.SmallInt);
            tDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            tDbParamters.Add("IncidentPlace", Item.IncidentPlace, 20);
            tDbParamters.Add("DealLimit2", Item.DealLimit2, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("ClassID", Item.ClassID, System.Data.SqlDbType.Int);
            tDbParamters.Add("CorpTypeIndex", Item.CorpTypeIndex, System.Data.SqlDbType.Int);
            tDbParamters.Add("IsTousu", Item.IsTousu, System.Data.SqlDbType.Int);
            tDbParamters.Add("RatedWorkHour", Item.RatedWorkHour, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("KPIRatio", Item.KPIRatio, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("IsEnabled", Item.IsEnabled, System.Data.SqlDbType.Int);
            tDbParamters.Add("DispLimit", Item.DispLimit, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("ReplyLimit", Item.ReplyLimit, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("Duty", Item.Duty, 50);
            tDbParamters.Add("ComWarrantyTime", Item.ComWarrantyTime, System.Data.SqlDbType.Int);
            tDbParamters.Add("IndustryWarrantyTime", Item.IndustryWarrantyTime, System.Data.SqlDbType.Int);
            tDbParamters.Add("ComRepairTime", Item.ComRepairTime, System.Data.SqlDbType.Int);
            tDbParamters.Add("IndustryRepairTime", Item.IndustryRepairTime, System.Data.SqlDbType.Int);
            tDbParamters.Add("IsBigClass", Item.IsBigClass, System.Data.SqlDbType.Int);
            tDbParamters.Add("OrderLimit", Item.OrderLimit, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("CloseLimit", Item.CloseLimit, System.Data.SqlDbType.Decimal);
            tDbParamters.Add("IsUploadPictures", Item.IsUploadPictures, System.Data.SqlDbType.Int);
            tDbParamters.Add("IsReturnVisit", Item.IsReturnVisit, System.Data.SqlDbType.Int);
            tDbParamters.Add("ReturnVisitRate", Item.ReturnVisitRate, System.Data.SqlDbType.Decimal);
            // These last two values are added with neither a SqlDbType nor a number, unlike every
            // other column here.
            tDbParamters.Add("BelongProfessional", Item.BelongProfessional);
            tDbParamters.Add("ReturnPerformance", Item.ReturnPerformance);
            return tDbParamters;
        }
        
        private string GetFilterFields()
        {
            StringBuilder tSQL = new StringBuilder("");
            // Any nonzero CorpTypeID adds a quoted condition. For example, CorpTypeID 15 gives "
            // And CorpTypeID='15'".
            if (mItem.CorpTypeID.Equals(0L) == false)
            {
                tSQL.Append(" And CorpTypeID='" + mItem.CorpTypeID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the key condition. With key 0 and SQLEx null the
            // result is an empty string.
            if (!(mItem.SQLEx == null))
            {
                tSQL.Append(mItem.SQLEx.ToString());
            }
            return tSQL.ToString();
        }
    }
}
