/*
 * Builds the stored-procedure call description for the service item catalogue table from the row
 * held in Item. SQLParamters maps an operation type to a procedure name and a list of parameter
 * names. Filter and GetMaxNum also get an SQLEx condition from GetFilterFields. The ten columns of
 * Item are then added as parameters whatever the type, so callers set Item before each call.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using RuleDataAchieve;

/// <summary>
/// 服务项目档案。
/// 表名：HSPR_ServiceItem
/// 描述：服务项目档案
/// 日期：2013/12/13 12:01:59
/// </summary>
namespace RuleDataAchieve.HSPR {

    public class RDAHSPRServiceItem {
        /// <summary>
        /// Filled with a new empty row by the constructor, so it is null only after a caller
        /// assigns null to Item; reading fields in SQLParamters or GetFilterFields then throws.
        /// </summary>
        private TbHSPRServiceItem mItem = null;

        //--------------------------------------基本属性--------------------------------------\\
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRServiceItem() {
            this.Item = new TbHSPRServiceItem();
        }
        /// <summary>
        /// 对象
        /// </summary>
        public TbHSPRServiceItem Item {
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
            // For UpdateState or an unlisted type, no CommandText or CommandType is set, and only
            // the ten column parameters end up in the set.
            DbParamters p = new DbParamters();
            string _strWhere = "";
            switch (Type) {
                case DbParamtersEnum.Insert://新增
                    p.CommandText = "Proc_HSPR_ServiceItem_Insert";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    // The ten names match, in order, the column parameters added after the switch.
                    p.ProcParamters = "@SvImID,@CommID,@ServType,@SvImName,@SvImContent,@SvImStandard,@ProvidedUnit,@LinkMan,@LinkManTel,@IsIssue";
                    break;
                case DbParamtersEnum.Update://修改
                    p.CommandText = "Proc_HSPR_ServiceItem_Update";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    p.ProcParamters = "@SvImID,@CommID,@ServType,@SvImName,@SvImContent,@SvImStandard,@ProvidedUnit,@LinkMan,@LinkManTel,@IsIssue";
                    break;
                case DbParamtersEnum.Delete://删除
                    p.CommandText = "Proc_HSPR_ServiceItem_Delete";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only @SvImID is named for Delete, though every column is still added below.
                    p.ProcParamters = "@SvImID";
                    break;
                case DbParamtersEnum.Filter://查询
                    p.CommandText = "Proc_HSPR_ServiceItem_Filter";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    p.ProcParamters = "@SQLEx";
                    // The condition comes from SvImID and Item's SQLEx and is added before the
                    // column parameters.
                    _strWhere = GetFilterFields();
                    p.Add("SQLEx", _strWhere, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum://获取最大单号
                    p.CommandText = "Proc_HSPR_ServiceItem_GetMaxNum";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    // CommID comes from the column block after the switch, and SQLEx uses the same
                    // condition as Filter.
                    p.ProcParamters = "@CommID,@SQLEx";
                    _strWhere = GetFilterFields();
                    p.Add("SQLEx", _strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:  // 更新处理状态
                    break;
                default:
                    break;
            }
            // SvImID is sent as Int, the same type RDAHSPRService uses for its SvImID column.
            // String columns carry a per-column number, such as 200 for SvImContent.
            p.Add("SvImID", Item.SvImID, System.Data.SqlDbType.Int);  //服务项目ID
            p.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);  //小区代码
            p.Add("ServType", Item.ServType, 30);  //服务类型
            p.Add("SvImName", Item.SvImName, 50);  //项目名称
            p.Add("SvImContent", Item.SvImContent, 200);  //项目内容
            p.Add("SvImStandard", Item.SvImStandard, 30);  //执行标准
            p.Add("ProvidedUnit", Item.ProvidedUnit, 30);  //提供单位
            p.Add("LinkMan", Item.LinkMan, 20);  //联系人
            p.Add("LinkManTel", Item.LinkManTel, 20);  //联系电话
            p.Add("IsIssue", Item.IsIssue, System.Data.SqlDbType.SmallInt);  //是否发布
            return p;
        }

        /// <summary>
        /// 过滤条件
        /// </summary>	
        private string GetFilterFields() {
            System.Text.StringBuilder mSQLWhere = new System.Text.StringBuilder("");
            // A nonzero SvImID adds a key match. SvImID 5 with null SQLEx gives " And SvImID='5'",
            // and SvImID 0 with null SQLEx gives the empty string.
            if (mItem.SvImID != 0) {
                mSQLWhere.Append(" And SvImID='" + mItem.SvImID.ToString() + "'");
            }
            // SQLEx is appended as it stands with no separator, after the key match when there is
            // one.
            if (mItem.SQLEx != null) {
				mSQLWhere.Append(mItem.SQLEx.ToString());
            }
            return mSQLWhere.ToString();
        }
    }
}
