/*
 * Error page with no server logic: OnInit wires the empty Page_Load before base initialization,
 * and the public LoginPages field stays empty.
 */
using System;

namespace M_Main
{
    public partial class CustomError : System.Web.UI.Page
    {
        public string LoginPages = "";

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
