/*
 * Builds an HTML unordered list from a menu string, encoding captions and link targets, and marks
 * the item whose one-based position matches the selected value.
 */
using System;
using System.Text;
using System.Web;

namespace M_Main.UserControl
{
    /// <summary>
    /// Renders a menu given as text: items separated by ';', each "caption|url".
    /// The item whose number (from 1) equals the selected one is marked.
    /// </summary>
    internal static class MenuText
    {
        public static string Render(string menu, string selChecked, string cssClass)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<ul class=\"").Append(cssClass).Append("\">");
            // Empty entries from doubled or trailing ';' are dropped before numbering, so in
            // "A;;B" item B is number 2.
            string[] items = (menu ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < items.Length; i++)
            {
                string[] parts = items[i].Split('|');
                string caption = HttpUtility.HtmlEncode(parts[0].Trim());
                string url = parts.Length > 1 ? parts[1].Trim() : "";
                // Example: for "Home|a.aspx;List|b.aspx" and selChecked " 2", the second item gets
                // class "selected". An empty or unmatched value selects nothing, and an item
                // without '|' is written as plain text.
                bool selected = (i + 1).ToString() == (selChecked ?? "").Trim();
                sb.Append(selected ? "<li class=\"selected\">" : "<li>");
                if (url != "")
                {
                    sb.Append("<a href=\"").Append(HttpUtility.HtmlAttributeEncode(url)).Append("\">").Append(caption).Append("</a>");
                }
                else
                {
                    sb.Append(caption);
                }
                sb.Append("</li>");
            }
            sb.Append("</ul>");
            return sb.ToString();
        }
    }
}
