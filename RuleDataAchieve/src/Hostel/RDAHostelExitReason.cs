/*
 * Builds stored-procedure commands for the exit-reason table from the entity held in Item, keyed
 * by the text ReasonCode. SQLParamters sets the procedure and argument names per command type and
 * adds the five column parameters on every call; Filter adds the SQLEx text from GetFilterFields,
 * and GetSNum names only @CommID with no filter text. Values are read when SQLParamters runs, so
 * Item must be filled first.
 */
using System;
using System.Data;

using KernelDev.DataAccess;

namespace RuleDataAchieve.Hostel
{
    //* 住宿退住原因数据访问
    //* 表Hostel_ExitReason

    public class RDAHostelExitReason
    {

        /// <summary>
        /// Current reason row; the constructor sets it so a fresh instance reads as empty values.
        /// </summary>
        private DBComTables.Hostel.TbHostelExitReason mItem;//数据表对象
    
        //** 构造函数

        public RDAHostelExitReason()
        {
            Item = new DBComTables.Hostel.TbHostelExitReason();
        }        
        
        //** 数据对象属性

        public DBComTables.Hostel.TbHostelExitReason Item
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

                    SQLParams.CommandText = "Proc_Hostel_ExitReason_Insert";                    
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Insert and Update name all five columns; Delete names only @ReasonCode.
                    SQLParams.ProcParamters = "@ReasonCode,@CommID,@ReasonName,@ResonSNum,@ReasonMemo";

                    break;

                #endregion

                #region 修改数据

                case DbParamtersEnum.Update:  

                    SQLParams.CommandText = "Proc_Hostel_ExitReason_Update";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    SQLParams.ProcParamters = "@ReasonCode,@CommID,@ReasonName,@ResonSNum,@ReasonMemo";

                    break;
                    
                #endregion

                #region 删除数据

                case DbParamtersEnum.Delete:  

                    SQLParams.CommandText = "Proc_Hostel_ExitReason_Delete";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    SQLParams.ProcParamters = "@ReasonCode";
                        
                    break;
                    
                #endregion

                #region 数据查询

                case DbParamtersEnum.Filter:

                    SQLParams.CommandText = "Proc_Hostel_ExitReason_Filter";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    SQLParams.ProcParamters = "@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 获取序号

                // This class uses GetSNum rather than GetMaxNum; a GetMaxNum request matches no
                // case and leaves the procedure unset.
                case DbParamtersEnum.GetSNum:

                    SQLParams.CommandText = "Proc_Hostel_ExitReason_GetSNum";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Only @CommID is named, and no SQLEx parameter is added for this case.
                    SQLParams.ProcParamters = "@CommID";
                    
                    break;
                 
                #endregion

                #region 更新数据的状态

                case DbParamtersEnum.UpdateState:

                    break;

                    #endregion
            }

            #region 参数列表
            
            // ReasonCode goes with size argument 10, ReasonName with 20 and ReasonMemo with 50;
            // the numeric fields go as Int.
            SQLParams.Add("ReasonCode",mItem.ReasonCode,10);
            SQLParams.Add("CommID",mItem.CommID,System.Data.SqlDbType.Int);
            SQLParams.Add("ReasonName",mItem.ReasonName,20);
            SQLParams.Add("ResonSNum",mItem.ResonSNum,System.Data.SqlDbType.Int);
            SQLParams.Add("ReasonMemo",mItem.ReasonMemo,50);
            
            #endregion
     
            return SQLParams;
        }

        //检索语句

        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");

            // Text key, so the test is for null rather than 0; an empty code reads as null and
            // adds nothing.
            if (mItem.ReasonCode != null)
            {
                // Single quotes are doubled before quoting: a code A'B becomes " And
                // ReasonCode='A''B'".
                sb.Append(" And ReasonCode='" + mItem.ReasonCode.ToString().Replace("'", "''") + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as given, with no quote doubling.
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
