/*
 * Excel export of fee payment audit rows. It reads the SQL filter stored in LoginExcelSQL, clears
 * it, and runs it through VelneRo.HSPR_FeesPayment_Filter. The result is bound to DGrid, and the
 * grid is handed to AppGlobal.CreateExcel under a file name carrying today's date.
 * DGrid_ItemDataBound styles the header row and marks data cells as text while the grid binds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessRule;
using Common;
using ELBELIA.DBUtility;

namespace M_Main.NoticesNew
{
    /// <summary>
    /// FeesPaymentAuditCreExcel 的摘要说明。
    /// </summary>
    public class FeesPaymentAuditCreExcel : Libraries.BasePage
    {
        protected System.Web.UI.WebControls.DataGrid DGrid;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string FileName = System.DateTime.Now.ToString("yyyyMMdd");
                string ExcelName = "FeesPaymentAudit" + FileName + ".xls";

                int iCommID = AppGlobal.StrToInt(LoginCommID);
                string UserCode = LoginUserCode;

                // The filter is read through one new BasePage and cleared through another. An
                // empty value ends the page with no output, so a filter must be stored before this
                // page is requested.
                string strSQL = new Libraries.BasePage().LoginExcelSQL;
                new Libraries.BasePage().LoginExcelSQL = "";
                if (strSQL == "") { return; }

                // 收费审核excel导出使用特定sql筛选数据
                DataTable dt = new VelneRo(LoginSQLConnStr).HSPR_FeesPayment_Filter(strSQL);

                DGrid.DataSource = dt.DefaultView;
                DGrid.DataBind();
                AppGlobal.CreateExcel(this.Page, DGrid, ExcelName);
                dt.Dispose();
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.DGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DGrid_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// The header row gets a fixed height and centered text. In data rows, every cell except
        /// the one at index 5 gets Excel's text number format, so Excel shows those values as
        /// written instead of converting them.
        /// </summary>
        private void DGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            int cellcount = e.Item.Cells.Count;

            if (e.Item.ItemType == ListItemType.Header)
            {
                e.Item.Attributes.Add("style", "height:15.25pt;vertical-align:middle;text-align:center");
            }
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                for (int i = 0; i < cellcount; i++)
                {
                    if (i != 5)
                    {
                        e.Item.Cells[i].Attributes.Add("style", "vnd.ms-excel.numberformat:@");
                    }
                }
            }
        }
    }
}
