/*
 * Builds a DbParamters that describes a stored-procedure call for the record in Item, whose fields
 * are IID, FieldCode, UserCode and SFieldOrderID. SQLParamters picks the procedure and its
 * parameter names by operation, and Filter adds an SQLEx clause from GetFilterFields. All four
 * Item fields are then added as parameters for any operation.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;



namespace RuleDataAchieve.Sys
{
     public class RDASysSearchField
    {

           //局部变量
           private TbSysSearchField mItem;


           //构造函数
           public RDASysSearchField()
           {
           	// Starts with a fresh record so that SQLParamters can run before Item is assigned.
           	Item=new TbSysSearchField();
           }


           //公共属性
           public TbSysSearchField Item
           {
           	get
           	{
           		return mItem;
           	}
           	set
           	{
           		// A null value makes the next SQLParamters or GetFilterFields call throw, because
           		// both read its fields.
           		mItem=value;
           	}
           }




           //参数配置
           public DbParamters SQLParamters(DbParamtersEnum Type)
           {
           	System.Text.StringBuilder SqlText=new System.Text.StringBuilder("");     //语句框
           	DbParamters Paramters=new DbParamters();
           	string SQLEx="";


           	switch (Type)
           	{
           		case DbParamtersEnum.Insert:

           			Paramters.CommandText="Proc_Sys_SearchField_Insert";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@IID,@FieldCode,@UserCode,@SFieldOrderID";
           			break;


           		case DbParamtersEnum.Update:

           			Paramters.CommandText="Proc_Sys_SearchField_Update";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@IID,@FieldCode,@UserCode,@SFieldOrderID";
           			break;


           		case DbParamtersEnum.Delete:

           			Paramters.CommandText="Proc_Sys_SearchField_Delete";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			// Delete names only @IID; the other three values are still added below.
           			Paramters.ProcParamters="@IID";
           			break;


           		case DbParamtersEnum.Filter:

           			Paramters.CommandText="Proc_Sys_SearchField_Filter";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);
           			break;
				case DbParamtersEnum.UpdateState:
				    break;

           	}

           	#region 二、添加参数

           	Paramters.Add("IID",Item.IID,SqlDbType.BigInt);
           	// FieldCode is sent as SqlDbType.UniqueIdentifier, while UserCode is given a numeric
           	// argument like the other text fields.
           	Paramters.Add("FieldCode",Item.FieldCode,SqlDbType.UniqueIdentifier);
           	Paramters.Add("UserCode",Item.UserCode,20);
           	Paramters.Add("SFieldOrderID",Item.SFieldOrderID,SqlDbType.Int);


           	#endregion

           	return Paramters;
           }
           //设置查询过滤参数
           private string GetFilterFields()
           {
           	System.Text.StringBuilder FilterFields=new System.Text.StringBuilder("");    //过滤框

           	// An IID of 0 adds no IID condition, while IID 9 appends " And IID='9'". Item.SQLEx
           	// follows unchanged, so IID 0 with a null SQLEx yields an empty string.
           	if(mItem.IID!=0)
           	{
           		FilterFields.Append(" And IID='" + mItem.IID.ToString() + "'");
           	}


           	if(mItem.SQLEx!=null)
           	{
           		FilterFields.Append(mItem.SQLEx.ToString());
           	}

           	return FilterFields.ToString();

           }
     }
}
