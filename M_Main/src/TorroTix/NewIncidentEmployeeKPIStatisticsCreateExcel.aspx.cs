using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using BusinessRule;
using System.Web.UI.HtmlControls;
using DBComTables.Sys;
using Common;

namespace M_Main.TorroTix
{
    public partial class NewIncidentEmployeeKPIStatisticsCreateExcel : Libraries.BasePage
    {
        /// <summary>
        /// This method is private, so it runs only through the Load handler added in
        /// InitializeComponent, and it exports on the first request only.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                string time = DateTime.Now.ToString("yyyyMMdd");
                string fileName = "qfkhhz" + time + ".xlsx";

                DataTable dt = new DataTable();
                StringBuilder strBLD = new StringBuilder();
                strBLD.Append("select ");
                strBLD.Append("OrganName as 区域名称, ");
                strBLD.Append("CommName as 项目名称, ");
                strBLD.Append("IncidentDealStateName as 工单状态, ");
                strBLD.Append("IncidentNum as 报事编号, ");
                strBLD.Append("CoordinateNum as 派工单号, ");
                strBLD.Append("IncidentContent as 报事内容, ");
                // Only DrClass '1' reads as 书面报事; any other value, NULL included, falls to 口派报事.
                // The same ELSE rule turns a NULL IsTousu into 否.
                strBLD.Append("CASE DrClass WHEN '1' THEN '书面报事' ELSE '口派报事' END as 报事类型, ");
                strBLD.Append("Duty as 报事责任, ");
                strBLD.Append("BigTypeName as 报事类别, ");
                strBLD.Append("FineTypeName as 原因细类, ");
                strBLD.Append("DealLimit as '处理时限(小时)', ");
                strBLD.Append("IncidentMode as 报事方式, ");
                strBLD.Append("IncidentSource as 报事来源, ");
                strBLD.Append("IncidentPlace as 报事位置, ");
                strBLD.Append("RegionalPlace as 公区名称, ");
                strBLD.Append("LocalePositionName as 公区方位, ");
                strBLD.Append("LocaleFunctionName as 公区功能, ");
                strBLD.Append("RoomSign as 房屋编号, ");
                strBLD.Append("RoomName as 房屋名称, ");
                strBLD.Append("CustName as 客户名称, ");
                strBLD.Append("IncidentMan as 报事人, ");
                strBLD.Append("Phone as 报事电话, ");
                strBLD.Append("DealMan as 责任人, ");
                strBLD.Append("UserName as 管家, ");
                strBLD.Append("AdmiMan as 受理人, ");
                // Style 20 renders times as yyyy-mm-dd hh:mi:ss text, so the sheet gets strings
                // rather than dates; a NULL time stays empty.
                strBLD.Append("CONVERT(varchar(100), IncidentDate,20) as 受理时间, ");
                strBLD.Append("CONVERT(varchar(100), ReserveDate,20) as 预约处理时间, ");
                strBLD.Append("CONVERT(varchar(100), DispDate,20) as 分派时间, ");
                strBLD.Append("DispMan as 分派人, ");
                strBLD.Append("CONVERT(varchar(100), ReceivingDate,20) as 接单时间, ");
                strBLD.Append("CONVERT(varchar(100), ArriveData,20) as 到场时间, ");
                strBLD.Append("CONVERT(varchar(100), MainEndDate,20) as 完成时间, ");
                strBLD.Append("FinishUser as 完成人, ");
                strBLD.Append("DealSituation as 处理情况, ");
                strBLD.Append("RatedWorkHour as 额定工时, ");
                strBLD.Append("KPIRatio as 绩效系数, ");
                strBLD.Append("RatedWorkHourNumber as 完成数量, ");
                strBLD.Append("CASE IsTousu WHEN '1' THEN '是' ELSE '否' END as 是否投诉,");
                strBLD.Append("DueAmount as 收费金额, ");
                strBLD.Append("EquipmentName as 设备名称, ");
                strBLD.Append("CONVERT(varchar(100), CloseTime,20) as 关闭时间, ");
                strBLD.Append("CloseUser as 关闭人, ");
                strBLD.Append("CloseSituation as 关闭情况, ");
                // A NULL CloseType, or any value other than 0 or 1, shows 未关闭.
                strBLD.Append("CASE CloseType WHEN 0 THEN '正常关闭' WHEN 1 THEN '非正常关闭' else '未关闭' END as 关闭类型, ");
                strBLD.Append("NoNormalCloseReasons as 非正常关闭原因, ");
                strBLD.Append("IsBeoverdue as 是否逾期, ");
                // Zero overdue hours show as a blank cell, not 0.
                strBLD.Append("case IsBeoverdueHour when 0 then null else IsBeoverdueHour end as 处理逾期小时, ");
                strBLD.Append("OverdueReason as 逾期原因, ");
                strBLD.Append("reminderCount as 催办, ");
                strBLD.Append("ReplyContent as 回访情况, ");
                strBLD.Append("CASE ReplyResult WHEN 1 THEN '成功回访' WHEN 0 THEN '不成功回访' else '' END as 回访结果, ");
                strBLD.Append("ServiceQuality as 回访评价, ");
                strBLD.Append("CONVERT(varchar(100), ReplyDate,20) as 回访时间 , ");
                strBLD.Append("ReplyMan as 回访人, ");
                strBLD.Append("IsTransmit as 是否转发,");
                // Any stored time shows 是; a missing one shows 否.
                strBLD.Append("CASE ISNULL(CloseGoBackTime,'') WHEN '' THEN '否' ELSE '是' END as 取消完成, ");
                strBLD.Append("CASE ISNULL(ReplyGoBackTime,'') WHEN '' THEN '否' ELSE '是' END as 取消关闭, ");
                strBLD.Append("CONVERT(varchar(100), DeleteDate,20) as 废弃时间, ");
                strBLD.Append("DeleteMan as 废弃人, ");
                strBLD.Append("DeleteReasons as 废弃原因  ");
                strBLD.Append("  FROM  Tb_HSPR_JHNewIncidentReport9_Detail where 1>0 ");
                strBLD.Append(" and DUserCode='" + (this.LoginUserCode ?? "").Replace("'", "''") + "'");
                strBLD.Append(" order by CommID,IncidentDate desc");
                // This reads through PubConstant.PrivateConnectionString, not the login
                // connection, so the staged rows must be in that database.
                dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strBLD.ToString()).Tables[0];

                global::Common.NPOIHelper.ExportByWeb(dt, "报事查询", fileName);
            }
        }

        private string strTmpNum = "";
        protected HtmlForm Form1;


        protected System.Web.UI.WebControls.DataGrid DGrid;
        /// <summary>
        /// InitializeComponent runs before base.OnInit so both handlers are attached before Load
        /// and data binding. DGrid must exist in the markup, or attaching its handler throws.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DGrid_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        /// <summary>
        /// The header row is centred. In data rows, every cell except the columns listed in _num
        /// gets Excel's text format '@'. strTmpNum is empty here, so only column 2 is left alone:
        /// with five cells, cells 0, 1, 3 and 4 become text.
        /// </summary>
        private void DGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            int cnum = e.Item.Cells.Count;

            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Header)
            {
                e.Item.Attributes.Add("style", "height:15.25pt;vertical-align:middle;text-align:center");
            }

            //输出数据格式
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
            {
                //将数字型转换为文本型，去EXcel中显示的数据将为文本，并左对齐
                string _num = ",2" + this.strTmpNum + ",";

                for (int i = 0; i < cnum; i++)
                {
                    if (_num.IndexOf("," + i.ToString() + ",") < 0)
                        e.Item.Cells[i].Attributes.Add("style", "vnd.ms-excel.numberformat:@");
                }
            }
        }
    }
}
