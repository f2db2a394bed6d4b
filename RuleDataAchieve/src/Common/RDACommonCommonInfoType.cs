/*
 * Builds stored procedure call descriptions for common info type records, identified by TypeCode
 * and Type. SQLParamters maps Insert, Update, Delete, Filter or GetMaxNum to a procedure and
 * @-name list, then attaches TypeCode, TypeName, OrganCode and Type. Filter and GetMaxNum both
 * send the condition string from GetFilterFields as SQLEx. Set Item before calling.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Common;
namespace RuleDataAchieve.Common
{
    /// <summary>
    /// 表数据访问类 Tb_Common_CommonInfoType
    /// 创建日期：2013-09-27
    /// </summary>
	public class RDACommonCommonInfoType
	{
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields. If it is null, both methods
        /// throw NullReferenceException.
        /// </summary>
        TbCommonCommonInfoType mItem;

        /// <summary>
        /// 数据库访问类构造函数
        /// </summary>
        public RDACommonCommonInfoType()
        {
            // Starts with an empty item so that a new instance can build parameters immediately.
            Item = new TbCommonCommonInfoType();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbCommonCommonInfoType Item
        {
            set { mItem = value; }
            get { return (mItem); }
        }

        /// <summary>
        /// 创建数据参数
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            string FilterData = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        Paramters.CommandText = "Proc_Common_CommonInfoType_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@TypeCode,@TypeName,@OrganCode,@Type";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        Paramters.CommandText = "Proc_Common_CommonInfoType_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@TypeCode,@TypeName,@OrganCode,@Type";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        Paramters.CommandText = "Proc_Common_CommonInfoType_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Delete identifies a row by TypeCode together with Type, while Filter
                        // conditions only on TypeCode.
                        Paramters.ProcParamters = "@TypeCode,@Type";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        Paramters.CommandText = "Proc_Common_CommonInfoType_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";
                        FilterData = GetFilterFields();
                        Paramters.Add("SQLEx", FilterData, 1000);
                        break;
                    }
                // GetMaxNum reuses the Filter condition text built from the same item.
                case DbParamtersEnum.GetMaxNum:
                    {
                        Paramters.CommandText = "Proc_Common_CommonInfoType_GetMaxNum";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";
                        FilterData = GetFilterFields();
                        Paramters.Add("SQLEx", FilterData, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // All four fields are added for every kind, after SQLEx when that is present.
            Paramters.Add("TypeCode", Item.TypeCode, 20);
            Paramters.Add("TypeName", Item.TypeName, 50);
            Paramters.Add("OrganCode",Item.OrganCode,20);
            Paramters.Add("Type",Item.Type,20);
            return (Paramters);
        }

        private string GetFilterFields()
        {
            // With TypeCode and SQLEx both null, the result is an empty string.
            StringBuilder ret = new StringBuilder("");

            if (mItem.TypeCode != null)
            {
                // Single quotes are doubled to keep the value inside the literal: TypeCode B'2
                // gives " And TypeCode='B''2'".
                ret.Append(" And TypeCode='" + mItem.TypeCode.ToString().Replace("'", "''") + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the TypeCode condition.
                ret.Append( mItem.SQLEx.ToString());
            }

            return (ret.ToString());
        }
	}
}
