/*
 * Builds stored-procedure commands for the live-apply table from the entity held in Item,
 * following the same pattern as RDAHostelExitApply. SQLParamters chooses the procedure and
 * argument names for the command type and then adds ApplyID, CommID, ApplySign, ApplyUserCode,
 * ApplyDate and IsDelete on every call; Filter and GetMaxNum also pass the text built by
 * GetFilterFields. Item must hold the wanted values before the call.
 */
using System;
using System.Data;

using KernelDev.DataAccess;

namespace RuleDataAchieve.Hostel 
{
    //* 住宿登记入住申请数据访问
    //* 表Hostel_LiveApply

    public class RDAHostelLiveApply
    {

        /// <summary>
        /// The entity every command reads; a null set through Item makes SQLParamters throw
        /// NullReferenceException.
        /// </summary>
        private DBComTables.Hostel.TbHostelLiveApply mItem;//数据表对象
    
        //** 构造函数

        public RDAHostelLiveApply()
        {
            Item = new DBComTables.Hostel.TbHostelLiveApply();
        }        
        
        //** 数据对象属性

        public DBComTables.Hostel.TbHostelLiveApply Item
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

            // Stays empty for every case except Filter and GetMaxNum, where it receives the
            // GetFilterFields result.
            string lvSQLEx = "";

            switch (Type)
            {
                #region 添加数据

                case DbParamtersEnum.Insert:

                    SQLParams.CommandText = "Proc_Hostel_LiveApply_Insert";                    
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Insert and Update name the same six arguments, IsDelete included.
                    SQLParams.ProcParamters = "@ApplyID,@CommID,@ApplySign,@ApplyUserCode,@ApplyDate,@IsDelete";

                    break;

                #endregion

                #region 修改数据

                case DbParamtersEnum.Update:  

                    SQLParams.CommandText = "Proc_Hostel_LiveApply_Update";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    SQLParams.ProcParamters = "@ApplyID,@CommID,@ApplySign,@ApplyUserCode,@ApplyDate,@IsDelete";

                    break;
                    
                #endregion

                #region 删除数据

                case DbParamtersEnum.Delete:  

                    SQLParams.CommandText = "Proc_Hostel_LiveApply_Delete";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Delete is keyed on @ApplyID only.
                    SQLParams.ProcParamters = "@ApplyID";
                        
                    break;
                    
                #endregion

                #region 数据查询

                case DbParamtersEnum.Filter:

                    SQLParams.CommandText = "Proc_Hostel_LiveApply_Filter";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    SQLParams.ProcParamters = "@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 获取序号

                case DbParamtersEnum.GetMaxNum:

                    SQLParams.CommandText = "Proc_Hostel_LiveApply_GetMaxNum";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum names @CommID and @SQLEx; the SQLEx value is the same filter text
                    // Filter would send.
                    SQLParams.ProcParamters = "@CommID,@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 更新数据的状态

                // UpdateState, like any command type without a case, leaves CommandText unset.
                case DbParamtersEnum.UpdateState:

                    break;

                    #endregion
            }

            #region 参数列表
            
            SQLParams.Add("ApplyID",mItem.ApplyID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("CommID",mItem.CommID,System.Data.SqlDbType.Int);
            SQLParams.Add("ApplySign",mItem.ApplySign,20);
            // ApplyUserCode uses size argument 50 here where RDAHostelExitApply uses 20; ApplySign
            // uses 20 in both.
            SQLParams.Add("ApplyUserCode",mItem.ApplyUserCode,50);
            // ApplyDate is the entity's raw string, sent with SqlDbType.DateTime.
            SQLParams.Add("ApplyDate",mItem.ApplyDate,System.Data.SqlDbType.DateTime);
            SQLParams.Add("IsDelete",mItem.IsDelete,System.Data.SqlDbType.SmallInt);

            #endregion
     
            return SQLParams;
        }

        //检索语句

        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");

            // ApplyID 30 gives " And ApplyID='30'"; 0 is taken as no key and adds nothing.
            if (mItem.ApplyID != 0)
            {
                sb.Append(" And ApplyID='" + mItem.ApplyID.ToString() + "'");
            }

            // SQLEx is appended as written; the entity returns null for an empty value, so "" adds
            // nothing either.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
