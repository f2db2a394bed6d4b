/*
 * Builds the stored-procedure call for a row that links a PrecID to a HandID and is keyed by IID.
 * Set Item first, then call SQLParamters. The switch picks the procedure and its name list. For
 * Filter, GetFilterFields turns the same Item into a condition fragment passed as SQLEx. After the
 * switch, IID, PrecID and HandID are added for every operation, so Item must not be null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRPreCostsHand
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly rather than through the
        /// property.
        /// </summary>
        private TbHSPRPreCostsHand mItem;

        /// <summary>
        /// 表数据层类构造函数
        /// </summary>
        public RDAHSPRPreCostsHand()
        {
            // Gives a ready entity so fields can be assigned without creating one.
            Item = new TbHSPRPreCostsHand();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRPreCostsHand Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        #region 生成sql参数
        /// <summary>
        /// 生成sql参数
        /// </summary>
        /// <param name="Type">（枚举）修改类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            DbParamters sqlParam = new DbParamters();
            string strFilterFields = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    // Insert and Update list the same three names. Delete lists only IID.
                    sqlParam.CommandText = "Proc_HSPR_PreCostsHand_Insert";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@IID,@PrecID,@HandID";
                    break;
                case DbParamtersEnum.Update:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsHand_Update";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@IID,@PrecID,@HandID";
                    break;
                case DbParamtersEnum.Delete:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsHand_Delete";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsHand_Filter";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();
                    // SQLEx is added only in the filter case, with 1000 as the third argument.
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
                    break;
				case DbParamtersEnum.DeleteMain:
					sqlParam.CommandText = "Proc_HSPR_PreCostsHand_DeleteMain";
					sqlParam.CommandType = CommandType.StoredProcedure;
					// DeleteMain targets rows by the PrecID and HandID pair rather than by IID.
					sqlParam.ProcParamters = "@PrecID,@HandID";
					break;
                case DbParamtersEnum.UpdateState:

                    break;
            }
            // These are added whatever the operation, so a Delete call still carries the PrecID
            // and HandID held on Item.
            sqlParam.Add("IID", Item.IID, SqlDbType.BigInt);
            sqlParam.Add("PrecID", Item.PrecID, SqlDbType.BigInt);
            sqlParam.Add("HandID", Item.HandID, SqlDbType.BigInt);
            return sqlParam;
        }

        #region 获取主Filter查询语句中的FilterField部分
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // IID 0 adds no key condition. IID 8 with SQLEx " And HandID=3" gives " And IID='8'
            // And HandID=3". If both are unset, the result is an empty string.
            if (mItem.IID != 0)
            { SQLString.Append(" And IID='" + mItem.IID.ToString() + "'"); };
            if (mItem.SQLEx != null) { SQLString.Append(mItem.SQLEx.ToString()); }
            return SQLString.ToString();
        }
        #endregion
        #endregion
    }
}
