/*
 * Prepares DbParamters for the Proc_HSPR_EntrustRoomDealin stored procedures from the entity in
 * Item. SQLParamters selects the procedure and its argument list by DbParamtersEnum, then adds all
 * eight entity fields in every case. Filter and GetMaxNum also carry a @SQLEx text that
 * GetFilterFields assembles from DealID and Item.SQLEx.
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
    ///数据持久类[RDAHSPREntrustRoomDealin]
    /// </summary>
    public class RDAHSPREntrustRoomDealin
    {
        /// <summary>
        /// Backing store for Item; starts as a fresh entity from the constructor and can be
        /// replaced, including with null, through the setter.
        /// </summary>
        private TbHSPREntrustRoomDealin mItem;

        /// <summary>
        /// 租赁成交登记 数据持久类
        /// </summary>
        public RDAHSPREntrustRoomDealin()
        {
             Item = new TbHSPREntrustRoomDealin(); 
        }
        /// <summary>
        /// 属性访问器，租赁成交登记 表实体数据
        /// </summary>
        public TbHSPREntrustRoomDealin Item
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
            switch (Type)
            {
                // Insert and Update list the same eight names, one per Add call after the switch.
                case DbParamtersEnum.Insert:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoomDealin_Insert";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@DealID,@CommID,@EntrustID,@DealData,@DealContent,@DealMemo,@CommisionAmount,@FeesID"; 
                    break;
                case DbParamtersEnum.Update:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoomDealin_Update";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@DealID,@CommID,@EntrustID,@DealData,@DealContent,@DealMemo,@CommisionAmount,@FeesID"; 
                    break;
                case DbParamtersEnum.Delete:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoomDealin_Delete";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // Delete names only @DealID; the other field parameters are added anyway.
                    MyDbParamters.ProcParamters="@DealID"; 
                    break;
                case DbParamtersEnum.Filter:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoomDealin_Filter";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@SQLEx"; 
                    // The filter reflects Item at the moment of the call, so DealID and SQLEx must
                    // already hold the wanted values.
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                case DbParamtersEnum.GetMaxNum:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoomDealin_GetMaxNum";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // GetMaxNum names @CommID alongside @SQLEx; CommID comes from the shared Add
                    // call below.
                    MyDbParamters.ProcParamters="@CommID,@SQLEx"; 
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                // UpdateState, and any value the switch does not list, sets no command but still
                // receives all eight field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
            }//end switch   
            // Reached in every case; a null Item throws here. EntrustID is sent as BigInt, the
            // same type RDAHSPREntrustRoom uses for its EntrustID.
            MyDbParamters.Add("DealID", Item.DealID, SqlDbType.BigInt);
            MyDbParamters.Add("CommID",Item.CommID,SqlDbType.Int);
            MyDbParamters.Add("EntrustID", Item.EntrustID, SqlDbType.BigInt);
            MyDbParamters.Add("DealData", Item.DealData, SqlDbType.DateTime);
            // DealContent and DealMemo use the numbered overload as text, while DealData is sent
            // as DateTime and CommisionAmount as Decimal.
            MyDbParamters.Add("DealContent",Item.DealContent,400);
            MyDbParamters.Add("DealMemo",Item.DealMemo,400);
            MyDbParamters.Add("CommisionAmount", Item.CommisionAmount, SqlDbType.Decimal);
            MyDbParamters.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            return MyDbParamters;
        }  
        /// <summary>
        /// 得到查询的过滤条件集
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder aFilter = new StringBuilder("");
            // A non-zero DealID adds a quoted equality: DealID 8 gives " And DealID='8'", followed
            // by any SQLEx text; DealID 0 with a null SQLEx gives the empty string.
            if (mItem.DealID != 0) aFilter.AppendFormat(" And DealID='{0}'", mItem.DealID);
            if (this.Item.SQLEx != null) aFilter.Append(mItem.SQLEx.ToString()); 
            return aFilter.ToString();
        }
    }//end class
}//end namespace
