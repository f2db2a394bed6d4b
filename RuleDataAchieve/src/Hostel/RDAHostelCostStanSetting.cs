/*
 * Builds stored-procedure commands for the cost-standard setting table from the single entity held
 * in Item. SQLParamters picks the procedure name and its argument list for the requested command
 * type, then adds a parameter for every entity column whatever the type; for Filter it first has
 * GetFilterFields turn the key and SQLEx into a chain of " And" conditions. Each call reads the
 * entity's current values, so Item must be filled before SQLParamters is called.
 */
using System;
using System.Data;

using KernelDev.DataAccess;

namespace RuleDataAchieve.Hostel
{
    //* 住宿登记床位费标准设置的数据访问
    //* 表Hostel_CostStanSetting

    public class RDAHostelCostStanSetting
    {
     
        /// <summary>
        /// The entity every command reads from; it starts as a new empty entity, so its fields read
        /// as 0 or null until set.
        /// </summary>
        private DBComTables.Hostel.TbHostelCostStanSetting mItem;//数据表对象
    
        //** 构造函数

        public RDAHostelCostStanSetting()
        {
            Item = new DBComTables.Hostel.TbHostelCostStanSetting();
        }        
        
        //** 数据对象属性

        public DBComTables.Hostel.TbHostelCostStanSetting Item
        {
            set
            {
                // Accepts null, after which SQLParamters throws NullReferenceException when it
                // reads mItem.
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

            // Only the listed command types set a procedure; UpdateState and any type without a
            // case leave CommandText unset while the parameter list below is still added.
            switch (Type)
            {
                #region 添加数据

                case DbParamtersEnum.Insert:

                    SQLParams.CommandText = "Proc_Hostel_CostStanSetting_Insert";                    
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Insert and Update name the same five arguments; Delete names only @IID.
                    SQLParams.ProcParamters = "@IID,@CommID,@RoomID,@StanID,@IsDelete";

                    break;

                #endregion

                #region 修改数据

                case DbParamtersEnum.Update:  

                    SQLParams.CommandText = "Proc_Hostel_CostStanSetting_Update";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    SQLParams.ProcParamters = "@IID,@CommID,@RoomID,@StanID,@IsDelete";

                    break;
                    
                #endregion

                #region 删除数据

                case DbParamtersEnum.Delete:  

                    SQLParams.CommandText = "Proc_Hostel_CostStanSetting_Delete";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    SQLParams.ProcParamters = "@IID";
                        
                    break;
                    
                #endregion

                #region 数据查询

                case DbParamtersEnum.Filter:

                    SQLParams.CommandText = "Proc_Hostel_CostStanSetting_Filter";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // The filter text is added here with size argument 1000 because SQLEx is not
                    // in the common parameter list below.
                    SQLParams.ProcParamters = "@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 更新数据的状态

                case DbParamtersEnum.UpdateState:

                    break;

                    #endregion
            }

            #region 参数列表
            
            // Added for every command type; CommID here is a long sent as BigInt, while the other
            // classes in this layer send CommID as Int.
            SQLParams.Add("IID",mItem.IID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("CommID",mItem.CommID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("RoomID",mItem.RoomID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("StanID",mItem.StanID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("IsDelete",mItem.IsDelete,System.Data.SqlDbType.SmallInt);
			SQLParams.Add("ChangeDate",mItem.ChangeDate,System.Data.SqlDbType.DateTime);

            #endregion
     
            return SQLParams;
        }

        //检索语句

        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");

            // The key condition is unquoted: IID 5 with SQLEx " And CommID=3" gives " And IID=5
            // And CommID=3"; IID 0 adds nothing, and with SQLEx null as well the result is an
            // empty string.
            if (mItem.IID != 0)
            {
                sb.Append(" And IID=" + mItem.IID.ToString());
            }

            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
