/*
 * Maps a door-type row to stored-procedure parameters. SQLParamters picks the procedure name and
 * parameter-name list by operation, then always adds the five Item fields. The Filter operation
 * also passes a where-fragment built by GetFilterFields from the same Item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBComTables.House;
using KernelDev.DataAccess;
namespace RuleDataAchieve.House
{

public class RDAHSPRCustomerCardDoorType
{

	/// <summary>
	/// Shared row: SQLParamters uses Item, while GetFilterFields reads this field directly.
	/// </summary>
	private TbHSPRCustomerCardDoorType mItem;
	public RDAHSPRCustomerCardDoorType()
	{
		Item = new TbHSPRCustomerCardDoorType();
	}


	public TbHSPRCustomerCardDoorType Item
	{
		get { return mItem; }
		set { mItem = value; }
	}
	//End Property
	public DbParamters SQLParamters(DbParamtersEnum Type)
	{
		var DSQLBuilder = new StringBuilder("");
		var DParDta = new DbParamters();
		string DSQLEx = "";      
		switch (Type)
		{
			case DbParamtersEnum.Insert:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoorType_Insert";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@DoorTypeID,@CommID,@DoorTypeName,@DoorTypeNum,@IsDelete";

				
				break;			

			case DbParamtersEnum.Update:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoorType_Update";
				DParDta.CommandType = CommandType.StoredProcedure;
                // Update names the same five parameters as Insert, so one filled Item works for
                // both.
                DParDta.ProcParamters = "@DoorTypeID,@CommID,@DoorTypeName,@DoorTypeNum,@IsDelete";
                    
				break;
			
			case DbParamtersEnum.Delete:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoorType_Delete";
				DParDta.CommandType = CommandType.StoredProcedure;
				// Delete is keyed by @DoorTypeID alone.
				DParDta.ProcParamters = "@DoorTypeID";

				break;

			case DbParamtersEnum.Filter:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoorType_Filter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx",DSQLEx,1000);
				break;

			case DbParamtersEnum.UpdateState:

				break;
					

		}

		// All values are added whatever the Type; ids are typed BigInt and IsDelete is typed Int.
		DParDta.Add("DoorTypeID", Item.DoorTypeID, SqlDbType.BigInt);

		DParDta.Add("CommID", Item.CommID, SqlDbType.BigInt);

		DParDta.Add("DoorTypeName", Item.DoorTypeName, 50);

		DParDta.Add("DoorTypeNum", Item.DoorTypeNum, 50);

		DParDta.Add("IsDelete", Item.IsDelete, SqlDbType.Int);

		return DParDta;
	}
	//End Function
	string GetFilterFields()
	{
		var DSQL = new StringBuilder("");		


		// A DoorTypeID of 0 skips the clause. Otherwise the id is quoted with a table-qualified
		// column, so 8 gives " And Tb_HSPR_CustomerCardDoorType.DoorTypeID='8'".
		if (mItem.DoorTypeID !=0)
			DSQL.Append(" And Tb_HSPR_CustomerCardDoorType.DoorTypeID='" +mItem.DoorTypeID + "'");

		// SQLEx is appended unchanged after any key clause.
		if (mItem.SQLEx != null)
            DSQL.Append(mItem.SQLEx);
		
		return DSQL.ToString();
	}

}
//End Class


}
//End Namespace
