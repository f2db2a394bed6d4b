/*
 * Builds DbParamters bundles for the Proc_Equipment_Evian stored procedures from the
 * TbEquipmentEvian row in Item. SQLParamters picks the procedure by DbParamtersEnum, then adds
 * twenty-five columns from Item, ChangeUserName among them. The Filter case also adds a SQLEx
 * string that GetFilterFields makes from EvianID and Item.SQLEx. Item must hold the intended
 * values before SQLParamters is called.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// TbEquipmentEvian 的摘要说明
    /// </summary>
    public class RDAEquipmentEvian
    {

        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, and the constructor ensures
        /// it starts non-null.
        /// </summary>
        private TbEquipmentEvian mItem = null;

        public RDAEquipmentEvian()
        {
            Item = new TbEquipmentEvian();
        }

        public TbEquipmentEvian Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region  操作参数

        /// <summary>
        /// SQL参数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            #region Define
            System.Text.StringBuilder SQLValue = new System.Text.StringBuilder("");
            DbParamters Paramter = new DbParamters();
            string SQLEx = "";
            #endregion

            #region 设置参数
            switch (Type)
            {
                // Insert and Update name the same twenty-four parameters, @EvianID included.
                // Neither list names @ChangeUserName, even though it is added below.
                case DbParamtersEnum.Insert:
                    Paramter.CommandText = "Proc_Equipment_Evian_Insert";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@EvianID,@CommID,@DeviceID,@EvianDueDate,@GenreStartDate,@GenreEndDate,@GenreCalcBeginDate,@GenrePeriod,@GenreTimes,@FixGenreDate1,@FixGenreDate2,@FixGenreDate3,@FixGenreDate4,@GenreReason,@ActualStartDate,@ActualEndDate,@ActualGenreTimes,@ActualCycleSituation,@ActualGenreDate1,@ActualGenreDate2,@ActualGenreDate3,@ActualGenreDate4,@ActualGenreSituation,@ActualTempSituation";
                    break;
                case DbParamtersEnum.Update:
                    Paramter.CommandText = "Proc_Equipment_Evian_Update";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@EvianID,@CommID,@DeviceID,@EvianDueDate,@GenreStartDate,@GenreEndDate,@GenreCalcBeginDate,@GenrePeriod,@GenreTimes,@FixGenreDate1,@FixGenreDate2,@FixGenreDate3,@FixGenreDate4,@GenreReason,@ActualStartDate,@ActualEndDate,@ActualGenreTimes,@ActualCycleSituation,@ActualGenreDate1,@ActualGenreDate2,@ActualGenreDate3,@ActualGenreDate4,@ActualGenreSituation,@ActualTempSituation";
                    break;
                // Delete is the only case naming @ChangeUserName, so Item.ChangeUserName together
                // with EvianID has to be set before a delete.
                case DbParamtersEnum.Delete:
                    Paramter.CommandText = "Proc_Equipment_Evian_Delete";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@EvianID,@ChangeUserName";
                    break;
                case DbParamtersEnum.Filter:
                    Paramter.CommandText = "Proc_Equipment_Evian_Filter";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Every column below is added for every Type after the switch. ProcParamters decides
            // which names each procedure lists, so a field left unset on Item still travels with
            // whatever default it holds.
            Paramter.Add("EvianID", Item.EvianID, SqlDbType.BigInt);
            Paramter.Add("CommID", Item.CommID, SqlDbType.Int);
            Paramter.Add("DeviceID", Item.DeviceID, SqlDbType.BigInt);
            // These planned dates, along with GenrePeriod and GenreTimes as Int, describe the
            // schedule. GenreCalcBeginDate sits between the start and end dates and the count
            // fields.
            Paramter.Add("EvianDueDate", Item.EvianDueDate, SqlDbType.DateTime);
            Paramter.Add("GenreStartDate", Item.GenreStartDate, SqlDbType.DateTime);
            Paramter.Add("GenreEndDate", Item.GenreEndDate, SqlDbType.DateTime);
            Paramter.Add("GenreCalcBeginDate", Item.GenreCalcBeginDate, SqlDbType.DateTime);
            Paramter.Add("GenrePeriod", Item.GenrePeriod, SqlDbType.Int);
            Paramter.Add("GenreTimes", Item.GenreTimes, SqlDbType.Int);
            // Four numbered planned dates. The Actual block below has a matching ActualGenreDate1
            // to ActualGenreDate4.
            Paramter.Add("FixGenreDate1", Item.FixGenreDate1, SqlDbType.DateTime);
            Paramter.Add("FixGenreDate2", Item.FixGenreDate2, SqlDbType.DateTime);
            Paramter.Add("FixGenreDate3", Item.FixGenreDate3, SqlDbType.DateTime);
            Paramter.Add("FixGenreDate4", Item.FixGenreDate4, SqlDbType.DateTime);
            Paramter.Add("GenreReason", Item.GenreReason, 200);
            // Actual values recorded against the plan. The text fields ActualCycleSituation,
            // ActualGenreSituation and ActualTempSituation each take the integer 200.
            Paramter.Add("ActualStartDate", Item.ActualStartDate, SqlDbType.DateTime);
            Paramter.Add("ActualEndDate", Item.ActualEndDate, SqlDbType.DateTime);
            Paramter.Add("ActualGenreTimes", Item.ActualGenreTimes, SqlDbType.Int);
            Paramter.Add("ActualCycleSituation", Item.ActualCycleSituation, 200);
            Paramter.Add("ActualGenreDate1", Item.ActualGenreDate1, SqlDbType.DateTime);
            Paramter.Add("ActualGenreDate2", Item.ActualGenreDate2, SqlDbType.DateTime);
            Paramter.Add("ActualGenreDate3", Item.ActualGenreDate3, SqlDbType.DateTime);
            Paramter.Add("ActualGenreDate4", Item.ActualGenreDate4, SqlDbType.DateTime);
            Paramter.Add("ActualGenreSituation", Item.ActualGenreSituation, 200);
            Paramter.Add("ActualTempSituation", Item.ActualTempSituation, 200);
            // Added with 50 for every Type, but only the Delete list names it.
            Paramter.Add("ChangeUserName", Item.ChangeUserName, 50);
            
            #endregion

            return Paramter;
        }

        /// <summary>
        /// 获取过滤字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // EvianID 0 adds no clause, and EvianID 21 gives " And EvianID='21'". Item.SQLEx is
            // appended verbatim with no separator, so " And CommID=1" yields " And EvianID='21'
            // And CommID=1".
            System.Text.StringBuilder SQLStr = new System.Text.StringBuilder("");

            //添加过滤
            if (mItem.EvianID != 0)
            {
                SQLStr.Append(" And EvianID='" + mItem.EvianID.ToString() + "'");
            }


            if (mItem.SQLEx != null)
            {
                SQLStr.Append(mItem.SQLEx.ToString());
            }

            return SQLStr.ToString();
        }
        #endregion
    }
}
