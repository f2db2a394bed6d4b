/*
 * Builds stored-procedure calls for green-area inspection records, which hold the region, dates,
 * inspector, gardener, result and memo. SQLParamters picks the procedure and @-name list for the
 * requested kind, then adds every column of Item. Filter takes its condition from GetFilterFields,
 * which differs from the other record classes by adding the key only when it is positive, and
 * without quotes.
 */
namespace RuleDataAchieve.HSPR
{
    using System;
    using System.Linq;
    using System.Text;
    using KernelDev.DataAccess;
    using DBComTables.TELTEVIA;

    public class RDAHSPRGreenInspections
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields.
        /// </summary>
        private TbHSPRGreenInspections mItem;
        /// <summary>
        /// Starts with an empty record so SQLParamters can run before Item is assigned.
        /// </summary>
        public RDAHSPRGreenInspections()
        {
            Item = new TbHSPRGreenInspections();
        }

        public TbHSPRGreenInspections Item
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
                    tDbParamters.CommandText = "Proc_HSPR_GreenInspections_Insert";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert leaves out InspID, while Update names it first.
                    tDbParamters.ProcParamters = "@CommID,@InspRegional,@InspDate,@ExamineDate,@InspMan,@GreenMan,@InspResult,"
                        + "@InspMemo";
                    break;
                case DbParamtersEnum.Update:
                    tDbParamters.CommandText = "Proc_HSPR_GreenInspections_Update";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@InspID,@CommID,@InspRegional,@InspDate,@ExamineDate,@InspMan,@GreenMan,"
                        + "@InspResult,@InspMemo";
                    break;
                case DbParamtersEnum.Delete:
                    tDbParamters.CommandText = "Proc_HSPR_GreenInspections_Delete";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@InspID";
                    break;
                case DbParamtersEnum.Filter:
                    tDbParamters.CommandText = "Proc_HSPR_GreenInspections_Filter";
                    tDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    tDbParamters.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    tDbParamters.Add("SQLEx", strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All nine columns are added after the switch, for every Type.
            tDbParamters.Add("InspID", Item.InspID, System.Data.SqlDbType.BigInt);
            tDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            tDbParamters.Add("InspRegional", Item.InspRegional, 50);
            tDbParamters.Add("InspDate", Item.InspDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("ExamineDate", Item.ExamineDate, System.Data.SqlDbType.DateTime);
            tDbParamters.Add("InspMan", Item.InspMan, 20);
            tDbParamters.Add("GreenMan", Item.GreenMan, 20);
            tDbParamters.Add("InspResult", Item.InspResult, 50);
            tDbParamters.Add("InspMemo", Item.InspMemo, 100);
            return tDbParamters;
        }
        private string GetFilterFields()
        {
            StringBuilder tSQL = new StringBuilder("");
            // Only a positive InspID adds a condition, and the number is not quoted. For example,
            // 12 gives " And InspID=12", while 0 or -1 add nothing.
            if ((mItem.InspID.ToString() != null && mItem.InspID > 0))
            {
                tSQL.Append(" And InspID=" + mItem.InspID.ToString());
            }
            // SQLEx is appended unchanged. With no positive key and no SQLEx the result is empty.
            if (mItem.SQLEx != null)
            {
                tSQL.Append(mItem.SQLEx.ToString());
            }
            return tSQL.ToString();
        }
    }
}
