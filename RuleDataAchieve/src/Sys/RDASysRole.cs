/*
 * Builds a DbParamters that describes a stored-procedure call for the record held in Item.
 * SQLParamters picks the procedure by operation. Filter and GetMaxNum pass the GetFilterFields
 * clause as SQLEx, while GetTreeNodeMaxChildNum builds a clause that matches the direct children
 * of RoleCode. All seven Item fields are then added as parameters for any operation.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;



namespace RuleDataAchieve.Sys
{
     public class RDASysRole
    {

           //局部变量
           private TbSysRole mItem;


           //构造函数
           public RDASysRole()
           {
           	// Starts with an empty record so that SQLParamters can be called before Item is
           	// assigned.
           	Item=new TbSysRole();
           }


           //公共属性
           public TbSysRole Item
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
           	System.Text.StringBuilder SqlParText=new System.Text.StringBuilder("");  //子句框
           	DbParamters Paramters=new DbParamters();
           	string SQLEx="";
           	int ChildLen=0;
           	// Length of RoleCode, 0 when it is null; the child clause uses it as the prefix
           	// length.
           	int RoleCodeLen=0;


           	if(Item.RoleCode==null)
           	{
           		RoleCodeLen=0;
           	}
           	else
           	{
           		RoleCodeLen=Item.RoleCode.Length;
           	}


           	switch (Type)
           	{
           		case DbParamtersEnum.Insert:

           			Paramters.CommandText="Proc_Sys_Role_Insert";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@RoleCode,@RoleName,@RoleDescribe,@IsSysRole,@CommID,@DepCode,@SysRoleCode";
           			break;


           		case DbParamtersEnum.Update:

           			Paramters.CommandText="Proc_Sys_Role_Update";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@RoleCode,@RoleName,@RoleDescribe,@IsSysRole,@CommID,@DepCode,@SysRoleCode";
           			break;


           		case DbParamtersEnum.Delete:

           			Paramters.CommandText="Proc_Sys_Role_Delete";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@RoleCode";
           			break;


           		case DbParamtersEnum.Filter:

           			Paramters.CommandText="Proc_Sys_Role_Filter";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);
           			break;



           		case DbParamtersEnum.GetMaxNum:


           			Paramters.CommandText="Proc_Sys_Role_GetMaxNum";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";


           			//过滤条件
           			SQLEx=GetFilterFields();
           			// Sends the same filter text as the Filter case, only to a different
           			// procedure.
           			Paramters.Add("SQLEx",SQLEx,1000);

           			break;


           		case DbParamtersEnum.GetTreeNodeMaxChildNum:


           			Paramters.CommandText="Proc_Sys_Role_GetMaxChildNum";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			//(子节点的)长度计算
           			ChildLen=RoleCodeLen+2;

           			//过滤条件
           			SQLEx=" And (SUBSTRING(RoleCode,1," + RoleCodeLen.ToString() +") = '" + (Item.RoleCode ?? "").Replace("'","''") + "') AND (LEN(RoleCode) = " + ChildLen.ToString() + ")";
           			// For RoleCode "0103" the clause is " And (SUBSTRING(RoleCode,1,4) = '0103')
           			// AND (LEN(RoleCode) = 6)", which matches six-character codes under "0103". A
           			// null RoleCode gives prefix length 0 and ChildLen 2, so only two-character
           			// codes match. Single quotes in the code are doubled to keep it inside the
           			// literal.
           			SqlParText.Append(SQLEx);

           			Paramters.Add("SQLEx",SqlParText.ToString(),1000);

           			break;

           	}

           	#region 二、添加参数

           	// Runs for every Type, so Delete and the query cases also receive all seven values.
           	// Text fields take a numeric argument and the others an SqlDbType.
           	Paramters.Add("RoleCode",Item.RoleCode,20);
           	Paramters.Add("RoleName",Item.RoleName,50);
           	Paramters.Add("RoleDescribe",Item.RoleDescribe,1000);
           	Paramters.Add("IsSysRole",Item.IsSysRole,SqlDbType.SmallInt);
           	Paramters.Add("CommID",Item.CommID,SqlDbType.Int);
           	Paramters.Add("DepCode",Item.DepCode,36);
           	Paramters.Add("SysRoleCode",Item.SysRoleCode,20);


           	#endregion

           	return Paramters;
           }
           //设置查询过滤参数
           private string GetFilterFields()
           {
           	System.Text.StringBuilder FilterFields=new System.Text.StringBuilder("");    //过滤框

           	// RoleCode "R1" appends " And RoleCode='R1'", and Item.SQLEx follows unchanged. With
           	// both null the result is an empty string.
           	if(mItem.RoleCode!=null)
           	{
           		FilterFields.Append(" And RoleCode='" + mItem.RoleCode.ToString().Replace("'","''") + "'");
           	}


           	if(mItem.SQLEx!=null)
           	{
           		FilterFields.Append(mItem.SQLEx.ToString());
           	}

           	return FilterFields.ToString();

           }
     }
}
