/*
 * Receives incident reports through Operate, which picks one of four operations by the OpType
 * string and works only from the first row of the given DataTable. Both accept paths copy optional
 * columns into locals with defaults, call the stored procedure proc_hspr_IncidentAccept_InsertJH,
 * and read the new incident ID from its output parameter. On the supplementary path the order is
 * fixed: insert, then assign through Proc_HSPR_IncidentAccept_Assigned, then push through
 * IncidentAcceptPush_JH, then read key fields back, because each later step needs the ID the
 * insert returned. Two smaller operations overwrite an incident's description and render its
 * attachments as HTML thumbnails. The class keeps no fields of its own; apart from static login
 * and connection values read at call time, every call depends only on the table passed in. Results
 * are strings starting with 'true' or 'false' with fields split by '|', except the image view,
 * which returns HTML or 'err'.
 */
using ELBELIA.DBUtility;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;

using RuleDataAchieve;
using DapperExtensions;
using Model;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using ICSharpCode.SharpZipLib.Zip;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using Dapper;


namespace Libraries
{
    /// <summary>
    /// Overrides Operate from PubInfo so that one entry point serves all four operations; nothing
    /// is cached between calls.
    /// </summary>
    public class IncidentAcceptNew : PubInfo
    {
        /// <summary>
        /// 接件自适应
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays empty and is returned as is when OpType matches none of the four cases.
            string result = string.Empty;
            DataSet ds = new DataSet();
            // Row 0 is read before the switch, so an empty table throws here for every OpType, and
            // Operate has no catch of its own, so that exception reaches the caller.
            var row = Data.Rows[0];
            StringBuilder filter = new StringBuilder();
            string DispType = string.Empty; //派工方式  
            // Matching is exact and case-sensitive; GetIncidentImage gets only the first row,
            // while the other three get the whole table but also read just its first row.
            switch (OpType)
            {
                case "IncidentNewAccept":
                    result = IncidentNewAccept(Data);
                    break;
                case "IncidentNewSupplementaryAccept":
                    result = IncidentNewSupplementaryAccept(Data);
                    break;
                case "IncidentNewAcceptContent":
                    result = IncidentNewAcceptContent(Data);
                    break;
                case "GetIncidentImage":
                    result = GetIncidentImage(row);
                    break;

            }
            return result;
        }


        //241105 接收事件上报
        private string IncidentNewAccept(DataTable Data)
        {
            // Any exception below, from badly formatted number or date text to a failed procedure
            // call or push, ends in the catch and yields plain 'false' with no message.
            try
            {
                // Only the first row is read; any further rows in the table are ignored.
                var row = Data.Rows[0];
                string IncidentId = "";
                // Starts from the login community and is replaced only by a CommID that is
                // non-blank and not '0': for example '0' or '  ' keeps the login value, while
                // '105' replaces it.
                string CommID = Bp.LoginCommID;
                int IsDelete = 0;
                // Neither value comes from the table: IsDelete stays 0, which the parameter
                // comment below marks as a new record, and DispType stays 0 on this path.
                int DispType = 0;
                //241109
                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(row["CommID"].ToString()) && row["CommID"].ToString() != "0")
                {
                    CommID = row["CommID"].ToString();
                }


                // Every field below follows one pattern: the column must exist and its text must
                // be non-empty, otherwise the default is kept, so a missing column is never an
                // error; DBNull turns into an empty string through ToString and also keeps the
                // default.
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(row["IncidentID"].ToString()))
                {
                    IncidentId = row["IncidentID"].ToString();

                }

                //事件类型
                string TypeID = "";

                if (Data.Columns.Contains("TypeID") && !string.IsNullOrEmpty(row["TypeID"].ToString()))
                {
                    TypeID = row["TypeID"].ToString();
                }
                string IncidentNum = "";
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrEmpty(row["IncidentNum"].ToString()))
                {
                    IncidentNum = row["IncidentNum"].ToString();
                }
                //发生地点
                string hirbplace = "";
                if (Data.Columns.Contains("hirbplace") && !string.IsNullOrEmpty(row["hirbplace"].ToString()))
                {
                    hirbplace = row["hirbplace"].ToString();
                }

                //客户
                string CustID = "";
                if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(row["CustID"].ToString()))
                {
                    CustID = row["CustID"].ToString();
                }
                string RoomID = "";

                if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(row["RoomID"].ToString()))
                {
                    RoomID = row["RoomID"].ToString();
                }

                //分区
                string RegionalPlace = "";
                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(row["RegionalPlace"].ToString()))
                {
                    RegionalPlace = row["RegionalPlace"].ToString();
                }

                //责任人
                string IncidentMan = "";
                if (Data.Columns.Contains("IncidentMan") && !string.IsNullOrEmpty(row["IncidentMan"].ToString()))
                {
                    IncidentMan = row["IncidentMan"].ToString();
                }
                //报修时间
                string IncidentDate = "";
                if (Data.Columns.Contains("IncidentDate") && !string.IsNullOrEmpty(row["IncidentDate"].ToString()))
                {
                    IncidentDate = row["IncidentDate"].ToString();
                }

                //信息来源
                string IncidentMode = "";
                // IncidentMode is filled from the hiInfoSource column, the same column read again
                // into hiInfoSource further down; only IncidentMode is passed to the procedure.
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(row["hiInfoSource"].ToString()))
                {
                    IncidentMode = row["hiInfoSource"].ToString();

                }
                //解决期限
                decimal DealLimit = 0;
                // Convert.ToDecimal throws FormatException on text such as 'abc', which the outer
                // catch turns into 'false'; the same holds for DispLimit, RatedWorkHour,
                // RatedWorkHourNumber and KPIRatio, and Convert.ToInt32 for ReserveLimit, which
                // also rejects fractional text like '1.5'.
                if (Data.Columns.Contains("DealLimit") && !string.IsNullOrEmpty(row["DealLimit"].ToString()))
                {
                    DealLimit = Convert.ToDecimal(row["DealLimit"]);
                }

                //事件情况
                string IncidentContent = "";
                if (Data.Columns.Contains("IncidentContent") && !string.IsNullOrEmpty(row["IncidentContent"].ToString()))
                {
                    IncidentContent = row["IncidentContent"].ToString();
                }
                //预计处理时间
                string ReserveDate = "";
                if (Data.Columns.Contains("ReserveDate") && !string.IsNullOrEmpty(row["ReserveDate"].ToString()))
                {
                    ReserveDate = row["ReserveDate"].ToString();
                }



                //电话
                string Phone = "";
                if (Data.Columns.Contains("Phone") && !string.IsNullOrEmpty(row["Phone"].ToString()))
                {
                    Phone = row["Phone"].ToString();
                }

                //受理人编码
                string AdmiManUserCode = "";
                if (Data.Columns.Contains("AdmiManUserCode") && !string.IsNullOrEmpty(row["AdmiManUserCode"].ToString()))
                {
                    AdmiManUserCode = row["AdmiManUserCode"].ToString();
                }
                //受理人名称
                string AdmiMan = "";
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(row["AdmiMan"].ToString()))
                {
                    AdmiMan = row["AdmiMan"].ToString();
                }


                //受理类别
                string hiOPType = "";
                if (Data.Columns.Contains("hiOPType") && !string.IsNullOrEmpty(row["hiOPType"].ToString()))
                {
                    hiOPType = row["hiOPType"].ToString();
                }

                //工单级别
                string DrClass = "";
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrEmpty(row["DrClass"].ToString()))
                {
                    DrClass = row["DrClass"].ToString();
                }

                //坐标值
                string CoordinateNum = "";
                if (Data.Columns.Contains("CoordinateNum") && !string.IsNullOrEmpty(row["CoordinateNum"].ToString()))
                {
                    CoordinateNum = row["CoordinateNum"].ToString();
                }


                //工单设备
                string TaskEqId = string.Empty;
                if (Data.Columns.Contains("TaskEqId") && !string.IsNullOrEmpty(row["TaskEqId"].ToString()))
                {
                    TaskEqId = row["TaskEqId"].ToString();
                }
                //字符串中存入url连接
                string IncidentImgs = "";
                if (Data.Columns.Contains("hiIncidentImgs") && !string.IsNullOrEmpty(row["hiIncidentImgs"].ToString()))
                {
                    IncidentImgs = row["hiIncidentImgs"].ToString();
                    if (IncidentImgs != "")
                    {
                        // Substring(1, Length - 1) keeps everything after the first character, so
                        // ',a.jpg,b.jpg' becomes 'a.jpg,b.jpg', and a one-character value becomes
                        // empty.
                        IncidentImgs = IncidentImgs.Substring(1, IncidentImgs.Length - 1);
                    }

                }
                //类型
                string hidTypeCode = TypeID.ToString();

                //事件来源
                string IncidentSource = "";

                if (Data.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(row["IncidentSource"].ToString()))
                {
                    IncidentSource = row["IncidentSource"].ToString();
                }

                //分配责任
                string Duty = "";
                if (Data.Columns.Contains("hiDuty") && !string.IsNullOrEmpty(row["hiDuty"].ToString()))
                {
                    Duty = row["hiDuty"].ToString();
                }

                //是否是业主投诉
                string IsTouSu = "";
                if (Data.Columns.Contains("hiIsTouSu") && !string.IsNullOrEmpty(row["hiIsTouSu"].ToString()))
                {
                    IsTouSu = row["hiIsTouSu"].ToString();
                }

                ////事件类型编码
                string TypeCode = "";
                if (Data.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(row["TypeCode"].ToString()))
                {
                    TypeCode = row["TypeCode"].ToString();
                }
                hidTypeCode = TypeCode.ToString();
                //大一级部门代码
                string FineTypeID = "";
                if (Data.Columns.Contains("FineTypeID") && !string.IsNullOrEmpty(row["FineTypeID"].ToString()))
                {
                    FineTypeID = row["FineTypeID"].ToString();
                }

                //大一级部门编码
                string FineTypeCode = "";
                if (Data.Columns.Contains("FineTypeCode") && !string.IsNullOrEmpty(row["FineTypeCode"].ToString()))
                {
                    FineTypeCode = row["FineTypeCode"].ToString();
                }

                //事件区域
                string IncidentPlace = "";
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(row["IncidentPlace"].ToString()))
                {
                    IncidentPlace = row["IncidentPlace"].ToString();
                }

                //信息来源
                string hiInfoSource = "";
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(row["hiInfoSource"].ToString()))
                {
                    hiInfoSource = row["hiInfoSource"].ToString();
                }

                //派工期限
                decimal DispLimit = 0;
                if (Data.Columns.Contains("DispLimit") && !string.IsNullOrEmpty(row["DispLimit"].ToString()))
                {
                    DispLimit = Convert.ToDecimal(row["DispLimit"].ToString());
                }

                //预计处理时间
                int ReserveLimit = 0;
                if (Data.Columns.Contains("ReserveLimit") && !string.IsNullOrEmpty(row["ReserveLimit"].ToString()))
                {
                    ReserveLimit = Convert.ToInt32(row["ReserveLimit"].ToString());
                }

                //受理日期
                string AdmiDate = "";
                // AdmiDate is passed as plain text with no parsing or default, unlike ReserveDate,
                // so an absent value reaches the procedure as an empty string.
                if (Data.Columns.Contains("AdmiDate") && !string.IsNullOrEmpty(row["AdmiDate"].ToString()))
                {
                    AdmiDate = row["AdmiDate"].ToString();
                }

                //大一级部门代码
                string BigCorpTypeID = "";
                if (Data.Columns.Contains("BigCorpTypeID") && !string.IsNullOrEmpty(row["BigCorpTypeID"].ToString()))
                {
                    BigCorpTypeID = row["BigCorpTypeID"].ToString();
                }

                //大一级部门代码
                string BigCorpTypeCode = "";
                if (Data.Columns.Contains("BigCorpTypeCode") && !string.IsNullOrEmpty(row["BigCorpTypeCode"].ToString()))
                {
                    BigCorpTypeCode = row["BigCorpTypeCode"].ToString();
                }

                //小一级部门代码
                string FineCorpTypeID = "";
                if (Data.Columns.Contains("FineCorpTypeID") && !string.IsNullOrEmpty(row["FineCorpTypeID"].ToString()))
                {
                    FineCorpTypeID = row["FineCorpTypeID"].ToString();
                }

                //小一级部门代码
                string FineCorpTypeCode = "";
                if (Data.Columns.Contains("FineCorpTypeCode") && !string.IsNullOrEmpty(row["FineCorpTypeCode"].ToString()))
                {
                    FineCorpTypeCode = row["FineCorpTypeCode"].ToString();
                }
                //标准等候时间_按秒算
                decimal RatedWorkHour = 0;
                if (Data.Columns.Contains("RatedWorkHour") && !string.IsNullOrEmpty(row["RatedWorkHour"].ToString()))
                {
                    RatedWorkHour = Convert.ToDecimal(row["RatedWorkHour"].ToString());
                }

                //标准等候时间_按分钟算
                decimal RatedWorkHourNumber = 0;
                if (Data.Columns.Contains("RatedWorkHourNumber") && !string.IsNullOrEmpty(row["RatedWorkHourNumber"].ToString()))
                {
                    RatedWorkHourNumber = Convert.ToDecimal(row["RatedWorkHourNumber"].ToString());
                }
                //考试占比
                decimal KPIRatio = 0;
                if (Data.Columns.Contains("KPIRatio") && !string.IsNullOrEmpty(row["KPIRatio"].ToString()))
                {
                    KPIRatio = Convert.ToDecimal(row["KPIRatio"].ToString());
                }

                //设备
                string EqId = "";
                if (Data.Columns.Contains("EqId") && !string.IsNullOrEmpty(row["EqId"].ToString()))
                {
                    EqId = row["EqId"].ToString();
                }

                //工单编号
                string TaskEqID = "";
                // This hiTaskId value, not the TaskEqId column, is what the procedure receives as
                // @TaskEqId.
                if (Data.Columns.Contains("hiTaskId") && !string.IsNullOrEmpty(row["hiTaskId"].ToString()))
                {
                    TaskEqID = row["hiTaskId"].ToString();
                }
                //楼盘类别
                string LocalePositionCode = "";
                if (Data.Columns.Contains("LocalePositionCode") && !string.IsNullOrEmpty(row["LocalePositionCode"].ToString()))
                {
                    LocalePositionCode = row["LocalePositionCode"].ToString();
                }

                //物业类别
                string LocaleFunctionCode = "";
                if (Data.Columns.Contains("LocaleFunctionCode") && !string.IsNullOrEmpty(row["LocaleFunctionCode"].ToString()))
                {
                    LocaleFunctionCode = row["LocaleFunctionCode"].ToString();
                }

                //如客户不提供预约时间或预约时间早于当前时间时，默认预约时间为当前时间
                string strNowDate = "";
                // The current time is formatted to whole seconds and parsed back, so dtFuns drops
                // milliseconds; for example 10:15:30.750 becomes 10:15:30.
                strNowDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                DateTime dtFuns = Convert.ToDateTime(strNowDate);
                // A missing reserve date becomes DateTime.MinValue so that the comparison below
                // always replaces it; text that Convert.ToDateTime cannot parse throws, and the
                // method returns 'false'.
                DateTime dtResDate = string.IsNullOrEmpty(ReserveDate) ? DateTime.MinValue : Convert.ToDateTime(ReserveDate);
                // Whatever IncidentDate the caller sent is discarded; on this path the report time
                // is always the server's current time.
                IncidentDate = strNowDate;
                // A reserve date strictly earlier than now is moved to now; one equal to or later
                // than now keeps its original text. With now at 10:15:30, '10:00:00' becomes
                // '10:15:30' while '11:00:00' is sent unchanged.
                if (dtResDate < dtFuns)
                {
                    ReserveDate = Convert.ToDateTime(strNowDate).ToString("yyyy-MM-dd HH:mm:ss");
                }


                // The insert goes to whatever database the login connection string points at, and
                // the using block keeps the connection until after the push calls below.
                using (IDbConnection con = new SqlConnection(Bp.LoginSQLConnStr))//不同公司-连不同数据
                {
                    var parameters = new DynamicParameters();
                    parameters.Add("@IncidentID", IncidentId);
                    parameters.Add("@DrClass", DrClass);
                    parameters.Add("@CommID", CommID);
                    parameters.Add("@CustID", CustID);
                    parameters.Add("@RoomID", RoomID);
                    parameters.Add("@TypeID", TypeID); //事件类型        
                    parameters.Add("@IncidentNum", IncidentNum); //事件编号        
                    parameters.Add("@IncidentPlace", IncidentPlace);//发生地点       
                    parameters.Add("@IncidentMan", IncidentMan);//责任人           
                    parameters.Add("@IncidentDate", IncidentDate); //报修时间
                    parameters.Add("@IncidentMode", IncidentMode);      //信息来源        
                    // Only DealLimit and DispLimit are given an explicit Decimal DbType;
                    // RatedWorkHour, RatedWorkHourNumber and KPIRatio go without one.
                    parameters.Add("@DealLimit", DealLimit, DbType.Decimal); //解决期限           
                    parameters.Add("@DispLimit", DispLimit, DbType.Decimal); //派工期限           
                    parameters.Add("@IncidentContent", IncidentContent);//事件情况           
                    parameters.Add("@ReserveDate", ReserveDate);//预约受理时间       
                    parameters.Add("@ReserveLimit", ReserveLimit); //预约来访天数       
                    parameters.Add("@Phone", Phone);//电话                
                    parameters.Add("@AdmiMan", AdmiMan);//受理人名称            
                    parameters.Add("@AdmiDate", AdmiDate);//受理时间           
                    parameters.Add("@IsDelete", IsDelete);    //数据状态(0-新增，1-删除)
                    parameters.Add("@RegionalID", RegionalPlace);//分区参数        
                    parameters.Add("@DispType", DispType); //派工分配类型 暂时设置        
                    parameters.Add("@IncidentImgs", IncidentImgs); //报件图片列表       
                    parameters.Add("@Duty", Duty); //分配责任           
                    parameters.Add("@IncidentSource", IncidentSource); //事件来源        
                    parameters.Add("@BigCorpTypeID", BigCorpTypeID); //大一级处理部门    
                    parameters.Add("@BigCorpTypeCode", BigCorpTypeCode); //大一级处理部门编码
                    parameters.Add("@FineCorpTypeID", FineCorpTypeID); //受理人小一级处理部门    
                    parameters.Add("@FineCorpTypeCode", FineCorpTypeCode); //受理人小一级处理部门    
                    parameters.Add("@RatedWorkHour", RatedWorkHour); //标准等候时间_按秒算        
                    parameters.Add("@RatedWorkHourNumber", RatedWorkHourNumber); //标准等候时间_按分钟        
                    parameters.Add("@KPIRatio", KPIRatio); //考核占比    
                    parameters.Add("@EqId", EqId); //设备
                    parameters.Add("@IsTouSu", IsTouSu); //是否是业主投诉
                    parameters.Add("@TaskEqId", TaskEqID); //工单编号
                    // Output parameter: the procedure writes the new incident's ID here, and it is
                    // read back once Execute returns.
                    parameters.Add("@NIncidentID", "", DbType.String, ParameterDirection.Output);
                    // Fixed at 0 here, while IncidentNewSupplementaryAccept passes the caller's
                    // IsSupplementary text instead.
                    parameters.Add("@IsSupplementary", 0);
                    parameters.Add("@LocalePositionCode", LocalePositionCode); //楼盘类别
                    parameters.Add("@LocaleFunctionCode", LocaleFunctionCode); //物业类别
                    parameters.Add("@AdmiManUserCode", AdmiManUserCode);
                    // Runs the stored procedure with no transaction and a 120-second command
                    // timeout.
                    con.Execute("proc_hspr_IncidentAccept_InsertJH", parameters, null, 120, System.Data.CommandType.StoredProcedure);
                    var NIncidentID = parameters.Get<string>("@NIncidentID");




                    // Only the exact strings '业主权属' and '户内' choose the indoor push; any other
                    // value, an empty IncidentPlace included, goes to the public push. This path
                    // does not call SynchPushAfterAssign, and an exception from either push
                    // reaches the catch below, so the caller gets 'false' even though the
                    // procedure has already stored the incident.
                    if (IncidentPlace == "业主权属" || IncidentPlace == "户内")  //如果是户内或业主权属
                    {
                        //推送 BOCOM 后台 自动受理 
                        IncidentAcceptPush_JH.SynchPushIndoorIncident(NIncidentID);
                    }
                    else
                    {
                        //推送 BOCOM 后台 自动受理 
                        IncidentAcceptPush_JH.SynchPushPublicIncident(NIncidentID);
                    }

                    // On success the result is 'true|' plus the new ID run through
                    // AppGlobal.StrToLong and printed, for example 'true|1234'.
                    return "true|" + AppGlobal.StrToLong(NIncidentID).ToString() ;
                }






            }
            catch
            {
                return "false";
            }
        }



        //241211 补充接收型事件上报
        private string IncidentNewSupplementaryAccept(DataTable Data)
        {
            // Returns 'true|ID|IncidentMan|IncidentNum|CommID' on success; 'false:受理错误:' or
            // 'false:分派错误:' followed by the exception message when the insert or the assignment
            // throws; 'false|…' when no ID comes back or the read-back finds no row; and
            // 'false|异常错误!' for anything else. The two stage errors put ':' after 'false', the
            // others '|'.
            try
            {
                var row = Data.Rows[0];
                string IncidentId = "";
                string CommID = Bp.LoginCommID;
                int IsDelete = 0;
                int DispType = 0;
                // Kept as text and passed straight to @IsSupplementary; when the column is missing
                // or empty the procedure receives an empty string rather than the 0 sent by
                // IncidentNewAccept.
                string IsSupplementary = string.Empty;
                //241109
                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(row["CommID"].ToString()) && row["CommID"].ToString() != "0")
                {
                    CommID = row["CommID"].ToString();
                }

                // 是否补充受理
                if (Data.Columns.Contains("IsSupplementary") && !string.IsNullOrEmpty(row["IsSupplementary"].ToString()))
                {
                    IsSupplementary = row["IsSupplementary"].ToString();
                }

                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(row["IncidentID"].ToString()))
                {
                    IncidentId = row["IncidentID"].ToString();

                }

                //事件类型
                string TypeID = "";

                if (Data.Columns.Contains("TypeID") && !string.IsNullOrEmpty(row["TypeID"].ToString()))
                {
                    TypeID = row["TypeID"].ToString();
                }
                string IncidentNum = "";
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrEmpty(row["IncidentNum"].ToString()))
                {
                    IncidentNum = row["IncidentNum"].ToString();
                }
                //发生地点
                string hirbplace = "";
                if (Data.Columns.Contains("hirbplace") && !string.IsNullOrEmpty(row["hirbplace"].ToString()))
                {
                    hirbplace = row["hirbplace"].ToString();
                }

                //客户
                string CustID = "";
                if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(row["CustID"].ToString()))
                {
                    CustID = row["CustID"].ToString();
                }
                string RoomID = "";

                if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(row["RoomID"].ToString()))
                {
                    RoomID = row["RoomID"].ToString();
                }

                //分区
                string RegionalPlace = "";
                if (Data.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(row["RegionalPlace"].ToString()))
                {
                    RegionalPlace = row["RegionalPlace"].ToString();
                }

                //责任人
                string IncidentMan = "";
                if (Data.Columns.Contains("IncidentMan") && !string.IsNullOrEmpty(row["IncidentMan"].ToString()))
                {
                    IncidentMan = row["IncidentMan"].ToString();
                }
                //报修时间
                string IncidentDate = "";
                // Unlike IncidentNewAccept, this path applies no default to IncidentDate or
                // ReserveDate, so both reach the procedure exactly as supplied, empty if absent.
                if (Data.Columns.Contains("IncidentDate") && !string.IsNullOrEmpty(row["IncidentDate"].ToString()))
                {
                    IncidentDate = row["IncidentDate"].ToString();
                }

                //信息来源
                string IncidentMode = "";
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(row["hiInfoSource"].ToString()))
                {
                    IncidentMode = row["hiInfoSource"].ToString();

                }
                //解决期限
                decimal DealLimit = 0;
                if (Data.Columns.Contains("DealLimit") && !string.IsNullOrEmpty(row["DealLimit"].ToString()))
                {
                    DealLimit = Convert.ToDecimal(row["DealLimit"]);
                }

                //事件情况
                string IncidentContent = "";
                if (Data.Columns.Contains("IncidentContent") && !string.IsNullOrEmpty(row["IncidentContent"].ToString()))
                {
                    IncidentContent = row["IncidentContent"].ToString();
                }
                //预计处理时间
                string ReserveDate = "";
                if (Data.Columns.Contains("ReserveDate") && !string.IsNullOrEmpty(row["ReserveDate"].ToString()))
                {
                    ReserveDate = row["ReserveDate"].ToString();
                }



                //电话
                string Phone = "";
                if (Data.Columns.Contains("Phone") && !string.IsNullOrEmpty(row["Phone"].ToString()))
                {
                    Phone = row["Phone"].ToString();
                }

                //受理人编码
                string AdmiManUserCode = "";
                if (Data.Columns.Contains("AdmiManUserCode") && !string.IsNullOrEmpty(row["AdmiManUserCode"].ToString()))
                {
                    AdmiManUserCode = row["AdmiManUserCode"].ToString();
                }
                //受理人名称
                string AdmiMan = "";
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(row["AdmiMan"].ToString()))
                {
                    AdmiMan = row["AdmiMan"].ToString();
                }


                //受理类别
                string hiOPType = "";
                if (Data.Columns.Contains("hiOPType") && !string.IsNullOrEmpty(row["hiOPType"].ToString()))
                {
                    hiOPType = row["hiOPType"].ToString();
                }

                //工单级别
                string DrClass = "";
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrEmpty(row["DrClass"].ToString()))
                {
                    DrClass = row["DrClass"].ToString();
                }

                //坐标值
                string CoordinateNum = "";
                if (Data.Columns.Contains("CoordinateNum") && !string.IsNullOrEmpty(row["CoordinateNum"].ToString()))
                {
                    CoordinateNum = row["CoordinateNum"].ToString();
                }


                //工单设备
                string TaskEqId = string.Empty;
                if (Data.Columns.Contains("TaskEqId") && !string.IsNullOrEmpty(row["TaskEqId"].ToString()))
                {
                    TaskEqId = row["TaskEqId"].ToString();
                }

                //字符串中存入url连接
                string IncidentImgs = "";
                if (Data.Columns.Contains("hiIncidentImgs") && !string.IsNullOrEmpty(row["hiIncidentImgs"].ToString()))
                {
                    IncidentImgs = row["hiIncidentImgs"].ToString();
                    if (IncidentImgs != "")
                    {
                        // Same first-character trim as in IncidentNewAccept: ',a.jpg' becomes
                        // 'a.jpg'.
                        IncidentImgs = IncidentImgs.Substring(1, IncidentImgs.Length - 1);
                    }

                }
                //类型
                string hidTypeCode = TypeID.ToString();

                //事件来源
                string IncidentSource = "";

                if (Data.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(row["IncidentSource"].ToString()))
                {
                    IncidentSource = row["IncidentSource"].ToString();
                }

                //分配责任
                string Duty = "";
                if (Data.Columns.Contains("hiDuty") && !string.IsNullOrEmpty(row["hiDuty"].ToString()))
                {
                    Duty = row["hiDuty"].ToString();
                }

                //是否是业主投诉
                string IsTouSu = "";
                if (Data.Columns.Contains("hiIsTouSu") && !string.IsNullOrEmpty(row["hiIsTouSu"].ToString()))
                {
                    IsTouSu = row["hiIsTouSu"].ToString();
                }

                ////事件类型编码
                string TypeCode = "";
                if (Data.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(row["TypeCode"].ToString()))
                {
                    TypeCode = row["TypeCode"].ToString();
                }
                hidTypeCode = TypeCode.ToString();
                //大一级部门代码
                string FineTypeID = "";
                if (Data.Columns.Contains("FineTypeID") && !string.IsNullOrEmpty(row["FineTypeID"].ToString()))
                {
                    FineTypeID = row["FineTypeID"].ToString();
                }

                //大一级部门编码
                string FineTypeCode = "";
                if (Data.Columns.Contains("FineTypeCode") && !string.IsNullOrEmpty(row["FineTypeCode"].ToString()))
                {
                    FineTypeCode = row["FineTypeCode"].ToString();
                }

                //事件区域
                string IncidentPlace = "";
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(row["IncidentPlace"].ToString()))
                {
                    IncidentPlace = row["IncidentPlace"].ToString();
                }

                //信息来源
                string hiInfoSource = "";
                if (Data.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(row["hiInfoSource"].ToString()))
                {
                    hiInfoSource = row["hiInfoSource"].ToString();
                }

                //派工期限
                decimal DispLimit = 0;
                if (Data.Columns.Contains("DispLimit") && !string.IsNullOrEmpty(row["DispLimit"].ToString()))
                {
                    DispLimit = Convert.ToDecimal(row["DispLimit"].ToString());
                }

                //预计处理时间
                int ReserveLimit = 0;
                if (Data.Columns.Contains("ReserveLimit") && !string.IsNullOrEmpty(row["ReserveLimit"].ToString()))
                {
                    ReserveLimit = Convert.ToInt32(row["ReserveLimit"].ToString());
                }

                //受理日期
                string AdmiDate = "";
                if (Data.Columns.Contains("AdmiDate") && !string.IsNullOrEmpty(row["AdmiDate"].ToString()))
                {
                    AdmiDate = row["AdmiDate"].ToString();
                }

                //大一级部门代码
                string BigCorpTypeID = "";
                if (Data.Columns.Contains("BigCorpTypeID") && !string.IsNullOrEmpty(row["BigCorpTypeID"].ToString()))
                {
                    BigCorpTypeID = row["BigCorpTypeID"].ToString();
                }

                //大一级部门代码
                string BigCorpTypeCode = "";
                if (Data.Columns.Contains("BigCorpTypeCode") && !string.IsNullOrEmpty(row["BigCorpTypeCode"].ToString()))
                {
                    BigCorpTypeCode = row["BigCorpTypeCode"].ToString();
                }

                //小一级部门代码
                string FineCorpTypeID = "";
                if (Data.Columns.Contains("FineCorpTypeID") && !string.IsNullOrEmpty(row["FineCorpTypeID"].ToString()))
                {
                    FineCorpTypeID = row["FineCorpTypeID"].ToString();
                }

                //小一级部门代码
                string FineCorpTypeCode = "";
                if (Data.Columns.Contains("FineCorpTypeCode") && !string.IsNullOrEmpty(row["FineCorpTypeCode"].ToString()))
                {
                    FineCorpTypeCode = row["FineCorpTypeCode"].ToString();
                }
                //标准等候时间_按秒算
                decimal RatedWorkHour = 0;
                if (Data.Columns.Contains("RatedWorkHour") && !string.IsNullOrEmpty(row["RatedWorkHour"].ToString()))
                {
                    RatedWorkHour = Convert.ToDecimal(row["RatedWorkHour"].ToString());
                }

                //标准等候时间_按分钟算
                decimal RatedWorkHourNumber = 0;
                if (Data.Columns.Contains("RatedWorkHourNumber") && !string.IsNullOrEmpty(row["RatedWorkHourNumber"].ToString()))
                {
                    RatedWorkHourNumber = Convert.ToDecimal(row["RatedWorkHourNumber"].ToString());
                }
                //考试占比
                decimal KPIRatio = 0;
                if (Data.Columns.Contains("KPIRatio") && !string.IsNullOrEmpty(row["KPIRatio"].ToString()))
                {
                    KPIRatio = Convert.ToDecimal(row["KPIRatio"].ToString());
                }

                //设备
                string EqId = "";
                if (Data.Columns.Contains("EqId") && !string.IsNullOrEmpty(row["EqId"].ToString()))
                {
                    EqId = row["EqId"].ToString();
                }

                //工单编号
                string TaskEqID = "";
                if (Data.Columns.Contains("hiTaskId") && !string.IsNullOrEmpty(row["hiTaskId"].ToString()))
                {
                    TaskEqID = row["hiTaskId"].ToString();
                }
                //楼盘类别
                string LocalePositionCode = "";
                if (Data.Columns.Contains("LocalePositionCode") && !string.IsNullOrEmpty(row["LocalePositionCode"].ToString()))
                {
                    LocalePositionCode = row["LocalePositionCode"].ToString();
                }

                //物业类别
                string LocaleFunctionCode = "";
                if (Data.Columns.Contains("LocaleFunctionCode") && !string.IsNullOrEmpty(row["LocaleFunctionCode"].ToString()))
                {
                    LocaleFunctionCode = row["LocaleFunctionCode"].ToString();
                }

                //补充受理的信息
                string DispManFP = row["DispManFP"].ToString();
                string DispDateFP = row["DispDateFP"].ToString();
                string DealManFP = row["DealManFP"].ToString();
                string UserCodesFP = row["UserCodesFP"].ToString();
                string DealLimitFP = row["DealLimitFP"].ToString();


                // Filled from the insert's output parameter and needed by every later step; it
                // stays empty if the insert block throws.
                string NIncidentID = string.Empty;
                // The insert and the assignment use separate connections and no shared
                // transaction, so an incident that has been inserted stays saved even when the
                // assignment below fails.
                try  //先事件上报
                {
                    using (IDbConnection con = new SqlConnection(Bp.LoginSQLConnStr))//不同公司-连不同数据
                    {
                        var parameters = new DynamicParameters();
                        parameters.Add("@IncidentID", IncidentId);
                        parameters.Add("@DrClass", DrClass);
                        parameters.Add("@CommID", CommID);
                        parameters.Add("@CustID", CustID);
                        parameters.Add("@RoomID", RoomID);
                        parameters.Add("@TypeID", TypeID); //事件类型        
                        parameters.Add("@IncidentNum", IncidentNum); //事件编号        
                        parameters.Add("@IncidentPlace", IncidentPlace);//发生地点       
                        parameters.Add("@IncidentMan", IncidentMan);//责任人           
                        parameters.Add("@IncidentDate", IncidentDate); //报修时间
                        parameters.Add("@IncidentMode", IncidentMode);      //信息来源        
                        parameters.Add("@DealLimit", DealLimit, DbType.Decimal); //解决期限           
                        parameters.Add("@DispLimit", DispLimit, DbType.Decimal); //派工期限           
                        parameters.Add("@IncidentContent", IncidentContent);//事件情况           
                        parameters.Add("@ReserveDate", ReserveDate);//预约受理时间       
                        parameters.Add("@ReserveLimit", ReserveLimit); //预约来访天数       
                        parameters.Add("@Phone", Phone);//电话                
                        parameters.Add("@AdmiMan", AdmiMan);//受理人名称            
                        parameters.Add("@AdmiDate", AdmiDate);//受理时间           
                        parameters.Add("@IsDelete", IsDelete);    //数据状态(0-新增，1-删除)
                        parameters.Add("@RegionalID", RegionalPlace);//分区参数        
                        parameters.Add("@DispType", DispType); //派工分配类型 暂时设置        
                        parameters.Add("@IncidentImgs", IncidentImgs); //报件图片列表       
                        parameters.Add("@Duty", Duty); //分配责任           
                        parameters.Add("@IncidentSource", IncidentSource); //事件来源        
                        parameters.Add("@BigCorpTypeID", BigCorpTypeID); //大一级处理部门    
                        parameters.Add("@BigCorpTypeCode", BigCorpTypeCode); //大一级处理部门编码
                        parameters.Add("@FineCorpTypeID", FineCorpTypeID); //受理人小一级处理部门    
                        parameters.Add("@FineCorpTypeCode", FineCorpTypeCode); //受理人小一级处理部门    
                        parameters.Add("@RatedWorkHour", RatedWorkHour); //标准等候时间_按秒算        
                        parameters.Add("@RatedWorkHourNumber", RatedWorkHourNumber); //标准等候时间_按分钟        
                        parameters.Add("@KPIRatio", KPIRatio); //考核占比    
                        parameters.Add("@EqId", EqId); //设备
                        parameters.Add("@IsTouSu", IsTouSu); //是否是业主投诉
                        parameters.Add("@TaskEqId", TaskEqID); //工单编号
                        parameters.Add("@NIncidentID", "", DbType.String, ParameterDirection.Output);
                        // The caller's IsSupplementary text replaces the fixed 0 that
                        // IncidentNewAccept sends.
                        parameters.Add("@IsSupplementary", IsSupplementary);
                        parameters.Add("@LocalePositionCode", LocalePositionCode); //楼盘类别
                        parameters.Add("@LocaleFunctionCode", LocaleFunctionCode); //物业类别
                        parameters.Add("@AdmiManUserCode", AdmiManUserCode);
                        // Same procedure, parameter names and 120-second timeout as
                        // IncidentNewAccept.
                        con.Execute("proc_hspr_IncidentAccept_InsertJH", parameters, null, 120, System.Data.CommandType.StoredProcedure);
                        NIncidentID = parameters.Get<string>("@NIncidentID");
                    }
                }
                catch (Exception ex)
                {
                    return "false:受理错误:" + ex.Message;
                }

                // An insert that runs without error but leaves the output empty stops here, before
                // any assignment or push.
                if (string.IsNullOrEmpty(NIncidentID))
                    return "false|工单保存失败";


                // Assigns the new incident using the *FP values exactly as read; DealLimitFP in
                // particular is passed as raw text, while DealLimit in the insert was converted to
                // a decimal.
                try   //接收事件派单
                {
                    using (IDbConnection con = new SqlConnection(Bp.LoginSQLConnStr))
                    {

                        var parameter = new DynamicParameters();
                        parameter.Add("@IncidentID", NIncidentID);
                        // DispType, Duty, CoordinateNum and the BigCorp values are reused from the
                        // insert step, so both procedures see the same duty and department data,
                        // and DispType is always 0 here.
                        parameter.Add("@DispType", DispType);
                        parameter.Add("@Duty", Duty); //分配责任  
                        parameter.Add("@DispMan", DispManFP); //派工人 
                        parameter.Add("@DispDate", DispDateFP);//派工日期   
                        parameter.Add("@DealMan", DealManFP); //受理人  
                        parameter.Add("@CoordinateNum", CoordinateNum); //坐标值
                        parameter.Add("@BigCorpTypeCode", BigCorpTypeCode); //大一级处理部门编码
                        parameter.Add("@BigCorpTypeID", BigCorpTypeID); //大一级处理部门代码
                        parameter.Add("@UserCode", UserCodesFP);  //受理人代码                       
                        parameter.Add("@DealLimit", DealLimitFP);  //受理期限  
                        parameter.Add("@DispRemarks", "");   //备注     

                        con.Execute("Proc_HSPR_IncidentAccept_Assigned", parameter, null, 120,
                                    System.Data.CommandType.StoredProcedure);
                    }


                }
                catch (Exception ex)
                {

                    // Reached when the assignment throws; the incident inserted above stays saved,
                    // and no push or read-back happens.
                    return "false:分派错误:" + ex.Message;
                }


                //推送 BOCOM 后台 自动受理 
                SynchPushPublicOrIndoor(IncidentPlace, NIncidentID);


                string strAdmiMan = string.Empty;
                string strIncidentNum = string.Empty;
                string strCommID = string.Empty;
                // The new ID is placed into the query text with string.Format, and the row is read
                // through PubConstant.PrivateConnectionString rather than the login connection
                // string used by the two procedures.
                string sql = string.Format(" SELECT IncidentID, IncidentMan, IncidentNum,CommID FROM  Tb_HSPR_IncidentAccept  WHERE IncidentID = '{0}' ", NIncidentID);
                //获取参数
                DataTable dtIdentity = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                // Only the first matching row is used; if no row is found, the method reports
                // failure even though the insert and the assignment have already run.
                if (dtIdentity.Rows.Count > 0)
                {
                    strIncidentNum = dtIdentity.Rows[0]["IncidentNum"].ToString();
                    // strAdmiMan is taken from the IncidentMan column, so the second result field
                    // is the responsible person stored on the incident, not the AdmiMan the caller
                    // sent.
                    strAdmiMan = dtIdentity.Rows[0]["IncidentMan"].ToString();
                    strCommID = dtIdentity.Rows[0]["CommID"].ToString();
                }
                else
                {
                    return "false|工单编号[" + NIncidentID + "]信息查询失败!";
                }

                // Example: new ID '1234' with IncidentMan 'M1', IncidentNum 'N-01' and CommID
                // '105' gives 'true|1234|M1|N-01|105'.
                return "true|" + AppGlobal.StrToLong(NIncidentID).ToString() + "|" + strAdmiMan + "|" + strIncidentNum + "|" + strCommID;

            }
            catch
            {
                // Catches exceptions outside the two inner try blocks, such as bad number text, a
                // missing *FP column or a failed read-back query.
                return "false|异常错误!";
            }
        }

        //根据事件区域推送相应的 公共区域报修 或 户内报修
        private void SynchPushPublicOrIndoor(string IncidentPlace, string NIncidentID)
        {
            // Both pushes share one try, so if the indoor or public push throws,
            // SynchPushAfterAssign(NIncidentID, true) is skipped, and the empty catch hides the
            // error from the caller.
            try
            {
                // Same exact-string test as in IncidentNewAccept: only '业主权属' or '户内' choose the
                // indoor push, and anything else goes to the public one; the after-assign push
                // follows either branch.
                if (IncidentPlace == "业主权属" || IncidentPlace == "户内")  //如果是户内或业主权属
                {
                    //推送 BOCOM 后台 自动受理 
                    IncidentAcceptPush_JH.SynchPushIndoorIncident(NIncidentID);
                }
                else
                {
                    //推送 BOCOM 后台 自动受理 
                    IncidentAcceptPush_JH.SynchPushPublicIncident(NIncidentID);
                }

                #region 同步派工信息

                //推送 BOCOM 后台 分配责任 分配派工方式  同步设置接口  只设置 参数 不处理
                IncidentAcceptPush_JH.SynchPushAfterAssign(NIncidentID, true);

                #endregion


            }
            catch
            {

            }
        }



        //241105 事件描述
        private string IncidentNewAcceptContent(DataTable Data)
        {
            // Overwrites only the IncidentContent column of one incident and returns 'true' or
            // 'false'.
            try
            {
                var row = Data.Rows[0];
                string IncidentId = "";
                // DataTable column lookups ignore case when no column differs from another only by
                // case, so a column named 'IncidentID', as used elsewhere in this class, also
                // matches 'IncidentId' here.
                if (Data.Columns.Contains("IncidentId") && !string.IsNullOrEmpty(row["IncidentId"].ToString()))
                {
                    IncidentId = row["IncidentId"].ToString();

                }
                string IncidentNum = "";
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrEmpty(row["IncidentNum"].ToString()))
                {
                    IncidentNum = row["IncidentNum"].ToString();

                }
                string IncidentContent = "";
                if (Data.Columns.Contains("IncidentContent") && !string.IsNullOrEmpty(row["IncidentContent"].ToString()))
                {
                    IncidentContent = row["IncidentContent"].ToString();

                }
                // Needs both an ID and non-empty content; if either is missing, nothing is written
                // and the method still returns 'true'.
                if (!string.IsNullOrEmpty(IncidentId) && !string.IsNullOrEmpty(IncidentContent))
                {
                    // Values go in as typed parameters instead of being spliced into the SQL text,
                    // so quotes inside the content need no escaping.
                    SqlParameter[] parameters =
                   {

                   new SqlParameter("@IncidentContent", SqlDbType.VarChar, 3999),

                    new SqlParameter("@IncidentId", SqlDbType.VarChar, 3999),
                   
            };
                    parameters[0].Value = IncidentContent;
                    parameters[1].Value = IncidentId;

                    // The number of updated rows is not checked, so an ID that matches no incident
                    // also ends in 'true'.
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(" update tb_hspr_IncidentAccept set IncidentContent=@IncidentContent where IncidentId=@IncidentId ", parameters);

                }

                return "true";

            }
            catch
            {
                // Any exception from the column reads or the update, such as a failed connection,
                // yields 'false'.
                return "false";
            }
        }

        //241105 附件查看
        public string GetIncidentImage(DataRow dr)
        {
            // Returns HTML thumbnails for the attachments that match one incident and one
            // attachment name, an empty string when none match, or 'err' if anything throws; the
            // row Operate passes must hold IncidentID and FileDescr columns.
            string result = "";
            try
            {
                // A missing IncidentID or FileDescr column throws ArgumentException here, which
                // the catch below turns into 'err'.
                String IncidentId = dr["IncidentID"].ToString();
                String AdjunctName = dr["FileDescr"].ToString();
                // The ID is run through AppGlobal.StrToLong and inserted as a number, while the
                // name is inserted as a quoted literal with each single quote doubled, so it's
                // becomes it''s and stays one SQL string.
                String sql = " SELECT * FROM Tb_HSPR_IncidentAdjunct WHERE  IncidentID = " + AppGlobal.StrToLong(IncidentId).ToString()
                        + " AND AdjunctName = '" + AdjunctName.Replace("'", "''") + "'";
                // Queries through the static DbHelperSQL, not through a DbHelperSQLP built on
                // PubConstant.PrivateConnectionString as the other methods here do.
                DataSet ds = DbHelperSQL.Query(sql);
                string contentList = "";
                // A null DataSet or zero rows leaves contentList empty, so the result is an empty
                // string rather than 'err'.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        string AdjunctName1 = ds.Tables[0].Rows[i]["AdjunctName"].ToString();
                        string PicPath = ds.Tables[0].Rows[i]["FilPath"].ToString();
                        string Code = ds.Tables[0].Rows[i]["AdjunctCode"].ToString();
                        string FileExName = ds.Tables[0].Rows[i]["FileExName"].ToString();
                        // The pieces are joined with no separator added: FilPath 'Upload/',
                        // AdjunctCode 'AB12CD34EF' and FileExName '.jpg' give
                        // '../Upload/AB12CD34EF.jpg', so FilPath must carry its own trailing
                        // slash.
                        string url = "../" + PicPath + Code + FileExName;
                        // The label is the first eight characters of the code plus the first two
                        // of the attachment name in brackets, so 'AB12CD34EF' and 'photo1' give
                        // 'AB12CD34(ph)'. A code shorter than 8 or a name shorter than 2
                        // characters makes Substring throw, and the whole result becomes 'err'.
                        var names = Code.Substring(0, 8) + "(" + AdjunctName1.Substring(0, 2) + ")";
                        // Each attachment becomes a 71-pixel box holding the image, a round close
                        // marker and the label; double-click calls ImageBlclick and the marker
                        // calls closeImage, both given the attachment code, so those page
                        // functions must exist wherever this HTML is inserted.
                        contentList = contentList + "<div class=\"addpicdiv\" style=\"width: 71px; height: 85px; float: left; margin-right: 15px; position: relative;text-align:center;\" ondblclick=\"ImageBlclick('" + Code + "')\">" +
                       " <img src=\"" + url + "\" style=\"width: 71px; height: 71px;\" />" +
                       "  <div style=\"position: absolute; width: 18px; height: 18px; border-radius: 18px; font-size: 13px; background-color: #e0a70b; color: white; text-align: center; vertical-align: middle; top: -5px; left: 60px; cursor: pointer\" onclick=\"closeImage(this,'" + Code + "')\">  × " +
                       "</div>" +
                        " <label style=\"font-size:8px;top: -5px;position: relative;\">" + names + "</label>" +
                      " </div>";

                    }
                }
                result = contentList;
            }
            catch
            {
                // Callers can detect failure only by comparing with 'err', and any thumbnails
                // built before the exception are discarded.
                result = "err";
            }

            return result;
        }





    }
}
