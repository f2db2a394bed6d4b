/*
 * Builds stored-procedure commands for the table pairing a CommID with a RoomState, from the
 * entity held in Item. SQLParamters sets the procedure and argument names per command type and
 * then adds IID, CommID and RoomState on every call; only Filter adds the SQLEx text from
 * GetFilterFields. Insert names @CommID and @RoomState without @IID, while Update and Delete both
 * name @IID.
 */
using System;
using System.Data;

using KernelDev.DataAccess;

namespace RuleDataAchieve.House 
{
    //* 表HSPR_RoomStateComm数据访问

    public class RDAHSPRRoomStateComm
    {
     
        /// <summary>
        /// The entity every command reads; a null set through Item makes SQLParamters throw
        /// NullReferenceException.
        /// </summary>
        private DBComTables.House.TbHSPRRoomStateComm mItem;//数据表对象
    
        //** 构造函数

        public RDAHSPRRoomStateComm()
        {
            Item = new DBComTables.House.TbHSPRRoomStateComm();
        }        
        
        //** 数据对象属性

        public DBComTables.House.TbHSPRRoomStateComm Item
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

                    SQLParams.CommandText = "Proc_HSPR_RoomStateComm_Insert";                    
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // No @IID for Insert; Update below names it along with the two columns.
                    SQLParams.ProcParamters = "@CommID,@RoomState";

                    break;

                #endregion

                #region 修改数据

                case DbParamtersEnum.Update:  

                    SQLParams.CommandText = "Proc_HSPR_RoomStateComm_Update";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    SQLParams.ProcParamters = "@IID,@CommID,@RoomState";

                    break;
                    
                #endregion

                #region 删除数据

                case DbParamtersEnum.Delete:  

                    SQLParams.CommandText = "Proc_HSPR_RoomStateComm_Delete";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Delete is keyed on @IID alone.
                    SQLParams.ProcParamters = "@IID";
                        
                    break;
                    
                #endregion

                #region 数据查询

                case DbParamtersEnum.Filter:

                    SQLParams.CommandText = "Proc_HSPR_RoomStateComm_Filter";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    SQLParams.ProcParamters = "@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 更新数据的状态

                // UpdateState, and GetMaxNum, which has no case here, leave the procedure unset.
                case DbParamtersEnum.UpdateState:

                    break;

                    #endregion
            }

            #region 参数列表
            
            // All three fields go for every type: IID as BigInt, CommID and RoomState as Int.
            SQLParams.Add("IID",mItem.IID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("CommID",mItem.CommID,System.Data.SqlDbType.Int);
            SQLParams.Add("RoomState",mItem.RoomState,System.Data.SqlDbType.Int);

            #endregion
     
            return SQLParams;
        }

        //检索语句

        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");

            // The key is quoted here, unlike the unquoted IID condition in
            // RDAHostelCostStanSetting: IID 8 gives " And IID='8'".
            if (mItem.IID != 0)
            {
                sb.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            // SQLEx is appended unchanged; with IID 0 and no SQLEx the result is an empty string.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
