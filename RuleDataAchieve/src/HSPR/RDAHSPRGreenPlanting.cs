/*
 * Builds the stored-procedure call description for one green-planting record held in Item.
 * SQLParamters chooses a procedure name and an @-name list by operation kind, then attaches all
 * seven column values from Item whatever kind was chosen. For the filter kind it first calls
 * GetFilterFields, which turns PlantID and the item's SQLEx text into a condition fragment passed
 * as @SQLEx. Both methods read the current record at call time, so Item must be filled before
 * SQLParamters is called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Text;
using System.EnterpriseServices;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// RDAHSPRGreenPlanting
    /// </summary>
    public class RDAHSPRGreenPlanting
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads this field directly, so a record assigned
        /// through Item is what the next filter call sees.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRGreenPlanting mItem;

        /// <summary>
        /// RDAHSPRGreenPlanting
        /// </summary>
        public RDAHSPRGreenPlanting()
        {
            // Starts with an empty record so SQLParamters can read Item at once; assigning null to
            // Item later makes the first value read there throw a NullReferenceException.
            Item = new DBComTables.TELTEVIA.TbHSPRGreenPlanting();
        }

        #region "Item"
        /// <summary>
        /// Item
        /// </summary>
        /// <value>Item</value>
        /// <returns>Item</returns>
        /// <remarks>Item</remarks>
        public DBComTables.TELTEVIA.TbHSPRGreenPlanting Item
        {
            set { mItem = value; }
            get { return mItem; }
        }
        #endregion

        #region "SQL"
        /// <summary>
        /// SQL
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters section = new DbParamters();
            string sql = "";

            // Only the command text, command type and @-name list depend on Type. A Type with no
            // case leaves CommandText unset, but the column values below are still added.
            switch (Type)
            {
                //插入
                case DbParamtersEnum.Insert:

                    section.CommandText = "Proc_HSPR_GreenPlanting_Insert";
                    section.CommandType = CommandType.StoredProcedure;
                    // The insert list leaves out @PlantID, which the update and delete lists
                    // carry.
                    section.ProcParamters = "@BeltID,@VegeID,@PlantVolume,@PlantDate,@PlantCharge,@PlantMemo";
                    break;

                //更新
                case DbParamtersEnum.Update:

                    section.CommandText = "Proc_HSPR_GreenPlanting_Update";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@PlantID,@BeltID,@VegeID,@PlantVolume,@PlantDate,@PlantCharge,@PlantMemo";
                    break;

                //删除
                case DbParamtersEnum.Delete:

                    section.CommandText = "Proc_HSPR_GreenPlanting_Delete";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@PlantID";
                    break;

                //自定义条件
                case DbParamtersEnum.Filter:

                    section.CommandText = "Proc_HSPR_GreenPlanting_Filter";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    sql = GetFilterFields();
                    // @SQLEx is the only value added inside the switch; its text comes from
                    // GetFilterFields, with 1000 as the third argument.
                    section.Add("SQLEx", sql, 1000);
                    break;

                //更新状态
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These values are added for every Type, so Delete, whose list names only @PlantID,
            // still carries all seven columns.
            section.Add("PlantID", this.Item.PlantID, SqlDbType.BigInt);
            section.Add("BeltID", this.Item.BeltID, SqlDbType.BigInt);
            section.Add("VegeID", this.Item.VegeID, SqlDbType.BigInt);
            section.Add("PlantVolume", this.Item.PlantVolume, SqlDbType.Int);
            section.Add("PlantDate", this.Item.PlantDate, SqlDbType.DateTime);
            section.Add("PlantCharge", this.Item.PlantCharge, 20);
            section.Add("PlantMemo", this.Item.PlantMemo, 100);

            return section;
        }
        #endregion

        #region "URL参数拼接"
        /// <summary>
        /// GetFilterFields
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");

            // Only a positive PlantID adds a condition; an ID of 0 or below contributes nothing.
            if (mItem.PlantID.ToString() != null && mItem.PlantID > 0)
            {
                sb.Append(" And PlantID=" + mItem.PlantID.ToString());
            }

            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            // Example: PlantID 7 and SQLEx " And BeltID=3" give " And PlantID=7 And BeltID=3".
            // PlantID 0 with a null SQLEx gives an empty string.
            return sb.ToString();
        }
        #endregion
    }
}
