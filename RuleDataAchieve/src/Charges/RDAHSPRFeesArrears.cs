/*
 * Builds stored-procedure call descriptions for fee arrears records from Item. Insert, Update,
 * Delete and Filter each choose a procedure and a list of names. After the switch, the same seven
 * fields of Item are always added. Filter first adds a SQLEx condition that GetFilterFields
 * assembles from ArrearsID and Item.SQLEx.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// RDAHSPRFeesArrears 的摘要说明
    /// </summary>
    public class RDAHSPRFeesArrears
    {
        DBComTables.Charges.TbHSPRFeesArrears mItem;

        public RDAHSPRFeesArrears()
        {
            // Starts with an empty record so SQLParamters can run before a caller assigns one.
            Item = new DBComTables.Charges.TbHSPRFeesArrears();
        }

        /// <summary>
        /// Holds the caller's object by reference; later edits are seen by the next call, and null
        /// makes that call throw.
        /// </summary>
        public DBComTables.Charges.TbHSPRFeesArrears Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        /// <summary>
        /// Returns a new collection per call. A Type other than the four handled leaves the command
        /// unset but still gets the seven fields.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLBuilder = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            string Filter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert://存储过程  Proc_HSPR_FeesArrears_Insert
                    DBParam.CommandText = "Proc_HSPR_FeesArrears_Insert";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name all seven fields, in the order they are added below.
                    DBParam.ProcParamters = "@ArrearsID,@CommID,@FeesStartDate,@FeesEndDate,@ChargeCutDate,@UserCode,@CreDate";
                    break;
                case DbParamtersEnum.Update://存储过程  Proc_HSPR_FeesArrears_Update
                    DBParam.CommandText = "Proc_HSPR_FeesArrears_Update";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@ArrearsID,@CommID,@FeesStartDate,@FeesEndDate,@ChargeCutDate,@UserCode,@CreDate";
                    break;
                case DbParamtersEnum.Delete://存储过程  Proc_HSPR_FeesArrears_Delete
                    DBParam.CommandText = "Proc_HSPR_FeesArrears_Delete";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Delete names only ArrearsID, though all fields are still added.
                    DBParam.ProcParamters = "@ArrearsID";
                    break;
                case DbParamtersEnum.Filter://存储过程  Proc_HSPR_FeesArrears_Filter
                    DBParam.CommandText = "Proc_HSPR_FeesArrears_Filter";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SQLEx";
                    Filter = GetFilterFields();
                    // The condition is built from the current Item and added before the field
                    // parameters, with 1000 as the size argument.
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
            }
            // Runs for every operation, including Delete and Filter.
            DBParam.Add("ArrearsID", Item.ArrearsID, SqlDbType.BigInt);
            DBParam.Add("CommID", Item.CommID, SqlDbType.Int);
            DBParam.Add("FeesStartDate", Item.FeesStartDate, SqlDbType.DateTime);
            DBParam.Add("FeesEndDate", Item.FeesEndDate, SqlDbType.DateTime);
            // The three dates are sent as DateTime; nothing here checks that FeesStartDate
            // precedes FeesEndDate.
            DBParam.Add("ChargeCutDate", Item.ChargeCutDate, SqlDbType.DateTime);

            DBParam.Add("UserCode", Item.UserCode, 20);
            DBParam.Add("CreDate", Item.CreDate, SqlDbType.DateTime);
            return DBParam;
        }

        /// <summary>
        /// 过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Filter = new StringBuilder("");
            if (mItem.ArrearsID != 0)
            {
                // ArrearsID 0 means no key condition; 12 yields " And ArrearsID=12".
                Filter.Append(" And ArrearsID=" + mItem.ArrearsID.ToString());
            }

            if (mItem.SQLEx != null)
            {
                // Appended verbatim after any key condition; null adds nothing, so with both
                // absent the result is an empty string.
                Filter.Append(mItem.SQLEx.ToString());
            }

            return Filter.ToString();
        }
    }
}
