/*
 * Builds stored-procedure commands for the exit-application line table from the entity held in
 * Item. SQLParamters chooses the procedure and argument names for Insert, Update, Delete or Filter
 * and then adds fifteen fields, every entity property except SQLEx, on every call; only Filter
 * adds the SQLEx text produced by GetFilterFields. The switch has no GetMaxNum case, so that
 * command type, like UpdateState, leaves the procedure unset.
 */
using System;
using System.Data;

using KernelDev.DataAccess;

namespace RuleDataAchieve.Hostel 
{
    //* 退住申请明细的数据访问
    //* 表Hostel_ExitApplyScope

    public class RDAHostelExitApplyScope
    {

        /// <summary>
        /// The entity every command reads; it must not be null when SQLParamters runs.
        /// </summary>
        private DBComTables.Hostel.TbHostelExitApplyScope mItem;//数据表对象
    
        //** 构造函数

        public RDAHostelExitApplyScope()
        {
            Item = new DBComTables.Hostel.TbHostelExitApplyScope();
        }        
        
        //** 数据对象属性

        public DBComTables.Hostel.TbHostelExitApplyScope Item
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

                    SQLParams.CommandText = "Proc_Hostel_ExitApplyScope_Insert";                    
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Insert and Update name the same fifteen arguments, split over two string
                    // literals joined with +.
                    SQLParams.ProcParamters = "@ScopeID,@CommID,@ApplyID,@CustID,@BedTypeID,@PreExitDate,@ReasonCode,@Memo,@AuditState" + 
                    ",@IsConfirm,@ConfirmUserCode,@ConfirmDate,@AuditDate,@AuditUserCode,@IsDelete";

                    break;

                #endregion

                #region 修改数据

                case DbParamtersEnum.Update:  

                    SQLParams.CommandText = "Proc_Hostel_ExitApplyScope_Update";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    SQLParams.ProcParamters = "@ScopeID,@CommID,@ApplyID,@CustID,@BedTypeID,@PreExitDate,@ReasonCode,@Memo,@AuditState" + 
                    ",@IsConfirm,@ConfirmUserCode,@ConfirmDate,@AuditDate,@AuditUserCode,@IsDelete";

                    break;
                    
                #endregion

                #region 删除数据

                case DbParamtersEnum.Delete:  

                    SQLParams.CommandText = "Proc_Hostel_ExitApplyScope_Delete";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;

                    // Delete names three keys, @CommID, @ScopeID and @ApplyID, all taken from the
                    // entity.
                    SQLParams.ProcParamters = "@CommID,@ScopeID,@ApplyID";
                        
                    break;
                    
                #endregion

                #region 数据查询

                case DbParamtersEnum.Filter:

                    SQLParams.CommandText = "Proc_Hostel_ExitApplyScope_Filter";
                    SQLParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Filter passes only the built SQLEx text as its named argument.
                    SQLParams.ProcParamters = "@SQLEx";
                    
                    lvSQLEx = GetFilterFields();
                        
                    SQLParams.Add("SQLEx",lvSQLEx,1000);   
                    
                    break;
                    
                #endregion

                #region 更新数据的状态

                // No procedure is set for UpdateState; the parameters below are still added.
                case DbParamtersEnum.UpdateState:

                    break;

                    #endregion
            }

            #region 参数列表
            
            // Every field goes in for every command type: ids as BigInt except CommID as Int,
            // flags and AuditState as SmallInt, dates as DateTime from their raw strings, and text
            // with size arguments 20, 200, 20 and 50.
            SQLParams.Add("ScopeID",mItem.ScopeID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("CommID",mItem.CommID,System.Data.SqlDbType.Int);
            SQLParams.Add("ApplyID",mItem.ApplyID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("CustID",mItem.CustID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("BedTypeID",mItem.BedTypeID,System.Data.SqlDbType.BigInt);
            SQLParams.Add("PreExitDate",mItem.PreExitDate,System.Data.SqlDbType.DateTime);
            SQLParams.Add("ReasonCode",mItem.ReasonCode,20);
            SQLParams.Add("Memo",mItem.Memo,200);
            SQLParams.Add("AuditState",mItem.AuditState,System.Data.SqlDbType.SmallInt);
            SQLParams.Add("IsConfirm",mItem.IsConfirm,System.Data.SqlDbType.SmallInt);
            SQLParams.Add("ConfirmUserCode",mItem.ConfirmUserCode,20);
            SQLParams.Add("ConfirmDate",mItem.ConfirmDate,System.Data.SqlDbType.DateTime);
            SQLParams.Add("AuditDate",mItem.AuditDate,System.Data.SqlDbType.DateTime);
            SQLParams.Add("AuditUserCode",mItem.AuditUserCode,50);
            SQLParams.Add("IsDelete",mItem.IsDelete,System.Data.SqlDbType.SmallInt);

            #endregion
     
            return SQLParams;
        }

        //检索语句

        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");

            // ScopeID 9 gives " And ScopeID='9'", and with SQLEx " And ApplyID=3" the result is "
            // And ScopeID='9' And ApplyID=3"; a ScopeID of 0 adds no key condition.
            if (mItem.ScopeID != 0)
            {
                sb.Append(" And ScopeID='" + mItem.ScopeID.ToString() + "'");
            }

            // Only the ScopeID key is built in, so any other condition, such as one on ApplyID,
            // has to come through SQLEx.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            return sb.ToString();
        }
    }
}
