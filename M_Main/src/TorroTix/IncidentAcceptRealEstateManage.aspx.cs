/*
 * Serves a page for accepting an incident and, on some requests, answers small image requests.
 * Page_Load first takes a workIncidentAcceptNew4 progress object from the session, or creates one,
 * and sets up the form by its State. State 1 disables the buttons and reloads the page every
 * second. States 2 and 3 re-enable the controls, drop the object from the session and close the
 * dialog with a message. On the first request with no job running, it fills the location, class
 * and source lists, copies customer, room and equipment values from the query string and sets
 * new-record defaults through InitData. A postback rebuilds the image preview HTML from
 * hiIncidentImgs. A Method query value of DeleteFile, GetFiles or UpdateFile turns the request
 * into a text reply that ends the response.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using DBComTables.TELTEVIA;
using BusinessRule;
using ELBELIA.DBUtility;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;
using System.IO;
using Aspose.Cells;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Web.Services;
using DBComTables;
using System.Net.Mail;
using System.Security.Cryptography;
using Newtonsoft.Json;

using System.Web.Script.Serialization;

namespace M_Main.TorroTix
{
    /// <summary>
    /// Control fields are bound by ASP.NET to the markup controls with the same IDs. The Login*
    /// values, OptCustName and CheckTop come from Libraries.BasePage.
    /// </summary>
    public class IncidentAcceptRealEstateManage : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden RequestURLName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCustName;
        protected System.Web.UI.HtmlControls.HtmlInputText IncidentNum;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelCust;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelRoom;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelCost;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnAdd;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiClassID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IncidentID;
        protected System.Web.UI.HtmlControls.HtmlSelect InfoSource;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_load;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hirbplace;
        protected System.Web.UI.HtmlControls.HtmlInputHidden DispType;
        protected System.Web.UI.WebControls.Label lb1;
        protected System.Web.UI.WebControls.DropDownList RegionalPlace;
        protected System.Web.UI.WebControls.DropDownList DrClass;
        protected System.Web.UI.HtmlControls.HtmlInputText CoordinateNum;
        protected System.Web.UI.HtmlControls.HtmlInputText TypeName;
        protected System.Web.UI.HtmlControls.HtmlInputText IncidentP2;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnPrint;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiIncidentImgs;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TaskEqId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiDuty;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiIsTouSu;
        /// <summary>
        /// This is the session-held progress object; Page_Load reads its State, StartTime,
        /// FinishTime, Percent and ErrMsg. It is set to null when a finished job is cleared.
        /// </summary>
        protected workIncidentAcceptNew4 w;
        protected System.Web.UI.HtmlControls.HtmlForm IncidentAcceptManage;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PrintParms;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidbuttonType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiContent;
        protected System.Web.UI.HtmlControls.HtmlInputHidden DispLimit;
        protected System.Web.UI.HtmlControls.HtmlInputHidden DealLimit;
        protected System.Web.UI.HtmlControls.HtmlInputHidden DealLimit2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RatedWorkHour;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RatedWorkHourNumber;
        protected System.Web.UI.HtmlControls.HtmlInputHidden KPIRatio;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ContSubDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BigCorpTypeID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BigCorpTypeCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiimgIncidentID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiImgGUID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ReserveLimit;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IncidentPlace;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiInfoSource;
        protected System.Web.UI.HtmlControls.HtmlInputHidden AdmiDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiTaskId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden myOrderCodeInput;
        protected System.Web.UI.HtmlControls.HtmlGenericControl myEventCode;
        protected System.Web.UI.HtmlControls.HtmlGenericControl myOrderCode;
        protected System.Web.UI.HtmlControls.HtmlGenericControl problemCode;
        protected System.Web.UI.HtmlControls.HtmlGenericControl projectCode;
        protected System.Web.UI.HtmlControls.HtmlGenericControl myRoomName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl customerName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl customerPhone;
        protected System.Web.UI.HtmlControls.HtmlGenericControl content;
        protected System.Web.UI.HtmlControls.HtmlGenericControl appointmentTime;
        protected System.Web.UI.HtmlControls.HtmlGenericControl appointmentServer;
        protected System.Web.UI.HtmlControls.HtmlGenericControl imgs;
        protected System.Web.UI.HtmlControls.HtmlGenericControl operateTime;
        protected System.Web.UI.HtmlControls.HtmlGenericControl operatorName;
        protected System.Web.UI.HtmlControls.HtmlSelect IncidentSource;
        protected System.Web.UI.WebControls.RadioButton rbplace1;
        protected System.Web.UI.WebControls.RadioButton rbplace2;
        protected System.Web.UI.WebControls.Panel GGQY;
        protected System.Web.UI.WebControls.Label GQLable;
        protected System.Web.UI.WebControls.Label EQLable;
        protected System.Web.UI.HtmlControls.HtmlInputText EquipmentName;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnEqId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden EqId;
        protected System.Web.UI.WebControls.Label LRoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RoomID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiRoomSign;
        protected System.Web.UI.WebControls.Label LUserName;
        protected System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected System.Web.UI.HtmlControls.HtmlInputText IncidentMan;
        protected System.Web.UI.HtmlControls.HtmlInputText Phone;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PhTypeID;
        protected System.Web.UI.HtmlControls.HtmlTextArea IncidentContent;
        protected System.Web.UI.HtmlControls.HtmlInputText ReserveDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TypeID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiTypeName;
        protected System.Web.UI.WebControls.Label Type1;
        protected System.Web.UI.HtmlControls.HtmlInputText FineTypeName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FineCorpTypeID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FineCorpTypeCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FinehiCostName;
        protected System.Web.UI.HtmlControls.HtmlInputText AdmiMan;
        protected System.Web.UI.HtmlControls.HtmlInputText IncidentDate;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSave;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
        protected System.Web.UI.WebControls.Label lab_state;
        protected System.Web.UI.WebControls.Label lab_jg;

        /// <summary>
        /// Built only on postback, as one HTML block per posted image. It is public so the markup
        /// can output it.
        /// </summary>
        public string ImgListNew = "";//受理图片
        /// <summary>
        /// Set to 1 by every call to DrClass_SelectedIndexChanged, whatever the selected class is.
        /// Otherwise it stays 0.
        /// </summary>
        public int IsHideAutopaClass = 0;//是否隐藏报事分类
        public string zj = "";//暂时没用

        private void Page_Load(object sender, EventArgs e)
        {
            // A new GUID is made on every request, postbacks and Method calls included. The value
            // in the page therefore changes after each round trip.
            this.hiImgGUID.Value = Guid.NewGuid().ToString();
            CheckTop = false;
            //系统初始化URL
            RequestURLName.Value = ConfigurationManager.AppSettings["httpHearder"];
            // The progress object lives under one session key, so every request in the same
            // session shares it.
            if (Session["workIncidentAcceptNew4"] == null)
            {
                w = new workIncidentAcceptNew4();
                Session["workIncidentAcceptNew4"] = w;
            }
            else
            {
                w = (workIncidentAcceptNew4)Session["workIncidentAcceptNew4"];
            }
            switch (w.State)
            {
                case 0://为空
                    this.div_load.Visible = false;
                    break;
                case 1://正在执行
                    // Shows the seconds since StartTime with two decimals, followed by Percent.
                    // For example, a job started 3.5 s ago at 40 shows "3.50 … 40 ％".
                    lab_state.Text = (DateTime.Now - w.StartTime).TotalSeconds.ToString("0.00") + " 秒过去了，完成百分比：" + w.Percent.ToString() + " ％";
                    this.btnSave.Disabled = true;
                    this.btnSelCust.Disabled = true;
                    this.btnSelRoom.Disabled = true;
                    this.btnSelCost.Disabled = true;
                    this.BtnAdd.Disabled = true;
                    // InfoSource is set the opposite way to the other controls: enabled while the
                    // job runs, disabled in states 2 and 3.
                    this.InfoSource.Disabled = false;
                    this.rbplace1.Enabled = false;
                    this.rbplace2.Enabled = false;
                    this.DGrid.Enabled = false;//2018-7-3
                    div_load.Visible = true;
                    // Reloading the same URL after 1000 ms runs Page_Load again, which is how the
                    // page polls State until the job leaves state 1.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>window.setTimeout('location.href=location.href',1000);</script>");
                    this.lab_jg.Text = "";
                    break;
                case 2:// 执行结束,并且成功
                    this.lab_jg.Text = "报事受理结束,并且成功执行,用时 " + (w.FinishTime - w.StartTime).TotalSeconds.ToString("0.00") + " 秒";
                    this.btnSave.Disabled = false;
                    this.btnSelCust.Disabled = false;
                    this.btnSelRoom.Disabled = false;
                    this.btnSelCost.Disabled = false;
                    this.BtnAdd.Disabled = false;
                    this.InfoSource.Disabled = true;
                    this.rbplace1.Enabled = true;
                    this.rbplace2.Enabled = true;
                    this.DGrid.Enabled = true;
                    div_load.Visible = true;
                    // The object is reset and then removed from the session. The next request then
                    // creates a fresh one in state 0, and the null w lets the first-request set-up
                    // below run.
                    w.State = 0;
                    if (Session["workIncidentAcceptNew4"] != null)
                    {
                        w = null;
                        Session["workIncidentAcceptNew4"] = null;
                        Session.Remove("workIncidentAcceptNew4");
                    }
                    // HDialog.Close is a client-side script function. This branch uses the success
                    // text; case 3 uses the failure text.
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onCheck", "<script>HDialog.Close(\"保存成功!\");</script>");
                    break;
                case 3:// 执行结束,但出现错误
                    this.lab_jg.Text = "报事受理失败！" + w.ErrMsg;
                    this.btnSave.Disabled = false;
                    this.btnSelCust.Disabled = false;
                    this.btnSelRoom.Disabled = false;
                    this.btnSelCost.Disabled = false;
                    this.BtnAdd.Disabled = false;
                    this.InfoSource.Disabled = true;
                    this.rbplace1.Enabled = true;
                    this.rbplace2.Enabled = true;
                    this.DGrid.Enabled = true;
                    div_load.Visible = true;
                    w.State = 0;
                    if (Session["workIncidentAcceptNew4"] != null)
                    {
                        w = null;
                        Session["workIncidentAcceptNew4"] = null;
                        Session.Remove("workIncidentAcceptNew4");
                    }
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onCheck", "<script>HDialog.Close(\"报事受理失败!\");</script>");
                    break;
            }
            //来自工单跳转过来的请求
            if (Request["myEventCode"] != null)
            {
                myEventCode.InnerText = Request["myEventCode"].ToString();
                // The order code is written twice: to a hidden input so it posts back, and as
                // display text.
                myOrderCodeInput.Value = Request["myOrderCode"].ToString();
                myOrderCode.InnerText = Request["myOrderCode"].ToString();
                problemCode.InnerText = Request["problemCode"].ToString();
                projectCode.InnerText = Request["projectCode"].ToString();
                myRoomName.InnerText = Request["myRoomName"].ToString();
                customerName.InnerText = Request["customerName"].ToString();
                customerPhone.InnerText = Request["customerPhone"].ToString();
                content.InnerText = Request["content"].ToString();
                appointmentTime.InnerText = Request["appointmentTime"].ToString();
                appointmentServer.InnerText = Request["appointmentServer"].ToString();
                imgs.InnerText = Request["imgs"].ToString();
                operateTime.InnerText = Request["operateTime"].ToString();
                operatorName.InnerText = Request["operatorName"].ToString();
            }



            if (!IsPostBack)
            {
                // The form is set up only when no job is running. Because cases 2 and 3 null w,
                // set-up also runs right after a job finishes.
                if (w == null || (w != null && w.State == 0))
                {
                    // Defaults to insert, unless the OPType query value overrides it.
                    hiOPType.Value = "Insert";
                    hiCommID.Value = LoginCommID;

                    if (Request["OPType"] != null)
                    {
                        hiOPType.Value = Request["OPType"].ToString();
                    }
                    if (Request["IncidentID"] != null)
                    {
                        IncidentID.Value = Request["IncidentID"].ToString();
                    }


                    // The place starts as indoor ("户内"), which matches hirbplace = "1" set further
                    // down.
                    IncidentPlace.Value = "户内";
                    //设备报修过来
                    if (Request["TaskEqId"] != null)
                    {
                        //无需选择位置
                        TaskEqId.Value = Request["TaskEqId"].ToString();

                        rbplace1.Checked = false;
                        rbplace2.Checked = true;
                        rbplace1.Enabled = false;
                        DrClass.Enabled = true;
                    }

                    //通用：报事所处位置选项
                    TbHSPRIncidentRegional tbR = new TbHSPRIncidentRegional();
                    // The community ID is quoted as a string literal here, while the location
                    // filter quotes the region ID the same way.
                    tbR.SQLEx = " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "'";
                    DataTable dt = new VelneRo(LoginSQLConnStr).HSPR_IncidentRegional_Filter(ref tbR);
                    RegionalPlace.DataTextField = "RegionalPlace";
                    RegionalPlace.DataValueField = "RegionalID";
                    RegionalPlace.DataSource = dt;
                    RegionalPlace.DataBind();
                    ListItem itemNew = new ListItem();
                    itemNew.Text = "";
                    itemNew.Value = "0";
                    // A blank item with value "0" is inserted first, so no real region is
                    // preselected.
                    RegionalPlace.Items.Insert(0, itemNew);

                    AppGlobal.FillIncidentClass(ref DrClass, false);
                    //填充报事类型数据
                    AppGlobal.FillDictionary(ref InfoSource, false, "IncidentMode", false, LoginSQLConnStr);

                    if (Request["CustID"] != null)
                    {
                        CustID.Value = Request["CustID"].ToString();
                        // The phone number is looked up from the customer ID, not taken from the
                        // query string.
                        Phone.Value = AppGlobal.GetCustPhone(CustID.Value.ToString(), LoginSQLConnStr);
                    }
                    if (Request["CustName"] != null)
                    {
                        // The CustName query value only acts as a switch; the name itself comes
                        // from OptCustName. It is copied to the hidden field and to the contact
                        // name.
                        CustName.Value = OptCustName.ToString();
                        hiCustName.Value = CustName.Value;
                        IncidentMan.Value = CustName.Value;
                    }
                    if (Request["RoomID"] != null)
                    {
                        RoomID.Value = Request["RoomID"].ToString();
                    }
                    if (Request["RoomSign"] != null)
                    {
                        RoomSign.Value = Request["RoomSign"].ToString();
                        hiRoomSign.Value = RoomSign.Value;
                    }

                    if (Request["IncidentSource"] != null)
                    {
                        IncidentSource.Value = Request["IncidentSource"].ToString();
                    }
                    if (Request["TaskEqId"] != null)
                    {
                        hiTaskId.Value = Request["TaskEqId"];
                    }
                    // A missing EqId key gives null, which is not equal to "". So this branch also
                    // runs when the key is absent and assigns null.
                    if (Request["EqId"] != "")
                    {
                        EqId.Value = Request["EqId"];
                    }


                    //设置报事类型为户内
                    if (hiOPType.Value.ToLower() == "insert")
                    {
                        GGQY.Visible = false;
                    }
                    hiClassID.Value = DrClass.SelectedValue;
                    // hirbplace is "1" for indoor and "2" for public area, as the two radio
                    // handlers set it.
                    hirbplace.Value = "1";

                    // InitData runs after hiTaskId and EqId are set, because its insert branch
                    // reads them.
                    InitData(IncidentID.Value, hiOPType.Value.ToString());
                    if (Request["TaskEqId"] != null && hiOPType.Value.ToLower() == "insert")
                    {
                        // The handler is called directly with null arguments; it does not use
                        // them. It clears room and customer, then fills the contact name and phone
                        // from the logged-in user.
                        rbplace2_CheckedChanged(null, null);
                    }

                }
            }
            else
            {

                // Each name posted in hiIncidentImgs becomes a thumbnail. Splitting with
                // RemoveEmptyEntries turns "a.jpg,,b.jpg" into two images.
                if (Request["hiIncidentImgs"] != null)
                {
                    hiIncidentImgs.Value = Request["hiIncidentImgs"];

                    string[] fileNames = Request["hiIncidentImgs"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        // The name is attribute-encoded before it goes into both the img src and
                        // the hidden value.
                        string fileAttr = HttpUtility.HtmlAttributeEncode(fileNames[i]);
                        string li = "<div style=\"margin-left:5px;margin-right:8px;float:left;width:auto;text-align:center;\"><img src=\"" + fileAttr + "\" style=\"width:100px;height:100px\" onclick=\"max(this)\" />";
                        // The hidden input named IncidentImgs posts each name back. The link calls
                        // the client-side deleteImg function.
                        li += "<input type=\"hidden\" name=\"IncidentImgs\" value=\"" + fileAttr + "\" /></br><a href=\"javascript:void(0)\" onclick=\"deleteImg(this)\">删除</a></div>";
                        ImgListNew += li;
                    }
                }
            }

            // These checks run after all the set-up above. Each handler calls Response.End, so at
            // most one of them writes a reply.
            if (Request.QueryString["Method"] != null && Request.QueryString["Method"] == "DeleteFile")
            {
                DeleteIncidentImg();
            }
            if (Request.QueryString["Method"] != null && Request.QueryString["Method"] == "GetFiles")
            {
                GetIncidentImg();
            }
            if (Request.QueryString["Method"] != null && Request.QueryString["Method"] == "UpdateFile")
            {
                UpdateIncidentImg();
            }
        }

        //2018-9-18设置值班人
        private void IncidentDuty(string RoomID)
        {
            // Only the first column of the first row is used, so an empty result makes Rows[0]
            // throw.
            DataTable dt = new VelneRo(LoginSQLConnStr).Tb_HSPR_Room_ContSubDate(RoomID);
            hiDuty.Value = dt.Rows[0][0].ToString();
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // Event wiring in InitializeComponent runs before base.OnInit.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

            DrClass.SelectedIndexChanged += new System.EventHandler(DrClass_SelectedIndexChanged);
            rbplace1.CheckedChanged += new EventHandler(rbplace1_CheckedChanged);
            rbplace2.CheckedChanged += new EventHandler(rbplace2_CheckedChanged);
            RegionalPlace.SelectedIndexChanged += new System.EventHandler(RegionalPlace_SelectedIndexChanged);
            btnPrint.ServerClick += new EventHandler(BtnPrint_ServerClick);
        }

        private void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Takes the text of the second cell of the row that raised the command. A "sel"
            // command copies it into IncidentContent.
            string strID = e.Item.Cells[1].Text;//显示工单内容
            string strCommand = e.CommandName.ToLower();
            switch (strCommand)
            {
                //选中
                case "sel":
                    IncidentContent.Value = strID;
                    break;
            }
        }

        /// <summary>
        /// Changing the class clears any chosen type, because a type belongs to one class.
        /// </summary>
        void DrClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            TypeID.Value = "";
            TypeName.Value = "";
            hiTypeName.Value = "";
            hiClassID.Value = DrClass.SelectedValue;

            // Only class "2" shows the fine-type label and input; every other value hides them.
            if (DrClass.SelectedValue == "2")
            {
                //罚款
                IsHideAutopaClass = 1;
                Type1.Visible = true;
                FineTypeName.Visible = true;
            }
            else
            {
                Type1.Visible = false;
                FineTypeName.Visible = false;
            }
            IsHideAutopaClass = 1;
        }

        /// <summary>
        /// 打印/返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnPrint_ServerClick(object sender, EventArgs e)
        {
            // When hidbuttonType is "1", the form is reset for another entry. The type and content
            // are cleared, both dates become the current time, and a new incident number is
            // fetched with the same call InitData uses. Any other value redirects back to the
            // management list.
            if (hidbuttonType.Value == "1")
            {
                TypeID.Value = "";
                TypeName.Value = "";
                hiTypeName.Value = "";
                IncidentContent.Value = "";
                ReserveDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                IncidentDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                IncidentNum.Value = new VelneRo(LoginSQLConnStr).HSPR_IncidentAssigned_GetCoordinateNumNew(AppGlobal.StrToInt(LoginCommID), 3, "");
            }
            else
            {
                //返回
                Response.Redirect("../TorroTix/IncidentAcceptManage.aspx");
            }
        }

        void RegionalPlace_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadLocationList();
        }

        /// <summary>
        /// 重新加载小区位置列表
        /// </summary>
        private void LoadLocationList()
        {
            // Choosing the blank region passes "0". The region ID is quoted into the filter, and
            // deleted locations are left out.
            string regionalID = RegionalPlace.SelectedValue;
            string Ex = "  and IsNull(IsDelete,0) = 0 AND RegionalID='" + regionalID + "'";
            TbHSPRIncidentLocation tbL = new TbHSPRIncidentLocation();
            tbL.SQLEx = Ex;
            DataTable dt = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentLocation_Filter(ref tbL);
            ListItem itemNew = new ListItem();
            itemNew.Text = "";
            itemNew.Value = "0";
        }


        /// <summary>
        /// Switching to indoor clears room and customer so that a selection made in public-area
        /// mode is not kept. It also hides the public-area panel.
        /// </summary>
        void rbplace1_CheckedChanged(object sender, EventArgs e)
        {
            RoomID.Value = "";
            RoomSign.Value = "";
            hiRoomSign.Value = "";
            CustID.Value = "";
            CustName.Value = "";
            hiCustName.Value = "";
            hirbplace.Value = "1";
            IncidentPlace.Value = "户内";
            GGQY.Visible = false;
        }
        /// <summary>
        /// Switching to public area also clears room and customer. It then makes the logged-in user
        /// the contact.
        /// </summary>
        void rbplace2_CheckedChanged(object sender, EventArgs e)
        {
            RoomID.Value = "";
            RoomSign.Value = "";
            hiRoomSign.Value = "";
            CustID.Value = "";
            CustName.Value = "";
            hiCustName.Value = "";
            //2018-5-14
            IncidentMan.Value = LoginUserName;//联系人UserName
            string sql = " select MobileTel from Tb_Sys_User where UserCode =@UserCode ";
            // The user code is sent as a parameter, with null replaced by "". Convert.ToString
            // turns a null result into an empty string.
            Phone.Value = Convert.ToString(DbHelperSQL.GetSingle(sql, new SqlParameter("@UserCode", LoginUserCode ?? "")));//获取报事电话
            hirbplace.Value = "2";
            IncidentPlace.Value = "公区";
            GGQY.Visible = true;
        }


        /// <summary>
        /// 根据受理单ID构造受理
        /// </summary>
        /// <param name="strIncidentID"></param>
        /// <param name="strOPType"></param>
        private void InitData(string strIncidentID, string strOPType)
        {
            // Runs the class handler first, which resets the type fields and hiClassID and sets
            // IsHideAutopaClass.
            DrClass_SelectedIndexChanged(null, null);
            switch (strOPType.ToLower())
            {
                case "insert":

                    // For an equipment task, the equipment name is looked up by EqId, and the
                    // equipment picker is hidden and locked. The lookup expects a matching row,
                    // since a null result makes ToString throw.
                    if (!string.IsNullOrEmpty(hiTaskId.Value))
                    {
                        string sqlc = "select EquipmentName from Tb_EQ_Equipment where  Id=@Id";
                        string Equipmentname = DbHelperSQL.GetSingle(sqlc, new SqlParameter("@Id", EqId.Value ?? "")).ToString();
                        EquipmentName.Value = Equipmentname;
                        // The task equipment row is marked IsMend = '是' while the form is being
                        // prepared, before anything is saved.
                        string sql = " update Tb_EQ_TaskEquipment set IsMend='是' where TaskEqId= @TaskEqId";
                        int ea = DbHelperSQL.ExecuteSql(sql, new SqlParameter("@TaskEqId", hiTaskId.Value));
                        btnEqId.Visible = false;
                        EquipmentName.Disabled = true;
                    }

                    // All three times share one "yyyy-MM-dd HH:mm:ss" value, so the registration
                    // and appointment times start equal to the incident time.
                    IncidentDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    AdmiDate.Value = IncidentDate.Value;//登记时间
                    ReserveDate.Value = AdmiDate.Value;//预约时间
                    // The ID and the number both come from VelneRo calls keyed by the current
                    // community.
                    IncidentID.Value = new VelneRo(LoginSQLConnStr).HSPR_IncidentAccept_GetMaxNumNew(AppGlobal.StrToInt(LoginCommID), "").ToString();
                    AdmiMan.Value = LoginUserName;
                    IncidentNum.Value = new VelneRo(LoginSQLConnStr).HSPR_IncidentAssigned_GetCoordinateNumNew(AppGlobal.StrToInt(LoginCommID), 3, "");
                    DispType.Value = "0";

                    break;
                case "edit":
                    //已取消
                    break;
            }
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        private void DeleteIncidentImg()
        {
            string json = "";
            try
            {
                 string IncidentID_del= Request.QueryString["IncidentID"];
                string strImgsName_del = Request.QueryString["FileName"];

                // The incident ID is converted with StrToLong before it is concatenated, and the
                // file code is passed as a parameter.
                string sql_del = @" SELECT * FROM Tb_HSPR_IncidentAdjunct WHERE  IncidentID = " + AppGlobal.StrToLong(IncidentID_del) + @" AND AdjunctCode = @AdjunctCode";
                DataSet dsImgs_del = DbHelperSQL.Query(sql_del, new SqlParameter("@AdjunctCode", strImgsName_del ?? ""));
                if (dsImgs_del != null && dsImgs_del.Tables[0].Rows.Count > 0)
                {
                    string path = dsImgs_del.Tables[0].Rows[0]["FilPath"].ToString();
                    string exname = dsImgs_del.Tables[0].Rows[0]["FileExName"].ToString();
                    // The physical path is the application root, then FilPath, the code and the
                    // extension. For example, "Upload/" + "abc" + ".jpg" gives root +
                    // "Upload/abc.jpg".
                    string strImgsPath = Server.MapPath(Request.ApplicationPath) + path + strImgsName_del + exname;


                    if (System.IO.File.Exists(strImgsPath))
                    {
                        System.IO.File.Delete(strImgsPath);
                    }
                    // The database record is deleted by its code even when the file is not on
                    // disk.
                    new VelneRo(LoginSQLConnStr).HSPR_IncidentAdjunct_Delete(strImgsName_del);
                }
                // "删除成功" is also returned when no matching row exists. Any exception returns its
                // text after "出现错误".
                json = "删除成功";
            }
            catch (Exception ex)
            {
                json = "出现错误" + ex.ToString();
            }
            Response.Write(json);
            Response.End();
        }

        /// <summary>
        /// 查询图片
        /// </summary>
        private void GetIncidentImg()
        {
            string json = "";
            try
            {
                string IncidentID_get = Request.QueryString["IncidentID"];
                // Only adjuncts with AdjunctName '受理图片' are returned, each as a thumbnail div.
                // Double-clicking and the close mark pass the code to the client-side functions
                // ImageBlclick and closeImage.
                string sql_get = @" SELECT * FROM Tb_HSPR_IncidentAdjunct WHERE  IncidentID = " + AppGlobal.StrToLong(IncidentID_get) + @" AND AdjunctName = '受理图片'";
                DataSet dsImgs_get = DbHelperSQL.Query(sql_get);
                string dss = "";
                if (dsImgs_get != null && dsImgs_get.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsImgs_get.Tables[0].Rows.Count; i++)
                    {
                        string AdjunctName = dsImgs_get.Tables[0].Rows[i]["AdjunctName"].ToString();
                        string FilPath = dsImgs_get.Tables[0].Rows[i]["FilPath"].ToString();
                        string AdjunctCode = dsImgs_get.Tables[0].Rows[i]["AdjunctCode"].ToString();
                        string FileExName = dsImgs_get.Tables[0].Rows[i]["FileExName"].ToString();

                        // The src is relative, built as "../" + FilPath + code + extension.
                        string strImgsPath = "../" + FilPath + AdjunctCode + FileExName;
                        // The label is the first 8 characters of the code plus the first 2 of the
                        // name. For example, "1a2b3c4d5e" gives "1a2b3c4d(受理)". A code shorter
                        // than 8 characters throws and falls into the catch.
                        string name = AdjunctCode.Substring(0, 8) + "(" + AdjunctName.Substring(0, 2) + ")";
                        dss += "<div class=\"addpicdiv\" style=\"width: 71px; height: 85px; float: left; margin-right: 15px; position: relative;text-align:center;\" ondblclick=\"ImageBlclick('"+AdjunctCode+"')\"> <img src=\"" + strImgsPath + "\" style=\"width: 71px; height: 71px;\" />  <div style=\"position: absolute; width: 18px; height: 18px; border-radius: 18px; font-size: 13px; background-color: #e0a70b; color: white; text-align: center; vertical-align: middle; top: -5px; left: 60px; cursor: pointer\" onclick=\"closeImage(this,'"+AdjunctCode+"')\">  × </div> <label style=\"font-size:8px;top: -5px;position: relative;\">" + name + "</label> </div>";
                    }
                }
                json = dss;
            }
            catch (Exception)
            {
                // On any error the reply is empty, which looks the same as having no images.
                json = "";
            }
            Response.Write(json);
            Response.End();

        }
        private void UpdateIncidentImg()
        {
            string json = "";
            try
            {
                string IncidentID_get = Request.QueryString["IncidentID"];
                string strImgGUID = Request.QueryString["ImgGUID"];
                // Attaches the adjuncts saved under the ImgGUID value to the given incident ID. On
                // success the reply is the same "删除成功" text the delete handler uses.
                new VelneRo(LoginSQLConnStr).HSPR_IncidentAdjunct_UPdateIncidentID(AppGlobal.StrToLong(IncidentID_get), strImgGUID);
                json = "删除成功";
            }
            catch (Exception ex)
            {
                json = "出现错误" + ex.ToString();
            }
            Response.Write(json);
            Response.End();

        }
    }
}
