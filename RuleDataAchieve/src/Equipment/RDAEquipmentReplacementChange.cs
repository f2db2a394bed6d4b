/*
 * Builds the stored-procedure call for a record of a replacement part being put into use, taken
 * from Item. SQLParamters selects the insert, update, delete, filter or max-number procedure. For
 * Filter and GetMaxNum it first builds a condition string in GetFilterFields from the record's key
 * and the caller's SQLEx. Every call then attaches all nine record fields as typed parameters, so
 * the result always carries the whole record whatever the operation.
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
    /// 备用件启用记录
    /// </summary>
    public class RDAEquipmentReplacementChange
    {
        /// <summary>
        /// One record object is read by both SQLParamters, through Item, and GetFilterFields,
        /// directly; setting Item swaps it for both.
        /// </summary>
        private DBComTables.Equipment.TbEquipmentReplacementChange mItem;
        /// <summary>
        /// 17备用件启用记录，构造方法，在实例化类时自动执行，用于初始化
        /// </summary>
        public RDAEquipmentReplacementChange()
        {
            // Begins with an empty record so parameters can be built before the caller assigns
            // anything; assigning null later makes both methods throw.
            this.Item = new DBComTables.Equipment.TbEquipmentReplacementChange();
        }
        /// <summary>
        /// 备用件启用记录,属性，为数据表对象赋值
        /// </summary>
        public DBComTables.Equipment.TbEquipmentReplacementChange Item
        {
            set { this.mItem = value; }
            get { return this.mItem; }
        }
        /// <summary>
        /// 备用件启用记录，SQLParamters 属性，对数据库参数赋值
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters nDbP = new KernelDev.DataAccess.DbParamters();
            string nStrNew = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    nDbP.CommandText = "Proc_Equipment_ReplacementChange_Insert";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same nine parameters, including the key
                    // @ReplacementChangeID.
                    nDbP.ProcParamters = "@ReplacementChangeID,@CommID,@DeviceID,@ReplacementID,@ReplacementChangeReason,@ReplacementChangeDate,@Manager,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    nDbP.CommandText = "Proc_Equipment_ReplacementChange_Update";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@ReplacementChangeID,@CommID,@DeviceID,@ReplacementID,@ReplacementChangeReason,@ReplacementChangeDate,@Manager,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    nDbP.CommandText = "Proc_Equipment_ReplacementChange_Delete";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only the key is named for Delete; the full field set is still added after
                    // the switch.
                    nDbP.ProcParamters = "@ReplacementChangeID";
                    break;
                //列表过滤
                case DbParamtersEnum.Filter:
                    nDbP.CommandText = "Proc_Equipment_ReplacementChange_Filter";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    // With ReplacementChangeID 3 and SQLEx " And DeviceID=9", SQLEx becomes " And
                    // ReplacementChangeID='3' And DeviceID=9".
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    nDbP.CommandText = "Proc_Equipment_ReplacementChange_GetMaxNum";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum uses CommID from the fields added below together with the same
                    // condition string.
                    nDbP.ProcParamters = "@CommID,@SQLEx";
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
                // UpdateState sets no command text or type, so the returned object holds only the
                // record fields.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These adds run for every Type after the switch, independent of which names the
            // selected procedure list contains.
            nDbP.Add("ReplacementChangeID", Item.ReplacementChangeID, System.Data.SqlDbType.BigInt);
            nDbP.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            nDbP.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
            nDbP.Add("ReplacementID", Item.ReplacementID, System.Data.SqlDbType.BigInt);
            nDbP.Add("ReplacementChangeReason", Item.ReplacementChangeReason, 20);
            // The change date is the only DateTime field and is sent typed, not as text.
            nDbP.Add("ReplacementChangeDate", Item.ReplacementChangeDate, System.Data.SqlDbType.DateTime);
            nDbP.Add("Manager", Item.Manager, 50);
            nDbP.Add("Memo", Item.Memo, 200);
            nDbP.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return nDbP;
        }
        /// <summary>
        /// Produces the filter text: a key clause when ReplacementChangeID is nonzero, then
        /// Item.SQLEx as given. An empty record with no SQLEx yields an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            if (mItem.ReplacementChangeID != 0)
            {
                // The id is quoted and prefixed with " And ", so the text can only follow another
                // condition.
                nStr.Append(" And ReplacementChangeID='" + mItem.ReplacementChangeID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended directly after the key clause, so the caller's text needs its own
                // leading " And ".
                nStr.Append(mItem.SQLEx.ToString());
            }
            return nStr.ToString();
        }
    }
}
