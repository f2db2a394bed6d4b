/*
 * Prepares stored-procedure calls for one fee-waiver-reason record kept in Item. SQLParamters sets
 * the procedure and parameter list for insert, update, delete or Filter. For Filter it fetches the
 * SQLEx condition from GetFilterFields. It then adds the three column values from Item for every
 * operation.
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
    /// 租金收费科目豁免原因表(Tb_HSPR_CorpWaiversFeeReason)数据访问类
    /// </summary>
    public class RDAHSPRCorpWaiversFeeReason
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields.
        /// </summary>
        TbHSPRCorpWaiversFeeReason mItem;

        /// <summary>
        /// 初始化 RDAHSPRCorpWaiversFeeReason 的实例
        /// </summary>
        public RDAHSPRCorpWaiversFeeReason()
        {
            // Item is created here so SQLParamters can read it before any assignment.
            Item = new TbHSPRCorpWaiversFeeReason();
        }

        /// <summary>
        /// 获取或设置 租金收费科目豁免原因表(Tb_HSPR_CorpWaiversFeeReason)实例
        /// </summary>
        public TbHSPRCorpWaiversFeeReason Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取 租金收费科目豁免原因表(Tb_HSPR_CorpWaiversFeeReason)Sql参数类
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
                    DbHelperParms.CommandText = "Proc_HSPR_CorpWaiversFeeReason_Insert";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list IID, WaivReason and IsPolicy, while Delete lists only
                    // IID.
                    DbHelperParms.ProcParamters = "@IID,@WaivReason,@IsPolicy";
                    break;
                case DbParamtersEnum.Update:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpWaiversFeeReason_Update";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@IID,@WaivReason,@IsPolicy";
                    break;
                case DbParamtersEnum.Delete:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpWaiversFeeReason_Delete";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    DbHelperParms.CommandText = "Proc_HSPR_CorpWaiversFeeReason_Filter";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // IID goes in as BigInt and WaivReason with length 200. IsPolicy uses the two-argument
            // Add, with neither a length nor a SqlDbType.
            DbHelperParms.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("WaivReason", Item.WaivReason, 200);
            DbHelperParms.Add("IsPolicy", Item.IsPolicy);
            return DbHelperParms;
        }
        /// <summary>
        /// 获得查询函数 租金收费科目豁免原因表(Tb_HSPR_CorpWaiversFeeReason)数据列表
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder BusWhere = new StringBuilder("");
            // A non-zero IID adds a key test. Example: IID 4 with SQLEx " And IsPolicy=1" gives "
            // And IID=4 And IsPolicy=1". A zero IID with a null SQLEx gives an empty string.
            if (mItem.IID != 0)
            {
                BusWhere.Append(" And IID=" + mItem.IID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended without change, so it must start with its own connector.
                BusWhere.Append(mItem.SQLEx.ToString());
            }
            return BusWhere.ToString();
        }
    }
}
