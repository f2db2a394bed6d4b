/*
 * Edit page for one plan detail item that, on the first request, moves request values into hidden
 * fields for the client. DetailId always gets a value: the request's own, or a new GUID when none
 * or an empty one is given. OpType, Flag, IsAdjust, IsSingle and PlanCycle are copied only when
 * present. OnInit runs the designer's empty InitializeComponent before the base Init.
 */
using System;
using System.Data;

namespace M_Main.Plan
{
    public class PlanIssueDetailEdit : Libraries.BasePage
    {
        #region 全局变量
        /// <summary>
        /// Public DataTable field exposed to the page; Page_Load does not fill it.
        /// </summary>
        public DataTable dt;
        #endregion

        #region 页面对象

        /// <summary>
        /// These controls are bound by id to the page markup. Page_Load writes only the hidden
        /// fields DetailId, OpType, Flag, IsAdjust, IsSingle and PlanCycle.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputButton fileList;
        protected System.Web.UI.HtmlControls.HtmlInputText Sort;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanCoding;
        protected System.Web.UI.HtmlControls.HtmlSelect ImportantPlan;
        protected System.Web.UI.HtmlControls.HtmlInputText ImportantPlanTitlen;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ImportantPlanTitlenId;
        protected System.Web.UI.HtmlControls.HtmlTextArea PlanName;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanStartTime;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanEndTime;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanYear;
        protected System.Web.UI.HtmlControls.HtmlSelect PlanMonth;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PlanTypeID;
        protected System.Web.UI.HtmlControls.HtmlSelect IsConnectBudget;
        protected System.Web.UI.HtmlControls.HtmlSelect ConnectBudgetWay;
        protected System.Web.UI.HtmlControls.HtmlInputText ConnectBudgetProjectName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ConnectBudgetProject;
        protected System.Web.UI.HtmlControls.HtmlInputText Rate;
        protected System.Web.UI.HtmlControls.HtmlTextArea PlanContent;
        protected System.Web.UI.HtmlControls.HtmlTextArea PlanExplain;
        protected System.Web.UI.HtmlControls.HtmlInputText Target;
        protected System.Web.UI.HtmlControls.HtmlInputText PlanCost;
        protected System.Web.UI.HtmlControls.HtmlTextArea PlanNode;
        protected System.Web.UI.HtmlControls.HtmlInputText Point;
        protected System.Web.UI.HtmlControls.HtmlInputText GetCost;
        protected System.Web.UI.HtmlControls.HtmlSelect PlanSource;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PlanSourceID;
        protected System.Web.UI.HtmlControls.HtmlInputText AssistMan;
        protected System.Web.UI.HtmlControls.HtmlInputButton fileList1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OpType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden DetailId;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PlanCostNum;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PointNum;
        protected System.Web.UI.HtmlControls.HtmlInputHidden GetCostNum;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Flag;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsAdjust;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsSingle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PlanCycle;
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // All assignments happen on the first request only; on a postback the hidden fields
            // keep the values that were posted back.
            if (!IsPostBack)
            {
                //计划表ID
                if (Request["DetailId"] != null && Request["DetailId"].ToString() != "")
                {
                    // Both null and empty are checked, so ?DetailId= with no value still leads to
                    // a fresh GUID.
                    this.DetailId.Value = Request["DetailId"].ToString();
                }
                else
                {
                    //不存在计划单时，新建细项 
                    this.DetailId.Value = Guid.NewGuid().ToString();
                }



                //操作类型，1：新增，2：修改
                if (Request["OpType"] != null)
                {
                    // Only null is checked here, so ?OpType= with no value sets the field to an
                    // empty string, unlike DetailId.
                    this.OpType.Value = Request["OpType"].ToString();
                }

                //判断是否需要把页面所有元素设为不可写
                if (Request["Flag"] != null)
                {
                    this.Flag.Value = Request["Flag"].ToString();
                }
                //判断是否可以编辑目标费用
                if (Request["IsAdjust"] != null)
                {
                    this.IsAdjust.Value = Request["IsAdjust"].ToString();
                }

                //判断是否为单项计划
                if (Request["IsSingle"] != null)
                {
                    this.IsSingle.Value = Request["IsSingle"].ToString();
                }

                //计划周期
                if (Request["PlanCycle"] != null)
                {
                    // Each copied value passes through as text, with no check of its range or
                    // format.
                    this.PlanCycle.Value = Request["PlanCycle"].ToString();
                }

            }
        }
        #endregion

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            // InitializeComponent runs before base.OnInit raises Init, following the designer's
            // order; it has no body, so the call has no effect.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {

        }
        #endregion

    }
}
