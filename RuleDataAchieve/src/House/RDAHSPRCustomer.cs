/*
 * Turns one customer row into a stored-procedure call description. SQLParamters uses the requested
 * operation to pick a procedure name and a parameter-name list. It then adds a value for every
 * field of Item, so the value set is the same whatever the operation. The filter-style operations
 * also send a where-fragment that GetFilterFields builds from that same Item, so callers fill
 * Item, including its key and SQLEx, before asking for parameters. Item is the only state, and
 * both methods read it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DBComTables.House;
using KernelDev.DataAccess;
namespace RuleDataAchieve.House
{

public class RDAHSPRCustomer
{

	/// <summary>
	/// Backing field for Item. SQLParamters reads it through the property and GetFilterFields reads
	/// it directly, so both see the same row.
	/// </summary>
	private TbHSPRCustomer mItem;
	public RDAHSPRCustomer()
	{
		// Starts with an empty row so Item is not null before a caller assigns one; assigning null
		// later would make both methods throw.
		Item = new TbHSPRCustomer();
	}


	public TbHSPRCustomer Item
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
		// Only CommandText, CommandType and the ProcParamters name list change per case. Any Type
		// not listed here leaves those unset but still gets all the value parameters added below.
		switch (Type)
		{

			case DbParamtersEnum.Insert:
				DParDta.CommandText = "Proc_HSPR_Customer_Insert";
				DParDta.CommandType = CommandType.StoredProcedure;
				// The Insert name list carries the Create* audit fields, while the Update list
				// below carries the Update* fields plus UserBillMsg. The same Item can therefore
				// serve both, as long as the matching audit fields are filled.
				DParDta.ProcParamters = "@CustID,@CommID,@CustTypeID,@CustName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@BankName,@BankIDs,@BankAccount,@BankAgreement,@InquirePwd,@InquireAccount,@Memo,@IsUnit,@IsDelete,@Address,@PostCode,@Recipient,@Hobbies,@Job,@SendCardDate,@IsSendCard,@CreateUserID,@CreateUserName,@CreateDate,@IsSupplier,@SupplierType,@SpecialCustomer";

				break;


			case DbParamtersEnum.Update:
				DParDta.CommandText = "Proc_HSPR_Customer_Update";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@CustID,@CommID,@CustTypeID,@CustName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@BankName,@BankIDs,@BankAccount,@BankAgreement,@InquirePwd,@InquireAccount,@Memo,@IsUnit,@IsDelete,@Address,@PostCode,@Recipient,@Hobbies,@Job,@SendCardDate,@IsSendCard,@UpdateUserID,@UpdateUserName,@UpdateDate,@IsSupplier,@UserBillMsg,@SupplierType,@IsSupplier,@UserBillMsg,@SpecialCustomer";
				break;

			case DbParamtersEnum.Delete:
				DParDta.CommandText = "Proc_HSPR_Customer_Delete";
				DParDta.CommandType = CommandType.StoredProcedure;
				// Delete names only @CustID, so only Item.CustID has to be meaningful for this
				// call.
				DParDta.ProcParamters = "@CustID";
				break;

			case DbParamtersEnum.Filter:
				DParDta.CommandText = "Proc_HSPR_Customer_Filter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				// The filter text is built from Item at call time and sent as one string parameter
				// of size 1000. Setting Item.CustID or Item.SQLEx after this call has no effect on
				// the returned object.
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx", DSQLEx, 1000);
				break;

			case DbParamtersEnum.GetMaxNum:
				DParDta.CommandText = "Proc_HSPR_Customer_GetMaxNum";
				DParDta.CommandType = CommandType.StoredProcedure;
				// GetMaxNum names @CommID as well as @SQLEx, so Item.CommID is read here in
				// addition to the filter text.
				DParDta.ProcParamters = "@CommID,@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx", DSQLEx, 1000);
				break;

			case DbParamtersEnum.LiveFilter:
				// This case and the next three use the same filter text and differ only in the
				// procedure they name.
				DParDta.CommandText = "Proc_HSPR_CustomerRoomLive_Filter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx", DSQLEx, 1000);
				break;
			

			case DbParamtersEnum.Live2Filter:
				DParDta.CommandText = "Proc_HSPR_Customer_LiveFilter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx", DSQLEx, 1000);
				break;

			case DbParamtersEnum.SaleFilter:
				DParDta.CommandText = "Proc_HSPR_Customer_SaleFilter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx", DSQLEx, 1000);
				break;

			case DbParamtersEnum.SaleHisFilter:
				DParDta.CommandText = "Proc_HSPR_Customer_SaleHisFilter";
				DParDta.CommandType = CommandType.StoredProcedure;
				DParDta.ProcParamters = "@SQLEx";
				DSQLEx = GetFilterFields();
				DParDta.Add("SQLEx", DSQLEx, 1000);
				break;

			case DbParamtersEnum.TempInsert:
				DParDta.CommandText = "Proc_HSPR_Customer_TempInsert";
				DParDta.CommandType = CommandType.StoredProcedure;
                // TempInsert carries the Create* audit fields like Insert, and additionally names
                // @LiveID and @UserBillMsg.
                DParDta.ProcParamters = "@CustID,@CommID,@CustTypeID,@CustName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@BankName,@BankIDs,@BankAccount,@BankAgreement,@InquirePwd,@InquireAccount,@Memo,@IsUnit,@IsDelete,@Address,@PostCode,@Recipient,@Hobbies,@LiveID,@Job,@SendCardDate,@IsSendCard,@CreateUserID,@CreateUserName,@CreateDate,@IsSupplier,@UserBillMsg,@SpecialCustomer";
				  
				break;
			case DbParamtersEnum.TempDelete:
				 DParDta.CommandText = "Proc_HSPR_Customer_TempDelete";
				 DParDta.CommandType = CommandType.StoredProcedure;
				 // TempDelete, like Delete, is keyed by @CustID alone.
				 DParDta.ProcParamters = "@CustID";
				break; 
		}

		// Every field of Item is added here whatever the Type, after the switch. A number as the
		// third argument is a string size, such as 500 characters for CustName; otherwise an
		// SqlDbType is given.
		DParDta.Add("CustID", Item.CustID, SqlDbType.BigInt);

		DParDta.Add("CommID", Item.CommID, SqlDbType.Int);

		DParDta.Add("CustTypeID", Item.CustTypeID, SqlDbType.BigInt);

		DParDta.Add("CustName", Item.CustName, 500);

		DParDta.Add("FixedTel", Item.FixedTel, 20);

		DParDta.Add("EMail", Item.EMail, 50);

		DParDta.Add("MobilePhone", Item.MobilePhone, 500);

		DParDta.Add("FaxTel", Item.FaxTel, 20);

		DParDta.Add("Surname", Item.Surname, 10);

		DParDta.Add("Name", Item.Name, 20);

		DParDta.Add("Sex", Item.Sex, 10);

		DParDta.Add("Birthday", Item.Birthday, SqlDbType.DateTime);

		DParDta.Add("Nationality", Item.Nationality, 30);

		DParDta.Add("WorkUnit", Item.WorkUnit, 300);

		DParDta.Add("PaperName", Item.PaperName, 20);

		DParDta.Add("PaperCode", Item.PaperCode, 500);

		DParDta.Add("PassSign", Item.PassSign, 20);

		DParDta.Add("LegalRepr", Item.LegalRepr, 20);

		DParDta.Add("LegalReprTel", Item.LegalReprTel, 20);

		DParDta.Add("Charge", Item.Charge, 20);

		DParDta.Add("ChargeTel", Item.ChargeTel, 20);

		DParDta.Add("Linkman", Item.Linkman, 20);

		DParDta.Add("LinkmanTel", Item.LinkmanTel, 20);

		DParDta.Add("BankName", Item.BankName, 20);

		DParDta.Add("BankIDs", Item.BankIDs, 50);

		DParDta.Add("BankAccount", Item.BankAccount, 30);

		DParDta.Add("BankAgreement", Item.BankAgreement, 50);

		DParDta.Add("InquirePwd", Item.InquirePwd, 20);

		DParDta.Add("InquireAccount", Item.InquireAccount, 20);

		// Memo is passed as NVarChar with no explicit size, unlike the sized string fields above.
		DParDta.Add("Memo", Item.Memo, SqlDbType.NVarChar);

		DParDta.Add("IsUnit", Item.IsUnit, SqlDbType.SmallInt);

		DParDta.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);

		DParDta.Add("Address", Item.Address, 100);

		DParDta.Add("PostCode", Item.PostCode, 10);

		DParDta.Add("Recipient", Item.Recipient, 100);

		DParDta.Add("Hobbies", Item.Hobbies, 200);

		DParDta.Add("Job", Item.Job, 50);

		DParDta.Add("SendCardDate", Item.SendCardDate, SqlDbType.DateTime);

		DParDta.Add("IsSendCard", Item.IsSendCard, SqlDbType.SmallInt);

		DParDta.Add("CreateUserID", Item.CreateUserID, 50);

		DParDta.Add("CreateUserName", Item.CreateUserName, 50);

		DParDta.Add("CreateDate", Item.CreateDate, SqlDbType.DateTime);

		DParDta.Add("UpdateUserID", Item.UpdateUserID, 50);

		DParDta.Add("UpdateUserName", Item.UpdateUserName, 50);

		DParDta.Add("UpdateDate", Item.UpdateDate, SqlDbType.DateTime);

		DParDta.Add("IsSupplier", Item.IsSupplier, SqlDbType.SmallInt);

		DParDta.Add("UserBillMsg", Item.UserBillMsg, SqlDbType.NVarChar);

		DParDta.Add("SupplierType", Item.SupplierType, SqlDbType.NVarChar);
        
        DParDta.Add("SpecialCustomer", Item.SpecialCustomer, SqlDbType.NVarChar);

		return DParDta;
	}
	//End Function
	string GetFilterFields()
	{
		var DSQL = new StringBuilder("");

		// A CustID of 0 means "no key filter", so no id clause is emitted. For example, CustID 42
		// yields " And CustID= 42 " with a space after the number.
		if (mItem.CustID != 0)
			DSQL.Append($" And CustID= {mItem.CustID}" + " ");

	   // SQLEx is appended verbatim with no separator added. CustID 42 and SQLEx " And CommID=7"
	   // give " And CustID= 42  And CommID=7".
	   if (mItem.SQLEx != null)
            DSQL.Append(mItem.SQLEx.ToString());

		// Returns an empty string when CustID is 0 and SQLEx is null.
		return DSQL.ToString();
	}

}
//End Class


}
//End Namespace
