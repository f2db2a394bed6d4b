/*
 * Builds the stored-procedure call for a repair-action record, one of possibly several rows tied
 * to a repair through ServiceID. SQLParamters picks the insert, update, delete, filter or sum
 * procedure by operation. Filter and ListFilter both send a condition string from GetFilterFields.
 * Afterwards all eleven record fields are appended as typed parameters whatever the operation.
 * Insert's list omits the key @IID, which Update and Delete use.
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
    /// 设备维修措施记录
    /// </summary>
    public class RDAEquipmentServiceDetail
    {
        /// <summary>
        /// Both methods read this one record: SQLParamters through Item, GetFilterFields directly.
        /// </summary>
        private DBComTables.Equipment.TbEquipmentServiceDetail mItem;
        /// <summary>
        /// 8设备维修措施记录，构造方法，在实例化类时自动执行，用于初始化
        /// </summary>
        public RDAEquipmentServiceDetail()
        {
            // An empty record is ready at construction so parameters can be built at once; setting
            // Item to null makes later calls throw.
            this.Item = new DBComTables.Equipment.TbEquipmentServiceDetail();
        }
        /// <summary>
        /// 设备维修措施记录,属性，为数据表对象赋值
        /// </summary>
        public DBComTables.Equipment.TbEquipmentServiceDetail Item
        {
            set { this.mItem = value; }
            get { return this.mItem; }
        }
        /// <summary>
        /// 设备维修措施记录，SQLParamters 属性，对数据库参数赋值
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters nDbP = new KernelDev.DataAccess.DbParamters();
            string nStrNew = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    nDbP.CommandText = "Proc_Equipment_ServiceDetail_Insert";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert names no @IID, while Update starts with it; the IID value is attached
                    // below either way.
                    nDbP.ProcParamters = "@ServiceID,@CommID,@DealMan,@DealDep,@DealViews,@DealDate,@DealHour,@DealPrice,@DealFee,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    nDbP.CommandText = "Proc_Equipment_ServiceDetail_Update";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@IID,@ServiceID,@CommID,@DealMan,@DealDep,@DealViews,@DealDate,@DealHour,@DealPrice,@DealFee,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    nDbP.CommandText = "Proc_Equipment_ServiceDetail_Delete";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @IID, though all fields are still added after the switch.
                    nDbP.ProcParamters = "@IID";
                    break;
                //列表过滤
                case DbParamtersEnum.Filter:
                    nDbP.CommandText = "Proc_Equipment_ServiceDetail_Filter";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    // With IID 5 and SQLEx " And ServiceID=8", SQLEx becomes " And IID='5' And
                    // ServiceID=8".
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
                case DbParamtersEnum.ListFilter:
                    // ListFilter uses the same condition string as Filter but calls the _Sum
                    // procedure.
                    nDbP.CommandText = "Proc_Equipment_ServiceDetail_Sum";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
                // UpdateState sets no procedure, so only the field parameters come back.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added for every Type after the switch, regardless of which names the chosen
            // procedure list contains.
            nDbP.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            // ServiceID is sent as Int here, while IID is BigInt.
            nDbP.Add("ServiceID", Item.ServiceID, System.Data.SqlDbType.Int);
            nDbP.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            nDbP.Add("DealMan", Item.DealMan, 20);
            nDbP.Add("DealDep", Item.DealDep, 20);
            nDbP.Add("DealViews", Item.DealViews, 100);
            nDbP.Add("DealDate", Item.DealDate, System.Data.SqlDbType.DateTime);
            // Hours, price and fee are sent as Decimal with no size argument; nothing here derives
            // one from another.
            nDbP.Add("DealHour", Item.DealHour, System.Data.SqlDbType.Decimal);
            nDbP.Add("DealPrice", Item.DealPrice, System.Data.SqlDbType.Decimal);
            nDbP.Add("DealFee", Item.DealFee, System.Data.SqlDbType.Decimal);
            nDbP.Add("Memo", Item.Memo, 100);
            return nDbP;
        }
        /// <summary>
        /// Returns a quoted key clause when IID is nonzero, then Item.SQLEx unchanged; IID 0 with
        /// SQLEx null gives an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            if (mItem.IID != 0)
            {
                nStr.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended with no separator, so the caller's text must start with " And " to
                // follow the key clause.
                nStr.Append(mItem.SQLEx.ToString());
            }
            return nStr.ToString();
        }
    }
}
