/*
 * Builds stored-procedure call descriptions for arrears type records, which are keyed by the
 * string ArrearsTypeCode rather than a number. SQLParamters covers Insert, Update, Delete, Filter
 * and GetSNum, and GetSNum names only the code; any other value takes the default branch. Four
 * fields of Item are always added afterwards. GetFilterFields quotes the code, doubling any single
 * quotes, and appends Item.SQLEx.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// RDAHSPRFeesArrearsType 的摘要说明
    /// </summary>
    public class RDAHSPRFeesArrearsType
    {
        DBComTables.Charges.TbHSPRFeesArrearsType mItem;

        public RDAHSPRFeesArrearsType()
        {
            // Starts with an empty record so SQLParamters can run before a caller assigns one.
            Item = new DBComTables.Charges.TbHSPRFeesArrearsType();
        }

        /// <summary>
        /// Holds the caller's object by reference; later edits are seen by the next call, and null
        /// makes that call throw.
        /// </summary>
        public DBComTables.Charges.TbHSPRFeesArrearsType Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLBuilder = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            string Filter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert://存储过程  Proc_HSPR_FeesArrearsType_Insert
                    DBParam.CommandText = "Proc_HSPR_FeesArrearsType_Insert";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name all four fields, in the order they are added below.
                    DBParam.ProcParamters = "@ArrearsTypeCode,@ArrearsTypeKind,@ArrearsTypeSNum,@ArrearsTypeName";
                    break;
                case DbParamtersEnum.Update://存储过程  Proc_HSPR_FeesArrearsType_Update
                    DBParam.CommandText = "Proc_HSPR_FeesArrearsType_Update";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@ArrearsTypeCode,@ArrearsTypeKind,@ArrearsTypeSNum,@ArrearsTypeName";
                    break;
                case DbParamtersEnum.Delete://存储过程  Proc_HSPR_FeesArrearsType_Delete
                    DBParam.CommandText = "Proc_HSPR_FeesArrearsType_Delete";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by the code alone.
                    DBParam.ProcParamters = "@ArrearsTypeCode";
                    break;
                case DbParamtersEnum.Filter://存储过程  Proc_HSPR_FeesArrearsType_Filter
                    DBParam.CommandText = "Proc_HSPR_FeesArrearsType_Filter";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SQLEx";
                    Filter = GetFilterFields();
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.GetSNum://存储过程  Proc_HSPR_FeesArrearsType_GetSNum
                    DBParam.CommandText = "Proc_HSPR_FeesArrearsType_GetSNum";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // GetSNum names only the code, though all four fields are still added.
                    DBParam.ProcParamters = "@ArrearsTypeCode";
                    break;
                default:
                    break;
            }
            // Runs for every operation; the code and kind are strings with sizes 10 and 20.
            DBParam.Add("ArrearsTypeCode", Item.ArrearsTypeCode, 10);
            DBParam.Add("ArrearsTypeKind", Item.ArrearsTypeKind, 20);
            // ArrearsTypeSNum is the only numeric field and is sent as Int.
            DBParam.Add("ArrearsTypeSNum", Item.ArrearsTypeSNum, SqlDbType.Int);
            DBParam.Add("ArrearsTypeName", Item.ArrearsTypeName, 50);
            return DBParam;
        }

        /// <summary>
        /// 过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Filter = new StringBuilder("");
            // Only null skips the code condition; the check does not test for an empty string.
            if (mItem.ArrearsTypeCode != null)
            {
                // Single quotes in the code are doubled so the value stays inside the quoted
                // literal; a code A'1 yields " And ArrearsTypeCode='A''1'".
                Filter.Append(" And ArrearsTypeCode='" + mItem.ArrearsTypeCode.ToString().Replace("'", "''") + "'");
            }

            if (mItem.SQLEx != null)
            {
                // Appended verbatim after any code condition; a null SQLEx adds nothing.
                Filter.Append(mItem.SQLEx.ToString());
            }

            // Empty when the code and SQLEx are both null; the empty text is still sent as SQLEx.
            return Filter.ToString();
        }
    }
}
