/*
 * Maps the TbEquipmentDeviceMemorabilia row in Item onto a DbParamters bundle for the
 * Proc_Equipment_DeviceMemorabilia stored procedures. SQLParamters chooses the procedure name and
 * parameter list by DbParamtersEnum, then adds all eight columns of Item. The Filter case first
 * asks GetFilterFields for a SQLEx string made from MemoIID and Item.SQLEx. A caller sets Item's
 * fields, calls SQLParamters and hands the returned bundle on for execution.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// TbEquipmentDeviceMemorabilia 的摘要说明
    /// </summary>
    public class RDAEquipmentDeviceMemorabilia
    {

        /// <summary>
        /// Same object the Item property returns. GetFilterFields reads it directly rather than
        /// through Item, so both see the same values.
        /// </summary>
        private TbEquipmentDeviceMemorabilia mItem = null;

        public RDAEquipmentDeviceMemorabilia()
        {
            Item = new TbEquipmentDeviceMemorabilia();
        }

        public TbEquipmentDeviceMemorabilia Item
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
                // Insert and Update name the same eight parameters, @MemoIID included, so an
                // insert also passes whatever key value Item holds.
                case DbParamtersEnum.Insert:
                    Paramter.CommandText = "Proc_Equipment_DeviceMemorabilia_Insert";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@MemoIID,@CommID,@DeviceID,@EventCategory,@EventContent,@EventTime,@ResponsiblePerson,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    Paramter.CommandText = "Proc_Equipment_DeviceMemorabilia_Update";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@MemoIID,@CommID,@DeviceID,@EventCategory,@EventContent,@EventTime,@ResponsiblePerson,@Memo";
                    break;
                // Delete needs only the key, so only MemoIID has to be set on Item before this
                // call.
                case DbParamtersEnum.Delete:
                    Paramter.CommandText = "Proc_Equipment_DeviceMemorabilia_Delete";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@MemoIID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramter.CommandText = "Proc_Equipment_DeviceMemorabilia_Filter";
                    Paramter.CommandType = CommandType.StoredProcedure;
                    Paramter.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    Paramter.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Added for every Type after the switch. Add takes either a SqlDbType or an integer,
            // and the integer appears on text columns such as EventCategory (50), EventContent
            // (500), ResponsiblePerson (50) and Memo (200).
            Paramter.Add("MemoIID", Item.MemoIID, SqlDbType.BigInt);
            Paramter.Add("CommID", Item.CommID, SqlDbType.Int);
            Paramter.Add("DeviceID", Item.DeviceID, SqlDbType.BigInt);
            Paramter.Add("EventCategory", Item.EventCategory, 50);
            Paramter.Add("EventContent", Item.EventContent, 500);
            Paramter.Add("EventTime", Item.EventTime, SqlDbType.DateTime);
            Paramter.Add("ResponsiblePerson", Item.ResponsiblePerson, 50);
            Paramter.Add("Memo", Item.Memo, 200);
            
            #endregion

            return Paramter;
        }

        /// <summary>
        /// 获取过滤字符串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            // A MemoIID of 0 adds no key clause, and MemoIID 8 with SQLEx null gives " And
            // MemoIID='8'". Item.SQLEx is appended as is with no separator, so it needs its own
            // leading " And" to join the key clause.
            System.Text.StringBuilder SQLStr = new System.Text.StringBuilder("");

            //添加过滤
            if (mItem.MemoIID != 0)
            {
                SQLStr.Append(" And MemoIID='" + mItem.MemoIID.ToString() + "'");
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
