/*
 * Builds DbParamters for the Proc_Service_Local_* stored procedures from the TbServiceLocal in
 * Item. SQLParamters selects the procedure and @-name list by operation. It then always appends
 * ten fields covering the company name, its contact details, TypeCode and FlatName. For Filter,
 * GetFilterFields derives an SQLEx fragment from InfoID and SQLEx, and that fragment is added
 * before the other fields.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Service;
using DBComTables.Common;
namespace RuleDataAchieve.Service
{
    public class RDAServiceLocal
    {
        /// <summary>
        /// Shared by Item and GetFilterFields. The constructor fills it, and replacing it with null
        /// makes SQLParamters throw on its first read.
        /// </summary>
        private TbServiceLocal mItem;

        public RDAServiceLocal()
        {
            Item = new TbServiceLocal();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbServiceLocal Item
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
            // Insert and Update share a ten-name list that matches the order of the Add calls
            // below. Delete keys on @InfoID only.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Service_Local_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID,@CorpName,@Address,@Post,@Tel,@Fax,@Email,@Web,@TypeCode,@FlatName";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Service_Local_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID,@CorpName,@Address,@Post,@Tel,@Fax,@Email,@Web,@TypeCode,@FlatName";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Service_Local_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Service_Local_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Only Filter adds SQLEx. Because it is added here, SQLEx comes first in the
                    // parameter collection.
                    string Filter = GetFilterFields();
                    Paramters.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These run for every operation. All fields except InfoID use the integer overload,
            // with Tel and Fax at 200 and Post at 10.
            Paramters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            Paramters.Add("CorpName", Item.CorpName, 20);
            Paramters.Add("Address", Item.Address, 50);
            Paramters.Add("Post", Item.Post, 10);
            Paramters.Add("Tel", Item.Tel, 200);
            Paramters.Add("Fax", Item.Fax, 200);
            Paramters.Add("Email", Item.Email, 50);
            Paramters.Add("Web", Item.Web, 50);
            Paramters.Add("TypeCode", Item.TypeCode, 20);
            Paramters.Add("FlatName", Item.FlatName, 20);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");
            // InfoID 0 skips the key condition. For example, InfoID 8 gives " And InfoID='8'", and
            // with SQLEx also null the method returns an empty string.
            if (mItem.InfoID != 0)
            {
                SQLStr.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx follows the key condition directly, with no separator inserted between
                // them.
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            return SQLStr.ToString();
        }

    }
}
