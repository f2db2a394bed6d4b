/*
 * On the first request, copies the QTIDs, Sort and QPID request values into same-named hidden
 * inputs so they are rendered into the page. A parameter that is absent leaves its hidden field at
 * its markup value.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Aspose.Cells;
using Common;
using System.Web.UI.HtmlControls;
using Dapper;

namespace M_Main.Questionnaire
{
    public partial class QuestionWarehouseDlg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Request[...] looks in the query string, form, cookies and server variables; on
            // postback this block is skipped and the hidden fields keep their posted values.
            if (!IsPostBack)
            {
                if (Request["QTIDs"] != null)
                {
                    this.QTIDs.Value = Request["QTIDs"].ToString();
                }

                if (Request["Sort"] != null)
                {
                    this.Sort.Value = Request["Sort"].ToString();
                }

                if (Request["QPID"] != null)
                {
                    this.QPID.Value = Request["QPID"].ToString();
                }
            }
        }
    }
}
