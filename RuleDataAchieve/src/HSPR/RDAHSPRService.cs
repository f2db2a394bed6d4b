/*
 * Builds the stored-procedure call description for the service records table from the row held in
 * Item. A caller fills Item, then calls SQLParamters with an operation type. The switch picks the
 * procedure name and the list of parameter names, and for Filter and GetMaxNum it also adds an
 * SQLEx condition string that GetFilterFields builds from the same Item. After the switch, every
 * column of Item is added as a typed parameter whatever the operation, so the returned DbParamters
 * carries the full row in each case.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR {

    /// <summary>
    /// 服务档案表。
    /// 表名：HSPR_Service
    /// 描述：服务档案表
    /// 日期：2013/12/13 12:01:46
    /// </summary>
    public class RDAHSPRService {
       
        /// <summary>
        /// Backing field for Item. The constructor fills it with a new empty row, so it is null
        /// only if a caller assigns null to Item; after that, SQLParamters and GetFilterFields
        /// throw when they read its fields.
        /// </summary>
        private TbHSPRService mItem = null;

        //--------------------------------------基本属性--------------------------------------\\
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRService() {
            this.Item = new TbHSPRService();
        }
        /// <summary>
        /// 对象
        /// </summary>
        public TbHSPRService Item {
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
            // Types outside the five named cases, including UpdateState, leave CommandText and
            // CommandType unset, so the result holds only the column parameters added after the
            // switch.
            DbParamters p = new DbParamters();
            string _strWhere = "";
            switch (Type) {
                case DbParamtersEnum.Insert://新增
                    p.CommandText = "Proc_HSPR_Service_Insert";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    // ProcParamters is a comma-separated list of @names. For Insert and Update it
                    // names all 22 columns added below, in the same order.
                    p.ProcParamters = "@ServID,@CommID,@RoomID,@CustID,@SvImID,@ServType,@ServSign,@CustName,@ApplyDate,@InfoSource,@MobilePhone,@ServContent,@ServDate,@AdmiMan,@AdmiDate,@ServStartDate,@ServEndDate,@CustComments,@SatisState,@IsSubmit,@IsDelete,@IsHandling";
                    break;
                case DbParamtersEnum.Update://修改
                    p.CommandText = "Proc_HSPR_Service_Update";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    p.ProcParamters = "@ServID,@CommID,@RoomID,@CustID,@SvImID,@ServType,@ServSign,@CustName,@ApplyDate,@InfoSource,@MobilePhone,@ServContent,@ServDate,@AdmiMan,@AdmiDate,@ServStartDate,@ServEndDate,@CustComments,@SatisState,@IsSubmit,@IsDelete,@IsHandling";
                    break;
                case DbParamtersEnum.Delete://删除
                    p.CommandText = "Proc_HSPR_Service_Delete";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @ServID, although all 22 columns are still added to the
                    // set below.
                    p.ProcParamters = "@ServID";
                    break;
                case DbParamtersEnum.Filter://查询
                    p.CommandText = "Proc_HSPR_Service_Filter";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    p.ProcParamters = "@SQLEx";
                    // The condition is built from Item and added as SQLEx before the column
                    // parameters are appended after the switch.
                    _strWhere = GetFilterFields();
                    p.Add("SQLEx", _strWhere, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum://获取最大单号
                    p.CommandText = "Proc_HSPR_Service_GetMaxNum";
                    p.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum lists CommID, which comes from the column block below, and the
                    // same SQLEx condition that Filter uses.
                    p.ProcParamters = "@CommID,@SQLEx";
                    _strWhere = GetFilterFields();
                    p.Add("SQLEx", _strWhere, 1000);
                    break;
                case DbParamtersEnum.UpdateState:  // 更新处理状态
                    break;
                default:
                    break;
            }
            // These adds run for every Type. IDs, dates and flags carry an explicit SqlDbType, and
            // string columns carry a per-column number instead, such as 200 for ServContent.
            p.Add("ServID", Item.ServID, System.Data.SqlDbType.BigInt);  //服务ID
            p.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);  //小区ID
            p.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);  //房屋ID
            p.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);  //客户ID
            p.Add("SvImID", Item.SvImID, System.Data.SqlDbType.Int);  //服务项目ID
            p.Add("ServType", Item.ServType, 30);  //服务类型
            p.Add("ServSign", Item.ServSign, 20);  //服务标志(反馈|求助|咨询|投诉|表扬|建议|引导|其他)
            p.Add("CustName", Item.CustName, 50);  //客户姓名
            p.Add("ApplyDate", Item.ApplyDate, System.Data.SqlDbType.DateTime);  //申请时间
            p.Add("InfoSource", Item.InfoSource, 20);  //信息来源
            p.Add("MobilePhone", Item.MobilePhone, 20);  //联系电话
            p.Add("ServContent", Item.ServContent, 200);  //服务内容
            p.Add("ServDate", Item.ServDate, System.Data.SqlDbType.DateTime);  //服务时间
            p.Add("AdmiMan", Item.AdmiMan, 20);  //接待人
            p.Add("AdmiDate", Item.AdmiDate, System.Data.SqlDbType.DateTime);  //接待日期
            p.Add("ServStartDate", Item.ServStartDate, System.Data.SqlDbType.DateTime);  //开始处理时间
            p.Add("ServEndDate", Item.ServEndDate, System.Data.SqlDbType.DateTime);  //结束处理时间
            p.Add("CustComments", Item.CustComments, 50);  //客户评价
            p.Add("SatisState", Item.SatisState, 20);  //满意程度
            p.Add("IsSubmit", Item.IsSubmit, System.Data.SqlDbType.SmallInt);  //是否报批
            p.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);  //是否删除
            p.Add("IsHandling", Item.IsHandling, System.Data.SqlDbType.SmallInt);  //是否办理
            return p;
        }

        /// <summary>
        /// 过滤条件
        /// </summary>	
        private string GetFilterFields() {
            System.Text.StringBuilder mSQLWhere = new System.Text.StringBuilder("");
            // A nonzero ServID adds a key match. With ServID 42 and SQLEx null the result is " And
            // ServID='42'"; with ServID 0 and SQLEx null it is the empty string.
            if (mItem.ServID != 0) {
                mSQLWhere.Append(" And ServID='" + mItem.ServID.ToString() + "'");
            }
            // SQLEx from Item is appended as it stands after the key match, with no separator
            // added. The fragment built above begins with " And" rather than "Where".
            if (mItem.SQLEx != null) {
				mSQLWhere.Append(mItem.SQLEx.ToString());
            }
            return mSQLWhere.ToString();
        }
    }
}
