/*
 * Edits one land-parcel record in Tb_Hspr_Massif. On first load it fills the building dropdown for
 * the login organisation and reads Type and MID from the query string. In ADD mode it proposes the
 * next Num and the selected building's total area; in EDIT mode it loads the row with that ID into
 * the inputs. A building selection change runs BuildSNum_Selected, which stores the building code
 * and recomputes the area through GetBuildArea, while Num and StructureArea stay read-only and are
 * mirrored into hiNum and hiStructureArea.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using ELBELIA.DBUtility;
using BusinessRule;
using System.Resources;
namespace M_Main.RentalNew
{
	public class MassifDlg : Libraries.BasePage
	{
        protected System.Web.UI.HtmlControls.HtmlForm frmFrom;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BuildingName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiNum;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiStructureArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hitype;
        /// <summary>
        /// Holds the MID query value, the record ID that EDIT loads.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden ID;
        protected System.Web.UI.HtmlControls.HtmlInputText Num;
        protected System.Web.UI.HtmlControls.HtmlInputText MassifNum;
        protected System.Web.UI.HtmlControls.HtmlInputText MassifArea;
        protected System.Web.UI.HtmlControls.HtmlInputText SiteArea;
        protected System.Web.UI.WebControls.DropDownList BuildSNum;
        protected System.Web.UI.HtmlControls.HtmlInputText BuildingArea;
        protected System.Web.UI.HtmlControls.HtmlInputText StructureArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OpType;

        /// <summary>
        /// InitializeComponent hooks BuildSNum's SelectedIndexChanged before base.OnInit runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        ///	设计器支持所需的方法 - 不要使用代码编辑器修改
        ///	此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.BuildSNum.SelectedIndexChanged += new System.EventHandler(this.BuildSNum_Selected);
        }
        #endregion

 
		#region  查询、分页、删除

 
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if ( !IsPostBack )
			{
                // Only buildings that are not deleted and belong to the login organisation are
                // offered.
                string wherestr = "  and IsDelete = 0 and organcode = " + LoginOrganCode + " ";
                AppGlobal.FillBuilding(ref BuildSNum, false, false, wherestr, LoginSQLConnStr);

                OrganCode.Value = LoginOrganCode;


                string stype = "";
                if (Request["Type"] != null)
                {
                    stype = Request["Type"].ToString();
                }

                // ADD and EDIT are the only Type values acted on; any other value, or no Type,
                // leaves the inputs empty apart from the dropdown, OrganCode, hitype and ID.
                hitype.Value = stype;
                string sid = "";
                if (Request["MID"] != null)
                {
                    sid = Request["MID"].ToString();
                }

                ID.Value = sid;


                // Browsers do not submit disabled inputs, so the values shown here are also copied
                // into hiNum and hiStructureArea.
                Num.Disabled = true;                
                StructureArea.Disabled = true;
               
               
                if (stype == "ADD")
                {
                   string sql1 = "SELECT  Num FROM Tb_Hspr_Massif WHERE OrganCode='" + LoginOrganCode + "'  order by Num asc";
                   DataTable dtt = new DbHelperSQLP(LoginSQLConnStr).Query(sql1).Tables[0];
                    // The next number is the largest Num above 1, plus one; blank values are
                    // skipped and non-numeric ones make Convert.ToInt32 throw. Example: 3, 7 and 5
                    // give 8.
                    int Num1 = 1;
                    if (dtt.Rows.Count > 0)
                    {
                        foreach (DataRow r in dtt.Rows)
                        {
                            if (!string.IsNullOrEmpty(r["Num"].ToString()))
                            {
                                if (Num1 < Convert.ToInt32(r["Num"].ToString()))
                                {
                                    Num1 = Convert.ToInt32(r["Num"].ToString());
                                }
                            }

                        }
                    }
                    Num1 += 1;
                    Num.Value = Num1.ToString();
                    
                   // The dropdown's selection after FillBuilding decides the initial area.
                   StructureArea.Value = GetBuildArea(AppGlobal.ChkStr(BuildSNum.SelectedValue.ToString()));

                   hiNum.Value = Num1.ToString();
                   hiStructureArea.Value = StructureArea.Value;
                   
                }
                else if (stype == "EDIT")
                {
                    // MID is quoted as a string with single quotes doubled; an ID with no matching
                    // row makes Rows[0] throw.
                    string sql1 = "SELECT  * FROM Tb_Hspr_Massif WHERE ID='" + sid.Replace("'", "''") + "'  order by Num asc";
                    DataTable dtt = new DbHelperSQLP(LoginSQLConnStr).Query(sql1).Tables[0];
                    DataRow row = dtt.Rows[0];

                    Num.Value = row["Num"].ToString();
                    MassifNum.Value = row["MassifNum"].ToString();                    
                    MassifArea.Value = row["MassifArea"].ToString();
                    SiteArea.Value = row["SiteArea"].ToString();
                    BuildingName.Value = row["BuildingName"].ToString();                  
                    BuildingArea.Value = row["BuildingArea"].ToString();                  
                    StructureArea.Value = row["StructureArea"].ToString();

                    // Selects the stored building only if the dropdown lists it, since assigning a
                    // value that is not in the list to SelectedValue throws.
                    if (BuildSNum.Items.FindByValue(row["BuildingName"].ToString()) != null)
                        BuildSNum.SelectedValue = row["BuildingName"].ToString();
                    hiNum.Value = row["Num"].ToString();
                    hiStructureArea.Value = row["StructureArea"].ToString();
                    
                }
               
            }//If(!IsPostBack)
		}

        /// <summary>
        /// Stores the selected building code in BuildingName, the value EDIT later matches against
        /// the dropdown, and refreshes both area fields.
        /// </summary>
        private void BuildSNum_Selected(object sender, System.EventArgs e)
        {
            
            string sbuild = AppGlobal.ChkStr(BuildSNum.SelectedValue.ToString());
            BuildingName.Value = sbuild;
           StructureArea.Value = GetBuildArea(sbuild);
           hiStructureArea.Value = StructureArea.Value;

        }

        //查询本栋的建筑面积
        private string GetBuildArea(string BuildSNum)
        {
            // The BuildSNum parameter is this method's string, not the dropdown field of the same
            // name. With no matching rooms the SUM still returns one row holding NULL, which
            // ToString turns into an empty string.
            string sql = " select sum(a.BuildArea)as BuildArea   from view_HSPR_Room_Filter a\r\n            where   BuildSNum =@BuildSNum  and OrganCode=@OrganCode  ";
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(LoginSQLConnStr))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@BuildSNum", (object)BuildSNum ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@OrganCode", (object)LoginOrganCode ?? DBNull.Value);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            DataRow row = dt.Rows[0];
            return row["BuildArea"].ToString();
        }
        #endregion

    }
}
