/*
 * Builds a DbParamters that describes a stored-procedure call for the record held in Item. The
 * caller fills Item and then calls SQLParamters with an operation. The switch picks the procedure
 * and its parameter-name list. Filter and GetTreeNodeMaxChildNum also add an SQLEx clause. After
 * the switch, every Item field is added as a parameter whatever the operation. GetFilterFields
 * builds the Filter clause from Item's OrganCode and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;



namespace RuleDataAchieve.Sys
{
     public class RDASysOrgan
    {

           //局部变量
           private TbSysOrgan mItem;


           //构造函数
           public RDASysOrgan()
           {
           	// Starts with an empty record so that SQLParamters can be called before Item is
           	// assigned.
           	Item=new TbSysOrgan();
           }


           //公共属性
           public TbSysOrgan Item
           {
           	get
           	{
           		return mItem;
           	}
           	set
           	{
           		// Any record may be assigned here, but a null value makes the next SQLParamters or
           		// GetFilterFields call throw, because both read its fields.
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
           	// Length of OrganCode, counted as 0 when it is null; it sets the prefix length in the
           	// child-node clause.
           	int OrganCodeLen=0;


           	if(Item.OrganCode==null)
           	{
           		OrganCodeLen=0;
           	}
           	else
           	{
           		OrganCodeLen=Item.OrganCode.Length;
           	}


           	switch (Type)
           	{
           		case DbParamtersEnum.Insert:

           			Paramters.CommandText="Proc_Sys_Organ_Insert";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@OrganCode,@OrganName,@IsDelete,@IsComp,@Num";
           			break;


           		case DbParamtersEnum.Update:

           			Paramters.CommandText="Proc_Sys_Organ_Update";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@OrganCode,@OrganName,@IsDelete,@IsComp,@Num";
           			break;


           		case DbParamtersEnum.Delete:

           			Paramters.CommandText="Proc_Sys_Organ_Delete";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@OrganCode";
           			break;


           		case DbParamtersEnum.Filter:

           			Paramters.CommandText="Proc_Sys_Organ_Filter";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);
           			break;



           		case DbParamtersEnum.GetTreeNodeMaxChildNum:


           			Paramters.CommandText="Proc_Sys_Organ_GetMaxChildNum";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			//(子节点的)长度计算
           			ChildLen=OrganCodeLen+2;

           			//过滤条件
           			SQLEx=" And (SUBSTRING(OrganCode,1," + OrganCodeLen.ToString() +") = '" + (Item.OrganCode ?? "").Replace("'","''") + "') AND (LEN(OrganCode) = " + ChildLen.ToString() + ")";
           			// For OrganCode "01" the clause is " And (SUBSTRING(OrganCode,1,2) = '01') AND
           			// (LEN(OrganCode) = 4)", which matches codes that start with "01" and are
           			// exactly two characters longer. A null code gives prefix length 0 and
           			// ChildLen 2, so only two-character codes match. Single quotes in the code are
           			// doubled so the value stays inside its literal.
           			SqlParText.Append(SQLEx);

           			Paramters.Add("SQLEx",SqlParText.ToString(),1000);

           			break;
				case DbParamtersEnum.UpdateState:
				    break;

           	}

           	#region 二、添加参数

           	// Runs for every Type once the switch is done, so Delete and Filter also carry all
           	// five values. Text fields are given a numeric argument and the others an SqlDbType.
           	Paramters.Add("OrganCode",Item.OrganCode,20);
           	Paramters.Add("OrganName",Item.OrganName,50);
           	Paramters.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt);
           	Paramters.Add("IsComp",Item.IsComp,SqlDbType.SmallInt);
           	Paramters.Add("Num",Item.Num,SqlDbType.SmallInt);


           	#endregion

           	return Paramters;
           }
           //设置查询过滤参数
           private string GetFilterFields()
           {
           	System.Text.StringBuilder FilterFields=new System.Text.StringBuilder("");    //过滤框

           	// Each part begins with " And " so that parts can follow one another. OrganCode "A1"
           	// with a null SQLEx gives " And OrganCode='A1'", and both null give an empty string.
           	if(mItem.OrganCode!=null)
           	{
           		FilterFields.Append(" And OrganCode='" + mItem.OrganCode.ToString().Replace("'","''") + "'");
           	}


           	if(mItem.SQLEx!=null)
           	{
           		FilterFields.Append(mItem.SQLEx.ToString());
           	}

           	return FilterFields.ToString();

           }
     }
}
