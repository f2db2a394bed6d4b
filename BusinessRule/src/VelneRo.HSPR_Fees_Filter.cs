/*
 * Wraps the fee stored procedures for VelneRo. Most methods build a DbParamters set that names one
 * procedure and adds typed values in the order its ProcParamters string lists them. They then pass
 * the set to DAccess, either to fill a DataTable or to run with no result. Every method except the
 * two paging ones then calls this object's Dispose before returning. A few methods derive a value
 * from the result: a single decimal, a bool from whether any row came back, or a message plus an
 * out flag read from a prepared call. The paging methods instead hand a fixed view, order column
 * and group column to GetProcCutPages, together with the caller's condition text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;
using DBComTables.Charges;
using RuleDataAchieve.Charges;
namespace BusinessRule
{
	public partial class VelneRo
	{
		/// <summary>
		/// Returns whatever rows Proc_HSPR_Fees_ReceiveLaterFilter yields for the given community,
		/// customer, room, hand and year-month, passing IsShieldPrec and IsCharge through
		/// untouched. No row is inspected here, so an empty table goes back to the caller as it is.
		/// </summary>
		public  DataTable HSPR_Fees_ReceiveLaterFilter(int CommID,long CustID,long RoomID,long HandID,int YearMonth, int IsShieldPrec,int IsCharge)
		{
			 
			// The ProcParamters string lists each procedure parameter with its @ prefix, while
			// each Add call uses the bare name. When a parameter is added or renamed, both must
			// change together and keep the same order.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_ReceiveLaterFilter";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@HandID,@YearMonth,@IsShieldPrec,@IsCharge";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			// Identifiers other than CommID are sent as BigInt, matching their long arguments;
			// CommID and YearMonth stay Int.
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("HandID",HandID,SqlDbType.BigInt);
			Dbs.Add("YearMonth",YearMonth,SqlDbType.Int);
			// The two flag arguments are C# ints but are declared SmallInt, so only values that
			// fit that type are meaningful here.
			Dbs.Add("IsShieldPrec",IsShieldPrec,SqlDbType.SmallInt);
			Dbs.Add("IsCharge",IsCharge,SqlDbType.SmallInt);
			DataTable dt=DAccess.DataTable(Dbs);
			// Dispose belongs to this VelneRo instance and runs after the table has been filled,
			// so the table in dt is still returned to the caller.
			Dispose();
			return dt;
		}
		/// <summary>
		/// This overload takes a single numeric CostID and a single YearMonth, and it always calls
		/// Proc_HSPR_Fees_ReceFilter. The overload below takes a text CostID, adds an end month and
		/// can switch procedures.
		/// </summary>
		public  DataTable HSPR_Fees_ReceFilter(int CommID,long CustID,long RoomID,long HandID,long CostID,int YearMonth,int IsShieldPrec,int NC)
		{
			 
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_ReceFilter";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@HandID,@CostID,@YearMonth,@IsShieldPrec,@NC";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("HandID",HandID,SqlDbType.BigInt);
			Dbs.Add("CostID",CostID,SqlDbType.BigInt);
			Dbs.Add("YearMonth",YearMonth,SqlDbType.Int);
			Dbs.Add("IsShieldPrec",IsShieldPrec,SqlDbType.SmallInt);
			// NC is sent as Int, unlike the SmallInt flag just above it.
			Dbs.Add("NC",NC,SqlDbType.Int);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// The ten-argument overload of the receivable query differs in three ways: CostID travels
		/// as VarChar text, an EndYearMonth bounds the period, and IsLateFee chooses which
		/// procedure runs.
		/// </summary>
		public  DataTable HSPR_Fees_ReceFilter(int CommID,long CustID,long RoomID,long HandID,string CostID,int YearMonth,int EndYearMonth,int IsShieldPrec,int NC,bool IsLateFee)
		{
			string StoreProcName="Proc_HSPR_Fees_ReceFilter";//默认存储过程名称为Proc_HSPR_Fees_ReceFilter
			// For example, IsLateFee false makes the command Proc_HSPR_Fees_ReceFilterNoLateFee,
			// and true leaves it as Proc_HSPR_Fees_ReceFilter. Both get the identical
			// nine-parameter list below, so both procedures must accept the same parameters.
			if(!IsLateFee)
			{
				StoreProcName="Proc_HSPR_Fees_ReceFilterNoLateFee";//为不含滞纳金的存储过程名称
			}
			DbParamters Dbs=new DbParamters ();
			Dbs.CommandText=StoreProcName;
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@HandID,@CostID,@YearMonth,@EndYearMonth,@IsShieldPrec,@NC";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("HandID",HandID,SqlDbType.BigInt);
		    // CostID is a string in this overload, so it is added with VarChar instead of BigInt.
		    // Its content is passed as given.
		    Dbs.Add("CostID",CostID,SqlDbType.VarChar);
			Dbs.Add("YearMonth",YearMonth,SqlDbType.Int);
			// EndYearMonth sits between YearMonth and IsShieldPrec, which is the position
			// ProcParamters gives it on the line above.
			Dbs.Add("EndYearMonth",EndYearMonth,SqlDbType.Int);
			Dbs.Add("IsShieldPrec",IsShieldPrec,SqlDbType.SmallInt);
			Dbs.Add("NC",NC,SqlDbType.Int);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// Returns one decimal rather than a table. It is read from the first cell of the first row
		/// that Proc_HSPR_Fees_SearchCost returns for the customer, room, cost and month count.
		/// </summary>
		public  decimal HSPR_Fees_SearchCost(int CommID,long CustID,long RoomID,long CostID,int MonthNum)
		{
			// Stays 0.00 if the procedure returns no rows, or if the first cell cannot be
			// converted.
			decimal dComCost=(decimal)0.00;//公摊水电
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_SearchCost";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@CostID,@MonthNum";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("CostID",CostID,SqlDbType.BigInt);
			Dbs.Add("MonthNum",MonthNum,SqlDbType.Int); 
			DataTable dt=DAccess.DataTable(Dbs);
			// Only the first column of the first row is used; any further rows or columns are
			// ignored.
			if(dt.Rows.Count>0)
			{
				try
				{
					// The cell is turned into text and then parsed. For example, a cell holding
					// 12.50 becomes 12.50m. A DBNull cell becomes an empty string, which
					// Convert.ToDecimal rejects, so the empty catch leaves the 0.00 default in
					// place.
					dComCost=Convert.ToDecimal(dt.Rows[0][0].ToString());
				}
				catch{}
			}
			Dispose();//释放资源
			return dComCost;
		}
        /// <param name="CommID"></param>
        /// <param name="LiveTypeName">用户类型：住户/业主</param>
        /// <param name="CustName">用户姓名</param>
        /// <param name="BuildName">楼宇名称</param>
        /// <param name="RoomSign">房屋标识</param>
        /// <param name="CostSNum">费用科目号</param>
        /// <param name="CostName">费用科目</param>
        /// <param name="FeesDueDate">到期日</param>
        /// <param name="FeesStateDate">收费期始</param>
        /// <param name="FeesEndDate">收费期止</param>
        /// <param name="AccountsDueDate">账务日期</param>
        /// <param name="ParkName">停车名称</param>
        /// <param name="DueAmount">费用</param>
        /// <param name="UserCode">操作员</param>
        /// <param name="FeesMemo">备注</param>
        /// <param name="IsSplit">是否收费分割</param>
        public void HSPR_Fees_InputExcel(int CommID,string LiveTypeName,string CustName,string BuildName,string RoomSign,int CostSNum,string CostName,DateTime FeesDueDate,
            DateTime FeesStateDate,DateTime FeesEndDate,DateTime AccountsDueDate,string ParkName,decimal DueAmount,
            string UserCode,string FeesMemo,int IsSplit)
		{
			// Imports one bill row by running Proc_HSPR_Fees_InputExcel with no result read back.
			// Customer and room are identified by the name, building and room-sign text fields
			// rather than by ID.
			DbParamters Dbs=new DbParamters ();
			Dbs.CommandText="Proc_HSPR_Fees_InputExcel";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@CostSNum,@CostName,@FeesDueDate,@FeesStateDate,@FeesEndDate,@AccountsDueDate,@ParkName,@DueAmount,@UserCode,@FeesMemo,@IsSplit";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			// Text values use the Add overload that takes a number in place of a SqlDbType. Here
			// BuildName is given 50 and CostName 50, whereas the check method below gives them 20
			// and 30, so the two methods do not share the same limits.
			Dbs.Add("LiveTypeName",LiveTypeName,20);
			Dbs.Add("CustName",CustName,50);
			Dbs.Add("BuildName",BuildName,50);
			Dbs.Add("RoomSign",RoomSign,200);
			Dbs.Add("CostSNum",CostSNum,SqlDbType.Int);
			Dbs.Add("CostName",CostName,50);
			Dbs.Add("FeesDueDate",FeesDueDate,SqlDbType.DateTime);
			Dbs.Add("FeesStateDate",FeesStateDate,SqlDbType.DateTime);
			Dbs.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
			Dbs.Add("AccountsDueDate",AccountsDueDate,SqlDbType.DateTime);
			Dbs.Add("ParkName",ParkName,50);
			// DueAmount is added as Decimal without an explicit precision or scale on this call.
			Dbs.Add("DueAmount",DueAmount,SqlDbType.Decimal);
			Dbs.Add("UserCode",UserCode,20);
			Dbs.Add("FeesMemo",FeesMemo,200);
			// IsSplit is an int argument sent as SmallInt.
			Dbs.Add("IsSplit",IsSplit,SqlDbType.SmallInt);
			// Excute runs the command without returning rows, so the method gives the caller no
			// sign of success beyond not throwing.
			DAccess.Excute(Dbs);
			Dispose(); 
		}

        /// <summary>
        /// 保存数据带入用户编码，不跟进楼栋，房名查询了
        /// </summary>
        public void HSPR_Fees_InputExcel2(int CommID, string LiveTypeName, string CustName, string BuildName, string RoomSign, int CostSNum, string CostName, DateTime FeesDueDate,
            DateTime FeesStateDate, DateTime FeesEndDate, DateTime AccountsDueDate, string ParkName, decimal DueAmount,
            string UserCode, string FeesMemo, int IsSplit,long CustID)
        {
            // Mirrors HSPR_Fees_InputExcel but calls Proc_HSPR_Fees_InputExcel2 and appends CustID
            // as the last parameter. The customer is therefore passed directly as well as by the
            // text fields.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_HSPR_Fees_InputExcel2";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@CommID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@CostSNum,@CostName,@FeesDueDate,@FeesStateDate,@FeesEndDate,@AccountsDueDate,@ParkName,@DueAmount,@UserCode,@FeesMemo,@IsSplit,@CustID";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("LiveTypeName", LiveTypeName, 20);
            Dbs.Add("CustName", CustName, 50);
            Dbs.Add("BuildName", BuildName, 50);
            Dbs.Add("RoomSign", RoomSign, 200);
            Dbs.Add("CostSNum", CostSNum, SqlDbType.Int);
            Dbs.Add("CostName", CostName, 50);
            Dbs.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            Dbs.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            Dbs.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Dbs.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            Dbs.Add("ParkName", ParkName, 50);
            Dbs.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            Dbs.Add("UserCode", UserCode, 20);
            Dbs.Add("FeesMemo", FeesMemo, 200);
            Dbs.Add("IsSplit", IsSplit, SqlDbType.SmallInt);
            // CustID is added last here, matching its place at the end of the ProcParamters list,
            // unlike the check-2 method where it comes second.
            Dbs.Add("CustID", CustID, SqlDbType.BigInt);
            DAccess.Excute(Dbs);
            Dispose();
        }
		/// <summary>
		/// 批量生成账单数据有效性验证
		/// </summary>
		/// <param name="LiveTypeName">客户类型：业主/住户</param>
		/// <param name="CustName">客户姓名</param>
		/// <param name="BuildName">楼宇</param>
		/// <param name="RoomSign">房屋标识</param>
		/// <param name="CostSNum">费用科目编码</param>
		/// <param name="CostName">费用科目</param>
		/// <param name="FeesStateDate">停车始</param>
		/// <param name="FeesEndDate">收费止</param>
		/// <param name="AccountsDueDate">账务日期</param>
		/// <param name="ParkName">停车编码</param>
		/// <param name="DueAmount">费用</param>
		/// <param name="UserCode">操作员</param>
		/// <param name="IsPass">是否有效 0 无效 1 有效</param>
		/// <returns></returns>
        public string HSPR_Fees_InputExcelCheck(int CommID, string LiveTypeName, string CustName, string BuildName, string RoomSign, int CostSNum, string CostName, DateTime FeesDueDate,
            DateTime FeesStateDate, DateTime FeesEndDate, DateTime AccountsDueDate, string ParkName, decimal DueAmount,
            string UserCode,out int IsPass)
		{
			// IsPass is set to 0 first because an out parameter must be assigned before any
			// return; the value read back from the call then replaces it.
			IsPass=0;
			string IRet="";
			DbParamters Dbs=new DbParamters ();
			Dbs.CommandText="Proc_HSPR_Fees_InputExcelCheck";
			Dbs.CommandType=CommandType.StoredProcedure; 
			// @IsPass appears in this list but has no Add call; it is registered separately below
			// as an output parameter.
			Dbs.ProcParamters="@CommID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@CostSNum,@CostName,@FeesDueDate,@FeesStateDate,@FeesEndDate,@AccountsDueDate,@ParkName,@DueAmount,@UserCode,@IsPass";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("LiveTypeName",LiveTypeName,20);
			Dbs.Add("CustName",CustName,50);
			Dbs.Add("BuildName",BuildName,20);
			Dbs.Add("RoomSign",RoomSign,200);
			Dbs.Add("CostSNum",CostSNum,SqlDbType.Int);
			Dbs.Add("CostName",CostName,30);
			Dbs.Add("FeesDueDate",FeesDueDate,SqlDbType.DateTime);
			Dbs.Add("FeesStateDate",FeesStateDate,SqlDbType.DateTime);
			Dbs.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
			Dbs.Add("AccountsDueDate",AccountsDueDate,SqlDbType.DateTime);
			Dbs.Add("ParkName",ParkName,30);
			Dbs.Add("DueAmount",DueAmount,SqlDbType.Decimal);
			Dbs.Add("UserCode",UserCode,20);
			// Validation uses the prepared-call path rather than DataTable(Dbs). PrepareCall loads
			// the parameter set, RegisterOutParameter declares @IsPass as an Int output, the
			// argument-less DataTable() runs the prepared call, and only then does GetInt32 read
			// IsPass. Changing this order would read or declare the output at the wrong point.
			DAccess.PrepareCall(Dbs);
			DAccess.RegisterOutParameter("@IsPass",SqlDbType.Int,0);
			DataTable dt2=DAccess.DataTable();
			IsPass=DAccess.GetInt32("IsPass");
			 
			// The message comes from a column named Result in the first row. If no row comes back,
			// the method returns an empty string, while IsPass still holds whatever value was
			// read.
			if(dt2.Rows.Count>0)
			{
				IRet=dt2.Rows[0]["Result"].ToString();
			}
			// The local result table is disposed after Result has been copied out as a string, so
			// nothing returned depends on it.
			dt2.Dispose();
			Dispose();
			return IRet;

		}

        /// <summary>
        /// 批量生成账单数据有效性验证
        /// </summary>
        /// <param name="LiveTypeName">客户类型：业主/住户</param>
        /// <param name="CustName">客户姓名</param>
        /// <param name="BuildName">楼宇</param>
        /// <param name="RoomSign">房屋标识</param>
        /// <param name="CostSNum">费用科目编码</param>
        /// <param name="CostName">费用科目</param>
        /// <param name="FeesStateDate">停车始</param>
        /// <param name="FeesEndDate">收费止</param>
        /// <param name="AccountsDueDate">账务日期</param>
        /// <param name="ParkName">停车编码</param>
        /// <param name="DueAmount">费用</param>
        /// <param name="UserCode">操作员</param>
        /// <param name="IsPass">是否有效 0 无效 1 有效</param>
        /// <returns></returns>
        public string HSPR_Fees_InputExcelCheck2(int CommID, long CustID, string LiveTypeName, string CustName, string BuildName, string RoomSign, int CostSNum, string CostName, DateTime FeesDueDate,
            DateTime FeesStateDate, DateTime FeesEndDate, DateTime AccountsDueDate, string ParkName, decimal DueAmount,
            string UserCode, out int IsPass)
        {
            // Same prepared-call flow as HSPR_Fees_InputExcelCheck, but against
            // Proc_HSPR_Fees_InputExcelCheck2, with CustID added as the second parameter.
            IsPass = 0;
            string IRet = "";
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_HSPR_Fees_InputExcelCheck2";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@CommID,@CustID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@CostSNum,@CostName,@FeesDueDate,@FeesStateDate,@FeesEndDate,@AccountsDueDate,@ParkName,@DueAmount,@UserCode,@IsPass";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            // CustID sits right after CommID, matching the second slot in ProcParamters; it has a
            // different position from the one it takes in InputExcel2.
            Dbs.Add("CustID", CustID, SqlDbType.BigInt);
            Dbs.Add("LiveTypeName", LiveTypeName, 20);
            Dbs.Add("CustName", CustName, 50);
            Dbs.Add("BuildName", BuildName, 20);
            Dbs.Add("RoomSign", RoomSign, 200);
            Dbs.Add("CostSNum", CostSNum, SqlDbType.Int);
            Dbs.Add("CostName", CostName, 30);
            Dbs.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            Dbs.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            Dbs.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Dbs.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            Dbs.Add("ParkName", ParkName, 30);
            Dbs.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            Dbs.Add("UserCode", UserCode, 20);
            // As in the first check method, PrepareCall, then RegisterOutParameter, then
            // DataTable(), then GetInt32 must keep this order for IsPass to be declared and read
            // back.
            DAccess.PrepareCall(Dbs);
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable dt2 = DAccess.DataTable();
            IsPass = DAccess.GetInt32("IsPass");

            if (dt2.Rows.Count > 0)
            {
                // Returns the first row's Result text, or an empty string when no row is returned.
                IRet = dt2.Rows[0]["Result"].ToString();
            }
            dt2.Dispose();
            Dispose();
            return IRet;

        }
		/// <summary>
		/// 公共表示数转换为应收表新增或修改
		/// </summary>
		/// <param name="CommID">园区ID</param>
		/// <param name="CustID">用户ID</param>
		/// <param name="RoomID">房屋ID</param>
		/// <param name="HandID">户号ID</param>
		/// <param name="PoolType">抄表池类型：1集中抄表池2 沟通导入抄表池 3移动抄表池</param>
		/// <param name="MeterType">表计类型：1水表2电表</param>
		/// <param name="ListDate">抄表日</param>
		/// <param name="LastListDate">上次抄表日</param>
		/// <param name="ModifyAmount">修正系数</param>
		/// <param name="ShareDosage">用量</param>
		/// <param name="Price">单价</param>
		/// <param name="MeterName">表计名</param>
		/// <param name="Location">安装位置</param>
		/// <param name="PMeterID">抄表池ID</param>
		/// <param name="UserCode">操作员</param>
		public void HSPR_Fees_InsUpdate_PublicMeterShare(int CommID,long CustID,long RoomID,long HandID,int PoolType,int MeterType,string ListDate,string LastListDate,decimal ModifyAmount,decimal ShareDosage,decimal Price,string MeterName,string Location,long PMeterID,string UserCode)
		{
			 
			// Sends one shared-meter reading to Proc_HSPR_Fees_InsUpdate_PublicMeterShare and
			// reads no result back. Any decision on whether to insert or update rests with the
			// procedure.
			DbParamters Dbs=new DbParamters ();
			Dbs.CommandText="Proc_HSPR_Fees_InsUpdate_PublicMeterShare";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@HandID,@PoolType,@MeterType,@ListDate,@LastListDate,@ModifyAmount,@ShareDosage,@Price,@MeterName,@Location,@PMeterID,@UserCode";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("HandID",HandID,SqlDbType.BigInt);
			Dbs.Add("PoolType",PoolType,SqlDbType.Int);
			Dbs.Add("MeterType",MeterType,SqlDbType.Int);
			// ListDate and LastListDate arrive as strings but are tagged DateTime, so the string
			// passes through the data layer under a date type.
			Dbs.Add("ListDate",ListDate,SqlDbType.DateTime);
			Dbs.Add("LastListDate",LastListDate,SqlDbType.DateTime);
			// ModifyAmount, ShareDosage and Price are all sent as Decimal. Any amount computed
			// from them is worked out by the procedure, not in this method.
			Dbs.Add("ModifyAmount",ModifyAmount,SqlDbType.Decimal);
			Dbs.Add("ShareDosage",ShareDosage,SqlDbType.Decimal);
			Dbs.Add("Price",Price,SqlDbType.Decimal);
			// MeterName is given size 20 and Location size 50 through the numeric Add overload.
			Dbs.Add("MeterName",MeterName,20);
			Dbs.Add("Location",Location,50);
			Dbs.Add("PMeterID",PMeterID,SqlDbType.BigInt);
			Dbs.Add("UserCode",UserCode,20);
			DAccess.Excute(Dbs);
			Dispose(); 
		}
		/// <summary>
		/// 生成账单
		/// </summary>
		/// <returns></returns>
		public DataTable HSPR_Fees_Base_ToFilter(ref TbHSPRFees Item)
		{
			// Builds its parameters from the fee item instead of by hand. The item is handed to
			// RDAHSPRFees, and SQLParamters with DbParamtersEnum.FloorFilter produces the command.
			RDAHSPRFees  RDAMas=new RDAHSPRFees ();
			// Item is passed by ref, but this method only reads it into RDAMas.Item and never
			// assigns the parameter itself.
			RDAMas.Item=Item;
			DbParamters Dbs=RDAMas.SQLParamters(DbParamtersEnum.FloorFilter);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 续费客户生成账单
		/// </summary>
		/// <param name="FeesStartDate"></param>
		/// <param name="FeesEndDate"></param>
		/// <param name="SQLEx"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_Base_TooFilter(DateTime FeesStartDate,DateTime FeesEndDate,string SQLEx)
		{
			// Sends the date range together with SQLEx, a free-form text fragment of up to 2000
			// characters. The fragment is passed as is to Proc_HSPR_Fees_TooFilter.
			DbParamters Dbs=new DbParamters ();
			Dbs.CommandText="Proc_HSPR_Fees_TooFilter";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@FeesStartDate,@FeesEndDate,@SQLEx";
			Dbs.Add("FeesStartDate",FeesStartDate,SqlDbType.DateTime);
			Dbs.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
			Dbs.Add("SQLEx",SQLEx,2000);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 周期结构查询--抄表
		/// </summary>
		/// <param name="CommID">园区ID</param>
		/// <param name="CustID">户当前用户ID</param>
		/// <param name="RoomID">房屋ID</param>
		/// <param name="FeesStartDate">收费期始</param>
		/// <param name="FeesEndDate">收费期止</param>
		/// <returns></returns>
		public DataTable HSPR_Fees_PeriodFilter (int CommID,long CustID,long RoomID,string FeesStartDate,string FeesEndDate)
		{
			// Returns the per-period meter rows for one customer and room between two dates given
			// as strings, which are sent as DateTime parameters.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_PeriodFilter";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@FeesStartDate,@FeesEndDate";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("FeesStartDate",FeesStartDate,SqlDbType.DateTime);
			Dbs.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 周期结构查询--抄表 按户号分组用量
		/// </summary>
		/// <param name="CommID">园区ID</param>
		/// <param name="CustID">户当前用户ID</param>
		/// <param name="RoomID">房屋ID</param>
		/// <param name="FeesStartDate">收费期始</param>
		/// <param name="FeesEndDate">收费期止</param>
		/// <returns></returns>
		public DataTable HSPR_Fees_PeriodTotalFilter (int CommID,long CustID,long RoomID,string FeesStartDate,string FeesEndDate)
		{
			// Takes the same inputs as HSPR_Fees_PeriodFilter but calls
			// Proc_HSPR_Fees_PeriodTotalFilter, which the summary describes as grouping usage by
			// hand number.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_PeriodTotalFilter";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@FeesStartDate,@FeesEndDate";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("FeesStartDate",FeesStartDate,SqlDbType.DateTime);
			Dbs.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 周期结构查询--表计
		/// </summary>
		/// <param name="CommID">园区ID</param>
		/// <param name="RoomID">房屋ID</param>
		/// <param name="FeesStartDate">收费期始</param>
		/// <param name="FeesEndDate">收费期止</param>
		/// <returns></returns>
		public DataTable HSPR_Fees_PeriodMeterFilter (int CommID,long RoomID,string FeesStartDate,string FeesEndDate)
		{
			// Takes no CustID, unlike the two period queries above, so rows are selected by
			// community, room and date range only.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_PeriodMeterFilter";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@RoomID,@FeesStartDate,@FeesEndDate";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("FeesStartDate",FeesStartDate,SqlDbType.DateTime);
			Dbs.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 抄表明细查询
		/// </summary>
		/// <param name="CommID">园区ID</param>
		/// <param name="CustID">客户ID</param>
		/// <param name="RoomID">房屋ID</param>
		/// <param name="FeesStartDate">收费期始</param>
		/// <param name="FeesEndDate">收费期止</param>
		/// <returns></returns>
		public DataTable HSPR_Fees_MeterFilter(int CommID,long CustID,long RoomID,string FeesStartDate,string FeesEndDate)
		{
			 
			// Same five inputs and types as HSPR_Fees_PeriodFilter, routed to
			// Proc_HSPR_Fees_MeterFilter.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_MeterFilter";
			Dbs.CommandType=CommandType.StoredProcedure;  
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@FeesStartDate,@FeesEndDate";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("FeesStartDate",FeesStartDate,SqlDbType.DateTime);
			Dbs.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 分摊明细查询
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="CustID"></param>
		/// <param name="RoomID"></param>
		/// <param name="strCostIDs"></param>
		/// <param name="FeesStartDate"></param>
		/// <param name="FeesEndDate"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_MeterDetails_Filter(int CommID,long CustID,long RoomID,string strCostIDs,string FeesStartDate,string FeesEndDate)
		{
			// Filters by several cost IDs at once, packed into the single strCostIDs string. How
			// that string is split is decided by the procedure.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_MeterDetails_Filter";
			Dbs.CommandType=CommandType.StoredProcedure;  
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@strCostIDs,@FeesStartDate,@FeesEndDate";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			// strCostIDs is added as NVarChar with no size argument, unlike the other text
			// parameters in this class, which pass a number.
			Dbs.Add("strCostIDs",strCostIDs,SqlDbType.NVarChar);

			Dbs.Add("FeesStartDate",FeesStartDate,SqlDbType.DateTime);
			Dbs.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 查询客户费用最大结至日期
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="CustID"></param>
		/// <param name="RoomID"></param>
		/// <param name="CostID"></param>
		/// <param name="HandID"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_MaxEndDateFilter(int CommID,long CustID,long RoomID,long CostID,long HandID)
		{
			// Returns the raw table from Proc_HSPR_Fees_MaxEndDateFilter. Any date is read by the
			// caller; this method does not pick a row or column.
			DbParamters Dbs=new DbParamters ();
			Dbs.CommandText="Proc_HSPR_Fees_MaxEndDateFilter";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@CostID,@HandID";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("CostID",CostID,SqlDbType.BigInt);
			Dbs.Add("HandID",HandID,SqlDbType.BigInt);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}

		/// <summary>
		/// 查询客户费用最大计费日期
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="CustID"></param>
		/// <param name="RoomID"></param>
		/// <param name="CostID"></param>
		/// <param name="HandID"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_CalcBeginDateFilter(int CommID,long CustID,long RoomID,long CostID,long HandID)
		{
			// Identical in shape to HSPR_Fees_MaxEndDateFilter, with the same five keys in the
			// same order, but it calls Proc_HSPR_Fees_CalcBeginDateFilter.
			DbParamters Dbs=new DbParamters ();
			Dbs.CommandText="Proc_HSPR_Fees_CalcBeginDateFilter";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@CostID,@HandID";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("CostID",CostID,SqlDbType.BigInt);
			Dbs.Add("HandID",HandID,SqlDbType.BigInt);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 冻结金查询
		/// </summary>
		/// <param name="SQLEx"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_FreezeFilter(string SQLEx)
		{
			 
			// The whole filter is the SQLEx text, sent as a parameter of size 2000; the procedure
			// decides how to apply it.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_FreezeFilter";
			Dbs.CommandType=CommandType.StoredProcedure;   
			Dbs.ProcParamters="@SQLEx";
			Dbs.Add("SQLEx",SQLEx,2000);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 冻结金查询分页
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="Counts"></param>
		/// <param name="SQLEx"></param>
		/// <param name="PageNo"></param>
		/// <param name="PageSize"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_Freeze_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			 
			// Paging delegates to GetProcCutPages over view_HSPR_Fees_FreezeFilter, selecting all
			// columns, ordered and grouped by FeesID with IsTop 0. No Dispose call follows here.
			DataTable dt = null;
			string TabName="view_HSPR_Fees_FreezeFilter";
			string StrFiled="*";
			string OrderName="FeesID";
			// IsDesc is 1 here and 0 in the waiver pager below; apart from the view name, that is
			// the only setting the two pagers do not share.
			int IsDesc=1;
			string strWhere="";
			string strGroupBy="FeesID";
			int IsTop=0;
			//拼写条件
			strWhere=" ";
			strWhere+=SQLEx;
			// GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
			// order, so each out value must stay matched by name.
			dt=GetProcCutPages(out Counts,out pageCount ,TabName,StrFiled,PageSize,PageNo,OrderName,IsDesc,strWhere,strGroupBy,IsTop);
			return dt;
		}
		/// <summary>
		/// 减免滞纳金查询
		/// </summary>
		/// <param name="SQLEx"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_WaiversLateFeeFilter(string SQLEx)
		{
			 
			// Works like the freeze query: SQLEx alone, sized 2000, passed to
			// Proc_HSPR_Fees_WaiversLateFeeFilter.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_WaiversLateFeeFilter";
			Dbs.CommandType=CommandType.StoredProcedure;   
			Dbs.ProcParamters="@SQLEx";
			Dbs.Add("SQLEx",SQLEx,2000);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 减免滞纳金费用分页查询
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="Counts"></param>
		/// <param name="SQLEx"></param>
		/// <param name="PageNo"></param>
		/// <param name="PageSize"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_WaiversLateFee_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			 
			// Same GetProcCutPages call as the freeze pager, over
			// view_HSPR_Fees_WaiversLateFee_Filter with IsDesc 0.
			DataTable dt = null;
			string TabName="view_HSPR_Fees_WaiversLateFee_Filter";
			string StrFiled="*";
			string OrderName="FeesID";
			int IsDesc=0;
			string strWhere="";
			string strGroupBy="FeesID";
			int IsTop=0;
			//拼写条件
			strWhere=" ";
			// The caller's condition is appended after a leading space, exactly as in the freeze
			// pager.
			strWhere+=SQLEx;
			dt=GetProcCutPages(out Counts,out pageCount ,TabName,StrFiled,PageSize,PageNo,OrderName,IsDesc,strWhere,strGroupBy,IsTop);
			return dt;
		}
		/// <summary>
		/// 收缴费用查询
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="CustID"></param>
		/// <param name="AccountsDueBeginDate"></param>
		/// <param name="AccountsDueEndDate"></param>
		/// <returns></returns>
		public DataTable HSPR_Fees_PayMent_Filter(int CommID,long CustID,string AccountsDueBeginDate,string AccountsDueEndDate)
		{
			 
			// Takes a customer and an accounts-due date range given as strings, which are sent as
			// DateTime parameters.
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_PayMent_Filter";
			Dbs.CommandType=CommandType.StoredProcedure;
			Dbs.ProcParamters="@CommID,@CustID,@AccountsDueBeginDate,@AccountsDueEndDate";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("AccountsDueBeginDate",AccountsDueBeginDate,SqlDbType.DateTime);
			Dbs.Add("AccountsDueEndDate",AccountsDueEndDate,SqlDbType.DateTime);
			DataTable dt=DAccess.DataTable(Dbs);
			Dispose();
			return dt;
		}
		/// <summary>
		/// 查询费用是否优先核销
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="CustID"></param>
		/// <param name="RoomID"></param>
		/// <param name="CostID"></param>
		/// <returns></returns>
		public bool HSPR_Fees_CheckIsPrec( int CommID,long CustID,long RoomID,long CostID)
		{
			// The result depends only on whether Proc_HSPR_Fees_CheckIsPrec returns any row, not
			// on what the row holds.
			bool bPrec=false;
			DbParamters Dbs=new DbParamters();
			Dbs.CommandText="Proc_HSPR_Fees_CheckIsPrec";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@CommID,@CustID,@RoomID,@CostID";
			Dbs.Add("CommID",CommID,SqlDbType.Int);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("RoomID",RoomID,SqlDbType.BigInt);
			Dbs.Add("CostID",CostID,SqlDbType.BigInt);
			DataTable dt=DAccess.DataTable(Dbs);
			// For example, a result with one or more rows gives true and zero rows gives false; no
			// column is read.
			if(dt.Rows.Count>0)
			{
				bPrec=true;				
			}
			// The table is disposed here because only its row count was needed.
			dt.Dispose();
			Dispose();
			return bPrec;
		}
		/// <summary>
		/// 代收单项费用划转生成账单
		/// </summary>
		/// <param name="FeesID"></param>
		/// <param name="CustID"></param>
		/// <param name="UserCode"></param>
		/// <param name="TransMemo"></param>
		public void HSPR_Fees_Trans(Int64 FeesID,Int64 CustID,string UserCode,string TransMemo)
		{
			// Runs Proc_HSPR_Fees_Trans for one fee and target customer and reads nothing back.
			DbParamters Dbs=new DbParamters (); 
			Dbs.CommandText="Proc_HSPR_Fees_Trans";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@FeesID,@CustID,@UserCode,@TransMemo";
			Dbs.Add("FeesID",FeesID,SqlDbType.BigInt);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			Dbs.Add("UserCode",UserCode,20);
			// TransMemo is given size 20, the same as UserCode.
			Dbs.Add("TransMemo",TransMemo,20);
			DAccess.Excute(Dbs);	
			Dispose();
		}
		/// <summary>
		/// 停车费用转移动车主生成账单
		/// </summary>
		/// <param name="FeesID"></param>
		/// <param name="CustID"></param>
		/// <param name="UserCode"></param>
		/// <param name="TransMemo"></param>
		public void HSPR_ParkFees_Trans(Int64 FeesID,Int64 CustID,string UserCode,string TransMemo,Int64  roomId)
		{
			// The room argument is sent under the name NewRoomID, which sits third in
			// ProcParamters, between CustID and UserCode, even though roomId is the last C#
			// argument.
			DbParamters Dbs=new DbParamters ();
			Dbs.CommandText="Proc_HSPR_ParkFees_Trans";
			Dbs.CommandType=CommandType.StoredProcedure; 
			Dbs.ProcParamters="@FeesID,@CustID,@NewRoomID,@UserCode,@TransMemo";
			Dbs.Add("FeesID",FeesID,SqlDbType.BigInt);
			Dbs.Add("CustID",CustID,SqlDbType.BigInt);
			// The C# argument roomId and the procedure parameter NewRoomID differ in name, so
			// searches for one will not find the other.
			Dbs.Add("NewRoomID",roomId,SqlDbType.BigInt);
			Dbs.Add("UserCode",UserCode,20);
			Dbs.Add("TransMemo",TransMemo,20); 
			DAccess.Excute(Dbs);
			Dispose();
		}
	}
}
