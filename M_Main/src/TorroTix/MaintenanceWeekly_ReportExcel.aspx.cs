/*
 * Exports the stored maintenance weekly report tables through Excel templates. The ExcelType
 * request value picks one of three exports by exact string match: the weekly summary, the
 * per-project category matrix, or the incident detail list. Each branch runs a SELECT limited to
 * the current UserCode, maps an .xlsx template under IncidentReport, and hands the table, template
 * and file name to NPOIHelper.ExportByWeb. Nothing is computed here beyond the SQL; rows are read
 * as already stored per user. Any other ExcelType value, or a postback, produces no export.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using ELBELIA.DBUtility;
using System.Text;
using Model;
using Common;

namespace M_Main.TorroTix
{
    /// <summary>
    /// 报事维修周报导出
    /// </summary>
    public class MaintenanceWeekly_ReportExcel : Libraries.BasePage
    {
        /// <summary>
        /// ExcelType is read through the Request indexer, which looks in the query string, form,
        /// cookies and server variables in turn.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Exports run only on the first request; a postback to this page writes nothing.
            if (!this.Page.IsPostBack)
            {
                // Set per branch; it is the download name passed to the export, separate from the
                // template file.
                string fileName = string.Empty;
                // One builder is shared by all branches; that holds only because the three
                // ExcelType values are distinct, so at most one branch appends to it.
                StringBuilder sql = new StringBuilder();
                // A null LoginUserCode becomes an empty string and single quotes are doubled, so
                // the value stays inside the quoted literals of every query below; ExportByWeb
                // still receives the raw LoginUserCode.
                string userCode = (LoginUserCode ?? string.Empty).Replace("'", "''");

                //报事维修周报
                if (Request["ExcelType"] != null && Request["ExcelType"].ToString() == "报事维修周报")
                {
                    // The download name is fixed text, so it is the same for every user and every
                    // run.
                    fileName = "报事维修周报.xlsx";
                    // Reads the summary rows stored for this user in
                    // Tb_HSPR_Incident_MaintenanceWeekly_Report; the column list and its order are
                    // the whole shape of the table handed to the template, so adding, dropping or
                    // reordering a column changes the export. Ordering uses OrganCode and CommID,
                    // which SQL Server allows even though neither is selected.
                    sql.Append(@"
                                SELECT 区域,项目,交付日期,质保情况,累计报修数量,累计报事关闭数量,累计逾期已完成工单,累计逾期未完成工单,本年报修数量,本年未分派,
                                本年处理中数量_小计,本年处理中数量_客服数量,本年处理中数量_工程数量,本年处理中数量_物业数量,本年处理中数量_其他,
                                本年完成情况_及时完成量,本年完成情况_及时完成率,本年完成情况_已完成,本年完成情况_已关闭,本年完成情况_关闭率,本年回访情况_已回访,本年回访情况_退回量,本年回访情况_退回率,本年回访情况_成功回访量,本年回访情况_总体满意度,
                                本年逾期超时情况_本年逾期已完成工单,本年逾期超时情况_本年逾期未完成工单,本年逾期超时情况_逾期0至240小时以内数量未完成,本年逾期超时情况_逾期240至480小时以内数量未完成,本年逾期超时情况_逾期480至720小时以内数量未完成,本年逾期超时情况_逾期720小时以上未完成,
                                周情况_上周累计报修数量,周情况_本周新增报修数量,周情况_上周累计关闭数量,周情况_本周新增关闭数量,周情况_本周发函数量,周情况_累计发函数量,周情况_本周转单数量,
                                周情况_累计转单数量,周情况_本周退单数量,周情况_累计退单数量,周情况_本周预约处理数量,周情况_本周预约完成数量,周情况_本周逾期数量
                                 FROM Tb_HSPR_Incident_MaintenanceWeekly_Report AS t
                                 WHERE t.UserCode = '" + userCode + @"'
                                 ORDER BY OrganCode,CommID
                                ");

                    // Only the first table of the returned DataSet is used; a user with no stored
                    // rows gets a table with these columns and no rows.
                    DataTable excelDataSource = new DbHelperSQLP(LoginSQLConnStr).Query(sql.ToString()).Tables[0];
                    // MapPath resolves the relative path against the folder of the current
                    // request, so the path depends on where this page sits.
                    var excelTemp = System.Web.HttpContext.Current.Server.MapPath("../IncidentReport/ExcelExportTemplate/bswxzb.xlsx");
                    // All three exports pass the same remaining arguments; only the table,
                    // template and file name differ between branches.
                    NPOIHelper.ExportByWeb(excelDataSource, excelTemp, 2, fileName, LoginUserCode, false);
                }

                //报事维修周报明细数据
                if (Request["ExcelType"] != null && Request["ExcelType"].ToString() == "报事维修周报明细数据")
                {
                    fileName = "报事维修周报明细数据.xlsx";
                    // Builds one row per OrganCode, 区域, CommID and 项目: t sums 小计 over every 报事大类
                    // into 合计, and six LEFT JOINs each pivot one measure (小计, 已完成, 已关闭, 已回访, 处理中,
                    // 未分派) across the twelve listed categories, giving 72 category columns.
                    // Example: 土建类 rows with 小计 2 and 3 plus one 电梯类 row with 小计 4 give 合计 9,
                    // 土建类_小计 5, 电梯类_小计 4 and NULL for categories without rows. Categories outside
                    // the IN lists still count in 合计 but get no column. AppendFormat fills all
                    // seven {0} places, so any literal brace added here must be doubled.
                    sql.AppendFormat(@"
                               SELECT t.项目,t.合计,
                                        xj.土建类_小计,ywc.土建类_已完成,ygb.土建类_已关闭,yhf.土建类_已回访,clz.土建类_处理中,wfp.土建类_未分派,
                                        xj.门窗类_小计,ywc.门窗类_已完成,ygb.门窗类_已关闭,yhf.门窗类_已回访,clz.门窗类_处理中,wfp.门窗类_未分派,
                                        xj.园林景观类_小计,ywc.园林景观类_已完成,ygb.园林景观类_已关闭,yhf.园林景观类_已回访,clz.园林景观类_处理中,wfp.园林景观类_未分派,
                                        xj.强电类_小计,ywc.强电类_已完成,ygb.强电类_已关闭,yhf.强电类_已回访,clz.强电类_处理中,wfp.强电类_未分派,
                                        xj.电梯类_小计,ywc.电梯类_已完成,ygb.电梯类_已关闭,yhf.电梯类_已回访,clz.电梯类_处理中,wfp.电梯类_未分派,
                                        xj.暖通类_小计,ywc.暖通类_已完成,ygb.暖通类_已关闭,yhf.暖通类_已回访,clz.暖通类_处理中,wfp.暖通类_未分派,
                                        xj.给排水类_小计,ywc.给排水类_已完成,ygb.给排水类_已关闭,yhf.给排水类_已回访,clz.给排水类_处理中,wfp.给排水类_未分派,
                                        xj.消防类_小计,ywc.消防类_已完成,ygb.消防类_已关闭,yhf.消防类_已回访,clz.消防类_处理中,wfp.消防类_未分派,
                                        xj.弱电类_小计,ywc.弱电类_已完成,ygb.弱电类_已关闭,yhf.弱电类_已回访,clz.弱电类_处理中,wfp.弱电类_未分派,
                                        xj.非工程类其它_小计,ywc.非工程类其它_已完成,ygb.非工程类其它_已关闭,yhf.非工程类其它_已回访,clz.非工程类其它_处理中,wfp.非工程类其它_未分派,
                                        xj.精装修类_小计,ywc.精装修类_已完成,ygb.精装修类_已关闭,yhf.精装修类_已回访,clz.精装修类_处理中,wfp.精装修类_未分派,
                                        xj.地产遗留问题_小计,ywc.地产遗留问题_已完成,ygb.地产遗留问题_已关闭,yhf.地产遗留问题_已回访,clz.地产遗留问题_处理中,wfp.地产遗留问题_未分派
                                        FROM (SELECT d1.OrganCode,d1.区域,d1.CommID,d1.项目,d1.UserCode,SUM(d1.小计) AS 合计
	                                        FROM Tb_HSPR_Incident_MaintenanceWeekly_Report_SumDetail AS d1
	                                        WHERE d1.CommID != '999999' AND UserCode = '{0}'
	                                        GROUP BY d1.OrganCode,d1.区域,d1.CommID,d1.项目,d1.UserCode
                                        ) AS t
                                        --小计
                                        LEFT OUTER JOIN (
                                        SELECT   OrganCode,区域,CommID,项目,UserCode,
		                                        土建类 AS 土建类_小计,门窗类 AS 门窗类_小计,园林景观类 AS 园林景观类_小计,强电类 AS 强电类_小计,
		                                        电梯类 AS 电梯类_小计,暖通类 AS 暖通类_小计,给排水类 AS 给排水类_小计,消防类 AS 消防类_小计,弱电类 AS 弱电类_小计,
		                                        非工程类其它 AS 非工程类其它_小计,精装修类 AS 精装修类_小计,地产遗留问题 AS 地产遗留问题_小计
                                        FROM 
                                        ( 
                                            SELECT OrganCode,区域,CommID,项目,报事大类,UserCode,SUM(小计) AS 小计 
                                            FROM Tb_HSPR_Incident_MaintenanceWeekly_Report_SumDetail
	                                        WHERE UserCode = '{0}'
	                                        GROUP BY OrganCode,区域,CommID,项目,报事大类,UserCode
                                        ) P 
                                        PIVOT ( 
                                                    SUM(小计)
                                                    FOR 报事大类 IN (土建类,门窗类,园林景观类,强电类,电梯类,暖通类,给排水类,消防类,弱电类,非工程类其它,精装修类,地产遗留问题)
                                              ) AS dt ) AS xj ON xj.OrganCode = t.OrganCode AND xj.CommID = t.CommID
                                        --已完成
                                        LEFT OUTER JOIN (
                                        SELECT   OrganCode,区域,CommID,项目,UserCode,
		                                        土建类 AS 土建类_已完成,门窗类 AS 门窗类_已完成,园林景观类 AS 园林景观类_已完成,强电类 AS 强电类_已完成,
		                                        电梯类 AS 电梯类_已完成,暖通类 AS 暖通类_已完成,给排水类 AS 给排水类_已完成,消防类 AS 消防类_已完成,弱电类 AS 弱电类_已完成,
		                                        非工程类其它 AS 非工程类其它_已完成,精装修类 AS 精装修类_已完成,地产遗留问题 AS 地产遗留问题_已完成
                                        FROM 
                                        ( 
                                            SELECT OrganCode,区域,CommID,项目,报事大类,UserCode,SUM(已完成) AS 已完成 
                                            FROM Tb_HSPR_Incident_MaintenanceWeekly_Report_SumDetail
	                                        WHERE UserCode = '{0}'
	                                        GROUP BY OrganCode,区域,CommID,项目,报事大类,UserCode
                                        ) P 
                                        PIVOT ( 
                                                    SUM(已完成)
                                                    FOR 报事大类 IN (土建类,门窗类,园林景观类,强电类,电梯类,暖通类,给排水类,消防类,弱电类,非工程类其它,精装修类,地产遗留问题)
                                              ) AS dt ) AS ywc ON ywc.OrganCode = t.OrganCode AND ywc.CommID = t.CommID
                                        --已关闭
                                        LEFT OUTER JOIN (
                                        SELECT   OrganCode,区域,CommID,项目,UserCode,
		                                        土建类 AS 土建类_已关闭,门窗类 AS 门窗类_已关闭,园林景观类 AS 园林景观类_已关闭,强电类 AS 强电类_已关闭,
		                                        电梯类 AS 电梯类_已关闭,暖通类 AS 暖通类_已关闭,给排水类 AS 给排水类_已关闭,消防类 AS 消防类_已关闭,弱电类 AS 弱电类_已关闭,
		                                        非工程类其它 AS 非工程类其它_已关闭,精装修类 AS 精装修类_已关闭,地产遗留问题 AS 地产遗留问题_已关闭
                                        FROM 
                                        ( 
                                            SELECT OrganCode,区域,CommID,项目,报事大类,UserCode,SUM(已关闭) AS 已关闭 
                                            FROM Tb_HSPR_Incident_MaintenanceWeekly_Report_SumDetail
	                                        WHERE UserCode = '{0}'
	                                        GROUP BY OrganCode,区域,CommID,项目,报事大类,UserCode
                                        ) P 
                                        PIVOT ( 
                                                    SUM(已关闭)
                                                    FOR 报事大类 IN (土建类,门窗类,园林景观类,强电类,电梯类,暖通类,给排水类,消防类,弱电类,非工程类其它,精装修类,地产遗留问题)
                                              ) AS dt ) AS ygb ON ygb.OrganCode = t.OrganCode AND ygb.CommID = t.CommID
                                        --已回访
                                        LEFT OUTER JOIN (
                                        SELECT   OrganCode,区域,CommID,项目,UserCode,
		                                        土建类 AS 土建类_已回访,门窗类 AS 门窗类_已回访,园林景观类 AS 园林景观类_已回访,强电类 AS 强电类_已回访,
		                                        电梯类 AS 电梯类_已回访,暖通类 AS 暖通类_已回访,给排水类 AS 给排水类_已回访,消防类 AS 消防类_已回访,弱电类 AS 弱电类_已回访,
		                                        非工程类其它 AS 非工程类其它_已回访,精装修类 AS 精装修类_已回访,地产遗留问题 AS 地产遗留问题_已回访
                                        FROM 
                                        ( 
                                            SELECT OrganCode,区域,CommID,项目,报事大类,UserCode,SUM(已回访) AS 已回访 
                                            FROM Tb_HSPR_Incident_MaintenanceWeekly_Report_SumDetail
	                                        WHERE UserCode = '{0}'
	                                        GROUP BY OrganCode,区域,CommID,项目,报事大类,UserCode
                                        ) P 
                                        PIVOT ( 
                                                    SUM(已回访)
                                                    FOR 报事大类 IN (土建类,门窗类,园林景观类,强电类,电梯类,暖通类,给排水类,消防类,弱电类,非工程类其它,精装修类,地产遗留问题)
                                              ) AS dt ) AS yhf ON yhf.OrganCode = t.OrganCode AND yhf.CommID = t.CommID
                                        --处理中
                                        LEFT OUTER JOIN (
                                        SELECT   OrganCode,区域,CommID,项目,UserCode,
		                                        土建类 AS 土建类_处理中,门窗类 AS 门窗类_处理中,园林景观类 AS 园林景观类_处理中,强电类 AS 强电类_处理中,
		                                        电梯类 AS 电梯类_处理中,暖通类 AS 暖通类_处理中,给排水类 AS 给排水类_处理中,消防类 AS 消防类_处理中,弱电类 AS 弱电类_处理中,
		                                        非工程类其它 AS 非工程类其它_处理中,精装修类 AS 精装修类_处理中,地产遗留问题 AS 地产遗留问题_处理中
                                        FROM 
                                        ( 
                                            SELECT OrganCode,区域,CommID,项目,报事大类,UserCode,SUM(处理中) AS 处理中 
                                            FROM Tb_HSPR_Incident_MaintenanceWeekly_Report_SumDetail
	                                        WHERE UserCode = '{0}'
	                                        GROUP BY OrganCode,区域,CommID,项目,报事大类,UserCode
                                        ) P 
                                        PIVOT ( 
                                                    SUM(处理中)
                                                    FOR 报事大类 IN (土建类,门窗类,园林景观类,强电类,电梯类,暖通类,给排水类,消防类,弱电类,非工程类其它,精装修类,地产遗留问题)
                                              ) AS dt ) AS clz ON clz.OrganCode = t.OrganCode AND clz.CommID = t.CommID
                                        --未分派
                                        LEFT OUTER JOIN (
                                        SELECT   OrganCode,区域,CommID,项目,UserCode,
		                                        土建类 AS 土建类_未分派,门窗类 AS 门窗类_未分派,园林景观类 AS 园林景观类_未分派,强电类 AS 强电类_未分派,
		                                        电梯类 AS 电梯类_未分派,暖通类 AS 暖通类_未分派,给排水类 AS 给排水类_未分派,消防类 AS 消防类_未分派,弱电类 AS 弱电类_未分派,
		                                        非工程类其它 AS 非工程类其它_未分派,精装修类 AS 精装修类_未分派,地产遗留问题 AS 地产遗留问题_未分派
                                        FROM 
                                        ( 
                                            SELECT OrganCode,区域,CommID,项目,报事大类,UserCode,SUM(未分派) AS 未分派 
                                            FROM Tb_HSPR_Incident_MaintenanceWeekly_Report_SumDetail
	                                        WHERE UserCode = '{0}'
	                                        GROUP BY OrganCode,区域,CommID,项目,报事大类,UserCode
                                        ) P 
                                        PIVOT ( 
                                                    SUM(未分派)
                                                    FOR 报事大类 IN (土建类,门窗类,园林景观类,强电类,电梯类,暖通类,给排水类,消防类,弱电类,非工程类其它,精装修类,地产遗留问题)
                                              ) AS dt ) AS wfp ON  wfp.OrganCode = t.OrganCode AND wfp.CommID = t.CommID
                                        ORDER BY t.OrganCode,t.区域,t.CommID,t.项目
                                ", userCode);
                    // Rows with CommID '999999' are filtered only in t, but every pivot is LEFT
                    // JOINed to t, so they add no rows; a missing pivot row leaves its columns as
                    // DBNull in the table.
                    DataTable excelDataSource = new DbHelperSQLP(LoginSQLConnStr).Query(sql.ToString()).Tables[0];
                    // The category matrix uses its own template file, distinct from the summary
                    // export's.
                    var excelTemp = System.Web.HttpContext.Current.Server.MapPath("../IncidentReport/ExcelExportTemplate/swxzbmxsj.xlsx");
                    NPOIHelper.ExportByWeb(excelDataSource, excelTemp, 2, fileName, LoginUserCode, false);
                    
                }

                //导出EXCEL-明细数据
                if (Request["ExcelType"] != null && Request["ExcelType"].ToString() == "报事明细数据")
                {
                    string title = "报事明细数据-" + System.DateTime.Now.ToString("yyyy-MM-dd") + ".xls";
                    System.IO.MemoryStream stream = new System.IO.MemoryStream();
                    fileName = "报事明细数据.xlsx";
                    // Reads the per-incident rows stored for this user in
                    // Tb_HSPR_Incident_MaintenanceWeekly_Report_Detail, one output row per stored
                    // row with no grouping or pivoting, ordered by OrganCode then CommID.
                    sql.Append(@"
                                    SELECT 区域,项目,报事编号,工单状态,报事内容,受理时间,要求处理时间,责任人,责任人岗位,通用岗位 
                                    FROM Tb_HSPR_Incident_MaintenanceWeekly_Report_Detail
                                    WHERE UserCode = '" + userCode + @"'
                                     ORDER BY OrganCode,CommID
                                ");
                    // A user with no stored detail rows still gets a table with these ten columns
                    // and no rows.
                    DataTable excelDataSource = new DbHelperSQLP(LoginSQLConnStr).Query(sql.ToString()).Tables[0];
                    // The detail list uses a third template, separate from the two report exports.
                    var excelTemp = System.Web.HttpContext.Current.Server.MapPath("../IncidentReport/ExcelExportTemplate/bsmxxx.xlsx");
                    NPOIHelper.ExportByWeb(excelDataSource, excelTemp, 2, fileName, LoginUserCode, false);
                }

            }
        }


    }
}
