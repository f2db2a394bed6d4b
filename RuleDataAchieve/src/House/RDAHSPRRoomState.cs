/*
 * Builds stored-procedure commands for the room-state definition table from the entity held in
 * Item. SQLParamters sets the procedure and its argument names for the command type, then adds all
 * ten column parameters on every call; Filter and GetMaxNum also pass filter text from
 * GetFilterFields. The entity has no CommID, so GetMaxNum here names only @SQLEx. Item must hold
 * the wanted values before the call.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using KernelDev.DataAccess;

namespace RuleDataAchieve.House
{
    //* 表HSPR_RoomState房间出租房状态设置的数据访问

    public class RDAHSPRRoomState
    {
     
        /// <summary>
        /// The entity every command reads; replaced through Item and non-null from construction.
        /// </summary>
        private DBComTables.House.TbHSPRRoomState mItem;//数据表对象
    
        //** 构造函数

        public RDAHSPRRoomState()
        {
            Item = new DBComTables.House.TbHSPRRoomState();
        }        
        
        //** 数据对象属性

        public DBComTables.House.TbHSPRRoomState Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }
        
        //** 数据命令参数对象
        //Type:数据命令类别
        
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");
            
            KernelDev.DataAccess.DbParamters SQLParams = new KernelDev.DataAccess.DbParamters();

            string lvSQLEx = "";

            switch (Type)
            {
                #region 添加数据

                case DbParamtersEnum.Insert:

                    SQLParams.CommandText = "Proc_HSPR_RoomState_Insert";                    
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Insert and Update name the same ten arguments, split over two string
                    // literals.
                    SQLParams.ProcParamters = "@RoomState,@SortNum,@StateName,@FeesRate,@StateMemo,@IsDelete" + 
                    ",@CorpCostIDs,@CorpCostItems,@NowRoomStates,@NowStateNames";

                    break;

                #endregion

                #region 修改数据

                case DbParamtersEnum.Update:  

                    SQLParams.CommandText = "Proc_HSPR_RoomState_Update";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    SQLParams.ProcParamters = "@RoomState,@SortNum,@StateName,@FeesRate,@StateMemo,@IsDelete" + 
                    ",@CorpCostIDs,@CorpCostItems,@NowRoomStates,@NowStateNames";

                    break;
                    
                #endregion

                #region 删除数据

                case DbParamtersEnum.Delete:  

                    SQLParams.CommandText = "Proc_HSPR_RoomState_Delete";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Delete is keyed on @RoomState alone, the int state value.
                    SQLParams.ProcParamters = "@RoomState";
                        
                    break;
                    
                #endregion

                #region 数据查询

                case DbParamtersEnum.Filter:

                    SQLParams.CommandText = "Proc_HSPR_RoomState_Filter";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    SQLParams.ProcParamters = "@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 获取序号

                case DbParamtersEnum.GetMaxNum:

                    SQLParams.CommandText = "Proc_HSPR_RoomState_GetMaxNum";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only @SQLEx is named, and its value is the same GetFilterFields text that
                    // Filter sends.
                    SQLParams.ProcParamters = "@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 更新数据的状态

                // No procedure for UpdateState; only the common parameters are filled.
                case DbParamtersEnum.UpdateState:

                    break;

                    #endregion
            }

            #region 参数列表
            
            SQLParams.Add("RoomState",mItem.RoomState,System.Data.SqlDbType.Int);
            SQLParams.Add("SortNum",mItem.SortNum,System.Data.SqlDbType.Int);
            SQLParams.Add("StateName",mItem.StateName,20);
            // FeesRate goes as SqlDbType.Decimal; no precision or scale is passed in this call.
            SQLParams.Add("FeesRate",mItem.FeesRate,System.Data.SqlDbType.Decimal);
            SQLParams.Add("StateMemo",mItem.StateMemo,50);
            SQLParams.Add("IsDelete",mItem.IsDelete,System.Data.SqlDbType.SmallInt);
            // The four free-text fields use size argument 8000, far above the other text fields
            // (20 and 50).
            SQLParams.Add("CorpCostIDs",mItem.CorpCostIDs,8000);
            SQLParams.Add("CorpCostItems",mItem.CorpCostItems,8000);
            SQLParams.Add("NowRoomStates",mItem.NowRoomStates,8000);
            SQLParams.Add("NowStateNames",mItem.NowStateNames,8000);

            #endregion
     
            return SQLParams;
        }

        //检索语句

        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");

            // RoomState 2 gives " And RoomState='2'"; 0 counts as no key, so filtering for a state
            // numbered 0 has to go through SQLEx.
            if (mItem.RoomState != 0)
            {
                sb.Append(" And RoomState='" + mItem.RoomState.ToString() + "'");
            }

            // SQLEx follows the key condition unchanged.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
