/*
 * Builds stored procedure call descriptions for department info records, which carry a type,
 * title, content, author, issue date, department code and corp code. SQLParamters sets the
 * procedure and @-name list for Insert, Update, Delete or Filter, then always attaches all eight
 * item fields. For Filter, GetFilterFields first turns IID and SQLEx into the condition string
 * passed as SQLEx. Fill Item before calling.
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
    /// 表数据访问类 Tb_Common_DepartmentInfo
    /// 创建日期：2013-10-09
    /// </summary>
	public class RDACommonDepartmentInfo
	{
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields. A null here throws
        /// NullReferenceException in both methods.
        /// </summary>
        TbCommonDepartmentInfo mItem;

        /// <summary>
        /// 数据库访问类构造函数
        /// </summary>
        public RDACommonDepartmentInfo()
        {
            // Starts with an empty item so that parameters can be built at once.
            Item = new TbCommonDepartmentInfo();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbCommonDepartmentInfo Item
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
            // Insert and Update name all eight fields, while Delete keys on IID alone. A kind with
            // no case leaves CommandText unset.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        Paramters.CommandText = "Proc_Common_DepartmentInfo_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@TypeCode,@Title,@Content,@UserName,@IssueDate,@DepCode,@CorpCode";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        Paramters.CommandText = "Proc_Common_DepartmentInfo_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@TypeCode,@Title,@Content,@UserName,@IssueDate,@DepCode,@CorpCode";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        Paramters.CommandText = "Proc_Common_DepartmentInfo_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        Paramters.CommandText = "Proc_Common_DepartmentInfo_Filter";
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
            // These eight parameters are added for every kind.
            Paramters.Add("IID",Item.IID, SqlDbType.BigInt);
            // TypeCode is sent as SqlDbType.UniqueIdentifier, and CorpCode below as SqlDbType.Int.
            Paramters.Add("TypeCode",Item.TypeCode, SqlDbType.UniqueIdentifier);
            Paramters.Add("Title",Item.Title, 100);
            Paramters.Add("Content",Item.Content, SqlDbType.NText);
            Paramters.Add("UserName",Item.UserName, 50);
            Paramters.Add("IssueDate",Item.IssueDate, SqlDbType.DateTime);
            Paramters.Add("DepCode",Item.DepCode, 20);
            Paramters.Add("CorpCode", Item.CorpCode, SqlDbType.Int);
            return (Paramters);
        }

        /// <summary>
        /// IID 0 counts as no key condition. With a null SQLEx as well, the result is an empty
        /// string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder ret = new StringBuilder("");

            if (mItem.IID!=0)
            {
                // IID 42 gives " And IID='42'".
                ret.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended directly, with no separator.
                ret.Append( mItem.SQLEx.ToString());
            }

            return (ret.ToString());
        }
	}
}
