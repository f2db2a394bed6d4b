/*
 * Builds the stored-procedure call for a replacement-part record held in Item. SQLParamters picks
 * one of the Proc_Equipment_Replacement procedures by operation type. For Filter and GetMaxNum it
 * first adds a condition string from GetFilterFields. It then appends all seven record fields as
 * typed parameters, whichever operation was chosen. The record object is the only state, and the
 * caller sets it before asking for parameters.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using KernelDev.DataAccess;
using System.Web;
using System.Web.UI;
namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备备用件信息表
    /// </summary>
    public class RDAEquipmentReplacement
    {
        /// <summary>
        /// Shared by Item and GetFilterFields, so replacing the record through Item changes what
        /// the next SQLParamters call sends.
        /// </summary>
        private DBComTables.Equipment.TbEquipmentReplacement mItem;
        /// <summary>
        /// 14设备备用件信息表，构造方法，在实例化类时自动执行，用于初始化
        /// </summary>
        public RDAEquipmentReplacement()
        {
            // A fresh table object lets the methods below read fields without a null check; the
            // getter hands out this same instance for the caller to fill.
            this.Item = new DBComTables.Equipment.TbEquipmentReplacement();
        }
        /// <summary>
        /// 设备备用件信息表,属性，为数据表对象赋值
        /// </summary>
        public DBComTables.Equipment.TbEquipmentReplacement Item
        {
            set { this.mItem = value; }
            get { return this.mItem; }
        }
        /// <summary>
        /// 设备备用件信息表，SQLParamters 属性，对数据库参数赋值
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters nDbP = new KernelDev.DataAccess.DbParamters();
            string nStrNew = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    nDbP.CommandText = "Proc_Equipment_Replacement_Insert";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // ReplacementID is named for insert as well as update, so the caller's key
                    // value goes out with new rows too.
                    nDbP.ProcParamters = "@ReplacementID,@CommID,@DeviceID,@ReplacementSign,@ReplacementName,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    nDbP.CommandText = "Proc_Equipment_Replacement_Update";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@ReplacementID,@CommID,@DeviceID,@ReplacementSign,@ReplacementName,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    nDbP.CommandText = "Proc_Equipment_Replacement_Delete";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key, though all field parameters are still attached
                    // after the switch.
                    nDbP.ProcParamters = "@ReplacementID";
                    break;
                //列表过滤
                case DbParamtersEnum.Filter:
                    nDbP.CommandText = "Proc_Equipment_Replacement_Filter";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    // With ReplacementID 7 and SQLEx null, the filter string is " And
                    // ReplacementID='7'"; with ReplacementID 0 it holds only the caller's SQLEx.
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    nDbP.CommandText = "Proc_Equipment_Replacement_GetMaxNum";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum gets CommID from the field parameters below and the same condition
                    // string as Filter.
                    nDbP.ProcParamters = "@CommID,@SQLEx";
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
                // GetSNum names only @CommID and builds no condition string, so Item.SQLEx and
                // ReplacementID do not narrow it.
                case DbParamtersEnum.GetSNum:
                    nDbP.CommandText = "Proc_Equipment_Replacement_GetSNum";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@CommID";
                    break;
            }
            // Added for every Type after the switch. A Type without a case, such as UpdateState
            // here, returns only these parameters and no command text.
            nDbP.Add("ReplacementID", Item.ReplacementID, System.Data.SqlDbType.BigInt);
            nDbP.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            nDbP.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
            nDbP.Add("ReplacementSign", Item.ReplacementSign, 20);
            nDbP.Add("ReplacementName", Item.ReplacementName, 50);
            nDbP.Add("Memo", Item.Memo, 200);
            nDbP.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return nDbP;
        }
        /// <summary>
        /// Returns the key clause when ReplacementID is nonzero, followed by Item.SQLEx unchanged;
        /// with neither set it returns an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            if (mItem.ReplacementID != 0)
            {
                // The clause begins with " And ", so it can only extend an existing condition, and
                // the id is written inside quotes.
                nStr.Append(" And ReplacementID='" + mItem.ReplacementID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Caller text is appended directly with no separator, so it must supply its own
                // leading " And ".
                nStr.Append(mItem.SQLEx.ToString());
            }
            return nStr.ToString();
        }
    }
}
