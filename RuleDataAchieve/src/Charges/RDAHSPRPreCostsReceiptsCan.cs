/*
 * Builds the stored-procedure call for a row that ties a CostID to a receipt (ReceID) within a
 * CommID, keyed by IID. The caller fills Item and calls SQLParamters. The switch sets the
 * procedure and its name list, and for Filter it adds an SQLEx fragment from GetFilterFields. IID,
 * CommID, ReceID and CostID are then added for every operation, so Item must be set and non-null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRPreCostsReceiptsCan
    {
        /// <summary>
        /// Backing field. GetFilterFields reads it directly, so it and Item stay the same object.
        /// </summary>
        private TbHSPRPreCostsReceiptsCan mItem;

        /// <summary>
        /// 表数据层类构造函数
        /// </summary>
        public RDAHSPRPreCostsReceiptsCan()
        {
            // Avoids a null entity before a caller assigns one.
            Item = new TbHSPRPreCostsReceiptsCan();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRPreCostsReceiptsCan Item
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
                    sqlParam.CommandText = "Proc_HSPR_PreCostsReceiptsCan_Insert";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    // Insert names no IID, while Update and Delete identify the row by IID.
                    sqlParam.ProcParamters = "@CommID,@ReceID,@CostID";
                    break;
                case DbParamtersEnum.Update:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsReceiptsCan_Update";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@IID,@CommID,@ReceID,@CostID";
                    break;
                case DbParamtersEnum.Delete:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsReceiptsCan_Delete";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    sqlParam.CommandText = "Proc_HSPR_PreCostsReceiptsCan_Filter";
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();
                    // Only the filter case adds SQLEx, with 1000 as the third argument.
                    sqlParam.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }
            // These four are added for every operation, so Insert still carries whatever IID is on
            // Item.
            sqlParam.Add("IID", Item.IID, SqlDbType.BigInt);
            sqlParam.Add("CommID", Item.CommID, SqlDbType.Int);
            sqlParam.Add("ReceID", Item.ReceID, SqlDbType.BigInt);
            sqlParam.Add("CostID", Item.CostID, SqlDbType.BigInt);
            return sqlParam;
        }

        #region 获取主Filter查询语句中的FilterField部分
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // IID 0 skips the key condition. IID 21 with a null SQLEx gives " And IID='21'". With
            // IID 21 and SQLEx " And ReceID=4", the result is " And IID='21' And ReceID=4".
            if (mItem.IID != 0)
            { SQLString.Append(" And IID='" + mItem.IID.ToString() + "'"); };
            if (mItem.SQLEx != null) { SQLString.Append(mItem.SQLEx.ToString()); }
            return SQLString.ToString();
        }
        #endregion
        #endregion
    }
}
