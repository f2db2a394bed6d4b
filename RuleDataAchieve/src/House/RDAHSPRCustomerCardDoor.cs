/*
 * Maps a door-card row to stored-procedure parameters. SQLParamters chooses the procedure name and
 * parameter-name list by operation, then adds the twelve Item fields every time. The Filter
 * operation also sends text built by GetFilterFields from the same Item, so Item is filled before
 * the call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBComTables.House;
using KernelDev.DataAccess;
namespace RuleDataAchieve.House
{

public class RDAHSPRCustomerCardDoor
{

	/// <summary>
	/// Shared row: SQLParamters reads it through Item and GetFilterFields reads it directly.
	/// </summary>
	private TbHSPRCustomerCardDoor mItem;
	public RDAHSPRCustomerCardDoor()
	{
		Item = new TbHSPRCustomerCardDoor();
	}


	public TbHSPRCustomerCardDoor Item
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
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoor_Insert";
				DParDta.CommandType = CommandType.StoredProcedure;
                // Insert and Update name the same twelve parameters, so one filled Item serves
                // either call.
                DParDta.ProcParamters = "@DoorID,@CommID,@DoorUser,@CustID,@DoorNum,@rangeType,@cardType,@endDatetime,@ChangeDate,@RoomID,@IssueDate,@IsDelete";

				
				break;			

			case DbParamtersEnum.Update:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoor_Update";
				DParDta.CommandType = CommandType.StoredProcedure;
                DParDta.ProcParamters = "@DoorID,@CommID,@DoorUser,@CustID,@DoorNum,@rangeType,@cardType,@endDatetime,@ChangeDate,@RoomID,@IssueDate,@IsDelete";
    
				break;
			
			case DbParamtersEnum.Delete:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoor_Delete";
				DParDta.CommandType = CommandType.StoredProcedure;
				// Delete names only @DoorID, so only Item.DoorID needs to be set.
				DParDta.ProcParamters = "@DoorID";

				break;

			case DbParamtersEnum.Filter:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoor_Filter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx",DSQLEx,1000);
				break;

			case DbParamtersEnum.UpdateState:

				break;
					

		}	
		
        // All twelve values are added whatever the Type. The numeric ids, including CommID, are
        // typed BigInt here, and IsDelete is typed Int.
        DParDta.Add("DoorID", Item.DoorID, SqlDbType.BigInt);
        DParDta.Add("CommID", Item.CommID, SqlDbType.BigInt);
        DParDta.Add("DoorUser", Item.DoorUser, 50);
        DParDta.Add("CustID", Item.CustID, SqlDbType.BigInt);
        DParDta.Add("DoorNum", Item.DoorNum, 50);
        DParDta.Add("rangeType", Item.rangeType, 50);
        DParDta.Add("cardType", Item.cardType, 50);
        DParDta.Add("endDatetime", Item.endDatetime, SqlDbType.DateTime);
        DParDta.Add("ChangeDate", Item.ChangeDate, SqlDbType.DateTime);
        DParDta.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
        DParDta.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
        DParDta.Add("IsDelete", Item.IsDelete, SqlDbType.Int);

		return DParDta;
	}
	//End Function
	string GetFilterFields()
	{
		var DSQL = new StringBuilder("");		


		// A DoorID of 0 means no key filter. Otherwise the id is quoted, so 15 gives " And
		// DoorID='15'".
		if (mItem.DoorID !=0)
			DSQL.Append(" And DoorID='" +mItem.DoorID + "'");

		// SQLEx is appended unchanged; with DoorID 0 the result is SQLEx alone, or an empty string
		// if it is null.
		if (mItem.SQLEx != null)
            DSQL.Append(mItem.SQLEx);
		
		return DSQL.ToString();
	}

}
//End Class


}
//End Namespace
