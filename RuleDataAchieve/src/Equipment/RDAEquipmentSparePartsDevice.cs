/*
 * Builds the stored-procedure call for a row linking a spare part (SPID) to a device (DeviceID),
 * held in Item. SQLParamters picks the procedure by operation and then appends the three fields
 * IID, SPID and DeviceID as BigInt parameters, whatever the operation. Only Filter builds a
 * condition string, keyed on IID through GetFilterFields. GetMaxNum has no case here, so it
 * returns parameters without a procedure.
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
    /// 设备备件型号
    /// </summary>
	public class RDAEquipmentSparePartsDevice
	{
		/// <summary>
		/// Shared by Item and GetFilterFields, so assigning Item changes what both read.
		/// </summary>
		private DBComTables.Equipment.TbEquipmentSparePartsDevice mItem;
        /// <summary>
        /// 设备备件型号，构造方法，在实例化类时自动执行，用于初始化
        /// </summary>
		public RDAEquipmentSparePartsDevice()
		{
			// An empty record lets parameters be built at once; assigning null later makes both
			// methods throw.
			this.Item=new DBComTables.Equipment.TbEquipmentSparePartsDevice();
		}
        /// <summary>
        /// 设备备件型号,属性，为数据表对象赋值
        /// </summary>
		public DBComTables.Equipment.TbEquipmentSparePartsDevice Item
		{
			set{this.mItem=value;}
			get{return this.mItem;}
		}
		/// <summary>
		/// 设备备件型号，SQLParamters 属性，对数据库参数赋值
		/// </summary>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			System.Text.StringBuilder nStr=new System.Text.StringBuilder("");
			KernelDev.DataAccess.DbParamters nDbP=new KernelDev.DataAccess.DbParamters();
			string nStrNew="";
			 switch(Type)
			 {
				 case DbParamtersEnum.Insert:
					 nDbP.CommandText="Proc_Equipment_SparePartsDevice_Insert";
					 nDbP.CommandType=System.Data.CommandType.StoredProcedure ;
					 // Insert names only the two link ends, leaving out @IID, which Update names
					 // first.
					 nDbP.ProcParamters="@SPID,@DeviceID";
					 break;
				 case DbParamtersEnum.Update:
					 nDbP.CommandText="Proc_Equipment_SparePartsDevice_Update";
					 nDbP.CommandType=System.Data.CommandType.StoredProcedure ;
					 nDbP.ProcParamters="@IID,@SPID,@DeviceID";
                     break;
                 case DbParamtersEnum.Delete:
                     nDbP.CommandText = "Proc_Equipment_SparePartsDevice_Delete";
                     nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                     // Delete is keyed by @SPID, not @IID, so it names a spare part rather than
                     // one link row.
                     nDbP.ProcParamters = "@SPID";
                     break;
               //列表过滤
				 case DbParamtersEnum.Filter:
					 nDbP.CommandText="Proc_Equipment_SparePartsDevice_Filter";
					 nDbP.CommandType=System.Data.CommandType.StoredProcedure ;
					 nDbP.ProcParamters="@SQLEx";
					 // With IID 6 and SQLEx null, SQLEx is " And IID='6'".
					 nStrNew=GetFilterFields();
					 nDbP.Add("SQLEx",nStrNew,1000);
					 break;
				 case DbParamtersEnum.UpdateState:
					 break;
			 }
             // Added for every Type after the switch; UpdateState and Types without a case return
             // only these.
             nDbP.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
             nDbP.Add("SPID", Item.SPID, System.Data.SqlDbType.BigInt);
             nDbP.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
            return nDbP;
		}
		/// <summary>
		/// Concatenates a quoted IID clause when IID is nonzero, then Item.SQLEx with no separator;
		/// an empty record returns an empty string.
		/// </summary>
		private string GetFilterFields()
		{
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            if (mItem.IID != 0)
            {
                nStr.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
			if(mItem.SQLEx!=null)
			{
				nStr.Append(mItem.SQLEx.ToString());
			}
			return nStr.ToString();
		}
	}
}
