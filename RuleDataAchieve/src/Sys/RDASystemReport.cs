/*
 * Builds a DbParamters that describes a call to one of the Proc_System_Report2 procedures for the
 * record held in Item. SQLParamters chooses the procedure by operation. Filter and GetMaxNum pass
 * the GetFilterFields clause as SQLEx. All twelve Item fields are then added as parameters
 * whatever the operation.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;



namespace RuleDataAchieve.Sys
{
     public class RDASystemReport
    {

           //局部变量
           private TbSystemReport mItem;


           //构造函数
           public RDASystemReport()
           {
           	// Starts with a fresh record so that SQLParamters can run before Item is assigned.
           	Item=new TbSystemReport();
           }


           //公共属性
           public TbSystemReport Item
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

           			Paramters.CommandText="Proc_System_Report2_Insert";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			// Insert and Update name all twelve fields, RepID included. Delete names only
           			// @RepID.
           			Paramters.ProcParamters="@RepID,@RepType,@RepName,@RepEtCell,@PerRowCount,@IsComplement,@HeadRowNum,@LastRowNum,@IsPublic,@CommandData,@CellData,@ColData";
           			break;


           		case DbParamtersEnum.Update:

           			Paramters.CommandText="Proc_System_Report2_Update";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@RepID,@RepType,@RepName,@RepEtCell,@PerRowCount,@IsComplement,@HeadRowNum,@LastRowNum,@IsPublic,@CommandData,@CellData,@ColData";
           			break;


           		case DbParamtersEnum.Delete:

           			Paramters.CommandText="Proc_System_Report2_Delete";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@RepID";
           			break;


           		case DbParamtersEnum.Filter:

           			Paramters.CommandText="Proc_System_Report2_Filter";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);
           			break;



           		case DbParamtersEnum.GetMaxNum:


           			Paramters.CommandText="Proc_System_Report2_GetMaxNum";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";


           			//过滤条件
           			SQLEx=GetFilterFields();
           			// Sends the same filter text as the Filter case, only to its own procedure.
           			Paramters.Add("SQLEx",SQLEx,1000);

           			break;
				case DbParamtersEnum.UpdateState:
				    break;

           	}

           	#region 二、添加参数

           	Paramters.Add("RepID",Item.RepID,SqlDbType.BigInt);
           	Paramters.Add("RepType",Item.RepType,50);
           	Paramters.Add("RepName",Item.RepName,50);
           	Paramters.Add("RepEtCell",Item.RepEtCell,50);
           	Paramters.Add("PerRowCount",Item.PerRowCount,SqlDbType.Int);
           	Paramters.Add("IsComplement",Item.IsComplement,SqlDbType.SmallInt);
           	Paramters.Add("HeadRowNum",Item.HeadRowNum,SqlDbType.Int);
           	Paramters.Add("LastRowNum",Item.LastRowNum,SqlDbType.Int);
           	Paramters.Add("IsPublic",Item.IsPublic,SqlDbType.SmallInt);
           	// The three data fields go as SqlDbType.NText rather than with a numeric argument like
           	// the other text fields.
           	Paramters.Add("CommandData",Item.CommandData,SqlDbType.NText);
           	Paramters.Add("CellData",Item.CellData,SqlDbType.NText);
           	Paramters.Add("ColData",Item.ColData,SqlDbType.NText);


           	#endregion

           	return Paramters;
           }
           //设置查询过滤参数
           private string GetFilterFields()
           {
           	System.Text.StringBuilder FilterFields=new System.Text.StringBuilder("");    //过滤框

           	// A RepID of 0 adds no RepID condition, while RepID 40 appends " And RepID='40'".
           	// Item.SQLEx follows unchanged, so 0 with a null SQLEx gives an empty string.
           	if(mItem.RepID!=0)
           	{
           		FilterFields.Append(" And RepID='" + mItem.RepID.ToString() + "'");
           	}


           	if(mItem.SQLEx!=null)
           	{
           		FilterFields.Append(mItem.SQLEx.ToString());
           	}

           	return FilterFields.ToString();

           }
     }
}
