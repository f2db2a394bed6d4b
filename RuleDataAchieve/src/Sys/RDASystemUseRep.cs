/*
 * Builds a DbParamters that describes a call to one of the Proc_System_UseRep2 procedures for the
 * record held in Item. SQLParamters picks the procedure by operation. Filter and GetMaxNum pass
 * the GetFilterFields clause as SQLEx, and DeleteMain names RepID and CommID. All six Item fields
 * are then added as parameters for any operation.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;



namespace RuleDataAchieve.Sys
{
     public class RDASystemUseRep
    {

           //局部变量
           private TbSystemUseRep mItem;


           //构造函数
           public RDASystemUseRep()
           {
           	// Starts with a fresh record so that SQLParamters can run before Item is assigned.
           	Item=new TbSystemUseRep();
           }


           //公共属性
           public TbSystemUseRep Item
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

           			Paramters.CommandText="Proc_System_UseRep2_Insert";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@UseRepID,@RepID,@CommID,@UseCommandData,@UseCellData,@UseColData";
           			break;


           		case DbParamtersEnum.Update:

           			Paramters.CommandText="Proc_System_UseRep2_Update";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@UseRepID,@RepID,@CommID,@UseCommandData,@UseCellData,@UseColData";
           			break;


           		case DbParamtersEnum.Delete:

           			Paramters.CommandText="Proc_System_UseRep2_Delete";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@UseRepID";
           			break;


           		case DbParamtersEnum.Filter:

           			Paramters.CommandText="Proc_System_UseRep2_Filter";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);
           			break;



           		case DbParamtersEnum.GetMaxNum:


           			Paramters.CommandText="Proc_System_UseRep2_GetMaxNum";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";


           			//过滤条件
           			SQLEx=GetFilterFields();
           			// Sends the same filter text as the Filter case to the GetMaxNum procedure.
           			Paramters.Add("SQLEx",SQLEx,1000);

           			break;


           		case DbParamtersEnum.DeleteMain:

           			Paramters.CommandText="Proc_System_UseRep2_DeleteMain";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			// DeleteMain is keyed on RepID and CommID instead of UseRepID, so both must be
           			// set on Item first.
           			Paramters.ProcParamters="@RepID,@CommID";
           			break;

           	}

           	#region 二、添加参数

           	Paramters.Add("UseRepID",Item.UseRepID,SqlDbType.BigInt);
           	Paramters.Add("RepID",Item.RepID,SqlDbType.BigInt);
           	Paramters.Add("CommID",Item.CommID,SqlDbType.Int);
           	// The three Use data fields go as SqlDbType.NText.
           	Paramters.Add("UseCommandData",Item.UseCommandData,SqlDbType.NText);
           	Paramters.Add("UseCellData",Item.UseCellData,SqlDbType.NText);
           	Paramters.Add("UseColData",Item.UseColData,SqlDbType.NText);


           	#endregion

           	return Paramters;
           }
           //设置查询过滤参数
           private string GetFilterFields()
           {
           	System.Text.StringBuilder FilterFields=new System.Text.StringBuilder("");    //过滤框

           	// A UseRepID of 0 adds no ID condition, while 21 appends " And UseRepID='21'".
           	// Item.SQLEx is then appended unchanged, so 0 with a null SQLEx yields an empty
           	// string.
           	if(mItem.UseRepID!=0)
           	{
           		FilterFields.Append(" And UseRepID='" + mItem.UseRepID.ToString() + "'");
           	}


           	if(mItem.SQLEx!=null)
           	{
           		FilterFields.Append(mItem.SQLEx.ToString());
           	}

           	return FilterFields.ToString();

           }
     }
}
