/*
 * Builds a DbParamters that describes a stored-procedure call for the record held in Item.
 * SQLParamters picks the procedure and its parameter-name list by operation. Filter and GetMaxNum
 * both pass an SQLEx clause from GetFilterFields. After that, all sixteen Item fields are added as
 * parameters for any operation. Item is read on each call, so its fields must be set before
 * calling.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;



namespace RuleDataAchieve.Sys
{
     public class RDASysPatternRoom
    {

           //局部变量
           private TbSysPatternRoom mItem;


           //构造函数
           public RDASysPatternRoom()
           {
           	// Starts with a fresh record so that SQLParamters works before Item is assigned.
           	Item=new TbSysPatternRoom();
           }


           //公共属性
           public TbSysPatternRoom Item
           {
           	get
           	{
           		return mItem;
           	}
           	set
           	{
           		// A null value makes the next SQLParamters or GetFilterFields call throw, because
           		// both read fields of the record.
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

           			Paramters.CommandText="Proc_Sys_PatternRoom_Insert";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			// Insert and Update name the same sixteen parameters. Delete names only
           			// @PatternCode, but all sixteen values are still added below.
           			Paramters.ProcParamters="@PatternCode,@CommID,@PatternName,@Interval1,@Interval2,@Interval3,@Interval4,@Interval5,@BuildWidth,@UnitWidth,@FloorWidth,@RoomWidth,@BuildSNumCode,@UnitSNumCode,@FloorSNumCode,@RoomSNumCode";
           			break;


           		case DbParamtersEnum.Update:

           			Paramters.CommandText="Proc_Sys_PatternRoom_Update";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@PatternCode,@CommID,@PatternName,@Interval1,@Interval2,@Interval3,@Interval4,@Interval5,@BuildWidth,@UnitWidth,@FloorWidth,@RoomWidth,@BuildSNumCode,@UnitSNumCode,@FloorSNumCode,@RoomSNumCode";
           			break;


           		case DbParamtersEnum.Delete:

           			Paramters.CommandText="Proc_Sys_PatternRoom_Delete";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@PatternCode";
           			break;


           		case DbParamtersEnum.Filter:

           			Paramters.CommandText="Proc_Sys_PatternRoom_Filter";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			Paramters.ProcParamters="@SQLEx";

           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);
           			break;



           		case DbParamtersEnum.GetMaxNum:


           			Paramters.CommandText="Proc_Sys_PatternRoom_GetMaxNum";
           			Paramters.CommandType=CommandType.StoredProcedure;
           			// Lists @CommID next to @SQLEx. The CommID value comes from the shared block
           			// below, and SQLEx holds the same PatternCode-plus-SQLEx filter text that the
           			// Filter case sends.
           			Paramters.ProcParamters="@CommID,@SQLEx";


           			//过滤条件
           			SQLEx=GetFilterFields();
           			Paramters.Add("SQLEx",SQLEx,1000);

           			break;
				case DbParamtersEnum.UpdateState:
				    break;

           	}

           	#region 二、添加参数

           	// Runs for every Type once the switch is done. Text fields take a numeric argument and
           	// numeric ones an SqlDbType.
           	Paramters.Add("PatternCode",Item.PatternCode,20);
           	Paramters.Add("CommID",Item.CommID,SqlDbType.Int);
           	Paramters.Add("PatternName",Item.PatternName,50);
           	Paramters.Add("Interval1",Item.Interval1,10);
           	Paramters.Add("Interval2",Item.Interval2,10);
           	Paramters.Add("Interval3",Item.Interval3,10);
           	Paramters.Add("Interval4",Item.Interval4,10);
           	Paramters.Add("Interval5",Item.Interval5,10);
           	Paramters.Add("BuildWidth",Item.BuildWidth,SqlDbType.Int);
           	Paramters.Add("UnitWidth",Item.UnitWidth,SqlDbType.Int);
           	Paramters.Add("FloorWidth",Item.FloorWidth,SqlDbType.Int);
           	Paramters.Add("RoomWidth",Item.RoomWidth,SqlDbType.Int);
           	Paramters.Add("BuildSNumCode",Item.BuildSNumCode,10);
           	Paramters.Add("UnitSNumCode",Item.UnitSNumCode,10);
           	Paramters.Add("FloorSNumCode",Item.FloorSNumCode,10);
           	Paramters.Add("RoomSNumCode",Item.RoomSNumCode,10);


           	#endregion

           	return Paramters;
           }
           //设置查询过滤参数
           private string GetFilterFields()
           {
           	System.Text.StringBuilder FilterFields=new System.Text.StringBuilder("");    //过滤框

           	// A null PatternCode adds no condition. Otherwise, for "P1" the text " And
           	// PatternCode='P1'" is appended, with any single quotes doubled. Item.SQLEx follows
           	// unchanged, and both null yield an empty string.
           	if(mItem.PatternCode!=null)
           	{
           		FilterFields.Append(" And PatternCode='" + mItem.PatternCode.ToString().Replace("'","''") + "'");
           	}


           	if(mItem.SQLEx!=null)
           	{
           		FilterFields.Append(mItem.SQLEx.ToString());
           	}

           	return FilterFields.ToString();

           }
     }
}
