/*
 * Prepares stored-procedure calls for one condition-range row of a rent standard, held in Item.
 * SQLParamters sets the procedure and parameter list for insert, update, delete or Filter. For
 * Filter it adds an SQLEx condition from GetFilterFields. It then adds the six column values from
 * Item for every operation.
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
    /// 租金标准条件区间表(Tb_HSPR_CorpCostStanCondition)数据访问类
    /// </summary>
    public class RDAHSPRCorpCostStanCondition
    {
        /// <summary>
        /// Read by GetFilterFields directly and by SQLParamters through Item, so both see the same
        /// record. It must not be null when SQLParamters runs.
        /// </summary>
        TbHSPRCorpCostStanCondition mItem;

        /// <summary>
        /// 初始化 RDAHSPRCorpCostStanCondition 的实例
        /// </summary>
        public RDAHSPRCorpCostStanCondition()
        {
            Item = new TbHSPRCorpCostStanCondition();
        }

        /// <summary>
        /// 获取或设置 租金标准条件区间表(Tb_HSPR_CorpCostStanCondition)实例
        /// </summary>
        public TbHSPRCorpCostStanCondition Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取 租金标准条件区间表(Tb_HSPR_CorpCostStanCondition)Sql参数类
        /// </summary>
        /// <param name="Type">SQL参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder BusWhere = new StringBuilder("");
            DbParamters DbHelperParms = new DbParamters();

            string FilterFields = "";
            // There is no GetMaxNum case for this record, so Filter is the only operation that
            // receives an SQLEx parameter.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStanCondition_Insert";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@IID,@CorpStanID,@StartCondition,@EndCondition,@CondStanAmount,@IsFix";
                    break;
                case DbParamtersEnum.Update:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStanCondition_Update";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@IID,@CorpStanID,@StartCondition,@EndCondition,@CondStanAmount,@IsFix";
                    break;
                case DbParamtersEnum.Delete:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStanCondition_Delete";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpCostStanCondition_Filter";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // StartCondition, EndCondition and CondStanAmount go in as decimals, IID and
            // CorpStanID as BigInt, and IsFix as SmallInt. None of these depends on Type.
            DbHelperParms.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("CorpStanID", Item.CorpStanID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("StartCondition", Item.StartCondition, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("EndCondition", Item.EndCondition, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("CondStanAmount", Item.CondStanAmount, System.Data.SqlDbType.Decimal);
            DbHelperParms.Add("IsFix", Item.IsFix, System.Data.SqlDbType.SmallInt);
            return DbHelperParms;
        }
        /// <summary>
        /// 获得查询函数 租金标准条件区间表(Tb_HSPR_CorpCostStanCondition)数据列表
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder BusWhere = new StringBuilder("");
            // Builds the Filter condition text. Example: IID 3 with SQLEx " And CorpStanID=10"
            // gives " And IID=3 And CorpStanID=10". A zero IID drops the key test and a null SQLEx
            // adds nothing, so with both unset the result is an empty string.
            if (mItem.IID != 0)
            {
                BusWhere.Append(" And IID=" + mItem.IID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx goes in unchanged and needs its own leading connector.
                BusWhere.Append(mItem.SQLEx.ToString());
            }
            return BusWhere.ToString();
        }
    }
}
