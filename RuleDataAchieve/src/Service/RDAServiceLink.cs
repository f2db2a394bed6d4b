/*
 * Builds DbParamters for the Proc_Service_Link_* stored procedures from the TbServiceLink in Item.
 * SQLParamters chooses the procedure and its @-name list by operation, then always appends LinkID,
 * LinkCode, LinkName and LinkAddr. Both Filter and GetMaxNum send an SQLEx fragment built by
 * GetFilterFields from LinkID and SQLEx, so both procedures see the same condition text.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Service;
using DBComTables.Common;
namespace RuleDataAchieve.Service
{
    public class RDAServiceLink
    {
        /// <summary>
        /// Backing field shared with GetFilterFields. It is non-null after construction, but if it
        /// is set to null, SQLParamters fails on its first read.
        /// </summary>
        private TbServiceLink mItem;

        public RDAServiceLink()
        {
            Item = new TbServiceLink();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbServiceLink Item
        {
            get
            {
                return this.mItem;
            }
            set
            {
                this.mItem = value;
            }
        }

        /// <summary>
        /// 操作参数集
        /// </summary>
        /// <param name="Type">参数类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            // Insert and Update list all four link fields, and Delete lists only @LinkID.
            // UpdateState sets no command.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Service_Link_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@LinkID,@LinkCode,@LinkName,@LinkAddr";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Service_Link_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@LinkID,@LinkCode,@LinkName,@LinkAddr";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Service_Link_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@LinkID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Service_Link_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    string Filter = GetFilterFields();
                    Paramters.Add("SQLEx", Filter, 1000);
                    break;
                // Reuses the Filter fragment for the GetMaxNum procedure. For example, LinkID 0
                // with SQLEx " And LinkCode='x'" sends just that SQLEx text.
                case DbParamtersEnum.GetMaxNum:
                    Paramters.CommandText = "Proc_Service_Link_GetMaxNum";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    string FilterMax = GetFilterFields();
                    Paramters.Add("SQLEx", FilterMax, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added on every call. LinkID is BigInt, and LinkCode, LinkName and LinkAddr take the
            // integer overload with 20, 30 and 50.
            Paramters.Add("LinkID", Item.LinkID, SqlDbType.BigInt);
            Paramters.Add("LinkCode", Item.LinkCode, 20);
            Paramters.Add("LinkName", Item.LinkName, 30);
            Paramters.Add("LinkAddr", Item.LinkAddr, 50);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");
            // LinkID 0 adds nothing. For example, LinkID 12 gives " And LinkID='12'", and any
            // SQLEx is appended right after it.
            if (mItem.LinkID != 0)
            {
                SQLStr.Append(" And LinkID='" + mItem.LinkID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when LinkID is 0 and SQLEx is null.
            return SQLStr.ToString();
        }

    }
}
