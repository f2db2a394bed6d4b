/*
 * Maps the Destine entity in Item onto DbParamters for the Proc_HSPR_Destine stored procedures.
 * SQLParamters chooses the procedure name and argument list by DbParamtersEnum, then adds all
 * twenty-two entity fields the same way whatever the case. Filter and GetMaxNum also add a @SQLEx
 * text that GetFilterFields builds from DestID and Item.SQLEx. Item is the shared state: it must
 * be filled, and not null, before SQLParamters is called.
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
    ///数据持久类[RDAHSPRDestine]
    /// </summary>
    public class RDAHSPRDestine
    {
        /// <summary>
        /// Backing store for Item; the constructor sets a fresh entity and the setter can replace
        /// it, including with null.
        /// </summary>
        private TbHSPRDestine mItem;

        /// <summary>
        /// 意向登记 数据持久类
        /// </summary>
        public RDAHSPRDestine()
        {
             Item = new TbHSPRDestine(); 
        }
        /// <summary>
        /// 属性访问器，意向登记 表实体数据
        /// </summary>
        public TbHSPRDestine Item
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
                // Insert and Update list the same twenty-two names, one for each Add call after
                // the switch; the two cases differ only in the procedure name.
                case DbParamtersEnum.Insert:
                    MyDbParamters.CommandText="Proc_HSPR_Destine_Insert";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@DestID,@CommID,@DestDate,@DestCustName,@DestLinkMan,@DestLinkTel,@DestDealPurpose,@DestRoomName,@DestArea,@DestAmount,@DestPrice,@DestPromise,@RefundDestDate,@RefundDestAmount,@RefundDestReason,@DestState,@CustID,@RoomID,@NewCustID,@FeesID,@DestMemo,@IsDelete"; 
                    break;
                case DbParamtersEnum.Update:
                    MyDbParamters.CommandText="Proc_HSPR_Destine_Update";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@DestID,@CommID,@DestDate,@DestCustName,@DestLinkMan,@DestLinkTel,@DestDealPurpose,@DestRoomName,@DestArea,@DestAmount,@DestPrice,@DestPromise,@RefundDestDate,@RefundDestAmount,@RefundDestReason,@DestState,@CustID,@RoomID,@NewCustID,@FeesID,@DestMemo,@IsDelete"; 
                    break;
                case DbParamtersEnum.Delete:
                    MyDbParamters.CommandText="Proc_HSPR_Destine_Delete";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // Delete names only the key, although every field parameter is still added
                    // below.
                    MyDbParamters.ProcParamters="@DestID"; 
                    break;
                case DbParamtersEnum.Filter:
                    MyDbParamters.CommandText="Proc_HSPR_Destine_Filter";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    MyDbParamters.ProcParamters="@SQLEx"; 
                    // The filter text is built from Item at call time, so DestID and SQLEx must be
                    // set before SQLParamters is called.
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                case DbParamtersEnum.GetMaxNum:
                    MyDbParamters.CommandText="Proc_HSPR_Destine_GetMaxNum";
                    MyDbParamters.CommandType=CommandType.StoredProcedure;
                    // GetMaxNum names @CommID as well as @SQLEx; the CommID value comes from the
                    // same Add call used by every case.
                    MyDbParamters.ProcParamters="@CommID,@SQLEx"; 
                    aFilter = GetFilterFields();
                    MyDbParamters.Add("SQLEx",aFilter,1000); 
                    break;
                // UpdateState sets no command or argument list, and values not listed in the
                // switch behave the same way while still receiving every field parameter.
                case DbParamtersEnum.UpdateState:
                    break;
            }//end switch   
            // Every case reaches these adds; fields with an explicit SqlDbType pass it directly,
            // and the text fields use the overload that takes a number in its place.
            MyDbParamters.Add("DestID", Item.DestID, SqlDbType.BigInt);
            MyDbParamters.Add("CommID",Item.CommID,SqlDbType.Int);
            MyDbParamters.Add("DestDate", Item.DestDate, SqlDbType.DateTime);
            MyDbParamters.Add("DestCustName",Item.DestCustName,50);
            MyDbParamters.Add("DestLinkMan",Item.DestLinkMan,50);
            MyDbParamters.Add("DestLinkTel",Item.DestLinkTel,30);
            MyDbParamters.Add("DestDealPurpose",Item.DestDealPurpose,100);
            MyDbParamters.Add("DestRoomName",Item.DestRoomName,100);
            MyDbParamters.Add("DestArea", Item.DestArea, SqlDbType.Decimal);
            MyDbParamters.Add("DestAmount", Item.DestAmount, SqlDbType.Decimal);
            MyDbParamters.Add("DestPrice",Item.DestPrice,20);
            MyDbParamters.Add("DestPromise",Item.DestPromise,400);
            MyDbParamters.Add("RefundDestDate", Item.RefundDestDate, SqlDbType.DateTime);
            MyDbParamters.Add("RefundDestAmount", Item.RefundDestAmount, SqlDbType.Decimal);
            MyDbParamters.Add("RefundDestReason",Item.RefundDestReason,200);
            MyDbParamters.Add("DestState", Item.DestState, SqlDbType.SmallInt);
            MyDbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            MyDbParamters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            MyDbParamters.Add("NewCustID", Item.NewCustID, SqlDbType.BigInt);
            MyDbParamters.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            MyDbParamters.Add("DestMemo",Item.DestMemo,400);
            MyDbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return MyDbParamters;
        }  
        /// <summary>
        /// 得到查询的过滤条件集
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder aFilter = new StringBuilder("");
            // A non-zero DestID adds a quoted equality: DestID 5 with SQLEx " And CommID=1" gives
            // " And DestID='5' And CommID=1". DestID 0 with a null SQLEx gives the empty string.
            if (mItem.DestID != 0) aFilter.AppendFormat(" And DestID='{0}'", mItem.DestID);
            if (this.Item.SQLEx != null) aFilter.Append(mItem.SQLEx.ToString()); 
            return aFilter.ToString();
        }
    }//end class
}//end namespace
