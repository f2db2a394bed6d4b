/*
 * Produces stored-procedure call descriptions for field definition rows within a template, keyed
 * by FieldCode. The caller fills Item and calls SQLParamters. The switch chooses the procedure and
 * argument list, and then every field is added as a typed parameter. For Filter, GetFilterFields
 * turns FieldCode and SQLEx into one condition string.
 */
using System;
using DBComTables;
using System.Text;
using DBComTables.Sys;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 系统标头信息表 数据访问类
	/// 创建于 2016/12/25  
    /// </summary>
	public class RDASysField 
	{
        #region  字段属性

        /// <summary>
		/// 系统标头信息表_字段属性类
		/// </summary>
        private TbSysField mItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RDASysField()
        {
            // A new entity is assigned so Item is set before either method runs.
            this.Item = new TbSysField();
        }

        /// <summary>
        /// 系统标头信息表_字段属性
        /// </summary>
        public TbSysField Item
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

        #region 数据库操作


        /// <summary>
        /// 生成用于执行数据库操作的参数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strWhere = new StringBuilder("");
            DbParamters Para = new DbParamters();
            String SQLEx = "";
            // UpdateState, or any value without a case, leaves the command unset, and only the
            // field parameters are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Para.CommandText = "Proc_Sys_Field_Insert";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share these nine arguments, so a column change touches
                    // both strings and the Add calls below.
                    Para.ProcParamters = "@FieldCode,@TemplateCode,@FieldSign,@FieldName,@DefaultName,@FieldOrderID,@FieldType,@FieldLength,@IsUsed";
                    break;
                case DbParamtersEnum.Update:
                    Para.CommandText = "Proc_Sys_Field_Update";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@FieldCode,@TemplateCode,@FieldSign,@FieldName,@DefaultName,@FieldOrderID,@FieldType,@FieldLength,@IsUsed";
                    break;
                case DbParamtersEnum.Delete:
                    Para.CommandText = "Proc_Sys_Field_Delete";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed on FieldCode alone.
                    Para.ProcParamters = "@FieldCode";
                    break;
                case DbParamtersEnum.Filter:
                    Para.CommandText = "Proc_Sys_Field_Filter";
                    Para.CommandType = System.Data.CommandType.StoredProcedure;
                    Para.ProcParamters = "@SQLEx";
                    // The filter text is added ahead of the field parameters, bounded at 1000.
                    SQLEx = GetFilterFields();
                    Para.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // FieldCode is sent as UniqueIdentifier. The text and numeric fields follow, and all
            // of them are added for every operation.
            Para.Add("FieldCode", Item.FieldCode, System.Data.SqlDbType.UniqueIdentifier);
            Para.Add("TemplateCode", Item.TemplateCode, 50);
            Para.Add("FieldSign", Item.FieldSign, 30);
            Para.Add("FieldName", Item.FieldName, 30);
            Para.Add("DefaultName", Item.DefaultName, 30);
            Para.Add("FieldOrderID", Item.FieldOrderID, System.Data.SqlDbType.Int);
            Para.Add("FieldType", Item.FieldType, System.Data.SqlDbType.Int);
            Para.Add("FieldLength", Item.FieldLength, System.Data.SqlDbType.Int);
            Para.Add("IsUsed", Item.IsUsed, System.Data.SqlDbType.SmallInt);
            return Para;
        }

        /// <summary>
        /// 获得一个过滤用的SQL
        /// </summary>
        private string GetFilterFields()
        {
			StringBuilder strWhere = new StringBuilder("");
            // When FieldCode is not null, its text form is quote-doubled and matched exactly.
            // Example: a FieldCode whose text is abc gives " And FieldCode='abc'".
            if (mItem.FieldCode != null)
            {
                strWhere.Append(" And FieldCode='" + mItem.FieldCode.ToString().Replace("'", "''") + "'");
            }

            // SQLEx follows the FieldCode condition unchanged, so it must begin with And.
            if (mItem.SQLEx != null)
            {
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return (strWhere.ToString());
        }
        #endregion
	}
}
