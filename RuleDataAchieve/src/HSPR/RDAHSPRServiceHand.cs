/*
 * Builds the stored-procedure call description for the service handling-steps table from the row
 * held in Item. SQLParamters chooses the procedure and parameter-name list from the operation
 * type. For Filter and GetMaxNum it adds an SQLEx condition from GetFilterFields, and then in
 * every case it adds all eight columns of Item as parameters.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using RuleDataAchieve;

/// <summary>
/// 服务办理过程表。
/// 表名：HSPR_ServiceHand
/// 描述：服务办理过程表
/// 日期：2013/12/13 12:01:55
/// </summary>
namespace RuleDataAchieve.HSPR {

    public class RDAHSPRServiceHand {
        /// <summary>
        /// Set to a new empty row by the constructor, so it is null only if a caller assigns null
        /// to Item; SQLParamters and GetFilterFields then throw on their first field read.
        /// </summary>
        private TbHSPRServiceHand mItem = null;

        //--------------------------------------基本属性--------------------------------------\\
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRServiceHand() {
            this.Item = new TbHSPRServiceHand();
        }
        /// <summary>
        /// 对象
        /// </summary>
        public TbHSPRServiceHand Item {
            get {
                return mItem;
            }
            set { 
                this.mItem =value;
            }
        }

        //--------------------------------------公共方法--------------------------------------\\
        /// <summary>
        /// 参数集
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type) {
            System.Text.StringBuilder mSQLWhere = new System.Text.StringBuilder("");
            // UpdateState and any type not named in the switch set no command text or type, so the
            // set holds only the eight column parameters.
            DbParamters p = new DbParamters();
            string _strWhere = "";
            switch (Type) {
                case DbParamtersEnum.Insert://新增
                    p.CommandText = "Proc_HSPR_ServiceHand_Insert";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    p.ProcParamters = "@IID,@CommID,@ServID,@HandDep,@HandMan,@HandDate,@HandViews,@Memo";
                    break;
                case DbParamtersEnum.Update://修改
                    p.CommandText = "Proc_HSPR_ServiceHand_Update";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    p.ProcParamters = "@IID,@CommID,@ServID,@HandDep,@HandMan,@HandDate,@HandViews,@Memo";
                    break;
                case DbParamtersEnum.Delete://删除
                    p.CommandText = "Proc_HSPR_ServiceHand_Delete";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    // Unlike the other two service tables here, Delete names three keys: IID,
                    // CommID and ServID.
                    p.ProcParamters = "@IID,@CommID,@ServID";
                    break;
                case DbParamtersEnum.Filter://查询
                    p.CommandText = "Proc_HSPR_ServiceHand_Filter";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    p.ProcParamters = "@SQLEx";
                    // SQLEx is added before the column block, and it uses IID plus any SQLEx text
                    // carried on Item.
                    _strWhere = GetFilterFields();
                    p.Add("SQLEx", _strWhere, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum://获取最大单号
                    p.CommandText = "Proc_HSPR_ServiceHand_GetMaxNum";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    p.ProcParamters = "@CommID,@SQLEx";
                    _strWhere = GetFilterFields();
                    p.Add("SQLEx", _strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:  // 更新处理状态
                    break;
                default:
                    break;
            }
            // These eight adds run for every Type and match, in order, the names listed for Insert
            // and Update.
            p.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);  //自编号
            p.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);  //小区代码
            p.Add("ServID", Item.ServID, System.Data.SqlDbType.BigInt);  //服务代码
            p.Add("HandDep", Item.HandDep, 30);  //办理单位
            p.Add("HandMan", Item.HandMan, 30);  //办理人
            p.Add("HandDate", Item.HandDate, System.Data.SqlDbType.DateTime);  //办理时间
            p.Add("HandViews", Item.HandViews, 100);  //处理意见
            p.Add("Memo", Item.Memo, 50);  //说明
            return p;
        }

        /// <summary>
        /// 过滤条件
        /// </summary>	
        private string GetFilterFields() {
            System.Text.StringBuilder mSQLWhere = new System.Text.StringBuilder("");
            // The key match here is on IID. An IID of 7 with null SQLEx yields " And IID='7'", and
            // an IID of 0 adds nothing.
            if (mItem.IID != 0) {
                mSQLWhere.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            // Item's SQLEx is appended directly after the key match without a separator, so
            // whatever it contains follows " And IID='…'" as it stands.
            if (mItem.SQLEx != null) {
				mSQLWhere.Append(mItem.SQLEx.ToString());
            }
            return mSQLWhere.ToString();
        }
    }
}
