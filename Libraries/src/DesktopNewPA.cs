/*
 * Serves data for a desktop dashboard. Operate maps an OpType string to one private query method.
 * Each of those methods turns the first DataTable of a database call into JSON through
 * JSONHelper.DataTableToEasyUiJson. The call goes to the target named by the BelvaTixBigDeskUrl
 * setting. Eight methods build SELECT text over a _JC table or view and pass it to
 * BaseGetData.GetDefinitionList, and three of them narrow rows by the login organ and community
 * codes read from Bp. The four meter methods instead run one stored procedure with bound
 * parameters. The methods declare no fields of their own, so they can be called in any order.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Common;
using ELBELIA.DBUtility;
using Dapper;
using System.Configuration;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using DapperExtensions;


namespace Libraries
{
    /// <summary>
    /// 桌面资源主题
    /// </summary>
    public class DesktopNewPA : PubInfo
    {      

        /// <summary>
        /// Matches OpType exactly and case-sensitively. An OpType that matches no case leaves
        /// ReturnString empty, so the caller gets string.Empty rather than an exception.
        /// </summary>
        public override string Operate(string OpType, DataTable Attribute)
        {
            string ReturnString = string.Empty;
            switch (OpType)
            {
                case "ZYZTStatistics":               
                    ReturnString = ZYZTStatistics();
                    break;
                case "GetMap":
                    ReturnString = GetMap();
                    break;  
                case "BSZTStatistics":
                    ReturnString = BSZTStatistics();
                    break;                  
                case "SFStatistics":
                    ReturnString = SFStatistics();
                    break;
                case "SFyearRateOrgan":
                    ReturnString = SFyearRateOrgan();
                    break;
                case "SFyearRateComm":
                    ReturnString = SFyearRateComm();
                    break;    
                case "CustomerMeterResultMoth":
                    ReturnString = CustomerMeterResultMoth();
                    break;
                case "CustomerMeterResultyear":
                    ReturnString = CustomerMeterResultyear();
                    break;
                case "PublicMeterResultMonth":
                    ReturnString = PublicMeterResultMonth();
                    break;
                case "PublicMeterResultyear":
                    ReturnString = PublicMeterResultyear();
                    break;
                case "NhDetailOrgan":
                    ReturnString = NhDetailOrgan();
                    break;
                case "NhDetailComm":
                    ReturnString = NhDetailComm();
                    break;
               
            }
            return ReturnString;
        }

        #region 桌面资源主题_详版

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal in the SQL text,
        /// so ab'c becomes ab''c. A null input comes back as null, and AppendFormat then writes it
        /// as nothing, giving OrganCode =''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
       
        /// <summary>
        /// 资产资源统计
        /// </summary>
        private string ZYZTStatistics()
        {
            // The BelvaTixBigDeskUrl setting is the target handed to GetDefinitionList, so these
            // statistics queries all run against that source.
            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");
            int PageCount, RecordCount;
            StringBuilder sbSql = new StringBuilder();
            // The always-true 1>0 lets each later filter start with " and " without checking
            // whether a condition already follows WHERE.
            sbSql.Append(" select * from Tb_Desk_资源主题_JC where 1>0");        
            // Scope rule, checked in order. Organ code "01" keeps only rows with OrganCode '01',
            // whatever the community ID. Otherwise a community ID of "0" filters by the login
            // organ code, and any other community ID filters by commid alone. For example, organ
            // "0102" with community "0" appends OrganCode ='0102', while the same organ with
            // community "25" appends commid ='25'.
            if (Bp.LoginOrganCode == "01")
            {
                sbSql.Append(" and OrganCode ='01'");
            }
            else 
            {
                if (Bp.LoginCommID == "0")
                {
                    sbSql.AppendFormat(" and OrganCode ='{0}'", SqlText(Bp.LoginOrganCode));
                }
                else 
                {
                    sbSql.AppendFormat(" and commid ='{0}'", SqlText(Bp.LoginCommID));
                }
            }

            // Only the first table of the DataSet returned by GetDefinitionList is serialised into
            // the string that Operate hands back.
            DataTable dt = Libraries.BaseGetData.GetDefinitionList(BelvaTixBigDeskUrl, out PageCount, out RecordCount, 1, 9999, "IID", 1, sbSql.ToString(), "IID").Tables[0];            
            return JSONHelper.DataTableToEasyUiJson(dt);
            

        }

        //地图统计
        private string GetMap()
        {
            int PageCount, RecordCount;
            //项目房屋管理面积
            StringBuilder PMBArea = new StringBuilder();
            // Groups the map table by Province. It sums BuildArea (nulls count as 0), 房屋数量 and
            // 租户数量, and counts rows as 项目数量. The LEFT JOIN to Tb_HSPR_Community on organcode keeps
            // map rows that have no matching community, and repeats a row once per matching
            // community. The outer substring keeps the last three characters of the province text:
            // for a 5-character value it starts at position 3 and takes up to 4 characters, that
            // is characters 3 to 5.
            PMBArea.Append("\r\n             SELECT * FROM (\r\n SELECT  substring(a.Province,len(a.Province)-2,len(a.Province)-1) Province,a.管理面积,a.房屋数量,a.租户数量 ,a.项目数量\r\n              from(\r\n             SELECT a.Province\r\n\t\t\t  ,SUM(ISNULL(BuildArea,0))as 管理面积,sum(房屋数量)as 房屋数量 ,sum(租户数量)as 租户数量, \r\n             COUNT(1) as 项目数量 \r\n          \r\n             FROM Tb_Desk_总屏_全国地图_JC AS a \r\n\t\t\t  LEFT JOIN dbo.Tb_HSPR_Community b\r\n\t\t\t  ON a.organcode=b.OrganCode\r\n              group by a.Province\r\n              )a \r\n\t\t\t )aa\r\n\r\n");
            // Reads the same BelvaTixBigDeskUrl key as the other methods, but directly through
            // ConfigurationManager.AppSettings, which yields null when the key is absent.
            string BelvaTixBigDeskUrl = System.Configuration.ConfigurationManager.AppSettings["BelvaTixBigDeskUrl"] as string;            
            DataTable dt = BaseGetData.GetDefinitionList(BelvaTixBigDeskUrl, out PageCount, out RecordCount, 1, 9999, "Province", 1, PMBArea.ToString(), "Province").Tables[0];
            string allProvince = "四川,西藏,青海,宁夏,海南,甘肃,贵州,新疆,云南,重庆,吉林,山西,天津,江西,广西,陕西,黑龙江,内蒙古,安徽,北京,福建,上海,湖北,湖南,辽宁,河北,河南,浙江,山东,江苏,广东,香港,澳门,台湾,南海诸岛";
            string[] ProvinceArr = allProvince.Split(',');
            DataTable dtm = dt.Clone();
            // The JSON carries the grouped query result as returned, one row per distinct
            // Province.
            return JSONHelper.DataTableToEasyUiJson(dt);
   
         
           
        }

        /// <summary>
        /// 保修统计
        /// </summary>
        /// <returns></returns>
        private string BSZTStatistics()
        {

            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");
            int PageCount, RecordCount;
            StringBuilder sbSql = new StringBuilder();
            // Uses the same three-way scope rule as ZYZTStatistics, here over Tb_Desk_报事主题_JC. A
            // change to that rule has to be repeated in each copy.
            sbSql.Append(" select * from Tb_Desk_报事主题_JC where 1>0");
            if (Bp.LoginOrganCode == "01")
            {
                sbSql.Append(" and OrganCode ='01'");
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {
                    sbSql.AppendFormat(" and OrganCode ='{0}'", SqlText(Bp.LoginOrganCode));
                }
                else
                {
                    sbSql.AppendFormat(" and commid ='{0}'", SqlText(Bp.LoginCommID));
                }
            }

            DataTable dt = Libraries.BaseGetData.GetDefinitionList(BelvaTixBigDeskUrl, out PageCount, out RecordCount, 1, 9999, "IID", 1, sbSql.ToString(), "IID").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);

        }

        /// <summary>
        /// 收费统计
        /// </summary>
        /// <returns></returns>
        private string SFStatistics()
        {

            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");
            int PageCount, RecordCount;
            StringBuilder sbSql = new StringBuilder();
            // Same query shape and scope rule as the two statistics methods above, over
            // Tb_Desk_收费主题_JC.
            sbSql.Append(" select * from Tb_Desk_收费主题_JC where 1>0");
            if (Bp.LoginOrganCode == "01")
            {
                sbSql.Append(" and OrganCode ='01'");
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {
                    sbSql.AppendFormat(" and OrganCode ='{0}'", SqlText(Bp.LoginOrganCode));
                }
                else
                {
                    sbSql.AppendFormat(" and commid ='{0}'", SqlText(Bp.LoginCommID));
                }
            }

            DataTable dt = Libraries.BaseGetData.GetDefinitionList(BelvaTixBigDeskUrl, out PageCount, out RecordCount, 1, 9999, "IID", 1, sbSql.ToString(), "IID").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);

        }

        /// <summary>
        /// 机构收费率年排名
        /// </summary>
        /// <returns></returns>
        private string SFyearRateOrgan()
        {
            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");
            int PageCount, RecordCount;
            StringBuilder sbSql = new StringBuilder();
            // No login scope is applied here. commid=0 together with organcode<>'01' keeps
            // organisation-level rows other than '01', and top 5 caps the result at five rows
            // before the text reaches GetDefinitionList.
            sbSql.Append(" select top 5  * from VIEW_Tb_Desk_收费主题收费率年排名_JC where 1>0");
            sbSql.Append(" and commid=0 and organcode<>'01' ");

            DataTable dt = Libraries.BaseGetData.GetDefinitionList(BelvaTixBigDeskUrl, out PageCount, out RecordCount, 1, 9999, "name", 1, sbSql.ToString(), "name").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);

        }

        /// <summary>
        /// 小区收费率年排名
        /// </summary>
        /// <returns></returns>
        private string SFyearRateComm()
        {
            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");
            int PageCount, RecordCount;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select top 5  * from VIEW_Tb_Desk_收费主题收费率年排名_JC where 1>0");
            // Counterpart of SFyearRateOrgan over the same view. It keeps any row with a non-zero
            // commid, from every organisation, again capped at five rows.
            sbSql.Append(" and commid<>0   ");

            DataTable dt = Libraries.BaseGetData.GetDefinitionList(BelvaTixBigDeskUrl, out PageCount, out RecordCount, 1, 9999, "name", 1, sbSql.ToString(), "name").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 客户抄表走势月
        /// </summary>
        /// <returns></returns>
        private string CustomerMeterResultMoth()
        {

            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");

            // All four meter methods send the same four NVarChar parameters to
            // Proc_Sys_TakePic抄表主题_NewDeskKPI_JC and differ only in the @OpType text. Because the
            // values are bound as parameters, the login codes go in without the quote doubling
            // that SqlText does for the string-built queries.
            SqlParameter[] parameters = 
            {
                new SqlParameter("@OpType", SqlDbType.NVarChar),
                new SqlParameter("@OrganCode", SqlDbType.NVarChar),
                new SqlParameter("@CommID", SqlDbType.NVarChar),
                 new SqlParameter("@BurstType", SqlDbType.NVarChar)

            };
            parameters[0].Value = "房间表抄表本月";
            parameters[1].Value = Bp.LoginOrganCode;
            parameters[2].Value = Bp.LoginCommID;
            parameters[3].Value = "CHARGE"; 
            DbHelperSQLP client = new DbHelperSQLP(BelvaTixBigDeskUrl);
            // RunProcedureEQ gets "dSet" along with the procedure name and parameters, and only
            // the first result table is serialised.
            DataTable dt = client.RunProcedureEQ("Proc_Sys_TakePic抄表主题_NewDeskKPI_JC", parameters, "dSet").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
          
        }

        /// <summary>
        /// 客户抄表走势年
        /// </summary>
        /// <returns></returns>
        private string CustomerMeterResultyear()
        {

            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");

            SqlParameter[] parameters = 
            {
                new SqlParameter("@OpType", SqlDbType.NVarChar),
                new SqlParameter("@OrganCode", SqlDbType.NVarChar),
                new SqlParameter("@CommID", SqlDbType.NVarChar),
                new SqlParameter("@BurstType", SqlDbType.NVarChar)

            };
            // Differs from CustomerMeterResultMoth only in this @OpType value. @BurstType stays
            // fixed at CHARGE here as in every meter method.
            parameters[0].Value = "房间表抄表本年";
            parameters[1].Value = Bp.LoginOrganCode;
            parameters[2].Value = Bp.LoginCommID;
            parameters[3].Value = "CHARGE"; 
            DbHelperSQLP client = new DbHelperSQLP(BelvaTixBigDeskUrl);
            DataTable dt = client.RunProcedureEQ("Proc_Sys_TakePic抄表主题_NewDeskKPI_JC", parameters, "dSet").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
           
        }

        /// <summary>
        /// 公共抄表走势月
        /// </summary>
        /// <returns></returns>
        private string PublicMeterResultMonth()
        {

            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");
            SqlParameter[] parameters = 
            {
                new SqlParameter("@OpType", SqlDbType.NVarChar),
                new SqlParameter("@OrganCode", SqlDbType.NVarChar),
                new SqlParameter("@CommID", SqlDbType.NVarChar),
                new SqlParameter("@BurstType", SqlDbType.NVarChar)

            };
            // Uses the 工区表 OpType values instead of the 房间表 ones. The organ and community codes
            // are passed unchanged, including the "01" and "0" values that the SQL-built methods
            // treat specially, so any scoping is left to the procedure.
            parameters[0].Value = "工区表抄表本月";
            parameters[1].Value = Bp.LoginOrganCode;
            parameters[2].Value = Bp.LoginCommID;
            parameters[3].Value = "CHARGE"; 
            DbHelperSQLP client = new DbHelperSQLP(BelvaTixBigDeskUrl);
            DataTable dt = client.RunProcedureEQ("Proc_Sys_TakePic抄表主题_NewDeskKPI_JC", parameters, "dSet").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
         
        }

        /// <summary>
        /// 公共抄表走势年
        /// </summary>
        /// <returns></returns>
        private string PublicMeterResultyear()
        {
    
            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");

            SqlParameter[] parameters = 
            {
                new SqlParameter("@OpType", SqlDbType.NVarChar),
                new SqlParameter("@OrganCode", SqlDbType.NVarChar),
                new SqlParameter("@CommID", SqlDbType.NVarChar),
                new SqlParameter("@BurstType", SqlDbType.NVarChar)

            };
            parameters[0].Value = "工区表抄表本年";
            parameters[1].Value = Bp.LoginOrganCode;
            parameters[2].Value = Bp.LoginCommID;
            parameters[3].Value = "CHARGE"; 
            DbHelperSQLP client = new DbHelperSQLP(BelvaTixBigDeskUrl);
            DataTable dt = client.RunProcedureEQ("Proc_Sys_TakePic抄表主题_NewDeskKPI_JC", parameters, "dSet").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 机构能耗情况
        /// </summary>
        /// <returns></returns>
        private string NhDetailOrgan()
        {
            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");
            int PageCount, RecordCount;
            StringBuilder sbSql = new StringBuilder();
            // Same organisation-level filter and five-row cap as SFyearRateOrgan, but over the
            // usage-ranking view and with "YRate" as the column argument to GetDefinitionList.
            sbSql.Append(" select top 5  * from VIEW_Tb_Desk_能耗主题用量排名_JC where 1>0");
            sbSql.Append(" and commid=0 and organcode<>'01' ");

            DataTable dt = Libraries.BaseGetData.GetDefinitionList(BelvaTixBigDeskUrl, out PageCount, out RecordCount, 1, 9999, "YRate", 1, sbSql.ToString(), "YRate").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);

        }

        /// <summary>
        /// 小区能耗情况
        /// </summary>
        /// <returns></returns>
        private string NhDetailComm()
        {
            string BelvaTixBigDeskUrl = Common.Global_Fun.AppWebSettings("BelvaTixBigDeskUrl");
            int PageCount, RecordCount;
            StringBuilder sbSql = new StringBuilder();
            // Community-level counterpart of NhDetailOrgan: every row with a non-zero commid,
            // capped at five rows.
            sbSql.Append(" select top 5  * from VIEW_Tb_Desk_能耗主题用量排名_JC where 1>0");
            sbSql.Append(" and commid<>0   ");

            DataTable dt = Libraries.BaseGetData.GetDefinitionList(BelvaTixBigDeskUrl, out PageCount, out RecordCount, 1, 9999, "YRate", 1, sbSql.ToString(), "YRate").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        


        #endregion
    }
       
}
