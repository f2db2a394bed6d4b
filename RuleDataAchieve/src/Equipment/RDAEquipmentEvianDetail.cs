/*
 * Maps the TbEquipmentEvianDetail row in Item onto a DbParamters bundle for the
 * Proc_Equipment_EvianDetail stored procedures. SQLParamters selects the procedure name and
 * parameter list by DbParamtersEnum, then adds all twenty-six columns from Item. The Filter case
 * first builds a SQLEx string with GetFilterFields from EvianDetailID and Item.SQLEx. Delete is
 * keyed on both EvianID and EvianDetailID, so both must be set on Item before that call.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// TbEquipmentEvianDetail 的摘要说明
    /// </summary>
    public class RDAEquipmentEvianDetail
    {

        /// <summary>
        /// Backing field for Item and the row that GetFilterFields reads directly. It is created by
        /// the constructor.
        /// </summary>
        private TbEquipmentEvianDetail mItem = null;

        public RDAEquipmentEvianDetail()
        {
            Item = new TbEquipmentEvianDetail();
        }

        public TbEquipmentEvianDetail Item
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
                // Insert and Update share one list of twenty-six names, @EvianDetailID included.
                // The unnumbered ActualGenre group is followed by groups numbered 1 to 4, then
                // @ActualEvianType and @ActualTempStatus.
                case DbParamtersEnum.Insert:
                    Paramter.CommandText = "Proc_Equipment_EvianDetail_Insert";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@EvianDetailID,@EvianID,@CommID,@DeviceID,@ActualGenreDate,@ActualGenreUser,@ActualGenreContent,@ActualMemo,@ActualGenreDate1,@ActualGenreUser1,@ActualGenreContent1,@ActualMemo1,@ActualGenreDate2,@ActualGenreUser2,@ActualGenreContent2,@ActualMemo2,@ActualGenreDate3,@ActualGenreUser3,@ActualGenreContent3,@ActualMemo3,@ActualGenreDate4,@ActualGenreUser4,@ActualGenreContent4,@ActualMemo4,@ActualEvianType,@ActualTempStatus";
                    break;
                case DbParamtersEnum.Update:
                    Paramter.CommandText = "Proc_Equipment_EvianDetail_Update";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@EvianDetailID,@EvianID,@CommID,@DeviceID,@ActualGenreDate,@ActualGenreUser,@ActualGenreContent,@ActualMemo,@ActualGenreDate1,@ActualGenreUser1,@ActualGenreContent1,@ActualMemo1,@ActualGenreDate2,@ActualGenreUser2,@ActualGenreContent2,@ActualMemo2,@ActualGenreDate3,@ActualGenreUser3,@ActualGenreContent3,@ActualMemo3,@ActualGenreDate4,@ActualGenreUser4,@ActualGenreContent4,@ActualMemo4,@ActualEvianType,@ActualTempStatus";
                    break;
                // Delete names the parent @EvianID as well as @EvianDetailID, unlike the
                // single-key deletes of the sibling classes.
                case DbParamtersEnum.Delete:
                    Paramter.CommandText = "Proc_Equipment_EvianDetail_Delete";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@EvianID,@EvianDetailID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramter.CommandText = "Proc_Equipment_EvianDetail_Filter";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Added for every Type after the switch. EvianID and DeviceID are BigInt and CommID is
            // Int, matching the columns of the same names in RDAEquipmentEvian.
            Paramter.Add("EvianDetailID", Item.EvianDetailID, SqlDbType.BigInt);
            Paramter.Add("EvianID", Item.EvianID, SqlDbType.BigInt);
            Paramter.Add("CommID", Item.CommID, SqlDbType.Int);
            Paramter.Add("DeviceID", Item.DeviceID, SqlDbType.BigInt);
            // Each group has the same shape: a DateTime date, a user with 100, and a content and a
            // memo with 200. The groups differ only by their numeric suffix.
            Paramter.Add("ActualGenreDate", Item.ActualGenreDate, SqlDbType.DateTime);
            Paramter.Add("ActualGenreUser", Item.ActualGenreUser, 100);
            Paramter.Add("ActualGenreContent", Item.ActualGenreContent, 200);
            Paramter.Add("ActualMemo", Item.ActualMemo, 200);
            // Group 1 of the four numbered copies; groups 2 to 4 below follow the identical
            // pattern.
            Paramter.Add("ActualGenreDate1", Item.ActualGenreDate1, SqlDbType.DateTime);
            Paramter.Add("ActualGenreUser1", Item.ActualGenreUser1, 100);
            Paramter.Add("ActualGenreContent1", Item.ActualGenreContent1, 200);
            Paramter.Add("ActualMemo1", Item.ActualMemo1, 200);
            Paramter.Add("ActualGenreDate2", Item.ActualGenreDate2, SqlDbType.DateTime);
            Paramter.Add("ActualGenreUser2", Item.ActualGenreUser2, 100);
            Paramter.Add("ActualGenreContent2", Item.ActualGenreContent2, 200);
            Paramter.Add("ActualMemo2", Item.ActualMemo2, 200);
            Paramter.Add("ActualGenreDate3", Item.ActualGenreDate3, SqlDbType.DateTime);
            Paramter.Add("ActualGenreUser3", Item.ActualGenreUser3, 100);
            Paramter.Add("ActualGenreContent3", Item.ActualGenreContent3, 200);
            Paramter.Add("ActualMemo3", Item.ActualMemo3, 200);
            Paramter.Add("ActualGenreDate4", Item.ActualGenreDate4, SqlDbType.DateTime);
            Paramter.Add("ActualGenreUser4", Item.ActualGenreUser4, 100);
            Paramter.Add("ActualGenreContent4", Item.ActualGenreContent4, 200);
            Paramter.Add("ActualMemo4", Item.ActualMemo4, 200);
            // Both are sent as SmallInt, the only SmallInt columns in this bundle.
            Paramter.Add("ActualEvianType", Item.ActualEvianType, SqlDbType.SmallInt);
            Paramter.Add("ActualTempStatus", Item.ActualTempStatus, SqlDbType.SmallInt);
            
            #endregion

            return Paramter;
        }

        /// <summary>
        /// 获取过滤字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // EvianDetailID 0 adds no clause, and EvianDetailID 30 gives " And
            // EvianDetailID='30'". Item.SQLEx such as " And EvianID=21" is then appended directly
            // after it.
            System.Text.StringBuilder SQLStr = new System.Text.StringBuilder("");

            //添加过滤
            if (mItem.EvianDetailID != 0)
            {
                SQLStr.Append(" And EvianDetailID='" + mItem.EvianDetailID.ToString() + "'");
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
