/*
 * Wraps database calls for customer meter readings and for public meters, their scopes and their
 * readings, returning a DataTable, a single value or nothing. Most methods fill a DbParamters with
 * a stored procedure name, an ordered list of parameter names and typed values, then run it
 * through DAccess. The Base methods instead hand an entity to an RDA accessor, which builds
 * Insert, Update, Delete, Filter or GetSNum parameters from it. Paging methods pass a view name
 * and fixed sort settings to GetProcCutPages. Public methods call Dispose after their database
 * call, while GetMaxNum and GetSNum do not, so Base_Insert can run both before its own insert.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.House;
using RuleDataAchieve;
using RuleDataAchieve.House;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region  物业_客户抄表明细
        /// <summary>
        /// 物业_客户抄表明细
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="RoomID">房间SNum</param>
        /// <param name="strListDate">日期</param>
        /// <returns>读取的数据</returns>
        public DataTable HSPR_CustomerMeterResult_ListEdit(int CommID, Int64 RoomID,string strListDate)
        {
            // Reads the detail rows for one room in one project at one reading date. The date
            // arrives as text but is bound with SqlDbType.DateTime, unlike the public-meter
            // ListEdit further down, which takes a real DateTime.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_ListEdit";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters names the procedure parameters in the same order as the Add calls
            // below. Adding or removing a parameter means changing both this list and the Add
            // calls, as every method in this class keeps them in step.
            paramters.ProcParamters = "@CommID,@RoomID,@ListDate";

            // Add takes the name without the @ that ProcParamters uses, plus the value and its
            // SqlDbType. Ids are Int for the project and BigInt for the room, matching the int and
            // Int64 arguments.
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("ListDate", strListDate, SqlDbType.DateTime);
            // DAccess.DataTable runs the procedure and the table goes back to the caller, who owns
            // it from here. The Dispose call that follows applies to this instance, not to the
            // returned table.
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_客户抄表明细_读数转账_保存
        /// <summary>
        /// 物业_客户抄表明细_读数转账_保存
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="BuildSNum">楼宇SNum</param>
        /// <param name="ChargeTypeID">费用类型</param>
        /// <param name="StatStartDate">开始统计</param>
        /// <param name="StatEndDate">结束统计</param>
        /// <param name="DateType">抄表日期规则</param>
        public void HSPR_CustomerMeterResult_Calc(int CommID, int BuildSNum, Int64 ChargeTypeID, string StatStartDate, string StatEndDate, int DateType)
        {
            // Runs the calculation procedure for one building and charge type over the period from
            // StatStartDate to StatEndDate. Both dates are strings bound as DateTime, and DateType
            // passes through as an int whose meaning is decided inside the procedure.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_Calc";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@DateType";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            paramters.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            paramters.Add("DateType", DateType, SqlDbType.Int);
            // Excute is used rather than DataTable because no rows are read back. Any effect of
            // the calculation shows only in the database.
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_客户水表信息_表类型过滤
        /// <summary>
        /// 物业_客户水表信息_表类型过滤
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeter_FilterType(int CommID)
        {
            // Fixed at 0, so this overload returns the same result as calling the two-argument
            // overload with MeterType 0.
            int MeterType = 0;
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeter_FilterType";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@MeterType";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("MeterType", MeterType, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_客户水表信息_表类型过滤
        /// <summary>
        /// 物业_客户水表信息_表类型过滤
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="MeterType">表类型</param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeter_FilterType(int CommID,int MeterType)
        {
            // Same procedure and parameter list as the one-argument overload, but MeterType comes
            // from the caller instead of being fixed at 0.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeter_FilterType";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@MeterType";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("MeterType", MeterType, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;

        }
        #endregion

        #region 物业_客户水表信息_房间过滤
        /// <summary>
        /// 物业_客户水表信息_房间过滤
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="MeterType">表类型</param>
        /// <param name="RoomID">房间SNum</param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeter_FilterTypeRoom(int CommID, int MeterType, Int64 RoomID)
        {
            // Narrows the meter list for a project and meter type down to one room. The room id is
            // 64-bit and bound as BigInt, while the project id and type are Int.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeter_FilterTypeRoom";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@MeterType,@RoomID";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("MeterType", MeterType, SqlDbType.Int);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_客户抄表明细_批量处理
        /// <summary>
        /// 物业_客户抄表明细_批量处理
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="BuildSNum">楼宇SNum</param>
        /// <param name="UnitSNum">单元SNum</param>
        /// <param name="ChargeTypeID">费用类型</param>
        /// <param name="MeterStyle">表读取方式</param>
        /// <param name="MeterType">表类型</param>
        /// <param name="MeterSign">表编号</param>
        /// <returns>读取的数据</returns>
        public DataTable HSPR_CustomerMeterResult_ListBatch(int CommID, int BuildSNum, int UnitSNum, Int64 ChargeTypeID, int MeterStyle, int MeterType, string MeterSign)
        {
            // Lists readings for batch entry. The list is narrowed by building, unit, charge type,
            // reading style, meter type and meter number, all sent together in one call.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_ListBatch";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@BuildSNum,@UnitSNum,@ChargeTypeID,@MeterStyle,@MeterType,@MeterSign";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paramters.Add("UnitSNum", UnitSNum, SqlDbType.Int);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("MeterStyle", MeterStyle, SqlDbType.Int);
            paramters.Add("MeterType", MeterType, SqlDbType.Int);
            // String values take a number in place of a SqlDbType, here 10 for MeterSign. The
            // Excel import and check methods send MeterSign with the same 10.
            paramters.Add("MeterSign", MeterSign, 10);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_客户抄表明细_保存
        /// <summary>
        /// 物业_客户抄表明细_保存
        /// </summary>
        /// <param name="MeterID">表SNum</param>
        /// <param name="ListDate">读表日期</param>
        /// <param name="MeterStyle">读抄方式</param>
        /// <param name="OwnerCustID">物业客户SNum</param>
        /// <param name="StartDegree">上次抄表数</param>
        /// <param name="EndDegree">抄表数</param>
        /// <param name="NewStartDegree">新抄表数</param>
        /// <param name="NewEndDegree">旧抄表数</param>
        /// <param name="ExtraDosage">损耗量</param>
        /// <param name="MeterSource">表来源</param>
        /// <param name="MeterPerson">表责任人</param>
        /// <param name="CostPrice">单价</param>
        /// <param name="UserCode">操作者编码</param>
        public void HSPR_CustomerMeterResult_InsUpdate(Int64 MeterID, DateTime ListDate, int MeterStyle, Int64 OwnerCustID
                                                                        , decimal StartDegree, decimal EndDegree, decimal NewStartDegree, decimal NewEndDegree, decimal ExtraDosage, string UserCode
                                                                        , string MeterSource, string MeterPerson, decimal CostPrice)
        {
            // Runs the same procedure as the ten-argument overload below, but also sends
            // MeterSource, MeterPerson and CostPrice. In the signature UserCode comes before
            // MeterSource, so a positional caller passes the operator code tenth, not last.
            // ProcParamters keeps that same order.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_InsUpdate";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@MeterID,@ListDate,@MeterStyle,@OwnerCustID,@StartDegree,@EndDegree,@NewStartDegree,@NewEndDegree,@ExtraDosage,@UserCode,@MeterSource,@MeterPerson,@CostPrice";

            paramters.Add("MeterID", MeterID, SqlDbType.BigInt);
            paramters.Add("ListDate", ListDate, SqlDbType.DateTime);
            // MeterStyle is an int but is bound as SmallInt, so its value has to fit the 16-bit
            // SQL range, -32768 to 32767.
            paramters.Add("MeterStyle", MeterStyle, SqlDbType.SmallInt);
            paramters.Add("OwnerCustID", OwnerCustID, SqlDbType.BigInt);
            paramters.Add("StartDegree", StartDegree, SqlDbType.Decimal);
            paramters.Add("EndDegree", EndDegree, SqlDbType.Decimal);
            paramters.Add("NewStartDegree", NewStartDegree, SqlDbType.Decimal);
            paramters.Add("NewEndDegree", NewEndDegree, SqlDbType.Decimal);
            paramters.Add("ExtraDosage", ExtraDosage, SqlDbType.Decimal);
            // UserCode is sent with 20, and MeterSource and MeterPerson with 50, using the numeric
            // form for strings.
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("MeterSource", MeterSource, 50);
            paramters.Add("MeterPerson", MeterPerson, 50);
            paramters.Add("CostPrice", CostPrice, SqlDbType.Decimal);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_客户抄表明细_保存
        /// <summary>
        /// 物业_客户抄表明细_保存
        /// </summary>
        /// <param name="MeterID">表SNum</param>
        /// <param name="ListDate">读表日期</param>
        /// <param name="MeterStyle">读抄方式</param>
        /// <param name="OwnerCustID">物业客户SNum</param>
        /// <param name="StartDegree">上次抄表数</param>
        /// <param name="EndDegree">抄表数</param>
        /// <param name="NewStartDegree">新抄表数</param>
        /// <param name="NewEndDegree">旧抄表数</param>
        /// <param name="ExtraDosage">损耗量</param>
        /// <param name="UserCode">操作者编码</param>
        public void HSPR_CustomerMeterResult_InsUpdate(Int64 MeterID, DateTime ListDate, int MeterStyle, Int64 OwnerCustID
                                                 , decimal StartDegree, decimal EndDegree, decimal NewStartDegree, decimal NewEndDegree, decimal ExtraDosage, string UserCode)
        {
            // Shorter form that leaves MeterSource, MeterPerson and CostPrice out of both
            // ProcParamters and the Add calls. Whatever the procedure does for those is decided on
            // the database side.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_InsUpdate";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@MeterID,@ListDate,@MeterStyle,@OwnerCustID,@StartDegree,@EndDegree,@NewStartDegree,@NewEndDegree,@ExtraDosage,@UserCode";

            paramters.Add("MeterID", MeterID, SqlDbType.BigInt);
            paramters.Add("ListDate", ListDate, SqlDbType.DateTime);
            paramters.Add("MeterStyle", MeterStyle, SqlDbType.SmallInt);
            paramters.Add("OwnerCustID", OwnerCustID, SqlDbType.BigInt);
            paramters.Add("StartDegree", StartDegree, SqlDbType.Decimal);
            paramters.Add("EndDegree", EndDegree, SqlDbType.Decimal);
            paramters.Add("NewStartDegree", NewStartDegree, SqlDbType.Decimal);
            paramters.Add("NewEndDegree", NewEndDegree, SqlDbType.Decimal);
            paramters.Add("ExtraDosage", ExtraDosage, SqlDbType.Decimal);
            paramters.Add("UserCode", UserCode, 20);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_客户抄表明细_数据导入_保存
        /// <summary>
        /// 物业_客户抄表明细_数据导入_保存
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="BuildName">楼宇SNum</param>
        /// <param name="RoomSign">房号</param>
        /// <param name="MeterSign">表编号</param>
        /// <param name="ListDate">抄表日期</param>
        /// <param name="MeterStyle">读抄方式</param>
        /// <param name="InNum">损耗量数</param>
        /// <param name="NewStartDegree">新抄表数</param>
        /// <param name="NewEndDegree">新抄表数</param>
        /// <param name="ExtraDosage">损耗量</param>
        /// <param name="UserCode">操作者编码</param>
        public void HSPR_CustomerMeterResult_InputExcel(int CommID, string BuildName, string RoomSign, string MeterSign, DateTime ListDate, int MeterStyle, decimal InNum
                                                                    ,decimal NewStartDegree, decimal NewEndDegree, decimal ExtraDosage, string UserCode)
        {
            // Saves one imported row identified by texts (building name, room number, meter
            // number) rather than numeric ids. The sizes 20, 200 and 10 match those used by
            // InputExcelCheck for the same fields, so the two methods send identical data apart
            // from UserCode and IsPass.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_InputExcel";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@BuildName,@RoomSign,@MeterSign,@ListDate,@MeterStyle,@InNum,@NewStartDegree,@NewEndDegree,@ExtraDosage,@UserCode";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("BuildName", BuildName, 20);
            paramters.Add("RoomSign", RoomSign, 200);
            paramters.Add("MeterSign", MeterSign, 10);
            paramters.Add("ListDate", ListDate, SqlDbType.DateTime);
            paramters.Add("MeterStyle", MeterStyle, SqlDbType.SmallInt);
            paramters.Add("InNum", InNum, SqlDbType.Decimal);
            paramters.Add("NewStartDegree", NewStartDegree, SqlDbType.Decimal);
            paramters.Add("NewEndDegree", NewEndDegree, SqlDbType.Decimal);
            paramters.Add("ExtraDosage", ExtraDosage, SqlDbType.Decimal);
            paramters.Add("UserCode", UserCode, 20);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_客户抄表明细_检查数据并判断合法性
        /// <summary>
        /// 物业_客户抄表明细_检查数据并判断合法性
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="BuildName">楼宇SNum</param>
        /// <param name="RoomSign">房号</param>
        /// <param name="MeterSign">表编号</param>
        /// <param name="ListDate">抄表日期</param>
        /// <param name="MeterStyle">读抄方式</param>
        /// <param name="InNum">损耗量数</param>
        /// <param name="NewStartDegree">新抄表数</param>
        /// <param name="NewEndDegree">新抄表数</param>
        /// <param name="ExtraDosage">损耗量</param>
        /// <param name="IsPass">数据通过检查：不通过</param>
        /// <returns>返回检查结果</returns>
        public string HSPR_CustomerMeterResult_InputExcelCheck(int CommID, string BuildName, string RoomSign, string MeterSign, DateTime ListDate, int MeterStyle, decimal InNum
                                                                    , decimal NewStartDegree, decimal NewEndDegree, decimal ExtraDosage, out int IsPass)
        {
            IsPass = 0;
            // Stays empty when the check procedure returns no rows.
            string strMsg = "";
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_InputExcelCheck";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            // @IsPass is listed here but gets no Add call below. It is registered as an output
            // parameter after PrepareCall instead.
            paramters.ProcParamters = "@CommID,@BuildName,@RoomSign,@MeterSign,@ListDate,@MeterStyle,@InNum,@NewStartDegree,@NewEndDegree,@ExtraDosage,@IsPass";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("BuildName", BuildName, 20);
            paramters.Add("RoomSign", RoomSign, 200);
            paramters.Add("MeterSign", MeterSign, 10);
            paramters.Add("ListDate", ListDate, SqlDbType.DateTime);
            paramters.Add("MeterStyle", MeterStyle, SqlDbType.SmallInt);
            paramters.Add("InNum", InNum, SqlDbType.Decimal);
            paramters.Add("NewStartDegree", NewStartDegree, SqlDbType.Decimal);
            paramters.Add("NewEndDegree", NewEndDegree, SqlDbType.Decimal);
            paramters.Add("ExtraDosage", ExtraDosage, SqlDbType.Decimal);
            // Uses the three-step form instead of DataTable(paramters). PrepareCall loads the
            // parameters, RegisterOutParameter adds @IsPass as an int output, and the
            // parameterless DataTable() then runs the call. The output value can only be read
            // after that run, so these three lines and the GetInt32 read must stay in this order.
            DAccess.PrepareCall(paramters);
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable dt = DAccess.DataTable();
            // GetInt32 reads the output by the name without the @ sign, whereas
            // RegisterOutParameter above used "@IsPass".
            IsPass = DAccess.GetInt32("IsPass");
            // The message is the Result column of the first row, and further rows are ignored.
            // There is no catch here, so the first row has to carry a column named Result.
            if (dt.Rows.Count > 0)
                strMsg = dt.Rows[0]["Result"].ToString();
            // The table is disposed here because only the message and the IsPass flag leave the
            // method.
            dt.Dispose();
            this.Dispose();
            return strMsg;
        }
        #endregion

        #region 物业_客户抄表明细_房间最大读表期数
        /// <summary>
        /// 物业_客户抄表明细_房间最大读表期数
        /// </summary>
        /// <param name="RoomID">房间SNum</param>
        /// <returns></returns>
        public string HSPR_CustomerMeterResult_MaxListDate(Int64 RoomID)
        {
            // Returned unchanged when the procedure gives no rows.
            string strMsg = "";
            //调用存储过程
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_MaxListDate";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@RoomID";
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The procedure takes only the room id, with no project id, unlike the other customer
            // methods.
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                // Takes the first cell of the first row as text. A database NULL becomes an empty
                // string through DBNull.ToString, and any exception is swallowed by the empty
                // catch. The caller therefore gets an empty string both for no rows and for a null
                // value.
                try { strMsg = dt.Rows[0][0].ToString(); }
                catch { }
            }
            dt.Dispose();
            this.Dispose();
            return strMsg;
        }
        #endregion

        #region  物业_客户抄表明细_过滤计费明细
        /// <summary>
        /// 物业_客户抄表明细_过滤计费明细
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="RoomID">房间SNum</param>
        /// <param name="MeterID">表SNum</param>
        /// <param name="strListDate">日期</param>
        /// <returns>读取的数据</returns>
        public DataTable HSPR_CustomerMeterResult_FilterCalFees(int CommID, Int64 RoomID,Int64 MeterID, string strListDate)
        {
            // Same shape as the customer ListEdit query, with MeterID added to narrow it to one
            // meter. The date again comes in as text bound as DateTime.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_CustomerMeterResult_FilterCalFees";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@RoomID,@MeterID,@ListDate";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("MeterID", MeterID, SqlDbType.BigInt);
            paramters.Add("ListDate", strListDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_公共水电表-Base-新增
        /// <summary>
        /// 物业_公共水电表-Base-新增
        /// </summary>
        /// <param name="Item">实体类</param>
        public Int64 HSPR_PublicMeter_Base_Insert(ref DBComTables.House.TbHSPRPublicMeter Item)
        {
            // Fills in the key and number before inserting. MeterID comes from GetMaxNum with an
            // empty filter and is also this method's return value; MeterSign comes from GetSNum
            // for the meter's type. Because Item is passed by ref, the caller's entity carries
            // both values afterwards. If GetMaxNum finds no row, MeterID is 0 and 0 is returned.
            Int64 MeterID = HSPR_PublicMeter_GetMaxNum(Item.CommID,"");
            Item.MeterID = MeterID;
            Item.MeterSign = HSPR_PublicMeter_GetSNum(Item.CommID,Item.MeterType);
            // Neither helper above calls Dispose, so the only Dispose in this sequence is the one
            // after the insert.
            RDAHSPRPublicMeter rds = new RDAHSPRPublicMeter();
            rds.Item = Item;
            // SQLParamters builds the insert from Item, including the MeterID and MeterSign just
            // assigned. The DbParamtersEnum value picks the statement.
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paramters);
            this.Dispose();
            return MeterID;
        }
        #endregion

        #region 物业_公共水电表-Base-修改
        /// <summary>
        /// 物业_公共水电表-Base-修改
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_PublicMeter_Base_Update(ref TbHSPRPublicMeter Item)
        {
            // Update, Delete and Filter follow one shape: the accessor wraps the entity,
            // SQLParamters picks the statement by the DbParamtersEnum value, and DAccess runs it.
            // Update sets no fields itself and sends Item as the caller filled it.
            RDAHSPRPublicMeter rds = new RDAHSPRPublicMeter();
            rds.Item = Item;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表-Base-删除
        /// <summary>
        /// 物业_公共水电表-Base-删除
        /// </summary>
        /// <param name="MeterID">流水号</param>
        public void HSPR_PublicMeter_Base_Delete(Int64 MeterID)
        {
            RDAHSPRPublicMeter rds = new RDAHSPRPublicMeter();
            // The caller supplies only the key. It is set on the accessor's own entity, not on an
            // entity passed in.
            rds.Item.MeterID = MeterID;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paramters); 
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表-Base-过滤
        /// <summary>
        /// 物业_公共水电表-Base-过滤
        /// </summary>
        /// <param name="Item">实体类</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeter_Base_Filter(ref TbHSPRPublicMeter Item)
        {
            // Uses the values the caller has set on Item with the Filter mode. Unlike GetMaxNum,
            // which uses the same mode, it returns the whole table.
            RDAHSPRPublicMeter rds = new RDAHSPRPublicMeter();
            rds.Item = Item;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion


        #region 物业_公共水电表-GetMaxNum-取最大值
        /// <summary>
        /// 物业_公共水电表-GetMaxNum-取最大值
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="strSQL">过滤条件</param>
        /// <returns></returns>
        Int64 HSPR_PublicMeter_GetMaxNum(int CommID,string strSQL)
        {
            // 0 is returned when the query yields no rows or its first cell does not convert. For
            // example, a NULL cell gives "" and Convert.ToInt64("") throws FormatException, which
            // the empty catch absorbs, leaving 0.
            Int64 MaxNum = 0;
            RDAHSPRPublicMeter rds = new RDAHSPRPublicMeter();
            // Only CommID and SQLEx are set before the Filter parameters are built. The first
            // column of the first row is then read as the number.
            rds.Item.CommID = CommID;
            rds.Item.SQLEx = strSQL;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MaxNum = System.Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Disposes the table but not this instance; Dispose is left to the caller, here
            // Base_Insert.
            dt.Dispose();
            return MaxNum;
        }
        #endregion

        #region 物业_公共水电表-GetSNum-取编号
        /// <summary>
        /// 物业_公共水电表-GetSNum-取编号
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="MeterType">表类型</param>
        /// <returns></returns>
        public string HSPR_PublicMeter_GetSNum(int CommID, int MeterType)
        {
            // "0" is returned when no row comes back. A NULL cell gives "" instead, since
            // DBNull.ToString returns an empty string without throwing.
            string MeterSNum = "0";
            RDAHSPRPublicMeter rds = new RDAHSPRPublicMeter();
            rds.Item.CommID = CommID; rds.Item.MeterType = MeterType;
            // GetSNum is a separate accessor mode, built from the CommID and MeterType set on the
            // line above.
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MeterSNum = dt.Rows[0][0].ToString();
                }
                catch { }
            }
            // It does not call Dispose on this instance, so no Dispose follows when this public
            // method is called directly.
            dt.Dispose();
            return MeterSNum;
        }
        #endregion

        #region 物业_公共水电表-分页
        /// <summary>
        ///  物业_公共水电表-分页
        /// </summary>
        /// <param name="pageCount">总页数(返回参数)</param>
        /// <param name="Counts">总记录数(返回参数)</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">页号</param>
        /// <param name="PageSize">页记录数</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeter_CutPage(out int pageCount, out int Counts,string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages rows of a fixed view, sorted and cut by MeterID, with OrderType 0 and
            // BlnDistinct 0. Only SQLEx, the page number and the page size come from the caller.
            string strView = "view_HSPR_PublicMeter_Filter";
            string FilFields = "*";
            string OrderClause = "MeterID";
            int OrderType = 0;
            string FilWhere = "";
            string CutKey = "MeterID";
            int BlnDistinct = 0;

            // FilWhere becomes a single space followed by SQLEx. For example, SQLEx "X" gives "
            // X", and an empty SQLEx leaves just the space.
            FilWhere = " ";
            FilWhere += SQLEx;
            // Counts is passed before pageCount here, the reverse of this method's own parameter
            // order. Match them by name, not by position, when editing.
            dt = this.GetProcCutPages(out Counts, out pageCount, strView, FilFields, PageSize, PageNo, OrderClause, OrderType, FilWhere, CutKey, BlnDistinct);
            return dt;
        }
        #endregion

        #region 物业_公共水电表-树型过滤
        /// <summary>
        /// 物业_公共水电表-树型过滤
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="RoomURLPage">编码</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeter_TreeFilter(int CommID, string RoomURLPage)
        {
            // Fixed at 0, so this overload equals the three-argument overload with Depth 0.
            int Depth = 0;
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_PublicMeter_TreeFilter";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@RoomURLPage,@Depth";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            // RoomURLPage is sent as a string with size 50.
            paramters.Add("RoomURLPage", RoomURLPage, 50);
            paramters.Add("Depth", Depth, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 物业_公共水电表-树型过滤
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="RoomURLPage">编码</param>
        /// <param name="Depth">深度</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeter_TreeFilter(int CommID, string RoomURLPage, int Depth)
        {
            // Same procedure and parameters as the overload above, with Depth from the caller
            // instead of 0.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_PublicMeter_TreeFilter";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@RoomURLPage,@Depth";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("RoomURLPage", RoomURLPage, 50);
            paramters.Add("Depth", Depth, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_公共水电表-查询层号
        /// <summary>
        /// 物业_公共水电表-查询层号
        /// </summary>
        /// <param name="MeterID">流水号</param>
        /// <param name="CommID">项目</param>
        /// <returns></returns>
        public int HSPR_PublicMeter_GetMeterSNum(Int64 MeterID, int CommID)
        {
            // Defaults to 1, which is returned when no row comes back or the first cell does not
            // convert to an int. A NULL cell gives "", which Convert.ToInt32 rejects, so 1 is
            // returned.
            int MeterSNum = 1;
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_PublicMeter_GetMeterSNum";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@MeterID,@CommID";
            paramters.Add("MeterID", MeterID, SqlDbType.BigInt);
            paramters.Add("CommID", CommID, SqlDbType.Int);
            // Both the meter id and the project id go to the procedure, in the order given in
            // ProcParamters.
            DataTable dt = DAccess.DataTable(paramters);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MeterSNum = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            dt.Dispose();
            this.Dispose();
            return MeterSNum;
        }
        #endregion
        #region 物业_公共水电表范围-Base-新增
        /// <summary>
        /// 物业_公共水电表范围-Base-新增
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_PublicMeterScope_Base_Insert(ref DBComTables.House.TbHSPRPublicMeterScope Item)
        {
            // The scope methods mirror the public-meter Base methods but use the entity as given.
            // Unlike Base_Insert, no key or number is filled in before the insert.
            RDAHSPRPublicMeterScope rds = new RDAHSPRPublicMeterScope();
            rds.Item = Item;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表范围-Base-修改
        /// <summary>
        /// 物业_公共水电表范围-Base-修改
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_PublicMeterScope_Base_Update(ref TbHSPRPublicMeterScope Item)
        {
            RDAHSPRPublicMeterScope rds = new RDAHSPRPublicMeterScope();
            rds.Item = Item;
            // Sends the caller's entity unchanged to the Update mode of the scope accessor.
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表范围-Base-删除
        /// <summary>
        /// 物业_公共水电表范围-Base-删除
        /// </summary>
        /// <param name="ScopID">流水号</param>
        public void HSPR_PublicMeterScope_Base_Delete(Int64 ScopID)
        {
            RDAHSPRPublicMeterScope rds = new RDAHSPRPublicMeterScope();
            // Only ScopID is set on the accessor's own entity before the delete is built.
            rds.Item.ScopID = ScopID;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表范围-Base-过滤
        /// <summary>
        /// 物业_公共水电表范围-Base-过滤
        /// </summary>
        /// <param name="Item">实体类</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeterScope_Base_Filter(ref TbHSPRPublicMeterScope Item)
        {
            // Filters with whatever the caller has set on Item and returns the full table.
            RDAHSPRPublicMeterScope rds = new RDAHSPRPublicMeterScope();
            rds.Item = Item;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_公共水电表范围-楼宇范围-FloorFilter
        /// <summary>
        /// 物业_公共水电表范围-楼宇范围-FloorFilter
        /// </summary>
        /// <param name="GroupColums">分组列名</param>
        /// <param name="OrderColums">排序列名</param>
        /// <param name="SQLEx">过滤与排序条件</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeterScope_Base_FloorFilter(string GroupColums,string OrderColums, string SQLEx)
        {
            // Calls Proc_HSPR_PublicMeterScope_GroupFilter with group columns, order columns and a
            // filter string. The returned shape depends on the column names the caller passes.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_PublicMeterScope_GroupFilter";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@GroupColums,@OrderColums,@SQLEx";
            // GroupColums and OrderColums are bound with SqlDbType.NVarChar and no size, while
            // SQLEx uses the numeric form with 1000.
            paramters.Add("GroupColums", GroupColums, SqlDbType.NVarChar);
            paramters.Add("OrderColums", OrderColums, SqlDbType.NVarChar);
            paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_公共水电表范围-分页
        /// <summary>
        ///  物业_公共水电表范围-分页
        /// </summary>
        /// <param name="pageCount">总页数(返回参数)</param>
        /// <param name="Counts">总记录数(返回参数)</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">页号</param>
        /// <param name="PageSize">页记录数</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeterScope_CutPage(out int pageCount, out int Counts,string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Same paging as the public-meter list, but over the scope view, keyed and sorted on
            // ScopID with OrderType 0.
            string strView = "view_HSPR_PublicMeterScope_Filter";
            string FilFields = "*";
            string OrderClause = "ScopID";
            int OrderType = 0;
            string FilWhere = "";
            string CutKey = "ScopID";
            int BlnDistinct = 0;

            // As in the other paging methods, a leading space is put before SQLEx.
            FilWhere = " ";
            FilWhere += SQLEx;
            // Counts again precedes pageCount in this call.
            dt = this.GetProcCutPages(out Counts, out pageCount, strView, FilFields, PageSize, PageNo, OrderClause, OrderType, FilWhere, CutKey, BlnDistinct);
            return dt;
        }
        #endregion
        #region 物业_公共水电表读数-Base-新增
        /// <summary>
        /// 物业_公共水电表读数-Base-新增
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_PublicMeterResult_Base_Insert(ref DBComTables.House.TbHSPRPublicMeterResult Item)
        {
            // Inserts a reading as given. No key is generated here, unlike Base_Insert for meters.
            RDAHSPRPublicMeterResult rds = new RDAHSPRPublicMeterResult();
            rds.Item = Item;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表读数-Base-修改
        /// <summary>
        /// 物业_公共水电表读数-Base-修改
        /// </summary>
        /// <param name="Item">实体类</param>
        public void HSPR_PublicMeterResult_Base_Update(ref TbHSPRPublicMeterResult Item)
        {
            // Updates with the caller's entity through the reading accessor's Update mode.
            RDAHSPRPublicMeterResult rds = new RDAHSPRPublicMeterResult();
            rds.Item = Item;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表读数-Base-删除
        /// <summary>
        /// 物业_公共水电表读数-Base-删除
        /// </summary>
        /// <param name="RestID">流水号</param>
        public void HSPR_PublicMeterResult_Base_Delete(Int64 RestID)
        {
            RDAHSPRPublicMeterResult rds = new RDAHSPRPublicMeterResult();
            // This overload deletes by RestID alone. The overload further down sets MeterID and
            // ListDate instead but uses the same Delete mode.
            rds.Item.RestID = RestID;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表读数-Base-过滤
        /// <summary>
        /// 物业_公共水电表读数-Base-过滤
        /// </summary>
        /// <param name="Item">实体类</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeterResult_Base_Filter(ref TbHSPRPublicMeterResult Item)
        {
            // Filters readings with the values set on Item and hands the table back undisposed.
            RDAHSPRPublicMeterResult rds = new RDAHSPRPublicMeterResult();
            rds.Item = Item;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_公共水电表读数-Base-删除根据水费日期
        /// <summary>
        /// 物业_公共水电表读数-Base-删除
        /// </summary>
        /// <param name="MeterID">公共表流水号</param>
        /// <param name="ListDate">抄表日期</param>
        public void HSPR_PublicMeterResult_Base_Delete(Int64 MeterID,string ListDate)
        {
            // Sets MeterID and ListDate on the accessor's entity and leaves RestID as the accessor
            // created it. Both overloads share the name and are told apart only by their parameter
            // lists.
            RDAHSPRPublicMeterResult rds = new RDAHSPRPublicMeterResult();
            rds.Item.MeterID = MeterID;
            // ListDate is a string here, whereas the public-meter ListEdit below takes a DateTime.
            rds.Item.ListDate = ListDate;
            DbParamters paramters = rds.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion

        #region 物业_公共水电表读数-分页
        /// <summary>
        ///  物业_公共水电表读数-分页
        /// </summary>
        /// <param name="pageCount">总页数(返回参数)</param>
        /// <param name="Counts">总记录数(返回参数)</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">页号</param>
        /// <param name="PageSize">页记录数</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeterResult_CutPage(out int pageCount, out int Counts,string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Differs from the other two paging methods in OrderType, which is 1 here instead of
            // 0. RestID is both the sort key and the cut key.
            string strView = "view_HSPR_PublicMeterResult_Filter";
            string FilFields = "*";
            string OrderClause = "RestID";
            int OrderType = 1;
            string FilWhere = "";
            string CutKey = "RestID";
            int BlnDistinct = 0;

            // FilWhere is a space followed by SQLEx, built the same way as in the other paging
            // methods.
            FilWhere = " ";
            FilWhere += SQLEx;
            // Counts again comes before pageCount in the call.
            dt = this.GetProcCutPages(out Counts, out pageCount, strView, FilFields, PageSize, PageNo, OrderClause, OrderType, FilWhere, CutKey, BlnDistinct);
            return dt;
        }
        #endregion

        #region 物业_公共水电表读数-合计-过滤
        /// <summary>
        /// 物业_公共水电表读数-合计-过滤
        /// </summary>
        /// <param name="SQLEx">过滤与排序条件</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeterResult_SumFilter(string SQLEx)
        {
            DbParamters paramters = new DbParamters();
            // Forwards SQLEx as a string of size 1000 to the sum procedure. The filter and sort
            // wording lives entirely in that string, with no other parameter.
            paramters.CommandText = "Proc_HSPR_PublicMeterResult_SumFilter";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@SQLEx";
            paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_公共水电表读数_列表新增
        /// <summary>
        /// 物业_公共水电表读数_列表新增
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="MeterID">表SNum</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeterResult_ListAdd(int CommID, Int64 MeterID)
        {
            DbParamters paramters = new DbParamters();
            // Loads rows for one public meter in a project. ListEdit below runs a different
            // procedure and adds a DateTime reading date.
            paramters.CommandText = "Proc_HSPR_PublicMeterResult_ListAdd";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@MeterID";
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("MeterID", MeterID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_公共水电表读数_列表修改
        /// <summary>
        /// 物业_公共水电表读数_列表修改
        /// </summary>
        /// <param name="CommID">项目SNum</param>
        /// <param name="MeterID">表SNum</param>
        /// <param name="ListDate">日期</param>
        /// <returns></returns>
        public DataTable HSPR_PublicMeterResult_ListEdit(int CommID, Int64 MeterID, DateTime ListDate)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_PublicMeterResult_ListEdit";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@MeterID,@ListDate";
            // ListDate is bound from a DateTime here, while the customer-side ListEdit takes text
            // for the same role.
            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("MeterID", MeterID, SqlDbType.BigInt);
            paramters.Add("ListDate", ListDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(paramters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 物业_公共水电表读数_保存
        /// <summary>
        /// 物业_公共水电表读数_保存
        /// </summary>
        /// <param name="MeterID">表SNum</param>
        /// <param name="ListDate">读表日期</param>
        /// <param name="MeterStyle">读抄方式</param>
        /// <param name="StartDegree">上次抄表数</param>
        /// <param name="EndDegree">抄表数</param>
        /// <param name="NewStartDegree">新抄表数</param>
        /// <param name="NewEndDegree">旧抄表数</param>
        /// <param name="ExtraDosage">损耗量</param>
        /// <param name="AdjustAmount">调整用量</param>
        /// <param name="UserCode">操作者编码</param>
        public void HSPR_PublicMeterResult_InsUpdate(Int64 MeterID, DateTime ListDate, int MeterStyle
                                                                        , decimal StartDegree, decimal EndDegree, decimal NewStartDegree, decimal NewEndDegree, decimal ExtraDosage
                                                                        , decimal AdjustAmount,string UserCode)
        {
            // Public-meter counterpart of the customer InsUpdate. It has no OwnerCustID, and
            // AdjustAmount sits between ExtraDosage and UserCode in both the signature and
            // ProcParamters.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_PublicMeterResult_InsUpdate";
            paramters.CommandType = System.Data.CommandType.StoredProcedure;
            paramters.ProcParamters = "@MeterID,@ListDate,@MeterStyle,@StartDegree,@EndDegree,@NewStartDegree,@NewEndDegree,@ExtraDosage,@AdjustAmount,@UserCode";

            paramters.Add("MeterID", MeterID, SqlDbType.BigInt);
            paramters.Add("ListDate", ListDate, SqlDbType.DateTime);
            // MeterStyle is again bound as SmallInt, so the same 16-bit range applies.
            paramters.Add("MeterStyle", MeterStyle, SqlDbType.SmallInt);
            paramters.Add("StartDegree", StartDegree, SqlDbType.Decimal);
            paramters.Add("EndDegree", EndDegree, SqlDbType.Decimal);
            paramters.Add("NewStartDegree", NewStartDegree, SqlDbType.Decimal);
            paramters.Add("NewEndDegree", NewEndDegree, SqlDbType.Decimal);
            paramters.Add("ExtraDosage", ExtraDosage, SqlDbType.Decimal);
            paramters.Add("AdjustAmount", AdjustAmount, SqlDbType.Decimal);
            // UserCode is sent with size 20, as in the customer save methods.
            paramters.Add("UserCode", UserCode, 20);
            // Nothing is read back; the call is executed and this instance disposed.
            DAccess.Excute(paramters);
            this.Dispose();
        }
        #endregion
    }
}
