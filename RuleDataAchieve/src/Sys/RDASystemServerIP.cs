/*
 * Builds a DbParamters that describes a stored-procedure call for the record in Item, whose fields
 * are ServerIPID, IPName and IPAddRess. SQLParamters picks the procedure and its parameter names
 * by operation, and Filter adds an SQLEx clause from GetFilterFields. All three fields are then
 * added as parameters for any operation.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;



namespace RuleDataAchieve.Sys
{
     public class RDASystemServerIP
    {

           //局部变量
           private TbSystemServerIP mItem;


           //构造函数
           public RDASystemServerIP()
           {
           	// Starts with a fresh record so that SQLParamters can run before Item is assigned.
           	Item=new TbSystemServerIP();
           }


           //公共属性
           public TbSystemServerIP Item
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

           			Paramters.CommandText="Proc_System_ServerIP_Insert";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@ServerIPID,@IPName,@IPAddRess";
           			break;


           		case DbParamtersEnum.Update:

           			Paramters.CommandText="Proc_System_ServerIP_Update";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@ServerIPID,@IPName,@IPAddRess";
           			break;


           		case DbParamtersEnum.Delete:

           			Paramters.CommandText="Proc_System_ServerIP_Delete";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			// Delete names only @ServerIPID, while the other two values are still added
           			// below.
           			Paramters.ProcParamters="@ServerIPID";
           			break;


           		case DbParamtersEnum.Filter:

           			Paramters.CommandText="Proc_System_ServerIP_Filter";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);
           			break;
				case DbParamtersEnum.UpdateState:
				    break;

           	}

           	#region 二、添加参数

           	// Added for every Type once the switch is done; ServerIPID goes as BigInt.
           	Paramters.Add("ServerIPID",Item.ServerIPID,SqlDbType.BigInt);
           	Paramters.Add("IPName",Item.IPName,50);
           	Paramters.Add("IPAddRess",Item.IPAddRess,20);


           	#endregion

           	return Paramters;
           }
           //设置查询过滤参数
           private string GetFilterFields()
           {
           	System.Text.StringBuilder FilterFields=new System.Text.StringBuilder("");    //过滤框

           	// A ServerIPID of 0 adds no ID condition, while 3 appends " And ServerIPID='3'".
           	// Item.SQLEx follows unchanged, so 0 with a null SQLEx yields an empty string.
           	if(mItem.ServerIPID!=0)
           	{
           		FilterFields.Append(" And ServerIPID='" + mItem.ServerIPID.ToString() + "'");
           	}


           	if(mItem.SQLEx!=null)
           	{
           		FilterFields.Append(mItem.SQLEx.ToString());
           	}

           	return FilterFields.ToString();

           }
     }
}
