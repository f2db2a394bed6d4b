/*
 * Both builders load the voucher head with the caller's SQLEx filter and stop early when it is
 * empty. They then load the entries with the same filter plus IsComm and turn each row into named
 * fields. RowElement serves the NC XML path and RowDictionary serves the JD JSON path, and the LSH
 * variant reuses the JD builder unchanged. Each query uses a new VelneRo on SQLConnStr.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using BusinessRule;
using Newtonsoft.Json;

namespace M_Main
{
    /// <summary>
    /// 凭证发送数据：按条件(如 " and VID = n ")取凭证头与分录，写成 NC 的 XML 或 JD 的 JSON。
    /// 头取第一行，分录每行一个元素/对象，字段按列名原样写出。
    /// </summary>
    public static class AppVoucher
    {
        /// <summary>
        /// NC：&lt;ufinterface&gt;&lt;voucher id=凭证号&gt;&lt;voucher_head&gt;…&lt;/voucher_head&gt;&lt;voucher_body&gt;&lt;entry&gt;…&lt;/entry&gt;…
        /// 没有凭证头时为 null
        /// </summary>
        public static XmlDocument GetUFVoucherNC_Xml(string SQLConnStr, string SQLEx, string VoucherID, int IsComm)
        {
            DataTable head = new VelneRo(SQLConnStr).UFVoucher_Head_Filter(SQLEx, "");
            // Checked before the entry query, so entries are never fetched for a missing head.
            if (head.Rows.Count == 0)
            {
                return null;
            }
            DataTable body = new VelneRo(SQLConnStr).UFVoucher_Entry_Filter(SQLEx, "", IsComm);

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = doc.CreateElement("ufinterface");
            root.SetAttribute("roottag", "voucher");
            doc.AppendChild(root);
            XmlElement voucher = doc.CreateElement("voucher");
            // The id comes from the VoucherID argument, not from the head row.
            voucher.SetAttribute("id", VoucherID);
            root.AppendChild(voucher);
            // Only the first head row is written, and any further rows are ignored.
            voucher.AppendChild(RowElement(doc, "voucher_head", head.Rows[0]));
            XmlElement entries = doc.CreateElement("voucher_body");
            voucher.AppendChild(entries);
            foreach (DataRow row in body.Rows)
            {
                entries.AppendChild(RowElement(doc, "entry", row));
            }
            return doc;
        }

        /// <summary>
        /// JD：{"VoucherID":…, "Head":{…}, "Entry":[{…},…]}；没有凭证头时为空串
        /// </summary>
        public static string GetUFVoucherJD_JSON(string SQLConnStr, string SQLEx, string VoucherID, int IsComm)
        {
            DataTable head = new VelneRo(SQLConnStr).UFVoucher_Head_Filter(SQLEx, "");
            if (head.Rows.Count == 0)
            {
                return "";
            }
            DataTable body = new VelneRo(SQLConnStr).UFVoucher_Entry_Filter(SQLEx, "", IsComm);
            // An empty entry table still yields an empty Entry array.
            List<Dictionary<string, object>> entry = new List<Dictionary<string, object>>();
            foreach (DataRow row in body.Rows)
            {
                entry.Add(RowDictionary(row));
            }
            Dictionary<string, object> voucher = new Dictionary<string, object>();
            voucher["VoucherID"] = VoucherID;
            voucher["Head"] = RowDictionary(head.Rows[0]);
            voucher["Entry"] = entry;
            return JsonConvert.SerializeObject(voucher);
        }

        /// <summary>
        /// JD 收款(流水)：同 GetUFVoucherJD_JSON
        /// </summary>
        public static string GetUFVoucherJD_LSH_JSON(string SQLConnStr, string SQLEx, string VoucherID, int IsComm)
        {
            return GetUFVoucherJD_JSON(SQLConnStr, SQLEx, VoucherID, IsComm);
        }

        private static XmlElement RowElement(XmlDocument doc, string name, DataRow row)
        {
            XmlElement e = doc.CreateElement(name);
            foreach (DataColumn col in row.Table.Columns)
            {
                // Column names are escaped into valid XML names, so a name with a space such as
                // "Dept Name" becomes Dept_x0020_Name.
                XmlElement field = doc.CreateElement(XmlConvert.EncodeLocalName(col.ColumnName));
                // A null column gives an empty element; other values become text using the current
                // culture.
                field.InnerText = row[col] == DBNull.Value ? "" : Convert.ToString(row[col]);
                e.AppendChild(field);
            }
            return e;
        }

        private static Dictionary<string, object> RowDictionary(DataRow row)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            foreach (DataColumn col in row.Table.Columns)
            {
                // DBNull is replaced with null so Json.NET writes JSON null; other values keep
                // their type, so numbers stay numbers in the output.
                d[col.ColumnName] = row[col] == DBNull.Value ? null : row[col];
            }
            return d;
        }
    }
}
