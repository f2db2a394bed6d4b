/*
 * Builds the stored-procedure call for a spare-part record held in Item. SQLParamters picks the
 * insert, update, delete, filter or max-number procedure. Filter and GetMaxNum add a condition
 * string from GetFilterFields. After the switch, all thirteen record fields are appended as typed
 * parameters for every operation, so the result always carries the whole record.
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
    /// 设备备件信息
    /// </summary>
	public class RDAEquipmentSpareParts
	{
		/// <summary>
		/// Read by SQLParamters through Item and by GetFilterFields directly; both use whatever
		/// record was last assigned.
		/// </summary>
		private DBComTables.Equipment.TbEquipmentSpareParts mItem;
        /// <summary>
        /// 设备备件信息，构造方法，在实例化类时自动执行，用于初始化
        /// </summary>
		public RDAEquipmentSpareParts()
		{
			// Provides an empty record so the methods can run before the caller assigns one;
			// assigning null to Item makes them throw.
			this.Item=new DBComTables.Equipment.TbEquipmentSpareParts();
		}
        /// <summary>
        /// 设备备件信息,属性，为数据表对象赋值
        /// </summary>
		public DBComTables.Equipment.TbEquipmentSpareParts Item
		{
			set{this.mItem=value;}
			get{return this.mItem;}
		}
		/// <summary>
		/// 设备备件信息，SQLParamters 属性，对数据库参数赋值
		/// </summary>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			System.Text.StringBuilder nStr=new System.Text.StringBuilder("");
			KernelDev.DataAccess.DbParamters nDbP=new KernelDev.DataAccess.DbParamters();
			string nStrNew="";
			 switch(Type)
			 {
				 case DbParamtersEnum.Insert:
					 nDbP.CommandText="Proc_Equipment_SpareParts_Insert";
					 nDbP.CommandType=System.Data.CommandType.StoredProcedure ;
					 // Insert and Update list the same thirteen parameters, including the key
					 // @SPID.
					 nDbP.ProcParamters="@SPID,@CommID,@SPName,@SPSign,@SPModel,@AccessoriesID,@SPUnit,@Manufacturer,@Supplier,@Position,@InventorySNUM,@Memo,@IsDelete";
					 break;
				 case DbParamtersEnum.Update:
					 nDbP.CommandText="Proc_Equipment_SpareParts_Update";
					 nDbP.CommandType=System.Data.CommandType.StoredProcedure ;
					 nDbP.ProcParamters="@SPID,@CommID,@SPName,@SPSign,@SPModel,@AccessoriesID,@SPUnit,@Manufacturer,@Supplier,@Position,@InventorySNUM,@Memo,@IsDelete";
					 break;
				 case DbParamtersEnum.Delete:
					 nDbP.CommandText="Proc_Equipment_SpareParts_Delete";
					 nDbP.CommandType=System.Data.CommandType.StoredProcedure ;
					 // Delete names only @SPID; the other fields are still attached after the
					 // switch.
					 nDbP.ProcParamters="@SPID";
					 break;
               //列表过滤
				 case DbParamtersEnum.Filter:
					 nDbP.CommandText="Proc_Equipment_SpareParts_Filter";
					 nDbP.CommandType=System.Data.CommandType.StoredProcedure ;
					 nDbP.ProcParamters="@SQLEx";
					 // With SPID 4 and SQLEx " And CommID=1", SQLEx becomes " And SPID='4' And
					 // CommID=1".
					 nStrNew=GetFilterFields();
					 nDbP.Add("SQLEx",nStrNew,1000);
					 break;
					//最大编号
				 case DbParamtersEnum.GetMaxNum:
					 nDbP.CommandText="Proc_Equipment_SpareParts_GetMaxNum";
					 nDbP.CommandType=System.Data.CommandType.StoredProcedure ;
					 // CommID comes from the field parameters added below.
					 nDbP.ProcParamters="@CommID,@SQLEx";
					 nStrNew=GetFilterFields();
					 nDbP.Add("SQLEx",nStrNew,1000);
					 break;
				 case DbParamtersEnum.UpdateState:
					 break;
			 }
             // Added for every Type after the switch; UpdateState returns these with no command
             // text.
             nDbP.Add("SPID", Item.SPID, System.Data.SqlDbType.BigInt);
			 nDbP.Add("CommID",Item.CommID,System.Data.SqlDbType.Int);
			 nDbP.Add("SPName",Item.SPName,50);
			 nDbP.Add("SPSign",Item.SPSign,50);
             nDbP.Add("SPModel", Item.SPModel, 50);
             nDbP.Add("AccessoriesID", Item.AccessoriesID, System.Data.SqlDbType.BigInt);
			 nDbP.Add("SPUnit",Item.SPUnit,50);
			 nDbP.Add("Manufacturer",Item.Manufacturer,200);
			 nDbP.Add("Supplier",Item.Supplier,100);
			 nDbP.Add("Position",Item.Position,50);
			 nDbP.Add("InventorySNUM",Item.InventorySNUM,System.Data.SqlDbType.Int);
			 nDbP.Add("Memo",Item.Memo,500);
             // IsDelete is sent as Int here, and InventorySNUM as Int too.
             nDbP.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);
            return nDbP;
		}
		/// <summary>
		/// Returns a quoted key clause when SPID is nonzero, then Item.SQLEx appended as is, with
		/// no separator; an empty record gives an empty string.
		/// </summary>
		private string GetFilterFields()
		{
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            if (mItem.SPID != 0)
            {
                nStr.Append(" And SPID='" + mItem.SPID.ToString() + "'");
            }
			if(mItem.SQLEx!=null)
			{
				nStr.Append(mItem.SQLEx.ToString());
			}
			return nStr.ToString();
		}
	}
}
