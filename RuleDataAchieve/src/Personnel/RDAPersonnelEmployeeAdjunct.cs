/*
 * Describes the stored-procedure call for one TbPersonnelEmployeeAdjunct record held in Item. The
 * operation type picks the procedure name and the declared parameter names, and then all six
 * record fields are added as parameters. Filter also sends a clause string, built by
 * GetFilterFields from the record's UserAdjunctCode and SQLEx. Both methods read the one Item
 * object, so it must be filled before SQLParamters runs.
 */
using DBComTables.Personnel;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 功能概述：Personnel_人事员工附件辅助类  
    /// 作成日期：2015/8/16 7:55:36
    /// </summary>
    public class RDAPersonnelEmployeeAdjunct
    {

        #region 当前操作数据
        /// <summary>
        /// Read directly by GetFilterFields and via Item by SQLParamters. Assigning null through
        /// Item makes both throw NullReferenceException.
        /// </summary>
        private TbPersonnelEmployeeAdjunct mItem = null;
        //构造函数
        public RDAPersonnelEmployeeAdjunct()
         {
            // Starting with an empty record means SQLParamters can be called right after
            // construction.
            Item = new TbPersonnelEmployeeAdjunct();
         }
        /// <summary>
        /// 当前操作数据
        /// </summary>
        public TbPersonnelEmployeeAdjunct Item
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
            // Insert and Update declare the six fields in the order they are added below. Delete
            // keys on UserAdjunctCode alone, and UpdateState sets no command text or type.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_EmployeeAdjunct_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@UserAdjunctCode,@UserCode,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_EmployeeAdjunct_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@UserAdjunctCode,@UserCode,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_EmployeeAdjunct_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@UserAdjunctCode";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_EmployeeAdjunct_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    // Added ahead of the shared block, so @SQLEx is first in the collection and
                    // the six field parameters still follow it.
                    paramters.Add("SQLEx", Fields, 1000);
                    break;
                    case DbParamtersEnum.UpdateState:
                    break;
            }

            // ======== 列出字典对象所有字段（Item.)
            paramters.Add("UserAdjunctCode", Item.UserAdjunctCode, 20);
            // Shared by all operation types. FileSize alone goes as Decimal; the other fields
            // carry a length, such as 300 for FilPath.
            paramters.Add("UserCode", Item.UserCode, 20);
            paramters.Add("AdjunctName", Item.AdjunctName, 100);
            paramters.Add("FilPath", Item.FilPath, 300);
            paramters.Add("FileExName", Item.FileExName, 10);
            paramters.Add("FileSize", Item.FileSize, System.Data.SqlDbType.Decimal);
            return paramters;
        }


        /// <summary>
        /// 返回过滤条件语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.UserAdjunctCode != null)
            {
                // Skipped when UserAdjunctCode is null. Quote doubling keeps a code like A'1
                // inside the literal as 'A''1'.
                strSQL.Append(" And UserAdjunctCode='" + mItem.UserAdjunctCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null )
            {
                // Appended verbatim with no separator, so SQLEx must begin with its own " And ".
                // With neither value set, the method returns an empty string.
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }


    }
}
