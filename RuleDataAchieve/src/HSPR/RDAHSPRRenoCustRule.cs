/*
 * Builds DbParamters for the Proc_HSPR_RenoCustRule stored procedures from the entity held in
 * Item. SQLParamters handles Insert, Update, Delete and Filter by setting the procedure name and
 * argument list, then adds all sixteen entity fields whatever the case. Filter also adds a @SQLEx
 * text that GetFilterFields builds from IID and Item.SQLEx.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///数据持久类[RDAHSPRRenoCustRule]
    /// </summary>
    public class RDAHSPRRenoCustRule
    {
        /// <summary>
        /// Backing store for Item; the constructor fills it with a fresh entity, so SQLParamters
        /// works on a new instance without setup.
        /// </summary>
        private TbHSPRRenoCustRule mItem;

        /// <summary>
        /// 装修落实情况通知函数据持久类
        /// </summary>
        public RDAHSPRRenoCustRule()
        {
             Item = new TbHSPRRenoCustRule(); 
        }
        /// <summary>
        /// 属性访问器，装修落实情况通知函表实体数据
        /// </summary>
        public TbHSPRRenoCustRule Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        /// <summary>
        /// 得到将类中赋值的参数转换为特定组件database操作的一种格式
        /// </summary>
        /// <param name="Type">0表示初始化得到参数空间/1插入记录参数/2修改记录参数/3删除记录参数/4根据条件返回DataSet数据集的参数/5修改记录状态参数</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder StrDbParamters = new StringBuilder("");
            DbParamters MyDbParamters = new DbParamters();
            string aFilter ="";
            // There is no GetMaxNum case here, so that value falls through like UpdateState and
            // sets no command.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    MyDbParamters.CommandText="Proc_HSPR_RenoCustRule_Insert";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // Insert lists fifteen names starting at @CommID without @IID and ends with
                    // @QueryMan and @Cource.
                    MyDbParamters.ProcParamters="@CommID,@RenoID,@RuleDate,@RuleSituation,@IsRectification,@OpenAccordingDate,@RectificationSign,@RectificationState,@IsSubmitted,@SubmittedDate,@SubmittedDepartment,@SubmittedResults,@Memo,@QueryMan,@Cource"; 
                    break;
                case DbParamtersEnum.Update:
                    MyDbParamters.CommandText="Proc_HSPR_RenoCustRule_Update";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // Update puts @IID first and stops at @Memo, fourteen names, so QueryMan and
                    // Cource are named only by Insert even though both are added below in every
                    // case.
                    MyDbParamters.ProcParamters="@IID,@CommID,@RenoID,@RuleDate,@RuleSituation,@IsRectification,@OpenAccordingDate,@RectificationSign,@RectificationState,@IsSubmitted,@SubmittedDate,@SubmittedDepartment,@SubmittedResults,@Memo"; 
                    break;
                case DbParamtersEnum.Delete:
                    MyDbParamters.CommandText="Proc_HSPR_RenoCustRule_Delete";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // Delete names only @IID; all sixteen field parameters are still added after
                    // the switch.
                    MyDbParamters.ProcParamters="@IID"; 
                    break;
                case DbParamtersEnum.Filter:
                    MyDbParamters.CommandText="Proc_HSPR_RenoCustRule_Filter";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@SQLEx"; 
                    // The filter is read from Item when this runs, so IID and SQLEx must be set
                    // beforehand.
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }//end switch   
            // These sixteen adds run for every case and read Item directly, so a null Item throws
            // here.
            MyDbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            MyDbParamters.Add("CommID",Item.CommID,SqlDbType.Int);
            MyDbParamters.Add("RenoID", Item.RenoID, SqlDbType.BigInt);
            MyDbParamters.Add("RuleDate", Item.RuleDate, SqlDbType.DateTime);
            MyDbParamters.Add("RuleSituation",Item.RuleSituation,200);
            // IsRectification and IsSubmitted are sent as SmallInt, the three dates as DateTime,
            // and the remaining text fields through the numbered overload.
            MyDbParamters.Add("IsRectification", Item.IsRectification, SqlDbType.SmallInt);
            MyDbParamters.Add("OpenAccordingDate", Item.OpenAccordingDate, SqlDbType.DateTime);
            MyDbParamters.Add("RectificationSign", Item.RectificationSign, 20);
            MyDbParamters.Add("RectificationState", Item.RectificationState, 200);
            MyDbParamters.Add("IsSubmitted", Item.IsSubmitted, SqlDbType.SmallInt);
            MyDbParamters.Add("SubmittedDate", Item.SubmittedDate, SqlDbType.DateTime);
            MyDbParamters.Add("SubmittedDepartment", Item.SubmittedDepartment, 50);
            MyDbParamters.Add("SubmittedResults", Item.SubmittedResults, 200);
            MyDbParamters.Add("Memo", Item.Memo, 200);
            MyDbParamters.Add("QueryMan", Item.QueryMan, 50);
            MyDbParamters.Add("Cource", Item.Cource, 200);
            return MyDbParamters;
        }  
        /// <summary>
        /// 得到查询的过滤条件集
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder aFilter = new StringBuilder("");
            // A non-zero IID adds a quoted equality: IID 3 with SQLEx " And RenoID=9" gives " And
            // IID='3' And RenoID=9". IID 0 with a null SQLEx gives the empty string.
            if (mItem.IID != 0) aFilter.AppendFormat(" And IID='{0}'", mItem.IID);
            if (this.Item.SQLEx != null) aFilter.Append(mItem.SQLEx.ToString()); 
            return aFilter.ToString();
        }
    }//end class
}//end namespace
