/*
 * Turns one TbHSPRCustomer record held in Item into a DbParamters object for the personnel
 * procedures. SQLParamters chooses the procedure by operation. Insert and Update call
 * Proc_Hostel_Personnel procedures, while Delete, Filter and GetMaxNum call Proc_HSPR_Customer
 * procedures. After the switch it always adds the forty-two customer fields. Filter and GetMaxNum
 * both take their SQLEx text from GetFilterFields, which joins a CustID condition with the
 * record's own SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;
using DBComTables.House;

namespace RuleDataAchieve.Hostel
{
    public class RDAHostelPersonnel
    {
        /// <summary>
        /// Holds the customer record that every call of SQLParamters reads. The constructor starts
        /// it as an empty TbHSPRCustomer.
        /// </summary>
        private TbHSPRCustomer mItem = null;
        
        public   RDAHostelPersonnel()
        {
       	 	Item = new TbHSPRCustomer();
        }

        public TbHSPRCustomer Item
        {
        	get
        	{
        		return mItem;
        	}
        	set
        	{
        		mItem = value;
        	}
        }

        /// <summary>
        /// 生成各种操作的SQL参数存储
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
			StringBuilder _SB  = new StringBuilder("");
			DbParamters myDbParamters = new DbParamters();
			string strFilterFields ="";

            // UpdateState and any unlisted value set no CommandText, so only the field parameters
            // are returned.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myDbParamters.CommandText = "Proc_Hostel_Personnel_Insert";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same forty-two parameters, which match the names
                    // added after the switch.
                    myDbParamters.ProcParamters = "@CustID,@CommID,@CustTypeID,@CustName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@BankName,@BankIDs,@BankAccount,@BankAgreement,@InquirePwd,@InquireAccount,@Memo,@IsUnit,@IsDelete,@Address,@PostCode,@Recipient,@Hobbies,@Job,@PersonRole,@OrganizeCode,@JoinDate,@IsHostel,@BindMobile";
                    break;
                case DbParamtersEnum.Update:
                    myDbParamters.CommandText = "Proc_Hostel_Personnel_Update";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CustID,@CommID,@CustTypeID,@CustName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@BankName,@BankIDs,@BankAccount,@BankAgreement,@InquirePwd,@InquireAccount,@Memo,@IsUnit,@IsDelete,@Address,@PostCode,@Recipient,@Hobbies,@Job,@PersonRole,@OrganizeCode,@JoinDate,@IsHostel,@BindMobile";
                    break;
                // Delete goes to the customer procedure and names only @CustID.
                case DbParamtersEnum.Delete:
                    myDbParamters.CommandText = "Proc_HSPR_Customer_Delete";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CustID";
                    break;
                case DbParamtersEnum.Filter:
                    myDbParamters.CommandText = "Proc_HSPR_Customer_Filter";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@SQLEx";
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", strFilterFields , 1000);
                    break;
                // GetMaxNum builds the same SQLEx text as Filter. The @CommID it lists is not
                // added here; it comes from the shared block below.
                case DbParamtersEnum.GetMaxNum:
                    myDbParamters.CommandText = "Proc_HSPR_Customer_GetMaxNum";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CommID,@SQLEx";
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", strFilterFields , 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

			// Runs for every operation. The Adds follow a slightly different order from
			// ProcParamters (EMail comes before MobilePhone). Ids and flags use SqlDbType
			// overloads, and most text columns use the numeric overload.
			myDbParamters.Add ("CustID", Item.CustID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("CommID", Item.CommID , System.Data.SqlDbType.Int );
			myDbParamters.Add ("CustTypeID", Item.CustTypeID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("CustName", Item.CustName , 50 );
			myDbParamters.Add ("FixedTel", Item.FixedTel , 20 );
			myDbParamters.Add ("EMail", Item.EMail , 50 );
			myDbParamters.Add ("MobilePhone", Item.MobilePhone , 500 );
			myDbParamters.Add ("FaxTel", Item.FaxTel , 20 );
			myDbParamters.Add ("Surname", Item.Surname , 10 );
			myDbParamters.Add ("Name", Item.Name , 20 );
			myDbParamters.Add ("Sex", Item.Sex , 10 );
			myDbParamters.Add ("Birthday", Item.Birthday , System.Data.SqlDbType.DateTime );
			myDbParamters.Add ("Nationality", Item.Nationality , 30 );
			myDbParamters.Add ("WorkUnit", Item.WorkUnit , 300 );
			myDbParamters.Add ("PaperName", Item.PaperName , 20 );
			myDbParamters.Add ("PaperCode", Item.PaperCode , 30 );
			myDbParamters.Add ("PassSign", Item.PassSign , 20 );
			myDbParamters.Add ("LegalRepr", Item.LegalRepr , 20 );
			myDbParamters.Add ("LegalReprTel", Item.LegalReprTel , 20 );
			myDbParamters.Add ("Charge", Item.Charge , 20 );
			myDbParamters.Add ("ChargeTel", Item.ChargeTel , 20 );
			myDbParamters.Add ("Linkman", Item.Linkman , 20 );
			myDbParamters.Add ("LinkmanTel", Item.LinkmanTel , 20 );
			myDbParamters.Add ("BankName", Item.BankName , 20 );
			myDbParamters.Add ("BankIDs", Item.BankIDs , 50 );
			myDbParamters.Add ("BankAccount", Item.BankAccount , 30 );
			myDbParamters.Add ("BankAgreement", Item.BankAgreement , 20 );
			myDbParamters.Add ("InquirePwd", Item.InquirePwd , 20 );
			myDbParamters.Add ("InquireAccount", Item.InquireAccount , 20 );
			// Memo is the one text column passed with SqlDbType.NVarChar instead of a number.
			myDbParamters.Add ("Memo", Item.Memo , System.Data.SqlDbType.NVarChar );
			myDbParamters.Add ("IsUnit", Item.IsUnit , System.Data.SqlDbType.SmallInt );
			myDbParamters.Add ("IsDelete", Item.IsDelete , System.Data.SqlDbType.SmallInt );
			myDbParamters.Add ("Address", Item.Address , 100 );
			myDbParamters.Add ("PostCode", Item.PostCode , 10 );
			myDbParamters.Add ("Recipient", Item.Recipient , 100 );
			myDbParamters.Add ("Hobbies", Item.Hobbies , 200 );
			myDbParamters.Add ("Job", Item.Job , 50 );
			myDbParamters.Add ("PersonRole", Item.PersonRole , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("OrganizeCode", Item.OrganizeCode , 100 );
			myDbParamters.Add ("JoinDate", Item.JoinDate , 100 );
			myDbParamters.Add ("IsHostel", Item.IsHostel , System.Data.SqlDbType.Int );
			myDbParamters.Add ("BindMobile", Item.BindMobile , 100 );


			return myDbParamters;
        }

        /// <summary>
        /// 获取Filter 实体的存储过程的过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder _SB = new StringBuilder("");
            // A CustID of 0 adds no condition. Unlike the other records, the id is written without
            // quotes: CustID 7 with a null SQLEx gives " And CustID= 7 ".
            if (mItem.CustID != 0)
            {
                _SB.Append(" And CustID= " + mItem.CustID.ToString() + " ");
            }   
            
            // Any SQLEx text is appended after the CustID condition unchanged.
            if(mItem.SQLEx != null)
            {
            	 _SB.Append(mItem.SQLEx.ToString());
            }         

            return _SB.ToString();
        }

    }
}
