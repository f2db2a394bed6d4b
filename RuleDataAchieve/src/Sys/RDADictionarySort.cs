/*
 * Builds stored-procedure call descriptions for general dictionary entries. Two sets of procedures
 * are used: a plain set, and a ChargeModeNew set whose insert and update also take
 * @DictionaryOrganCode. A caller fills Item with a TbDictionarySort and calls SQLParamters with an
 * operation kind. It gets back a DbParamters with the procedure name, its ordered parameter-name
 * list and all seven field values of Item. The Filter, GetMaxNum and GetOrderID kinds, in both
 * sets, also carry an SQLEx text that GetFilterFields builds from the same Item. The plain-set
 * versions of these three also name @DictionarySort, so the sort value travels as its own
 * parameter beside the filter. Item must be filled before the call, and each call returns a fresh
 * DbParamters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 通用字典类型表 RDADictionarySort
    /// </summary>
    public class RDADictionarySort
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so the last object assigned
        /// through Item supplies both the values and the filter text.
        /// </summary>
        private TbDictionarySort mItem;
        /// <summary>
        /// constructor
        /// </summary>
        public RDADictionarySort()
        {
            // Starts with an empty TbDictionarySort so a new instance is usable. Assigning null
            // later makes SQLParamters throw a NullReferenceException on the field reads.
            Item = new TbDictionarySort();
        }
        /// <summary>
        /// TbDictionarySort
        /// </summary>
        public DBComTables.Sys.TbDictionarySort Item
        {
            set { mItem = value; }
            get { return (mItem); }
        }
        /// <summary>
        /// SQL parameters
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();
            string GetFilter = "";
            // This switch has no UpdateState case. Any value not listed sets no procedure name or
            // command type, and only the field values below are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Dictionary_Sort_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@DictionaryCode,@DictionaryName,@DictionaryOrderId,@DictionaryMemo,@DictionarySign,@DictionarySort";
                    break;
                case DbParamtersEnum.ChargeModeNewInsert:
                    mParamters.CommandText = "Proc_Dictionary_ChargeModeNew_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Compared with the plain insert, the list adds @DictionaryOrganCode at the
                    // end.
                    mParamters.ProcParamters = "@DictionaryCode,@DictionaryName,@DictionaryOrderId,@DictionaryMemo,@DictionarySign,@DictionarySort,@DictionaryOrganCode";
                    break;
                case DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Dictionary_Sort_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@DictionaryCode,@DictionaryName,@DictionaryOrderId,@DictionaryMemo,@DictionarySign,@DictionarySort";
                    break;
                case DbParamtersEnum.ChargeModeNewUpdate:
                    mParamters.CommandText = "Proc_Dictionary_ChargeModeNew_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@DictionaryCode,@DictionaryName,@DictionaryOrderId,@DictionaryMemo,@DictionarySign,@DictionarySort,@DictionaryOrganCode";
                    break;
                case DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Dictionary_Sort_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // The plain delete names both @DictionaryCode and @DictionarySort, so both
                    // identify the entry there. The ChargeModeNew delete below names only
                    // @DictionaryCode.
                    mParamters.ProcParamters = "@DictionaryCode,@DictionarySort";
                    break;
                case DbParamtersEnum.ChargeModeNewDelete:
                    mParamters.CommandText = "Proc_Dictionary_ChargeModeNew_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@DictionaryCode";
                    break;
                case DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Dictionary_Sort_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // @DictionarySort is named alongside @SQLEx, so the sort value from Item
                    // reaches the procedure through its own parameter, not through the filter
                    // text.
                    mParamters.ProcParamters = "@SQLEx,@DictionarySort";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                case DbParamtersEnum.ChargeModeNewFilter:
                    mParamters.CommandText = "Proc_Dictionary_ChargeModeNew_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // The ChargeModeNew filter names only @SQLEx. Any sort narrowing has to be in
                    // the filter text.
                    mParamters.ProcParamters = "@SQLEx";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mParamters.CommandText = "Proc_Dictionary_Sort_GetMaxNum";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum is set up the same way as Filter: the same filter text plus
                    // @DictionarySort.
                    mParamters.ProcParamters = "@SQLEx,@DictionarySort";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                case DbParamtersEnum.GetChargeModeNewMaxNum:
                    mParamters.CommandText = "Proc_Dictionary_ChargeModeNew_GetMaxNum";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                case DbParamtersEnum.GetOrderID:// OrderID
                    mParamters.CommandText = "Proc_Dictionary_Sort_GetOrderID";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // GetOrderID uses the same filter text and @DictionarySort as Filter.
                    mParamters.ProcParamters = "@SQLEx,@DictionarySort";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                case DbParamtersEnum.GetChargeModeNewOrderID:// OrderID
                    mParamters.CommandText = "Proc_Dictionary_ChargeModeNew_GetOrderID";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // The ChargeModeNew GetOrderID, like its filter, names only @SQLEx.
                    mParamters.ProcParamters = "@SQLEx";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
            }
            // All seven fields are added in every case, including DictionaryOrganCode, which the
            // plain-set lists never name. DictionaryOrderId is the only field added with a
            // SqlDbType; the strings are added with a numeric length.
            mParamters.Add("DictionaryCode", Item.DictionaryCode, 20);
            mParamters.Add("DictionaryName", Item.DictionaryName, 50);
            mParamters.Add("DictionaryOrderId", Item.DictionaryOrderId, System.Data.SqlDbType.Int);
            mParamters.Add("DictionaryMemo", Item.DictionaryMemo, 1000);
            mParamters.Add("DictionarySign", Item.DictionarySign, 500);
            mParamters.Add("DictionarySort", Item.DictionarySort, 40);
            mParamters.Add("DictionaryOrganCode", Item.DictionaryOrganCode, 40);
            return (mParamters);
        }
        /// <summary>
        /// SQL 语句的组合  过滤条件 DictionaryCode
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            // The code is a string, so the test is for null rather than 0.
            if (mItem.DictionaryCode != null)
            {
                // Single quotes are doubled before the value is wrapped in quotes. For example,
                // O'K becomes " And DictionaryCode='O''K'".
                mSQlBuilder.Append(" And DictionaryCode='" + mItem.DictionaryCode.ToString().Replace("'", "''") + "'");
            }
            // SQLEx is appended unchanged after the code condition. With both null, the result is
            // an empty string.
            if (mItem.SQLEx != null)
            {
                mSQlBuilder.Append(mItem.SQLEx.ToString());
            }
            return (mSQlBuilder.ToString());
        }
    }
}
