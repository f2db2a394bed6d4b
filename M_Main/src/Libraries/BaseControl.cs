/*
 * Copies values between a tree of ASP.NET controls and DataRow columns, matching a control's ID to
 * a column name. BindControl pushes a row's values into the controls, and GetControlRow pulls the
 * controls into a new one-row table of strings. Both walk the whole control tree recursively. Both
 * map check boxes and radio buttons to "1"/"0", so a row read back can be bound again.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Libraries
{
    /// <summary>
    /// 表单与数据行之间的对应：控件 ID 与列名相同者互相取值
    /// </summary>
    public static class BaseControl
    {
        /// <summary>
        /// 把数据行各列的值写入容器中 ID 与列名相同的控件
        /// </summary>
        public static void BindControl(Control container, DataRow row)
        {
            if (container == null || row == null) return;
            foreach (Control c in container.Controls)
            {
                // Matching uses the plain ID, not the client ID, so controls inside child naming
                // containers are still found; a control that has children is both set and
                // searched.
                if (!string.IsNullOrEmpty(c.ID) && row.Table.Columns.Contains(c.ID))
                {
                    object v = row[c.ID];
                    SetValue(c, v == DBNull.Value ? "" : FormatValue(v));
                }
                if (c.HasControls()) BindControl(c, row);
            }
        }

        /// <summary>
        /// 容器中各输入控件的值作为一行：列名为控件 ID
        /// </summary>
        public static DataTable GetControlRow(Control container)
        {
            // The single row is added before any column exists, and columns are appended as
            // matching controls turn up; the row simply gains each new column.
            DataTable dt = new DataTable();
            DataRow row = dt.NewRow();
            dt.Rows.Add(row);
            Collect(container, dt, row);
            return dt;
        }

        private static void Collect(Control container, DataTable dt, DataRow row)
        {
            foreach (Control c in container.Controls)
            {
                string v;
                // The first control with a given ID wins, and a later one with the same ID is
                // skipped; controls that TryGetValue rejects add no column.
                if (!string.IsNullOrEmpty(c.ID) && TryGetValue(c, out v) && !dt.Columns.Contains(c.ID))
                {
                    dt.Columns.Add(c.ID, typeof(string));
                    row[c.ID] = v;
                }
                if (c.HasControls()) Collect(c, dt, row);
            }
        }

        private static string FormatValue(object v)
        {
            if (v is DateTime)
            {
                DateTime d = (DateTime)v;
                // A date whose time is exactly midnight is shown as yyyy-MM-dd only, while any
                // other time gives yyyy-MM-dd HH:mm:ss.
                return d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd") : d.ToString("yyyy-MM-dd HH:mm:ss");
            }
            if (v is bool) return (bool)v ? "1" : "0";
            return v.ToString();
        }

        private static void SetValue(Control c, string v)
        {
            // The checks run in order, so the specific HTML input types come before
            // HtmlInputControl, their base. A file input is left alone. A check box is ticked only
            // for "1" or any case of "true".
            if (c is HtmlInputCheckBox) ((HtmlInputCheckBox)c).Checked = v == "1" || v.ToLower() == "true";
            else if (c is HtmlInputRadioButton) ((HtmlInputRadioButton)c).Checked = v == "1" || v.ToLower() == "true";
            else if (c is HtmlInputFile) { }
            else if (c is HtmlInputControl) ((HtmlInputControl)c).Value = v;
            else if (c is HtmlTextArea) ((HtmlTextArea)c).Value = v;
            else if (c is HtmlSelect)
            {
                HtmlSelect s = (HtmlSelect)c;
                // A value that is not among the options leaves the current selection as it is
                // instead of failing.
                if (s.Items.FindByValue(v) != null) s.Value = v;
            }
            else if (c is CheckBox) ((CheckBox)c).Checked = v == "1" || v.ToLower() == "true";
            else if (c is ListControl)
            {
                ListControl l = (ListControl)c;
                if (l.Items.FindByValue(v) != null) l.SelectedValue = v;
            }
            else if (c is TextBox) ((TextBox)c).Text = v;
            else if (c is HiddenField) ((HiddenField)c).Value = v;
            else if (c is Label) ((Label)c).Text = v;
        }

        private static bool TryGetValue(Control c, out string v)
        {
            v = null;
            // Buttons, file and image inputs and any other unlisted control, Label included,
            // return false and never become columns, even though BindControl does set labels.
            if (c is HtmlInputCheckBox) v = ((HtmlInputCheckBox)c).Checked ? "1" : "0";
            else if (c is HtmlInputRadioButton) v = ((HtmlInputRadioButton)c).Checked ? "1" : "0";
            else if (c is HtmlInputButton || c is HtmlInputFile || c is HtmlInputImage) return false;
            else if (c is HtmlInputControl) v = ((HtmlInputControl)c).Value;
            else if (c is HtmlTextArea) v = ((HtmlTextArea)c).Value;
            else if (c is HtmlSelect) v = ((HtmlSelect)c).Value;
            else if (c is CheckBox) v = ((CheckBox)c).Checked ? "1" : "0";
            else if (c is ListControl) v = ((ListControl)c).SelectedValue;
            else if (c is TextBox) v = ((TextBox)c).Text;
            else if (c is HiddenField) v = ((HiddenField)c).Value;
            else return false;
            return true;
        }
    }
}
