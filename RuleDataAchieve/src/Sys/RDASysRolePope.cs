/*
 * Builds a DbParamters that describes a stored-procedure call for the record in Item, whose fields
 * are IID, RoleCode, PNodeCode and Functions. SQLParamters picks the procedure and its parameter
 * names by operation, and Filter adds an SQLEx clause from GetFilterFields. All four Item fields
 * are then added whatever the operation.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;



namespace RuleDataAchieve.Sys
{
     public class RDASysRolePope
    {

           //局部变量
           private TbSysRolePope mItem;


           //构造函数
           public RDASysRolePope()
           {
           	// Starts with a fresh record so that SQLParamters can run before Item is assigned.
           	Item=new TbSysRolePope();
           }


           //公共属性
           public TbSysRolePope Item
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

           			Paramters.CommandText="Proc_Sys_RolePope_Insert";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@IID,@RoleCode,@PNodeCode,@Functions";
           			break;


           		case DbParamtersEnum.Update:

           			Paramters.CommandText="Proc_Sys_RolePope_Update";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@IID,@RoleCode,@PNodeCode,@Functions";
           			break;


           		case DbParamtersEnum.Delete:

           			Paramters.CommandText="Proc_Sys_RolePope_Delete";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			// Delete is keyed on RoleCode and PNodeCode rather than IID, so both must be
           			// set on Item before a Delete is built.
           			Paramters.ProcParamters="@RoleCode,@PNodeCode";
           			break;


           		case DbParamtersEnum.Filter:

           			Paramters.CommandText="Proc_Sys_RolePope_Filter";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);
           			break;
				case DbParamtersEnum.UpdateState:
				    break;

           	}

           	#region 二、添加参数

           	// Added for every Type once the switch has run; IID goes as BigInt.
           	Paramters.Add("IID",Item.IID,SqlDbType.BigInt);
           	Paramters.Add("RoleCode",Item.RoleCode,20);
           	Paramters.Add("PNodeCode",Item.PNodeCode,20);
           	Paramters.Add("Functions",Item.Functions,200);


           	#endregion

           	return Paramters;
           }
           //设置查询过滤参数
           private string GetFilterFields()
           {
           	System.Text.StringBuilder FilterFields=new System.Text.StringBuilder("");    //过滤框

           	// An IID of 0 adds no IID condition, while IID 12 appends " And IID='12'". Item.SQLEx
           	// is appended as given, so IID 0 with a null SQLEx yields an empty string.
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
