/*
 * Builds stored-procedure parameters for customer attachment rows. SQLParamters chooses the
 * procedure name and parameter-name list for the requested operation and then adds all six Item
 * fields. The Filter operation also sends a where-fragment that GetFilterFields builds from the
 * same Item, so Item has to be filled before the call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBComTables.House;
using KernelDev.DataAccess;
namespace RuleDataAchieve.House
{

public class RDAHSPRCustomerAdjunct
{

	/// <summary>
	/// The row both methods read; SQLParamters goes through Item and GetFilterFields reads this
	/// field directly.
	/// </summary>
	private TbHSPRCustomerAdjunct mItem;
	public RDAHSPRCustomerAdjunct()
	{
		Item = new TbHSPRCustomerAdjunct();
	}


	public TbHSPRCustomerAdjunct Item
	{
		get { return mItem; }
		set { mItem = value; }
	}
	//End Property
	public DbParamters SQLParamters(DbParamtersEnum Type)
	{
		var DSQLBuilder = new StringBuilder("");
		var DParDta = new DbParamters();
		string DSQLEx;
		switch (Type)
		{

			case DbParamtersEnum.Insert:
				DParDta.CommandText = "Proc_HSPR_CustomerAdjunct_Insert";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@AdjunctCode,@CustID,@AdjunctName,@FilPath,@FileExName,@FileSize";

				break;


			case DbParamtersEnum.Update:
				DParDta.CommandText = "Proc_HSPR_CustomerAdjunct_Update";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@AdjunctCode,@CustID,@AdjunctName,@FilPath,@FileExName,@FileSize";
				break;

			case DbParamtersEnum.Delete:
				DParDta.CommandText = "Proc_HSPR_CustomerAdjunct_Delete";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@AdjunctCode";
				break;

			// DeleteMain is keyed by @CustID rather than @AdjunctCode, so it addresses a customer
			// instead of a single attachment.
			case DbParamtersEnum.DeleteMain:
				DParDta.CommandText = "Proc_HSPR_CustomerAdjunct_DeleteMain";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@CustID";
				break;


			case DbParamtersEnum.Filter:
				DParDta.CommandText = "Proc_HSPR_CustomerAdjunct_Filter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx", DSQLEx, 1000);
				break;


			case DbParamtersEnum.UpdateState:

				break;


		}

		// All six values are added for every operation. AdjunctCode is sized 20 and FileSize is
		// passed as Decimal.
		DParDta.Add("AdjunctCode", Item.AdjunctCode, 20);

		DParDta.Add("CustID", Item.CustID, SqlDbType.BigInt);

		DParDta.Add("AdjunctName", Item.AdjunctName, 100);

		DParDta.Add("FilPath", Item.FilPath, 300);

		DParDta.Add("FileExName", Item.FileExName, 10);

		DParDta.Add("FileSize", Item.FileSize, SqlDbType.Decimal);

		return DParDta;
	}
	//End Function
	string GetFilterFields()
	{
		var DSQL = new StringBuilder("");

		// Only null skips this clause; an empty code still emits " And AdjunctCode=''". Quotes are
		// doubled, so a code of O'B becomes " And AdjunctCode='O''B'".
		if (mItem.AdjunctCode != null)
			DSQL.Append($" And AdjunctCode='{mItem.AdjunctCode.ToString().Replace("'", "''")}'");

		// The caller's SQLEx is appended unchanged after any code clause.
		if (mItem.SQLEx !=null)
			DSQL.Append(mItem.SQLEx);

		return DSQL.ToString();
	}



}
//End Class


}
//End Namespace
