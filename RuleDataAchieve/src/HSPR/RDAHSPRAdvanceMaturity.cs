/*
 * Turns the advance-maturity entity held in Item into a DbParamters bundle for one of two stored
 * procedures. A caller fills Item, then calls SQLParamters with InsUpdate or Filter. The switch
 * picks the procedure name and its argument list, and the same four entity fields are then added
 * whichever case ran. For Filter, GetFilterFields copies Item.SQLEx into the single @SQLEx text.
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
    ///数据持久类[RDAHSPRAdvanceMaturity]
    /// </summary>
    public class RDAHSPRAdvanceMaturity
    {
        /// <summary>
        /// Backing store for Item; the constructor fills it with a fresh entity, so a new instance
        /// never starts out null.
        /// </summary>
        private TbHSPRAdvanceMaturity mItem;

        /// <summary>
        /// 提前到期设置 数据持久类
        /// </summary>
        public RDAHSPRAdvanceMaturity()
        {
             Item = new TbHSPRAdvanceMaturity(); 
        }
        /// <summary>
        /// 属性访问器，提前到期设置 表实体数据
        /// </summary>
        public TbHSPRAdvanceMaturity Item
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
            // Only InsUpdate and Filter set a command here; any other enum value leaves
            // CommandText and ProcParamters unset but still receives the four field parameters
            // below.
            switch (Type)
            {
                case DbParamtersEnum.InsUpdate:
                    MyDbParamters.CommandText="Proc_HSPR_AdvanceMaturity_InsUpdate";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@AdvanceID,@CommID,@AdvanceType,@AdvanceDay"; 
                    break;
                case DbParamtersEnum.Filter:
                    MyDbParamters.CommandText="Proc_HSPR_AdvanceMaturity_Filter";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@SQLEx"; 
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
            }//end switch   
            // These adds run after the switch, so the four fields are added in every case; reading
            // Item here throws if Item was set to null.
            MyDbParamters.Add("AdvanceID", Item.AdvanceID, SqlDbType.Int);
            MyDbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            MyDbParamters.Add("AdvanceType", Item.AdvanceType, SqlDbType.SmallInt);
            MyDbParamters.Add("AdvanceDay", Item.AdvanceDay, SqlDbType.SmallInt);
            return MyDbParamters;
        }  
        /// <summary>
        /// 得到查询的过滤条件集
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder aFilter = new StringBuilder("");
            // SQLEx is appended exactly as given, and when it is null the filter is the empty
            // string.
            if (this.Item.SQLEx != null) aFilter.Append(mItem.SQLEx.ToString()); 
            return aFilter.ToString();
        }
    }//end class
}//end namespace
