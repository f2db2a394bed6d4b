/*
 * Builds stored procedure call descriptions for community service records, keyed by InfoId and
 * held in one settable item. SQLParamters sets the procedure and @-name list for Insert, Update,
 * Delete or Filter, then always attaches all eight item fields. For Filter, GetFilterFields first
 * turns InfoId and SQLEx into a condition string passed as SQLEx with 3000 as its number argument.
 * Item must be filled before the call.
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
    /// 表数据访问类 Tb_Common_CommunityService
    /// 创建日期：2013-10-14
    /// </summary>
	public class RDACommonCommunityService
	{
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields. A null here makes both methods
        /// throw NullReferenceException.
        /// </summary>
        TbCommonCommunityService mItem;

        /// <summary>
        /// 数据库访问类构造函数
        /// </summary>
        public RDACommonCommunityService()
        {
            // Starts with an empty item so that the builders can run immediately.
            Item = new TbCommonCommunityService();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbCommonCommunityService Item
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
                        Paramters.CommandText = "Proc_Common_CommunityService_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@InfoId,@OrganCode,@DepCode,@Title,@Content,@UserCode,@IssueDate,@InfoTypeName";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        Paramters.CommandText = "Proc_Common_CommunityService_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@InfoId,@OrganCode,@DepCode,@Title,@Content,@UserCode,@IssueDate,@InfoTypeName";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        Paramters.CommandText = "Proc_Common_CommunityService_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Delete keys on InfoId alone. The other fields are still attached below.
                        Paramters.ProcParamters = "@InfoId";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        Paramters.CommandText = "Proc_Common_CommunityService_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";
                        FilterData = GetFilterFields();
                        // This file passes 3000 for SQLEx, where the other record files in this
                        // set pass 1000.
                        Paramters.Add("SQLEx", FilterData, 3000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // These eight parameters are added for every kind.
            Paramters.Add("InfoId",Item.InfoId, SqlDbType.BigInt);
            Paramters.Add("OrganCode",Item.OrganCode, 20);
            Paramters.Add("DepCode",Item.DepCode, 20);
            Paramters.Add("Title",Item.Title, 100);
            // Content uses SqlDbType.Text here.
            Paramters.Add("Content",Item.Content, SqlDbType.Text);
            Paramters.Add("UserCode",Item.UserCode, 20);
            Paramters.Add("IssueDate",Item.IssueDate, SqlDbType.DateTime);
            Paramters.Add("InfoTypeName",Item.InfoTypeName, 20);
            return (Paramters);
        }

        private string GetFilterFields()
        {
            StringBuilder ret = new StringBuilder("");

            // An InfoId of 0 means no key condition. If SQLEx is also null, the result is empty.
            if (mItem.InfoId != 0)
            {
                // The value is unquoted and followed by a space: InfoId 42 gives " And InfoId=42
                // ".
                ret.Append(" And InfoId=" + mItem.InfoId.ToString() + " ");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx follows the InfoId condition directly.
                ret.Append( mItem.SQLEx.ToString());
            }

            return (ret.ToString());
        }
	}
}
