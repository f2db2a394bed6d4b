/*
 * Builds the stored-procedure call for stock-taking headers, each recording a warehouse,
 * organisation, count number, dates, people and check state. SQLParamters selects the Insert,
 * Update, Delete or Filter procedure and its parameter-name list. It then adds sixteen fields from
 * Item. For Filter, it also passes a condition produced by GetFilterFields from InventoryId and
 * SQLEx. The detail lines of a stock-take are built by RDAClubInventoryDetail, which refers to
 * this record through its InventoryId.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubInventory
    {
        /// <summary>
        /// Record whose values feed every parameter. The constructor gives it a new instance.
        /// </summary>
        private DBComTables.Club.TbClubInventory mItem = default(DBComTables.Club.TbClubInventory);
        public RDAClubInventory()
        {
            Item = new DBComTables.Club.TbClubInventory();
        }

        public DBComTables.Club.TbClubInventory Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// Returns a new parameter set each time. Type chooses the procedure, and Item supplies the
        /// values.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dPara = new DbParamters();
            string strFilter = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dPara.CommandText = "Proc_Club_Inventory_Insert";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@InventoryId,@InventoryType,@OrganCode,@CommID,@WareHouseID,@InventoryNum,@UserCode,@InventoryDate,@RegDate,@AssassinsName,@MonitorName,@CheckUserCode,@IsCheck,@IsDelete,@IsOrgan,@Mark";

                    break;
                case DbParamtersEnum.Update:
                    dPara.CommandText = "Proc_Club_Inventory_Update";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@InventoryId,@InventoryType,@OrganCode,@CommID,@WareHouseID,@InventoryNum,@UserCode,@InventoryDate,@RegDate,@AssassinsName,@MonitorName,@CheckUserCode,@IsCheck,@IsDelete,@IsOrgan,@Mark";

                    break;
                case DbParamtersEnum.Delete:
                    dPara.CommandText = "Proc_Club_Inventory_Delete";
                    dPara.CommandType = CommandType.StoredProcedure;
                    // Delete names only @InventoryId, so Item.InventoryId selects the header.
                    dPara.ProcParamters = "@InventoryId";

                    break;
                case DbParamtersEnum.Filter:
                    dPara.CommandText = "Proc_Club_Inventory_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    // The condition string is passed with a size of 1000.
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // The three identifiers, including InventoryType, go as BigInt. These Add calls run
            // for every operation.
            dPara.Add("InventoryId", Item.InventoryId, SqlDbType.BigInt);
            dPara.Add("InventoryType", Item.InventoryType, SqlDbType.BigInt);
            dPara.Add("WareHouseID", Item.WareHouseID, SqlDbType.BigInt);
            dPara.Add("OrganCode", Item.OrganCode, 20);
            dPara.Add("CommID", Item.CommID, SqlDbType.Int);
            // InventoryNum is sent as text of size 50, not as a number.
            dPara.Add("InventoryNum", Item.InventoryNum, 50);
            dPara.Add("UserCode", Item.UserCode, 20);
            dPara.Add("InventoryDate", Item.InventoryDate, SqlDbType.DateTime);
            dPara.Add("RegDate", Item.RegDate, SqlDbType.DateTime);
            dPara.Add("AssassinsName", Item.AssassinsName, 20);
            dPara.Add("MonitorName", Item.MonitorName, 20);
            dPara.Add("CheckUserCode", Item.CheckUserCode, 20);
            // IsCheck, IsDelete and IsOrgan go as Int.
            dPara.Add("IsCheck", Item.IsCheck, SqlDbType.Int);
            dPara.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            dPara.Add("IsOrgan", Item.IsOrgan, SqlDbType.Int);
            // Mark allows size 200.
            dPara.Add("Mark", Item.Mark, 200);
            return dPara;
        }

        /// <summary>
        /// An InventoryId of 0 adds no key test. For example, 42 gives " And
        /// Tb_Club_Inventory.InventoryId='42'". The column is qualified by its table name and the
        /// numeric value is quoted; SQLEx then follows as given.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.InventoryId != 0)
            {
                strSQL.Append(" And Tb_Club_Inventory.InventoryId='" + mItem.InventoryId.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }

    }

}
