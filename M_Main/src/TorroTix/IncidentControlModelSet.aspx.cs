/*
 * Loads and saves one row of incident control settings for acceptance, assignment, handling and
 * reply. On the first request, Page_Load fills the InfoSource_Reply list and then InitData copies
 * the first row of View_HSPR_IncidentControlModelSet_Filter into the form controls. When the save
 * button posts back, BtnSave_ServerClick reads those same controls and passes them to
 * Proc_HSPR_IncidentControlModelSet_InUpdate. The stored procedure receives its arguments by
 * position. OnInit wires both handlers before the base page initialises.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace M_Main.TorroTix
{
    public partial class IncidentControlModelSet : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading runs only on the first request, so a postback keeps the user's edited values
            // for the save handler to read rather than overwriting them from the database.
            if (!IsPostBack)
            {
                // The list is filled before InitData, so the reply source values loaded there have
                // options to match on the client.
                AppGlobal.FillDictionary_New(ref InfoSource_Reply, true, "IncidentMode", LoginSQLConnStr);
                InitData();
            }
        }

        #region   InitData数据初始化
        /// <summary>
        /// 初始化控件数据
        /// </summary>
        private void InitData()
        {
            // Only the first row of the view is used. If the view returns no rows, every control
            // keeps the default from its markup.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query("select * from View_HSPR_IncidentControlModelSet_Filter").Tables[0];
            
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                TypeName_Accep.Value = row["TypeName_Accep"].ToString();
                TypeCode_Accep.Value = row["TypeCode_Accep"].ToString();
                PubilcTypeName_Accep.Value = row["PubilcTypeName_Accep"].ToString();
                PubilcTypeCode_Accep.Value = row["PubilcTypeCode_Accep"].ToString();
                IsSelPeople_Accep.Value = row["IsSelPeople_Accep"].ToString();
                EmployeeStatus_Accep.Value = row["EmployeeStatus_Accep"].ToString();
                Condition_Accep.Value = row["Condition_Accep"].ToString();
                Num_Accep.Value = row["Num_Accep"].ToString();
                IsOrge_Assigned.Value = row["IsOrge_Assigned"].ToString();
                Condition_Assigned.Value = row["Condition_Assigned"].ToString();
                Num_Assigned.Value = row["Num_Assigned"].ToString();
                IsReserve_Assigned.Value = row["IsReserve_Assigned"].ToString();
                EmployeeStatus_Assigned.Value = row["EmployeeStatus_Assigned"].ToString();
                Condition2_Assigned.Value = row["Condition2_Assigned"].ToString();
                Num2_Assigned.Value = row["Num2_Assigned"].ToString();
                IsEmployeeStar_Assigned.Value = row["IsEmployeeStar_Assigned"].ToString();
                IsUploadImg_Handle.Value = row["IsUploadImg_Handle"].ToString();
                IsConfirm_Handle.Value = row["IsConfirm_Handle"].ToString();
                Source_Reply.Value = row["Source_Reply"].ToString();
                Position_Reply.Value = row["Position_Reply"].ToString();
                // Commas are trimmed from both ends, so a stored ",A,B,," is shown as "A,B". The
                // save handler applies the same trim, so the value reads back the same way it is
                // written.
                HiInfoSource_Reply.Value = row["InfoSource_Reply"].ToString().TrimEnd(',').TrimStart(',');
                // Each checkbox column is converted with StrToInt, and any nonzero result ticks
                // the box. For example, "1" ticks it and "0" leaves it clear.
                checkbox_1.Checked = (AppGlobal.StrToInt(row["checkbox_1"].ToString()) != 0) ? true : false;
                checkbox_2.Checked = (AppGlobal.StrToInt(row["checkbox_2"].ToString()) != 0) ? true : false;
                checkbox_3.Checked = (AppGlobal.StrToInt(row["checkbox_3"].ToString()) != 0) ? true : false;
                checkbox_4.Checked = (AppGlobal.StrToInt(row["checkbox_4"].ToString()) != 0) ? true : false;
                checkbox_5.Checked = (AppGlobal.StrToInt(row["checkbox_5"].ToString()) != 0) ? true : false;
                checkbox_6.Checked = (AppGlobal.StrToInt(row["checkbox_6"].ToString()) != 0) ? true : false;
                checkbox_7.Checked = (AppGlobal.StrToInt(row["checkbox_7"].ToString()) != 0) ? true : false;
                checkbox_8.Checked = (AppGlobal.StrToInt(row["checkbox_8"].ToString()) != 0) ? true : false;
                checkbox_9.Checked = (AppGlobal.StrToInt(row["checkbox_9"].ToString()) != 0) ? true : false;
                // Minute is shown as raw column text. It is only converted to an integer when the
                // form is saved.
                Minute.Value = row["Minute"].ToString();
            }

        }
        #endregion

        #region BtnSave_ServerClick
        /// <summary>
        /// Saves the current form values as the settings row. The type names shown by InitData are
        /// not sent; only their code fields are.
        /// </summary>
        protected void BtnSave_ServerClick(object sender, EventArgs e)
        {
            string TypeCode_Accep__ = TypeCode_Accep.Value.ToString();
            string PubilcTypeCode_Accep__ = PubilcTypeCode_Accep.Value.ToString();
            string IsSelPeople_Accep__ = IsSelPeople_Accep.Value.ToString();
            string EmployeeStatus_Accep__ = EmployeeStatus_Accep.Value.ToString();
            string Condition_Accep__ = Condition_Accep.Value.ToString();
            // The numeric text boxes pass through StrToInt and back to a string. Only integer
            // text, such as "12" or "-3", is later placed directly into the SQL text.
            string Num_Accep__ = AppGlobal.StrToInt(Num_Accep.Value.ToString()).ToString();
            string IsOrge_Assigned__ = IsOrge_Assigned.Value.ToString();
            string Condition_Assigned__ = Condition_Assigned.Value.ToString();
            string Num_Assigned__ = AppGlobal.StrToInt(Num_Assigned.Value.ToString()).ToString();
            string EmployeeStatus_Assigned__ = EmployeeStatus_Assigned.Value.ToString();
            string Condition2_Assigned__ = Condition2_Assigned.Value.ToString();
            string Num2_Assigned__ = AppGlobal.StrToInt(Num2_Assigned.Value.ToString()).ToString();
            string IsUploadImg_Handle__ = IsUploadImg_Handle.Value.ToString();
            string IsConfirm_Handle__ = IsConfirm_Handle.Value.ToString();           
            string Source_Reply__ = Source_Reply.Value.ToString();
            string Position_Reply__ = Position_Reply.Value.ToString();
            string IsReserve_Assigned__ = IsReserve_Assigned.Value.ToString();
            string IsEmployeeStar_Assigned__ = IsEmployeeStar_Assigned.Value.ToString();
            // Uses the same comma trim as InitData, so ",X,Y," is stored as "X,Y".
            string InfoSource_Reply__ = HiInfoSource_Reply.Value.ToString().TrimEnd(',').TrimStart(',');
            
            // Each checkbox becomes 1 or 0, and these integers are written into the SQL text as
            // literal arguments.
            int checkbox_1__ = 0; if (checkbox_1.Checked) { checkbox_1__ = 1; }
            int checkbox_2__ = 0; if (checkbox_2.Checked) { checkbox_2__ = 1; }
            int checkbox_3__ = 0; if (checkbox_3.Checked) { checkbox_3__ = 1; }
            int checkbox_4__ = 0; if (checkbox_4.Checked) { checkbox_4__ = 1; }
            int checkbox_5__ = 0; if (checkbox_5.Checked) { checkbox_5__ = 1; }
            int checkbox_6__ = 0; if (checkbox_6.Checked) { checkbox_6__ = 1; }
            int checkbox_7__ = 0; if (checkbox_7.Checked) { checkbox_7__ = 1; }
            int checkbox_8__ = 0; if (checkbox_8.Checked) { checkbox_8__ = 1; }
            int checkbox_9__ = 0; if (checkbox_9.Checked) { checkbox_9__ = 1; }
            string Minute__ = AppGlobal.StrToInt(Minute.Value.ToString()).ToString();

            // The procedure takes positional arguments, so this order must match its parameter
            // list. Numbers and flags go in as literals; the string fields use the named
            // parameters below, and the order of that array does not matter.
            string sql = " exec Proc_HSPR_IncidentControlModelSet_InUpdate @TypeCode_Accep,@PubilcTypeCode_Accep,@IsSelPeople_Accep,@EmployeeStatus_Accep,@Condition_Accep," + Num_Accep__ + ",@IsOrge_Assigned,@Condition_Assigned," + Num_Assigned__ + ",@IsReserve_Assigned,@EmployeeStatus_Assigned,@Condition2_Assigned," + Num2_Assigned__ + ",@IsEmployeeStar_Assigned,@IsUploadImg_Handle,@IsConfirm_Handle,@Source_Reply,@Position_Reply,@InfoSource_Reply," + checkbox_1__.ToString() + "," + checkbox_2__.ToString() + "," + checkbox_3__.ToString() + "," + checkbox_4__.ToString() + "," + checkbox_5__.ToString() + "," + checkbox_6__.ToString() + "," + checkbox_7__.ToString() + "," + checkbox_8__.ToString() + "," + checkbox_9__.ToString() + "," + Minute__;
            SqlParameter[] parameters = {
                new SqlParameter("@TypeCode_Accep", TypeCode_Accep__),
                new SqlParameter("@PubilcTypeCode_Accep", PubilcTypeCode_Accep__),
                new SqlParameter("@IsSelPeople_Accep", IsSelPeople_Accep__),
                new SqlParameter("@EmployeeStatus_Accep", EmployeeStatus_Accep__),
                new SqlParameter("@Condition_Accep", Condition_Accep__),
                new SqlParameter("@IsOrge_Assigned", IsOrge_Assigned__),
                new SqlParameter("@Condition_Assigned", Condition_Assigned__),
                new SqlParameter("@IsReserve_Assigned", IsReserve_Assigned__),
                new SqlParameter("@EmployeeStatus_Assigned", EmployeeStatus_Assigned__),
                new SqlParameter("@Condition2_Assigned", Condition2_Assigned__),
                new SqlParameter("@IsEmployeeStar_Assigned", IsEmployeeStar_Assigned__),
                new SqlParameter("@IsUploadImg_Handle", IsUploadImg_Handle__),
                new SqlParameter("@IsConfirm_Handle", IsConfirm_Handle__),
                new SqlParameter("@Source_Reply", Source_Reply__),
                new SqlParameter("@Position_Reply", Position_Reply__),
                new SqlParameter("@InfoSource_Reply", InfoSource_Reply__)
            };
            // The success message below is registered only after ExecuteSql returns.
            new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).ExecuteSql(sql, parameters);
            string state0 = "<script> HDialog.Info('保存成功！');</script>";
            // The script runs HDialog.Info when the page reloads in the browser. Its key "strJS"
            // means a second registration with the same type and key in one request is ignored.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "strJS", state0);
        }
        #endregion

        /// <summary>
        /// InitializeComponent attaches the save-button and Load handlers before base.OnInit, so
        /// both are in place before the page's load and postback events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            BtnSave.ServerClick += new EventHandler(BtnSave_ServerClick);
            this.Load += new EventHandler(Page_Load);
        }
    }
}
