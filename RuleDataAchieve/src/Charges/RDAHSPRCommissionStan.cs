/*
 * Prepares stored-procedure calls for one commission-standard change record held in Item.
 * SQLParamters chooses the procedure name and parameter list from the requested operation. When
 * the operation is Filter or GetMaxNum, it asks GetFilterFields for an SQLEx condition text.
 * Finally it adds all seventeen column values read from Item. Both methods read the same record,
 * so its fields must be set before the call.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;

using DBComTables;
using DBComTables.Charges;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 租金代收标准变更表(Tb_HSPR_CommissionStan)数据访问类
    /// </summary>
    public class RDAHSPRCommissionStan
    {
        /// <summary>
        /// Backing field of Item, which GetFilterFields also reads directly.
        /// </summary>
        TbHSPRCommissionStan mItem;

        /// <summary>
        /// 初始化 RDAHSPRCommissionStan 的实例
        /// </summary>
        public RDAHSPRCommissionStan()
        {
            // A fresh record is created so Item is non-null from the start. A caller may fill its
            // fields or replace it.
            Item = new TbHSPRCommissionStan();
        }

        /// <summary>
        /// 获取或设置 租金代收标准变更表(Tb_HSPR_CommissionStan)实例
        /// </summary>
        public TbHSPRCommissionStan Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取 租金代收标准变更表(Tb_HSPR_CommissionStan)Sql参数类
        /// </summary>
        /// <param name="Type">SQL参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder BusWhere = new StringBuilder("");
            DbParamters DbHelperParms = new DbParamters();

            string FilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbHelperParms.CommandText = "Proc_HSPR_CommissionStan_Insert";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CSID,@CorpStanID,@CorpCostID,@ExtractWay,@ExtractStan,@ExtractAmount,@IsModify,@ExtractStanExplain,@CommID,@ExtractBeginDate,@ExtractEndDate,@ExtractReason,@AddTime,@UpdateTime,@AddUser,@UpdateUser,@OldCorpCostID";
                    break;
                case DbParamtersEnum.Update:
                    DbHelperParms.CommandText = "Proc_HSPR_CommissionStan_Update";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CSID,@CorpStanID,@CorpCostID,@ExtractWay,@ExtractStan,@ExtractAmount,@IsModify,@ExtractStanExplain,@CommID,@ExtractBeginDate,@ExtractEndDate,@ExtractReason,@AddTime,@UpdateTime,@AddUser,@UpdateUser,@OldCorpCostID";
                    break;
                case DbParamtersEnum.Delete:
                    DbHelperParms.CommandText = "Proc_HSPR_CommissionStan_Delete";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key CSID, though every column value is still added
                    // after the switch.
                    DbHelperParms.ProcParamters = "@CSID";
                    break;
                case DbParamtersEnum.Filter:
                    DbHelperParms.CommandText = "Proc_HSPR_CommissionStan_Filter";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    DbHelperParms.CommandText = "Proc_HSPR_CommissionStan_GetMaxNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum here takes only the filter text, with no CommID in its list.
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Column values follow for every Type. Text columns get a length: 200 for the
            // explanation and reason, 36 for the two user columns. The others get a SqlDbType,
            // with ExtractAmount the only decimal.
            DbHelperParms.Add("CSID", Item.CSID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("CorpStanID", Item.CorpStanID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("CorpCostID", Item.CorpCostID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("ExtractWay", Item.ExtractWay, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("ExtractStan", Item.ExtractStan, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("ExtractAmount", Item.ExtractAmount, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("IsModify", Item.IsModify, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("ExtractStanExplain", Item.ExtractStanExplain, 200);
            DbHelperParms.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            DbHelperParms.Add("ExtractBeginDate", Item.ExtractBeginDate, System.Data.SqlDbType.DateTime);
            DbHelperParms.Add("ExtractEndDate", Item.ExtractEndDate, System.Data.SqlDbType.DateTime);
            DbHelperParms.Add("ExtractReason", Item.ExtractReason, 200);
            DbHelperParms.Add("AddTime", Item.AddTime, System.Data.SqlDbType.DateTime);
            DbHelperParms.Add("UpdateTime", Item.UpdateTime, System.Data.SqlDbType.DateTime);
            DbHelperParms.Add("AddUser", Item.AddUser, 36);
            DbHelperParms.Add("UpdateUser", Item.UpdateUser, 36);
            DbHelperParms.Add("OldCorpCostID", Item.OldCorpCostID, System.Data.SqlDbType.BigInt);
            return DbHelperParms;
        }
        /// <summary>
        /// 获得查询函数 租金代收标准变更表(Tb_HSPR_CommissionStan)数据列表
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder BusWhere = new StringBuilder("");
            // Adds a CSID test only for a non-zero key. Example: CSID 12 with SQLEx " And
            // CommID=3" yields " And CSID=12 And CommID=3". With CSID zero and SQLEx null, the
            // result is an empty string.
            if (mItem.CSID != 0)
            {
                BusWhere.Append(" And CSID=" + mItem.CSID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // The extra condition text is appended unchanged after the key test, so it must
                // begin with its own connector such as " And ".
                BusWhere.Append(mItem.SQLEx.ToString());
            }
            return BusWhere.ToString();
        }
    }
}
