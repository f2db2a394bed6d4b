/*
 * Opens one Tb_Configuratio_Info record in add, update or view mode. On the first request
 * Page_Load copies the record id, organ code, community id and operation type from the request
 * into hidden fields. It then fills the department and title lists and lets InitData choose a
 * mode. Add mode prefills name, area and project from the login and the request; update and view
 * load the stored row, and view also hides the save and return buttons. Postbacks skip all of
 * this, so the form keeps its posted values.
 */
using System;
using System.Data;
using System.Web.UI;
using BusinessRule;
using ELBELIA.DBUtility;

using Libraries;

namespace M_Main.InformationManage
{
    public partial class ConfiguratioManage : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Request[...] looks in the query string, form, cookies and server variables, so
                // each value may come from any of them; the three ids pass through
                // AppGlobal.ChkNum before they are stored.
                if (Request["IID"] != null)
                {
                    //记录编号
                    IID.Value = AppGlobal.ChkNum(Request["IID"].ToString());
                }
                if (Request["OrganCode"] != null)
                {
                    //机构代码
                    OrganCode.Value = AppGlobal.ChkNum(Request["OrganCode"].ToString());
                }
                if (Request["CommID"] != null)
                {
                    //楼盘ID
                    CommID.Value = AppGlobal.ChkNum(Request["CommID"].ToString());
                }
                // OpType is stored as sent; when it is absent hiOPType stays empty, which matches
                // no case in InitData.
                if (Request["OpType"] != null)
                {
                    //操作类型
                    hiOPType.Value = Request["OpType"].ToString();
                }

                // Both lists are filled before InitData, so the DepartmentName and Title values
                // taken from a loaded record can select an existing option.
                AppGlobal.FillDepartment(ref DepartmentName, true, LoginSQLConnStr);//科室
                AppGlobal.FillTitle(ref Title, true, LoginSQLConnStr);
                InitData(IID.Value, hiOPType.Value);
            }

        }
        /// <summary>
        /// Picks the mode from the lower-cased op type, so Update and UPDATE act like update; any
        /// other value, including empty, leaves the form as it is.
        /// </summary>
        private void InitData(string strIID, string strOPType)
        {
            switch (strOPType.ToLower())
            {
                case "add":
                    {
                        AddInit();
                        break;
                    }
                case "update":
                    {
                        InitRecord(strIID);
                        break;
                    }
                case "view":
                    {
                        InitView(strIID);
                        break;
                    }
            }
        }

        /// <summary>
        /// Prefills a new record from the session and the request. CommID must hold an integer,
        /// because int.Parse throws a FormatException on an empty or non-numeric value.
        /// </summary>
        private void AddInit()
        {
            CustomerName.Value = LoginUserName;
            AreaName.Value = AppGlobal.GetOrganName4(OrganCode.Value, LoginSQLConnStr);
            EntryName.Value = AppGlobal.GetCommName(int.Parse(CommID.Value), LoginSQLConnStr);


        }
        //修改时初始化
        private void InitRecord(string strIID)
        {
            try
            {

                //初始化基本信息
                string sqlrd = "SELECT * FROM Tb_Configuratio_Info WHERE IID='" + (strIID ?? "").Replace("'", "''") + "'";
                // Each single quote in the id is doubled, so a'b becomes 'a''b', and a null id
                // becomes ''; the row is read through the private connection string.
                DataTable tblRD = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlrd.ToString()).Tables[0];

                // With no matching row the controls keep their current values; with several rows
                // only the first is used.
                if (tblRD.Rows.Count > 0)
                {
                    DataRow dr = tblRD.Rows[0];
                    IID.Value = dr["IID"].ToString();
                    EntryName.Value = dr["EntryName"].ToString();
                    DepartmentName.Value = dr["DepartmentName"].ToString();
                    CustomerName.Value = dr["CustomerName"].ToString();
                    IdentificationNumber.Value = dr["IdentificationNumber"].ToString();
                    Sex.Value = dr["Sex"].ToString();
                    Age.Value = dr["Age"].ToString();
                    ContactNumber.Value = dr["ContactNumber"].ToString();
                    CurrentAddress.Value = dr["CurrentAddress"].ToString();
                    OrganCode.Value = dr["OrganCode"].ToString();
                    AreaName.Value = dr["AreaName"].ToString();
                    OnlineState.Value = dr["OnlineState"].ToString();
                    RegistrationTime.Value = dr["RegistrationTime"].ToString();
                    PresentAddress.Value = dr["PresentAddress"].ToString();
                    HouseAddress.Value = dr["HouseAddress"].ToString();
                    CompanyName.Value = dr["CompanyName"].ToString();
                    Title.Value = dr["Title"].ToString();

                }

            }
            catch
            {
                // Rethrows without changing the exception or its stack trace, so the caller sees
                // the original failure.
                throw;
            }
        }
        //查看时初始化
        private void InitView(string strIID)
        {
            try
            {
                // The buttons are hidden before the query runs, so they stay hidden even if no row
                // is found or the lookup fails.
                BtnSave.Visible = false;
                BtnReturn.Visible = false;
                //初始化基本信息
                string sqlrd = "SELECT * FROM Tb_Configuratio_Info WHERE IID='" + (strIID ?? "").Replace("'", "''") + "'";
                // Same lookup as InitRecord: quotes are doubled, null is treated as empty and only
                // the first row is used.
                DataTable tblRD = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlrd.ToString()).Tables[0];

                if (tblRD.Rows.Count > 0)
                {
                    DataRow dr = tblRD.Rows[0];
                    //记录编号
                    IID.Value = dr["IID"].ToString();
                    //项目名称
                    EntryName.Value = dr["EntryName"].ToString();
                    //所在部门
                    DepartmentName.Value = dr["DepartmentName"].ToString();
                    //真实姓名
                    CustomerName.Value = dr["CustomerName"].ToString();
                    //身份证号码
                    IdentificationNumber.Value = dr["IdentificationNumber"].ToString();
                    //性别
                    Sex.Value = dr["Sex"].ToString();
                    //年龄
                    Age.Value = dr["Age"].ToString();
                    //联系方式
                    ContactNumber.Value = dr["ContactNumber"].ToString();
                    //现所在地
                    CurrentAddress.Value = dr["CurrentAddress"].ToString();
                    //机构代码
                    OrganCode.Value = dr["OrganCode"].ToString();
                    //区域城市
                    AreaName.Value = dr["AreaName"].ToString();
                    //在职状态
                    OnlineState.Value = dr["OnlineState"].ToString();
                    //报到登记时间
                    RegistrationTime.Value = dr["RegistrationTime"].ToString();
                    //现住地址1
                    PresentAddress.Value = dr["PresentAddress"].ToString();
                    //现住地址2
                    HouseAddress.Value = dr["HouseAddress"].ToString();
                    //公司名称
                    CompanyName.Value = dr["CompanyName"].ToString();
                    //职务
                    Title.Value = dr["Title"].ToString();

                }

            }
            catch
            {
                // Rethrows unchanged; by this point the buttons are already hidden.
                throw;
            }
        }

    }
}
