/*
 * Turns the TbPersonnelDimission record held in Item into a stored-procedure call description. The
 * operation type picks the procedure name and its declared parameter names, and then every record
 * field is added as a parameter. For Filter, GetFilterFields first folds the record's key and
 * SQLEx into one clause string, which is sent as @SQLEx. Both methods read the same Item object,
 * so its fields must be set before SQLParamters is called.
 */
using DBComTables.Personnel;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 功能概述：Personnel_人事离职辅助类  
    /// 作成日期：2015/8/2 7:38:38
    /// </summary>
    public class RDAPersonnelDimission
    {

        #region 当前操作数据
        /// <summary>
        /// Read directly by GetFilterFields and through Item by SQLParamters. If null is assigned
        /// through Item, either method throws NullReferenceException.
        /// </summary>
        private TbPersonnelDimission mItem = null;
        //构造函数
        public RDAPersonnelDimission()
         {
            Item = new TbPersonnelDimission();
         }
        /// <summary>
        /// 当前操作数据
        /// </summary>
        public TbPersonnelDimission Item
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
        #endregion

        /// <summary>
        /// 参数集合(Add@")
        /// </summary>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSQL = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string Fields = "";
            // Insert and Update declare the same seven parameters, Delete declares only the key,
            // and Filter declares only @SQLEx. UpdateState, or any value with no case, sets no
            // command text or type here.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_Dimission_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DimissionCode,@UserCode,@HandoverCode,@HandoverContent,@BurdenUserCode,@HandoverDate,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_Dimission_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DimissionCode,@UserCode,@HandoverCode,@HandoverContent,@BurdenUserCode,@HandoverDate,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_Dimission_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DimissionCode";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_Dimission_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    paramters.Add("SQLEx", Fields, 1000);
                    break;
                    case DbParamtersEnum.UpdateState:
                    break;
            }

            // ======== 列出字典对象所有字段（Item.)
            paramters.Add("DimissionCode", Item.DimissionCode, System.Data.SqlDbType.UniqueIdentifier);
            // The shared block runs for every operation type. So Delete and Filter still receive
            // all seven field parameters, although their ProcParamters lists name fewer.
            paramters.Add("UserCode", Item.UserCode, 20);
            paramters.Add("HandoverCode", Item.HandoverCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("HandoverContent", Item.HandoverContent, 200);
            paramters.Add("BurdenUserCode", Item.BurdenUserCode, 20);
            paramters.Add("HandoverDate", Item.HandoverDate, System.Data.SqlDbType.SmallDateTime);
            paramters.Add("Memo", Item.Memo, 1000);
            return paramters;
        }


        /// <summary>
        /// 返回过滤条件语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            // A null key adds nothing, so an empty record with no SQLEx yields an empty string.
            // Doubling single quotes turns a value such as O'K into 'O''K' inside the literal.
            if (mItem.DimissionCode != null)
            {
                strSQL.Append(" And DimissionCode='" + mItem.DimissionCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null )
            {
                // SQLEx is appended verbatim with no separator: key K and SQLEx " And Memo='x'"
                // give " And DimissionCode='K' And Memo='x'". SQLEx must therefore carry its own
                // leading And.
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }


    }
}
