/*
 * Builds stored procedure call descriptions for branch info type records identified by TypeCode
 * and BranchID. SQLParamters maps Insert, Update, Delete, Filter or GetMaxNum to a procedure and
 * @-name list, then attaches TypeCode, TypeName and BranchID. Filter and GetMaxNum both send the
 * same condition string built by GetFilterFields as SQLEx. Set Item's fields before calling
 * SQLParamters.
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
    /// 表数据访问类 Tb_Common_BranchInfoType
    /// 创建日期：2013-09-27
    /// </summary>
	public class RDACommonBranchInfoType
	{
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields. If it is null, both methods
        /// throw NullReferenceException.
        /// </summary>
        TbCommonBranchInfoType mItem;

        /// <summary>
        /// 数据库访问类构造函数
        /// </summary>
        public RDACommonBranchInfoType()
        {
            // Starts with an empty item so that parameters can be built without an assignment
            // first.
            Item = new TbCommonBranchInfoType();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbCommonBranchInfoType Item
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
                        Paramters.CommandText = "Proc_Common_BranchInfoType_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@TypeCode,@TypeName,@BranchID";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        Paramters.CommandText = "Proc_Common_BranchInfoType_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@TypeCode,@TypeName,@BranchID";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        Paramters.CommandText = "Proc_Common_BranchInfoType_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Delete identifies a row by TypeCode together with BranchID, unlike
                        // Filter, which only conditions on TypeCode.
                        Paramters.ProcParamters = "@TypeCode,@BranchID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        Paramters.CommandText = "Proc_Common_BranchInfoType_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";
                        FilterData = GetFilterFields();
                        Paramters.Add("SQLEx", FilterData, 1000);
                        break;
                    }
                // GetMaxNum reuses the Filter condition text, so the same item fields narrow both
                // procedures.
                case DbParamtersEnum.GetMaxNum:
                    {
                        Paramters.CommandText = "Proc_Common_BranchInfoType_GetMaxNum";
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
            // All three fields are added for every kind, after SQLEx when that was added.
            Paramters.Add("TypeCode", Item.TypeCode, 20);
            Paramters.Add("TypeName", Item.TypeName, 50);
            Paramters.Add("BranchID",Item.BranchID,20);
            return (Paramters);
        }

        private string GetFilterFields()
        {
            // When TypeCode and SQLEx are both null, the result is an empty string.
            StringBuilder ret = new StringBuilder("");

            if (mItem.TypeCode != null)
            {
                // The column carries its table name, and single quotes are doubled: TypeCode X'1
                // gives " And Tb_Common_BranchInfoType.TypeCode='X''1'".
                ret.Append(" And Tb_Common_BranchInfoType.TypeCode='" + mItem.TypeCode.ToString().Replace("'", "''") + "'");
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
