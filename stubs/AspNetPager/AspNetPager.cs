// Stands in for Wuqi.Webdiyer.AspNetPager (AspNetPager.dll), a paging control no registry serves.
// Only the members M_Main calls: CurrentPageIndex, PageSize, RecordCount, PageCount, CustomInfoText, PageChanged.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

    public class PageChangedEventArgs : EventArgs
    {
        private readonly int newPageIndex;

        public PageChangedEventArgs(int newPageIndex)
        {
            this.newPageIndex = newPageIndex;
        }

        public int NewPageIndex
        {
            get { return newPageIndex; }
        }
    }

    [DefaultEvent("PageChanged")]
    [ToolboxData("<{0}:AspNetPager runat=server></{0}:AspNetPager>")]
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public event PageChangedEventHandler PageChanged;

        public AspNetPager() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>Current page, counted from 1.</summary>
        public int CurrentPageIndex
        {
            get
            {
                object o = ViewState["CurrentPageIndex"];
                int i = o == null ? 1 : (int)o;
                int count = PageCount;
                if (i > count && count > 0) i = count;
                return i < 1 ? 1 : i;
            }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value; }
        }

        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value; }
        }

        public int PageCount
        {
            get
            {
                int size = PageSize < 1 ? 1 : PageSize;
                return (RecordCount + size - 1) / size;
            }
        }

        public string CustomInfoText
        {
            get { object o = ViewState["CustomInfoText"]; return o == null ? "" : (string)o; }
            set { ViewState["CustomInfoText"] = value; }
        }

        public int NumericButtonCount
        {
            get { object o = ViewState["NumericButtonCount"]; return o == null ? 10 : (int)o; }
            set { ViewState["NumericButtonCount"] = value; }
        }

        public string FirstPageText { get { return (string)ViewState["FirstPageText"] ?? "首页"; } set { ViewState["FirstPageText"] = value; } }
        public string PrevPageText { get { return (string)ViewState["PrevPageText"] ?? "上一页"; } set { ViewState["PrevPageText"] = value; } }
        public string NextPageText { get { return (string)ViewState["NextPageText"] ?? "下一页"; } set { ViewState["NextPageText"] = value; } }
        public string LastPageText { get { return (string)ViewState["LastPageText"] ?? "尾页"; } set { ViewState["LastPageText"] = value; } }

        protected virtual void OnPageChanged(PageChangedEventArgs e)
        {
            if (PageChanged != null) PageChanged(this, e);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (!int.TryParse(eventArgument, out index)) return;
            if (index < 1) index = 1;
            int count = PageCount;
            if (count > 0 && index > count) index = count;
            OnPageChanged(new PageChangedEventArgs(index));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (CustomInfoText.Length > 0)
            {
                writer.Write("<span class=\"pagerinfo\">");
                writer.Write(CustomInfoText);
                writer.Write("</span> ");
            }
            int count = PageCount;
            int current = CurrentPageIndex;
            if (count == 0 && RecordCount <= PageSize) return;
            RenderLink(writer, 1, FirstPageText, current > 1);
            RenderLink(writer, current - 1, PrevPageText, current > 1);
            int buttons = NumericButtonCount < 1 ? 1 : NumericButtonCount;
            int start = ((current - 1) / buttons) * buttons + 1;
            int end = Math.Min(count, start + buttons - 1);
            for (int i = start; i <= end; i++)
            {
                RenderLink(writer, i, i.ToString(), i != current);
            }
            RenderLink(writer, current + 1, NextPageText, current < count);
            RenderLink(writer, count, LastPageText, current < count);
        }

        private void RenderLink(HtmlTextWriter writer, int index, string text, bool enabled)
        {
            if (enabled && Page != null)
            {
                writer.Write("<a href=\"");
                writer.Write(Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString()));
                writer.Write("\">");
                writer.Write(text);
                writer.Write("</a> ");
            }
            else
            {
                writer.Write("<span>");
                writer.Write(text);
                writer.Write("</span> ");
            }
        }
    }
}
