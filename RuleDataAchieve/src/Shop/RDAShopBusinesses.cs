/*
 * Builds DbParamters for the Proc_Shop_Businesses_* stored procedures from the TbShopBusinesses in
 * Item. SQLParamters sets the procedure and its @-name list by operation, then always appends
 * fourteen fields, both BusiID and CommID among them. Insert keys on CommID while Update and
 * Delete key on BusiID. For Filter, GetFilterFields composes an SQLEx fragment from BusiID and
 * SQLEx.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Shop;
using DBComTables.Common;
namespace RuleDataAchieve.Shop
{
    public class RDAShopBusinesses
    {
        /// <summary>
        /// Shared by Item and GetFilterFields. It is set by the constructor, and a null value set
        /// later makes SQLParamters throw on its first read.
        /// </summary>
        private TbShopBusinesses mItem;

        public RDAShopBusinesses()
        {
            Item = new TbShopBusinesses();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbShopBusinesses Item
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
            // The Insert list begins with @CommID and has no @BusiID, while Update begins with
            // @BusiID and has no @CommID. Apart from that, both list the same twelve business
            // fields in the same order. Delete uses @BusiID alone.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Shop_Businesses_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@CommID,@BusiType,@BusiName,@BusiAddress,@BusiShortName,@LegalRepresentative,@LinkMan,@BusiMobileTel,@BusiWorkedTel,@BusiFax,@BusiWeb,@ServiceRange,@BusiMemo";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Shop_Businesses_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@BusiID,@BusiType,@BusiName,@BusiAddress,@BusiShortName,@LegalRepresentative,@LinkMan,@BusiMobileTel,@BusiWorkedTel,@BusiFax,@BusiWeb,@ServiceRange,@BusiMemo";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Shop_Businesses_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@BusiID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Shop_Businesses_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Only Filter builds this fragment, and it is added ahead of the fourteen
                    // field parameters.
                    string Filter = GetFilterFields();
                    Paramters.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Both BusiID (BigInt) and CommID (Int) are added on every call, so each list above
            // finds the key it names.
            Paramters.Add("BusiID", Item.BusiID, SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, SqlDbType.Int);
            Paramters.Add("BusiType", Item.BusiType, 20);
            Paramters.Add("BusiName", Item.BusiName, 50);
            Paramters.Add("BusiAddress", Item.BusiAddress, 100);
            Paramters.Add("BusiShortName", Item.BusiShortName, 20);
            Paramters.Add("LegalRepresentative", Item.LegalRepresentative, 50);
            Paramters.Add("LinkMan", Item.LinkMan, 50);
            Paramters.Add("BusiMobileTel", Item.BusiMobileTel, 50);
            Paramters.Add("BusiWorkedTel", Item.BusiWorkedTel, 50);
            Paramters.Add("BusiFax", Item.BusiFax, 50);
            Paramters.Add("BusiWeb", Item.BusiWeb, 50);
            // ServiceRange and BusiMemo use the integer overload with 1000, the largest of the
            // text fields here.
            Paramters.Add("ServiceRange", Item.ServiceRange, 1000);
            Paramters.Add("BusiMemo", Item.BusiMemo, 1000);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");
            // Unlike the service tables, this check uses greater than zero, so both 0 and negative
            // BusiID values add no condition. For example, BusiID 15 gives " And BusiID='15'".
            if (mItem.BusiID > 0L)
            {
                SQLStr.Append(" And BusiID='" + mItem.BusiID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended after the key condition with no separator inserted.
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            return SQLStr.ToString();
        }

    }
}
