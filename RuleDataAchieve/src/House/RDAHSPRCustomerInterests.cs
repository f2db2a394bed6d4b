/*
 * Maps a customer-interest row to stored-procedure parameters. SQLParamters selects the procedure
 * name and parameter-name list by operation, then always adds the four Item fields. The Filter
 * operation also sends a fragment that GetFilterFields builds from that same Item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBComTables.House;
using KernelDev.DataAccess;
namespace RuleDataAchieve.House
{

public class RDAHSPRCustomerInterests
{

	/// <summary>
	/// Row read by both methods, through Item in SQLParamters and directly in GetFilterFields.
	/// </summary>
	private TbHSPRCustomerInterests mItem;
	public RDAHSPRCustomerInterests()
	{
		Item = new TbHSPRCustomerInterests();
	}


	public TbHSPRCustomerInterests Item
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
				DParDta.CommandText ="Proc_HSPR_CustomerInterests_Insert";
				DParDta.CommandType = CommandType.StoredProcedure;
				// Insert omits @IID, which the Update list below includes.
				DParDta.ProcParamters = "@CommID,@CustID,@CustInterests";

				
				break;			

			case DbParamtersEnum.Update:
				DParDta.CommandText ="Proc_HSPR_CustomerInterests_Update";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@IID,@CommID,@CustID,@CustInterests";
				break;
			
			case DbParamtersEnum.Delete:
				DParDta.CommandText ="Proc_HSPR_CustomerInterests_Delete";
				DParDta.CommandType = CommandType.StoredProcedure;
				// Delete is keyed by @CustID, not @IID, so it addresses one customer's interests
				// rather than one entry.
				DParDta.ProcParamters = "@CustID";

				break;

			case DbParamtersEnum.Filter:
				DParDta.CommandText ="Proc_HSPR_CustomerInterests_Filter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx",DSQLEx,1000);
				break;

			case DbParamtersEnum.UpdateState:

				break;
					

		}

		// All four values are added for every Type, with CustInterests sized 50.
		DParDta.Add("IID", Item.IID, SqlDbType.BigInt);

		DParDta.Add("CommID", Item.CommID, SqlDbType.BigInt);

		DParDta.Add("CustID", Item.CustID, SqlDbType.BigInt);

		DParDta.Add("CustInterests", Item.CustInterests, 50);

		return DParDta;
	}
	//End Function
	string GetFilterFields()
	{
		var DSQL = new StringBuilder("");		


		// An IID of 0 skips the clause. Otherwise IID 4 gives " And IID='4'", and SQLEx is
		// appended after it.
		if (mItem.IID !=0)
			DSQL.Append(" And IID='" +mItem.IID + "'");

		if (mItem.SQLEx != null)
            DSQL.Append(mItem.SQLEx);
		
		return DSQL.ToString();
	}

}
//End Class


}
//End Namespace
