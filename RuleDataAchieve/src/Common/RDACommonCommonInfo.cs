/*
 * Builds stored procedure call descriptions for common info records, including reader and has-read
 * name and code lists. SQLParamters sets the procedure and @-name list for Insert, Update, Delete
 * or Filter, then always attaches all fifteen item fields. For Filter, GetFilterFields first turns
 * the item's IID and SQLEx into the condition string passed as SQLEx. Item must be filled before
 * the call, because its values are read then.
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
    /// 表数据访问类 Tb_Common_CommonInfo
    /// 创建日期：2013-10-17
    /// </summary>
	public class RDACommonCommonInfo
	{
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields. A null here throws
        /// NullReferenceException in both methods.
        /// </summary>
        TbCommonCommonInfo mItem;

        /// <summary>
        /// 数据库访问类构造函数
        /// </summary>
        public RDACommonCommonInfo()
        {
            // Starts with an empty item so that the builders can run before Item is assigned.
            Item = new TbCommonCommonInfo();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbCommonCommonInfo Item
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
                        Paramters.CommandText = "Proc_Common_CommonInfo_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Insert and Update both name all fifteen fields, matching the fifteen
                        // parameters added after the switch.
                        Paramters.ProcParamters = "@IID,@DepCode,@OrganCode,@TypeCode,@Title,@Content,@UserName,@IssueDate,@Type,@ReadDepartName,@ReadDepartCode,@ReadUserName,@ReadUserCode,@HaveReadUserName,@HaveReadUserCode";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        Paramters.CommandText = "Proc_Common_CommonInfo_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@DepCode,@OrganCode,@TypeCode,@Title,@Content,@UserName,@IssueDate,@Type,@ReadDepartName,@ReadDepartCode,@ReadUserName,@ReadUserCode,@HaveReadUserName,@HaveReadUserCode";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        Paramters.CommandText = "Proc_Common_CommonInfo_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID";
                        // Delete keys on IID alone, though the full field set is still attached
                        // below.
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        Paramters.CommandText = "Proc_Common_CommonInfo_Filter";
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
            // These fifteen parameters are added for every kind.
            Paramters.Add("IID",Item.IID, SqlDbType.BigInt);
            Paramters.Add("DepCode",Item.DepCode, 20);
            Paramters.Add("OrganCode",Item.OrganCode, 20);
            // TypeCode is sent as SqlDbType.UniqueIdentifier, not as sized text.
            Paramters.Add("TypeCode",Item.TypeCode, SqlDbType.UniqueIdentifier);
            Paramters.Add("Title",Item.Title, 100);
            Paramters.Add("Content",Item.Content, SqlDbType.NText);
            Paramters.Add("UserName",Item.UserName, 50);
            Paramters.Add("IssueDate",Item.IssueDate, SqlDbType.DateTime);
            Paramters.Add("Type",Item.Type, 20);
            // The six reader fields pass SqlDbType.VarChar rather than a number, unlike the
            // earlier text fields.
            Paramters.Add("ReadDepartName", Item.ReadDepartName, SqlDbType.VarChar);
            Paramters.Add("ReadDepartCode", Item.ReadDepartCode, SqlDbType.VarChar);
            Paramters.Add("ReadUserName", Item.ReadUserName, SqlDbType.VarChar);
            Paramters.Add("ReadUserCode", Item.ReadUserCode, SqlDbType.VarChar);
            Paramters.Add("HaveReadUserName", Item.HaveReadUserName, SqlDbType.VarChar);
            Paramters.Add("HaveReadUserCode", Item.HaveReadUserCode, SqlDbType.VarChar);
            return (Paramters);
        }

        /// <summary>
        /// IID 0 means no key condition. With a null SQLEx as well, the result is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder ret = new StringBuilder("");

            if (mItem.IID!=0)
            {
                // The IID is not quoted here: IID 42 gives " And IID=42".
                ret.Append(" And IID=" + mItem.IID.ToString());
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is concatenated directly, with no separator.
                ret.Append( mItem.SQLEx.ToString());
            }

            return (ret.ToString());
        }
	}
}
