using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;
using DBComTables.House;

namespace RuleDataAchieve.Hostel
{
    public class RDAHostelPersonnel
    {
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

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myDbParamters.CommandText = "Proc_Hostel_Personnel_Insert";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CustID,@CommID,@CustTypeID,@CustName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@BankName,@BankIDs,@BankAccount,@BankAgreement,@InquirePwd,@InquireAccount,@Memo,@IsUnit,@IsDelete,@Address,@PostCode,@Recipient,@Hobbies,@Job,@PersonRole,@OrganizeCode,@JoinDate,@IsHostel,@BindMobile";
                    break;
                case DbParamtersEnum.Update:
                    myDbParamters.CommandText = "Proc_Hostel_Personnel_Update";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CustID,@CommID,@CustTypeID,@CustName,@FixedTel,@MobilePhone,@FaxTel,@EMail,@Surname,@Name,@Sex,@Birthday,@Nationality,@WorkUnit,@PaperName,@PaperCode,@PassSign,@LegalRepr,@LegalReprTel,@Charge,@ChargeTel,@Linkman,@LinkmanTel,@BankName,@BankIDs,@BankAccount,@BankAgreement,@InquirePwd,@InquireAccount,@Memo,@IsUnit,@IsDelete,@Address,@PostCode,@Recipient,@Hobbies,@Job,@PersonRole,@OrganizeCode,@JoinDate,@IsHostel,@BindMobile";
                    break;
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
                    myDbParamters.Add("SQLEx", (object)strFilterFields , 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    myDbParamters.CommandText = "Proc_HSPR_Customer_GetMaxNum";
                    myDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myDbParamters.ProcParamters = "@CommID,@SQLEx";
                    strFilterFields = GetFilterFields();   
                    myDbParamters.Add("SQLEx", (object)strFilterFields , 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

			myDbParamters.Add ("CustID", (Object)Item.CustID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("CommID", (Object)Item.CommID , System.Data.SqlDbType.Int );
			myDbParamters.Add ("CustTypeID", (Object)Item.CustTypeID , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("CustName", (Object)Item.CustName , 50 );
			myDbParamters.Add ("FixedTel", (Object)Item.FixedTel , 20 );
			myDbParamters.Add ("EMail", (Object)Item.EMail , 50 );
			myDbParamters.Add ("MobilePhone", (Object)Item.MobilePhone , 500 );
			myDbParamters.Add ("FaxTel", (Object)Item.FaxTel , 20 );
			myDbParamters.Add ("Surname", (Object)Item.Surname , 10 );
			myDbParamters.Add ("Name", (Object)Item.Name , 20 );
			myDbParamters.Add ("Sex", (Object)Item.Sex , 10 );
			myDbParamters.Add ("Birthday", (Object)Item.Birthday , System.Data.SqlDbType.DateTime );
			myDbParamters.Add ("Nationality", (Object)Item.Nationality , 30 );
			myDbParamters.Add ("WorkUnit", (Object)Item.WorkUnit , 300 );
			myDbParamters.Add ("PaperName", (Object)Item.PaperName , 20 );
			myDbParamters.Add ("PaperCode", (Object)Item.PaperCode , 30 );
			myDbParamters.Add ("PassSign", (Object)Item.PassSign , 20 );
			myDbParamters.Add ("LegalRepr", (Object)Item.LegalRepr , 20 );
			myDbParamters.Add ("LegalReprTel", (Object)Item.LegalReprTel , 20 );
			myDbParamters.Add ("Charge", (Object)Item.Charge , 20 );
			myDbParamters.Add ("ChargeTel", (Object)Item.ChargeTel , 20 );
			myDbParamters.Add ("Linkman", (Object)Item.Linkman , 20 );
			myDbParamters.Add ("LinkmanTel", (Object)Item.LinkmanTel , 20 );
			myDbParamters.Add ("BankName", (Object)Item.BankName , 20 );
			myDbParamters.Add ("BankIDs", (Object)Item.BankIDs , 50 );
			myDbParamters.Add ("BankAccount", (Object)Item.BankAccount , 30 );
			myDbParamters.Add ("BankAgreement", (Object)Item.BankAgreement , 20 );
			myDbParamters.Add ("InquirePwd", (Object)Item.InquirePwd , 20 );
			myDbParamters.Add ("InquireAccount", (Object)Item.InquireAccount , 20 );
			myDbParamters.Add ("Memo", (Object)Item.Memo , System.Data.SqlDbType.NVarChar );
			myDbParamters.Add ("IsUnit", (Object)Item.IsUnit , System.Data.SqlDbType.SmallInt );
			myDbParamters.Add ("IsDelete", (Object)Item.IsDelete , System.Data.SqlDbType.SmallInt );
			myDbParamters.Add ("Address", (Object)Item.Address , 100 );
			myDbParamters.Add ("PostCode", (Object)Item.PostCode , 10 );
			myDbParamters.Add ("Recipient", (Object)Item.Recipient , 100 );
			myDbParamters.Add ("Hobbies", (Object)Item.Hobbies , 200 );
			myDbParamters.Add ("Job", (Object)Item.Job , 50 );
			myDbParamters.Add ("PersonRole", (Object)Item.PersonRole , System.Data.SqlDbType.BigInt );
			myDbParamters.Add ("OrganizeCode", (Object)Item.OrganizeCode , 100 );
			myDbParamters.Add ("JoinDate", (Object)Item.JoinDate , 100 );
			myDbParamters.Add ("IsHostel", (Object)Item.IsHostel , System.Data.SqlDbType.Int );
			myDbParamters.Add ("BindMobile", (Object)Item.BindMobile , 100 );


			return myDbParamters;
        }

        /// <summary>
        /// 获取Filter 实体的存储过程的过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder _SB = new StringBuilder("");
            if (mItem.CustID != 0)
            {
                _SB.Append(" And CustID= " + mItem.CustID.ToString() + " ");
            }   
            
            if(mItem.SQLEx != null)
            {
            	 _SB.Append(mItem.SQLEx.ToString());
            }         

            return _SB.ToString();
        }

    }
}
