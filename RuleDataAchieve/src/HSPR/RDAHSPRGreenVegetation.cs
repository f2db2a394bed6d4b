/*
 * Describes stored-procedure calls for one vegetation record kept in Item. SQLParamters sets the
 * procedure name and @-name list for the requested operation, then adds all nine columns of Item
 * in every case. The filter case builds its @SQLEx text through GetFilterFields from VegeID and
 * the record's own SQLEx string. Nothing is cached, so the values sent are those in Item at the
 * moment SQLParamters runs.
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
    /// RDAHSPRGreenVegetation
    /// </summary>
    public class RDAHSPRGreenVegetation
    {
        /// <summary>
        /// Read directly by GetFilterFields and through Item by SQLParamters; replacing it changes
        /// what both methods produce next.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRGreenVegetation mItem;

        /// <summary>
        /// RDAHSPRGreenVegetation
        /// </summary>
        public RDAHSPRGreenVegetation()
        {
            // An empty record is created up front so both methods can read fields without first
            // checking Item for null.
            Item = new DBComTables.TELTEVIA.TbHSPRGreenVegetation();
        }

        #region "Item"
        /// <summary>
        /// Item
        /// </summary>
        /// <value>Item</value>
        /// <returns>Item</returns>
        /// <remarks>Item</remarks>
        public DBComTables.TELTEVIA.TbHSPRGreenVegetation Item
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

            // The switch fixes only which procedure and which @-names are used. Values are
            // attached after it, so an unmatched Type still returns every column but no
            // CommandText.
            switch (Type)
            {
                //插入
                case DbParamtersEnum.Insert:

                    section.CommandText = "Proc_HSPR_GreenVegetation_Insert";
                    section.CommandType = CommandType.StoredProcedure;
                    // Insert sends @IsDelete along with the descriptive columns but not @VegeID;
                    // Update adds @VegeID at the front of the same list.
                    section.ProcParamters = "@CommID,@VegeName,@VegeType,@unitage,@VegeHabit,@VegeChar,@VegeMemo,@IsDelete";
                    break;

                //更新
                case DbParamtersEnum.Update:

                    section.CommandText = "Proc_HSPR_GreenVegetation_Update";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@VegeID,@CommID,@VegeName,@VegeType,@unitage,@VegeHabit,@VegeChar,@VegeMemo,@IsDelete";
                    break;

                //删除
                case DbParamtersEnum.Delete:
                    section.CommandText = "Proc_HSPR_GreenVegetation_Delete";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@VegeID";
                    break;

                //自定义条件
                case DbParamtersEnum.Filter:

                    section.CommandText = "Proc_HSPR_GreenVegetation_Filter";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    sql = GetFilterFields();
                    // The filter text is added here with 1000 as its third argument; it is the
                    // only value added before the column values.
                    section.Add("SQLEx", sql, 1000);
                    break;

                //更新状态
                case DbParamtersEnum.UpdateState:
                    // UpdateState sets no procedure, so its result holds only the column values
                    // added below.
                    break;
            }

            // Added for every Type. IDs, CommID and IsDelete use an SqlDbType, while the text
            // columns use the overload that takes a number (50, 20, 400 and so on).
            section.Add("VegeID", this.Item.VegeID, SqlDbType.BigInt);
            section.Add("CommID", this.Item.CommID, SqlDbType.Int);
            section.Add("VegeName", this.Item.VegeName, 50);
            section.Add("VegeType", this.Item.VegeType, 20);
            section.Add("unitage", this.Item.unitage, 20);
            section.Add("VegeHabit", this.Item.VegeHabit, 50);
            section.Add("VegeChar", this.Item.VegeChar, 400);
            section.Add("VegeMemo", this.Item.VegeMemo, 100);
            section.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);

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

            // VegeID must be positive to add a condition, so 0 and negative IDs filter on SQLEx
            // alone.
            if (mItem.VegeID.ToString() != null && mItem.VegeID > 0)
            {
                sb.Append(" And VegeID=" + mItem.VegeID.ToString());
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as is, with no separator, after any VegeID condition.
                sb.Append(mItem.SQLEx.ToString());
            }

            // Example: VegeID 12 with SQLEx " And CommID=4" returns " And VegeID=12 And CommID=4";
            // VegeID 0 and a null SQLEx return an empty string.
            return sb.ToString();
        }
        #endregion
    }
}
