/*
 * Builds an Excel template download for account-subject settings on the first request to the page.
 * Page_Load pairs four parallel arrays into one Libraries.structField per column: field keys,
 * Chinese header texts, type tags and default values. It then loads rows from
 * UFJDYVoucher_ConfigAccSubj_InitFilter for the login organisation and a community. Table and
 * column map go to AppGlobal.CreateExcel as Sheet1.xls. OnInit calls InitializeComponent, which
 * attaches Page_Load to Load, so the handler runs through that attachment.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;
using DBComTables;
using System.DirectoryServices;
using DBComTables.Sys;
using DBComTables.House;
using Newtonsoft.Json;
using DBComTables.Charges;
using ReportSuper;


namespace M_Main.UFJDYVoucher
{
    public class UFJDYConfigSetAccSubjExcelCreBrowse : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.Page.IsPostBack)
            {

                string strFileName = "Sheet1.xls";       //设置文件名
                int numCommID = AppGlobal.StrToInt(LoginCommID);
                string strOrganCode = LoginOrganCorp;
                // A CommID in the request replaces the login community; the organisation code
                // always stays the login one.
                if (Request["CommID"] != null)
                {
                    numCommID = AppGlobal.StrToInt(Request["CommID"].ToString());
                }
                //设置表头
                string[] m_FieldSign = { "RegionName", "CorpCostName", "TaxRate", "BusinessCode", "BusinessName", "PayCode", "PayName","DeptCode", "DeptName","GroupName"};
                string[] m_FieldStr = { "组团区域", "费用名称", "税率", "业务类型编码", "业务类型名称", "收费项目编码", "收费项目名称", "部门编码", "部门名称", "组团区域" };
                //设置表头字段类型，如果是日期格式，则表达为时间类型"datetime"，数字类型则表达为"num"，如果是长整型的话表达为long,其余包括字符串则表达为"String"
                string[] m_FieldTypeStr = { "string", "string", "string", "string", "string", "string", "string", "string", "string", "string" };
                //设置表头默认值
                string[] m_FieldValue = { "", "", "", "", "", "", "", "", "", "" };
                // dimNum comes from the header array, so the other three arrays must have at least
                // as many entries or the loop throws IndexOutOfRangeException; index i describes
                // the same column in all four.
                int dimNum = m_FieldStr.Length;
                Libraries.structField[] bookmark = new Libraries.structField[dimNum];
                for (int i = 0; i < dimNum; i++)
                {
                    bookmark[i].FieldSign = m_FieldSign[i]; //标记符与数据表头字段对应
                    bookmark[i].FieldName = m_FieldStr[i];  //字段中文含义
                    bookmark[i].FieldDateType = m_FieldTypeStr[i];//字段类型
                    bookmark[i].FieldValue = m_FieldValue[i];//字段默认值
                }

                DataTable dtData = new VelneRo(LoginSQLConnStr).UFJDYVoucher_ConfigAccSubj_InitFilter(strOrganCode,numCommID);
                AppGlobal.CreateExcel(this.Page, dtData, strFileName, bookmark);
            }
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
