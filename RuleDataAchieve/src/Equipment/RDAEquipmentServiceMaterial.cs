/*
 * Builds the stored-procedure call for a repair material-cost record held in Item, one of the cost
 * rows tied to a repair through ServiceID. SQLParamters chooses the insert, update, delete, filter
 * or sum procedure by operation. Filter and ListFilter send a condition string from
 * GetFilterFields. Then all nine record fields are appended as typed parameters for every
 * operation. Insert omits the key @IID; Update and Delete use it.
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
    /// 设备维修材料费记录
    /// </summary>
    public class RDAEquipmentServiceMaterial
    {
        /// <summary>
        /// The record read by SQLParamters through Item and by GetFilterFields directly; assigning
        /// Item replaces it for both.
        /// </summary>
        private DBComTables.Equipment.TbEquipmentServiceMaterial mItem;
        /// <summary>
        /// 7设备维修材料费记录，构造方法，在实例化类时自动执行，用于初始化
        /// </summary>
        public RDAEquipmentServiceMaterial()
        {
            // An empty record exists from construction, so parameters can be built before the
            // caller fills it; a null assigned later makes both methods throw.
            this.Item = new DBComTables.Equipment.TbEquipmentServiceMaterial();
        }
        /// <summary>
        /// 设备维修材料费记录,属性，为数据表对象赋值
        /// </summary>
        public DBComTables.Equipment.TbEquipmentServiceMaterial Item
        {
            set { this.mItem = value; }
            get { return this.mItem; }
        }
        /// <summary>
        /// 设备维修材料费记录，SQLParamters 属性，对数据库参数赋值
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters nDbP = new KernelDev.DataAccess.DbParamters();
            string nStrNew = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    nDbP.CommandText = "Proc_Equipment_ServiceMaterial_Insert";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert names no @IID, unlike Update; the IID value is still added below.
                    nDbP.ProcParamters = "@ServiceID,@CommID,@MaterialName,@MaterialModel,@Unit,@UnitPrice,@Amount,@Money";
                    break;
                case DbParamtersEnum.Update:
                    nDbP.CommandText = "Proc_Equipment_ServiceMaterial_Update";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@IID,@ServiceID,@CommID,@MaterialName,@MaterialModel,@Unit,@UnitPrice,@Amount,@Money";
                    break;
                case DbParamtersEnum.Delete:
                    nDbP.CommandText = "Proc_Equipment_ServiceMaterial_Delete";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key, though every field parameter is still attached.
                    nDbP.ProcParamters = "@IID";
                    break;
                //列表过滤
                case DbParamtersEnum.Filter:
                    nDbP.CommandText = "Proc_Equipment_ServiceMaterial_Filter";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    // With IID 11 and SQLEx null, SQLEx is " And IID=11", unquoted here.
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
                case DbParamtersEnum.ListFilter:
                    // ListFilter sends the same condition string to the _Sum procedure instead of
                    // _Filter.
                    nDbP.CommandText = "Proc_Equipment_ServiceMaterial_Sum";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
                // UpdateState sets no command text or type, so only the field parameters are
                // returned.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These adds run for every Type after the switch, whatever the chosen procedure list
            // names.
            nDbP.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            nDbP.Add("ServiceID", Item.ServiceID, System.Data.SqlDbType.BigInt);
            nDbP.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            nDbP.Add("MaterialName", Item.MaterialName, 50);
            nDbP.Add("MaterialModel", Item.MaterialModel, 20);
            nDbP.Add("Unit", Item.Unit, 50);
            // UnitPrice, Amount and Money are each taken from Item as they are; nothing here
            // computes Money from UnitPrice × Amount, so 2.5 and 4 are sent with whatever Money
            // holds.
            nDbP.Add("UnitPrice", Item.UnitPrice, System.Data.SqlDbType.Decimal);
            nDbP.Add("Amount", Item.Amount, System.Data.SqlDbType.Int);
            nDbP.Add("Money", Item.Money, System.Data.SqlDbType.Decimal);
            return nDbP;
        }
        /// <summary>
        /// Concatenates an unquoted key clause when IID is nonzero, then Item.SQLEx unchanged; an
        /// empty record returns an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            if (mItem.IID != 0)
            {
                nStr.Append(" And IID=" + mItem.IID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text follows directly, so it should begin with " And ".
                nStr.Append(mItem.SQLEx.ToString());
            }
            return nStr.ToString();
        }
    }
}
