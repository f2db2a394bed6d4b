/*
 * Maps an elevator-card row to stored-procedure parameters, in the same shape as the door-card
 * mapping. SQLParamters chooses the procedure name and parameter-name list per operation and then
 * adds the twelve Item fields every time. The Filter operation also sends text from
 * GetFilterFields built from the same Item, so callers fill Item first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBComTables.House;
using KernelDev.DataAccess;
namespace RuleDataAchieve.House
{

public class RDAHSPRCustomerCardElevator
{

	/// <summary>
	/// Row shared by both methods; SQLParamters reads it via Item and GetFilterFields reads it
	/// directly.
	/// </summary>
	private TbHSPRCustomerCardElevator mItem;
	public RDAHSPRCustomerCardElevator()
	{
		Item = new TbHSPRCustomerCardElevator();
	}


	public TbHSPRCustomerCardElevator Item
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
				DParDta.CommandText ="Proc_HSPR_CustomerCardElevator_Insert";
				DParDta.CommandType = CommandType.StoredProcedure;
                // Insert and Update use the same twelve names, including the card's room, customer
                // and date fields.
                DParDta.ProcParamters = "@ElevatorID,@CommID,@ElevatorUser,@CustID,@ElevatorNum,@rangeType,@cardType,@endDatetime,@ChangeDate,@RoomID,@IssueDate,@IsDelete";

				
				break;			

			case DbParamtersEnum.Update:
				DParDta.CommandText ="Proc_HSPR_CustomerCardElevator_Update";
				DParDta.CommandType = CommandType.StoredProcedure;
                DParDta.ProcParamters = "@ElevatorID,@CommID,@ElevatorUser,@CustID,@ElevatorNum,@rangeType,@cardType,@endDatetime,@ChangeDate,@RoomID,@IssueDate,@IsDelete";

				break;
			
			case DbParamtersEnum.Delete:
				DParDta.CommandText ="Proc_HSPR_CustomerCardElevator_Delete";
				DParDta.CommandType = CommandType.StoredProcedure;
				// Delete needs only @ElevatorID to be meaningful.
				DParDta.ProcParamters = "@ElevatorID";

				break;

			case DbParamtersEnum.Filter:
				DParDta.CommandText ="Proc_HSPR_CustomerCardElevator_Filter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx",DSQLEx,1000);
				break;

			case DbParamtersEnum.UpdateState:

				break;
					

		}

        // All twelve values are added whatever the Type. Ids are BigInt, string fields are sized
        // 50, and IsDelete is typed Int.
        DParDta.Add("ElevatorID", Item.ElevatorID, SqlDbType.BigInt);
        DParDta.Add("CommID", Item.CommID, SqlDbType.BigInt);
        DParDta.Add("ElevatorUser", Item.ElevatorUser, 50);
        DParDta.Add("CustID", Item.CustID, SqlDbType.BigInt);
        DParDta.Add("ElevatorNum", Item.ElevatorNum, 50);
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


		// An ElevatorID of 0 means no key filter. Otherwise the id is quoted, so 21 gives " And
		// ElevatorID='21'".
		if (mItem.ElevatorID !=0)
			DSQL.Append(" And ElevatorID='" +mItem.ElevatorID + "'");

		// SQLEx is appended unchanged; if both parts are absent the filter text is empty.
		if (mItem.SQLEx != null)
            DSQL.Append(mItem.SQLEx);
		
		return DSQL.ToString();
	}

}
//End Class


}
//End Namespace
