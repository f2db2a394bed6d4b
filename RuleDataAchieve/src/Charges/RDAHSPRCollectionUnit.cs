/*
 * Builds the stored-procedure call description for one collection-unit record kept in Item.
 * SQLParamters sets the procedure name and parameter list for the requested operation. For Filter
 * and GetMaxNum it also adds the SQLEx text from GetFilterFields. It then adds the three column
 * values from Item for every operation.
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
    /// 租金收费单位信息表(Tb_HSPR_CollectionUnit)数据访问类
    /// </summary>
    public class RDAHSPRCollectionUnit
    {
        /// <summary>
        /// Shared by the Item property and GetFilterFields. It must hold a record, not null, when
        /// SQLParamters runs, because both methods dereference it.
        /// </summary>
        TbHSPRCollectionUnit mItem;

        /// <summary>
        /// 初始化 RDAHSPRCollectionUnit 的实例
        /// </summary>
        public RDAHSPRCollectionUnit()
        {
            Item = new TbHSPRCollectionUnit();
        }

        /// <summary>
        /// 获取或设置 租金收费单位信息表(Tb_HSPR_CollectionUnit)实例
        /// </summary>
        public TbHSPRCollectionUnit Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取 租金收费单位信息表(Tb_HSPR_CollectionUnit)Sql参数类
        /// </summary>
        /// <param name="Type">SQL参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder BusWhere = new StringBuilder("");
            DbParamters DbHelperParms = new DbParamters();

            string FilterFields = "";
            // Insert and Update list all three columns, while Delete lists only CollUnitID.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbHelperParms.CommandText = "Proc_HSPR_CollectionUnit_Insert";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CollUnitID,@CommID,@CollectionUnit";
                    break;
                case DbParamtersEnum.Update:
                    DbHelperParms.CommandText = "Proc_HSPR_CollectionUnit_Update";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CollUnitID,@CommID,@CollectionUnit";
                    break;
                case DbParamtersEnum.Delete:
                    DbHelperParms.CommandText = "Proc_HSPR_CollectionUnit_Delete";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CollUnitID";
                    break;
                case DbParamtersEnum.Filter:
                    DbHelperParms.CommandText = "Proc_HSPR_CollectionUnit_Filter";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    DbHelperParms.CommandText = "Proc_HSPR_CollectionUnit_GetMaxNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum names CommID as well as SQLEx. The CommID value comes from the
                    // Item parameter added after the switch.
                    DbHelperParms.ProcParamters = "@CommID,@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These three parameters are added whatever Type was asked for, including Filter, so
            // the returned object always holds Item's current values.
            DbHelperParms.Add("CollUnitID", Item.CollUnitID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            DbHelperParms.Add("CollectionUnit", Item.CollectionUnit, 100);
            return DbHelperParms;
        }
        /// <summary>
        /// 获得查询函数 租金收费单位信息表(Tb_HSPR_CollectionUnit)数据列表
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder BusWhere = new StringBuilder("");
            // A zero CollUnitID means no key test. Unlike a bare number, the ID is wrapped in
            // quotes: CollUnitID 5 gives " And CollUnitID='5'". A non-null SQLEx is then appended
            // unchanged and must bring its own connector.
            if (mItem.CollUnitID != 0)
            {
                BusWhere.Append(" And CollUnitID='" + mItem.CollUnitID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                BusWhere.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when the ID is zero and SQLEx is null.
            return BusWhere.ToString();
        }
    }
}
