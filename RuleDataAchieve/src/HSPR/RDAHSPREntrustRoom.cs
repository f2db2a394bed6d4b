/*
 * Builds DbParamters for the Proc_HSPR_EntrustRoom stored procedures from the entity in Item.
 * SQLParamters sets the procedure name and argument list for the requested DbParamtersEnum value,
 * then adds all eighteen entity fields whatever the case. For Filter and GetMaxNum,
 * GetFilterFields turns EntrustID and Item.SQLEx into one @SQLEx string. Callers fill Item first
 * and then ask for parameters; the object keeps no other state.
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
    ///数据持久类[RDAHSPREntrustRoom]
    /// </summary>
    public class RDAHSPREntrustRoom
    {
        /// <summary>
        /// Backing store for Item; the constructor gives it a fresh entity, so a new instance can
        /// be used without setting Item.
        /// </summary>
        private TbHSPREntrustRoom mItem;

        /// <summary>
        /// 租赁登记 数据持久类
        /// </summary>
        public RDAHSPREntrustRoom()
        {
             Item = new TbHSPREntrustRoom(); 
        }
        /// <summary>
        /// 属性访问器，租赁登记 表实体数据
        /// </summary>
        public TbHSPREntrustRoom Item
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
                // Insert and Update share one eighteen-name list that mirrors the eighteen Add
                // calls after the switch.
                case DbParamtersEnum.Insert:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoom_Insert";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@EntrustID,@CommID,@CustID,@RoomID,@LeaseArea,@EntStartDate,@EntEndDate,@SignDate,@CommisionStan,@CommisionAmount,@EntYearHold,@EntPrice,@EntIncreRate,@EntLeaseItem,@RoomImpawn,@EntMemo,@IsDelete,@EntIncrePeriod"; 
                    break;
                case DbParamtersEnum.Update:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoom_Update";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@EntrustID,@CommID,@CustID,@RoomID,@LeaseArea,@EntStartDate,@EntEndDate,@SignDate,@CommisionStan,@CommisionAmount,@EntYearHold,@EntPrice,@EntIncreRate,@EntLeaseItem,@RoomImpawn,@EntMemo,@IsDelete,@EntIncrePeriod"; 
                    break;
                case DbParamtersEnum.Delete:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoom_Delete";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // Delete names only @EntrustID, yet all field parameters are still added after
                    // the switch.
                    MyDbParamters.ProcParamters="@EntrustID"; 
                    break;
                case DbParamtersEnum.Filter:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoom_Filter";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@SQLEx"; 
                    // For Filter the only argument is the text built from Item, so EntrustID and
                    // SQLEx must be set beforehand.
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                case DbParamtersEnum.GetMaxNum:
                    MyDbParamters.CommandText="Proc_HSPR_EntrustRoom_GetMaxNum";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // GetMaxNum pairs @CommID with the same filter text; CommID is supplied by the
                    // shared Add call below.
                    MyDbParamters.ProcParamters="@CommID,@SQLEx"; 
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                // UpdateState sets nothing here, as does any value the switch does not list; the
                // field parameters are still added.
                case DbParamtersEnum.UpdateState:
                    break;
            }//end switch   
            // These adds run for every case, reading straight from Item, so a null Item throws
            // here.
            MyDbParamters.Add("EntrustID", Item.EntrustID, SqlDbType.BigInt);
            MyDbParamters.Add("CommID",Item.CommID,SqlDbType.Int);
            MyDbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            MyDbParamters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            MyDbParamters.Add("LeaseArea", Item.LeaseArea, SqlDbType.Decimal);
            MyDbParamters.Add("EntStartDate", Item.EntStartDate, SqlDbType.DateTime);
            MyDbParamters.Add("EntEndDate", Item.EntEndDate, SqlDbType.DateTime);
            MyDbParamters.Add("SignDate", Item.SignDate, SqlDbType.DateTime);
            // CommisionStan, EntYearHold, EntPrice and EntIncreRate go through the numbered
            // overload as text, while LeaseArea and CommisionAmount are sent as Decimal.
            MyDbParamters.Add("CommisionStan",Item.CommisionStan,20);
            MyDbParamters.Add("CommisionAmount", Item.CommisionAmount, SqlDbType.Decimal);
            MyDbParamters.Add("EntYearHold",Item.EntYearHold,20);
            MyDbParamters.Add("EntPrice",Item.EntPrice,20);
            MyDbParamters.Add("EntIncreRate",Item.EntIncreRate,20);
            MyDbParamters.Add("EntLeaseItem",Item.EntLeaseItem,100);
            MyDbParamters.Add("RoomImpawn",Item.RoomImpawn,100);
            MyDbParamters.Add("EntMemo",Item.EntMemo,400);
            MyDbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            MyDbParamters.Add("EntIncrePeriod", Item.EntIncrePeriod, SqlDbType.Int);
            return MyDbParamters;
        }  
        /// <summary>
        /// 得到查询的过滤条件集
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder aFilter = new StringBuilder("");
            // EntrustID is written unquoted: EntrustID 12 with SQLEx " And RoomID=3" gives " And
            // EntrustID=12 And RoomID=3". EntrustID 0 with a null SQLEx yields the empty string.
            if (mItem.EntrustID != 0) aFilter.AppendFormat(" And EntrustID={0}", mItem.EntrustID);
            if (this.Item.SQLEx != null) aFilter.Append(mItem.SQLEx.ToString()); 
            return aFilter.ToString();
        }
    }//end class
}//end namespace
