/*
 * Maps a door-range row to stored-procedure parameters. SQLParamters picks the procedure name and
 * parameter-name list from the operation, then adds the five Item fields each time. The Filter
 * operation also sends a fragment from GetFilterFields built from that Item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBComTables.House;
using KernelDev.DataAccess;
namespace RuleDataAchieve.House
{

public class RDAHSPRCustomerCardDoorRange
{

	/// <summary>
	/// The row read by both methods, through Item in SQLParamters and directly in GetFilterFields.
	/// </summary>
	private TbHSPRCustomerCardDoorRange mItem;
	public RDAHSPRCustomerCardDoorRange()
	{
		Item = new TbHSPRCustomerCardDoorRange();
	}


	public TbHSPRCustomerCardDoorRange Item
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
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoorRange_Insert";
				DParDta.CommandType = CommandType.StoredProcedure;
				// Insert and Update share the same five names, and Delete below needs only
				// @DoorRangeID.
				DParDta.ProcParamters = "@DoorRangeID,@CommID,@DoorRangeName,@DoorRangeNum,@IsDelete";

				
				break;			

			case DbParamtersEnum.Update:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoorRange_Update";
				DParDta.CommandType = CommandType.StoredProcedure;
                DParDta.ProcParamters = "@DoorRangeID,@CommID,@DoorRangeName,@DoorRangeNum,@IsDelete";
    
				break;
			
			case DbParamtersEnum.Delete:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoorRange_Delete";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@DoorRangeID";

				break;

			case DbParamtersEnum.Filter:
				DParDta.CommandText ="Proc_HSPR_CustomerCardDoorRange_Filter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx",DSQLEx,1000);
				break;

			case DbParamtersEnum.UpdateState:

				break;
					

		}	
		
        // The five values are added regardless of Type. The names are added in a different order
        // from the ProcParamters list, and the parameters are added by name.
        DParDta.Add("CommID", Item.CommID, SqlDbType.BigInt);
        DParDta.Add("DoorRangeID", Item.DoorRangeID, SqlDbType.BigInt);
        DParDta.Add("DoorRangeName", Item.DoorRangeName, 50);
        DParDta.Add("DoorRangeNum", Item.DoorRangeNum, 50);
        DParDta.Add("IsDelete", Item.IsDelete, SqlDbType.Int);

		return DParDta;
	}
	//End Function
	string GetFilterFields()
	{
		var DSQL = new StringBuilder("");		


		// A DoorRangeID of 0 means no key filter. The column is table-qualified, so 3 yields " And
		// Tb_HSPR_CustomerCardDoorRange.DoorRangeID='3'".
		if (mItem.DoorRangeID !=0)
			DSQL.Append(" And Tb_HSPR_CustomerCardDoorRange.DoorRangeID='" +mItem.DoorRangeID + "'");

		// SQLEx follows the key clause verbatim, with no separator inserted.
		if (mItem.SQLEx != null)
            DSQL.Append(mItem.SQLEx);
		
		return DSQL.ToString();
	}

}
//End Class


}
//End Namespace
