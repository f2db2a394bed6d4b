/*
 * Turns a DataTable whose rows point to their parent through a parent column into tree data for
 * EasyUI tree and treegrid widgets. InitTree builds JsonTree objects through CreateChildTree and
 * GetListAttributes. The other public methods write the JSON text by hand, and most of them call
 * themselves, or a sibling method, for each node that has children. The text builders share the
 * two StringBuilder fields: sb holds the fragment being written and is flushed into result before
 * each recursive call and at each node end, so nested calls can append their child arrays straight
 * into result in document order. result is only ever appended to, so each instance should build
 * one tree, and the outermost return value is the whole text written so far.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Web;
using Model;

namespace Libraries
{
    /// <summary>
    /// InitTree and its two helpers build objects and never touch the sb and result fields; every
    /// string-returning method shares those fields.
    /// </summary>
    public class EasyUiTree
    {
        /// <summary>
        /// Builds the first level from rows whose parentField, with null read as '', equals
        /// parentValue, and fills each node's children through CreateChildTree. Field names and
        /// values are spliced into DataTable.Select filter expressions, so they must be valid in
        /// that syntax. Example: parentValue '' with rows A (parent null) and B (parent A) yields a
        /// list holding A, and A's children list holds B, whose children list is empty.
        /// </summary>
        public List<JsonTree> InitTree(DataTable dt, string idField, string textField, string parentField, string parentValue, string attribute, string searchField = "1", string searchFieldValue = "0")
        {
            DataRow[] rows = dt.Select("ISNULL(" + parentField + ",'')='" + parentValue + "'");
            //没有父级时默认提取根目录
            if (rows.Length == 0)
            {
                // Fallback when nothing hangs under parentValue: roots are taken from rows whose
                // searchField column equals searchFieldValue, so a caller can pick roots by
                // another column. If this also matches nothing, the result is an empty list, not
                // null.
                rows = dt.Select("ISNULL(" + searchField + ",'')='" + searchFieldValue + "'");
            }
            List<JsonTree> list = new List<JsonTree>();
            //遍历所有二级节点
            foreach (DataRow dr in rows)
            {

                // Each selected row becomes one node. Its id and text are the cell values as
                // strings, so a DBNull cell becomes an empty string.
                JsonTree jsonTree = new JsonTree();
                jsonTree.id = dr[idField].ToString();
                jsonTree.text = dr[textField].ToString();
                // attribute must be a comma-separated list of column names that exist in dt; see
                // GetListAttributes for what fails otherwise.
                jsonTree.attributes = GetListAttributes(dt, dr, attribute);
                // The row's own id becomes the parent value searched one level down. Recursion
                // ends only at rows that no other row points to, so the parent links must not form
                // a cycle, or the calls never return.
                jsonTree.children = CreateChildTree(dt, idField, textField, parentField, dr[idField].ToString(), attribute);

                list.Add(jsonTree);
            }
            return list;
        }



        /// <summary>
        /// 递归创建节点
        /// </summary>
        /// <param name="dt">datatable实例</param>
        /// <param name="idField">节点ID字段名</param>
        /// <param name="textField">节点显示字段名</param>
        /// <param name="parentField">父节点ID字段名</param>
        /// <param name="parentValue">父节点ID</param>
        /// <returns></returns>
        private List<JsonTree> CreateChildTree(DataTable dt, string idField, string textField, string parentField, string parentValue, string attribute)
        {
            // Starts empty, so a leaf gets an empty children list rather than null.
            List<JsonTree> trees = new List<JsonTree>();
            // The same filter InitTree uses for its first level, without the fallback: the rows
            // whose parent, with null read as '', equals parentValue.
            DataRow[] rows = dt.Select("ISNULL(" + parentField + ",'')='" + parentValue + "'");
            foreach (DataRow dr in rows)
            {
                // Nodes are shaped exactly as in InitTree, so a change to the node layout must be
                // made in both places.
                JsonTree jsonTree = new JsonTree();
                jsonTree.id = dr[idField].ToString();
                jsonTree.text = dr[textField].ToString();
                jsonTree.attributes = GetListAttributes(dt, dr, attribute);
                jsonTree.children = CreateChildTree(dt, idField, textField, parentField, dr[idField].ToString(), attribute);

                trees.Add(jsonTree);
            }
            return trees;
        }

        /// <summary>
        /// Maps each listed column name to that row's value as a string. The names are split on
        /// commas only, so spaces stay part of a name, and "a, b" looks for a column named " b". dt
        /// is not read.
        /// </summary>
        private Dictionary<string, string> GetListAttributes(DataTable dt, DataRow dr, string attribute)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            //extensionId=pid,extensionName=pname
            string[] strs = attribute.Split(',');
            for (int i = 0; i < strs.Length; i++)
            {
                // A name repeated in the list makes Dictionary.Add throw, and a name that is not a
                // column makes the DataRow indexer throw.
                attributes.Add(strs[i], dr[strs[i]].ToString());
            }
            return attributes;
        }

        /// <summary>
        /// Used by every text builder for cell values, and for nothing else.
        /// </summary>
        private static string JsonText(object value)
        {
            // Convert.ToString turns null into an empty string. JavaScriptStringEncode escapes
            // quotes, backslashes and control characters so the value can sit inside the
            // double-quoted strings the callers write; it adds no quotes of its own. Column names,
            // icons, states and flags bypass this and are written as given.
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Holds the text already emitted, in final order. Nothing clears it, so a second call on
        /// the same instance returns the earlier tree's text followed by the new one.
        /// </summary>
        StringBuilder result = new StringBuilder();
        /// <summary>
        /// Holds the fragment being written: brackets, a node's opening, or the "}," that closes a
        /// node. Every builder flushes it into result before recursing and before returning, so sb
        /// is empty whenever control crosses a recursion boundary.
        /// </summary>
        StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Checkbox tree for the children of pId. BCheck is written raw as the checkbox value (for
        /// example true), IcoName as iconCls, and the single attribute is read from column KeyName,
        /// which also names the key. The parent match uses plain equality without ISNULL, so a null
        /// parent cell does not match ''. Recursion stays in this overload, so every level keeps
        /// the checkbox and icon.
        /// </summary>
        public string GetTreeJsonByTable(DataTable tabel, string idCol, string txtCol, string rela, object pId, string KeyName, string IcoName, string BCheck)
        {
            // Moves any pending fragment into result. On a recursive call the caller has just
            // flushed sb, so this only adds text when an instance is reused.
            result.Append(this.sb.ToString());
            this.sb.Clear();

            // An empty table writes nothing, not even [], and the method returns whatever result
            // already held, which is an empty string on a fresh instance.
            if (tabel.Rows.Count > 0)
            {
                // Opens this level's array; at the top level it is the first character of the
                // output.
                this.sb.Append("[");

                // pId is formatted into the filter inside single quotes, so the parent column is
                // compared with its text.
                string filter = string.Format("{0}='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                // With no matching row, only "[" and "]" are written, giving an empty array.
                if (rows.Length > 0)
                {

                    // For each row, the opening goes into sb. From the second row on, it is
                    // appended after the "}," left by the previous row, which is how the separator
                    // lands between nodes.
                    foreach (DataRow r in rows)
                    {
                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol]) + "\",\"checkbox\":" + BCheck + ",\"iconCls\":\"" + IcoName + "\",\"state\":\"open\",\"attributes\":{\"" + KeyName + "\":\"" + JsonText(r[KeyName]) + "\"}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        // Counts the row's own children. Only a row that has at least one child
                        // gets a children key, so leaves carry none.
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            // The opening and the children key must reach result before the
                            // recursive call, because that call writes its array directly into
                            // result and would otherwise come out ahead of its parent's opening.
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Trace for rows A (parent 0) and B (parent A), with pId 0: this level
                            // puts [ and A's opening plus ,"children": into result; the nested
                            // call adds [ and B's opening, then closes with } and ]; back here A's
                            // "}," is trimmed to } and ] is added, giving
                            // [{A...,"children":[{B...}]}].
                            this.GetTreeJsonByTable(tabel, idCol, txtCol, rela, r[idCol], KeyName, IcoName, BCheck);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        // Flushes the opening of a childless node. After a recursive call, sb is
                        // already empty here.
                        this.sb.Clear();
                        // The closing "}," waits in sb instead of going to result, so the next
                        // row's opening follows it. After the last row its comma is removed, which
                        // yields separators without a trailing comma.
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                // With rows, this follows the trimmed }, so the buffer holds }].
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                // Leaves sb empty for a calling level, which resumes by flushing sb and then
                // writing its own "},".
                this.sb.Clear();
            }
            // Every level returns the whole of result. The value returned to the outermost caller
            // is the complete JSON; the values that nested calls return go unused.
            return result.ToString();
        }

        /// <summary>
        /// Writes the tree as value/name pairs, with value taken from idCol and name from txtCol,
        /// and with no state, icon or attributes keys. The first level matches ISNULL(rela,'')
        /// against pId and falls back to every row. Children are found with plain equality, which
        /// does not treat null as ''.
        /// </summary>
        public string GetTreeJsonByTable_EmergencyOrganization(DataTable tabel, string idCol, string txtCol, string rela, object pId)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                // The ISNULL form lets pId '' pick up rows whose parent cell is null as well as
                // rows where it is empty.
                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length == 0)
                {
                    // Fallback to every row in table order. Each of them is still followed to its
                    // children, so a row with a parent in the table is listed at the top and again
                    // under that parent. Nested calls never land here, because a call is made only
                    // after children were found.
                    rows = tabel.Select();
                }
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"value\":\"" + JsonText(r[idCol]) + "\",\"name\":\"" + JsonText(r[txtCol]) + "\"");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        // Same child test as the other builders: some row's rela equals this row's
                        // id.
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Recursion stays in this method, so nested levels keep the value/name
                            // shape; pId becomes this row's id.
                            this.GetTreeJsonByTable_EmergencyOrganization(tabel, idCol, txtCol, rela, r[idCol]);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        // Same deferred "}," as in the other builders; the trim after the loop
                        // turns the last one into }.
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }


        /// <summary>
        /// 转换生成Json
        /// </summary>
        /// <param name="tabel">数据源</param>
        /// <param name="idCol">节点ID字段名</param>
        /// <param name="txtCol">节点显示字段名</param>
        /// <param name="rela">父节点ID字段名</param>
        /// <param name="pId">父节点ID</param>
        /// <param name="Attribute">健值</param>
        /// <returns></returns>
        public string GetTreeJsonByTableDirect(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            // Same entry flush as the other builders; empty on a fresh instance and on every
            // nested call.
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                // With no row under pId, the output for this level is [].
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        // The split runs once per row. Each name is both the JSON key, written
                        // without escaping, and the column read from the row.
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            // Each pair starts with a comma, and here that comma is kept because
                            // the pairs follow "state":"open" directly. Example: Attribute
                            // "code,level" adds ,"code":"x","level":"y" to the node.
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }


                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\"" + attrJson);
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        // A node with children still says open, so the widget shows it expanded.
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Attribute is passed down unchanged, so every level carries the same
                            // properties.
                            this.GetTreeJsonByTableDirect(tabel, idCol, txtCol, rela, r[idCol], Attribute);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();

        }
        /// <summary>
        ///  生成伤病类型树，含序号属性
        /// </summary>
        /// <param name="tabel"></param>
        /// <param name="rowCount"></param>
        /// <param name="idCol"></param>
        /// <param name="txtCol"></param>
        /// <param name="rela"></param>
        /// <param name="pId"></param>
        /// <param name="Attribute"></param>
        /// <returns></returns>
        public string GetTreeJsonByTable_New(DataTable tabel, int rowCount, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                // A rowCount above zero filters by parent. Zero or less takes every row, on nested
                // levels too, because rowCount is passed down unchanged.
                if (rowCount > 0)
                {
                    rows = tabel.Select(filter);
                }
                else
                {
                    rows = tabel.Select();
                }
                // Unlike most builders, the "[" is written after the rows are chosen, but the
                // result is the same.
                this.sb.Append("[");
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            // An indexselect attribute is written as a number one higher than the
                            // stored value, so 0 becomes "1". Convert.ToInt32 throws if the cell
                            // does not convert to an integer.
                            if (attrNames[i].ToString() == "indexselect")
                            {
                                attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + (Convert.ToInt32(r[attrNames[i].ToString()]) + 1).ToString() + "\"";
                            }
                            else
                            {
                                attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                            }

                        }
                        // Removes the leading comma of the first pair so the pairs can sit
                        // directly inside the attributes braces: ,"a":"1","b":"2" becomes
                        // "a":"1","b":"2".
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        //测试是否为子节点，一个是Parent一个是son


                        if (r["PrentOrganCode"].ToString() == "")
                        {
                            // Reached only for rows with an empty PrentOrganCode; they get the
                            // usual child test and recursion.
                            filter = string.Format("{0}='{1}'", rela, r[idCol]);
                            if (tabel.Select(filter).Length > 0)
                            {
                                //遍历递归.
                                this.sb.Append(",\"children\":");
                                result.Append(this.sb.ToString());
                                this.sb.Clear();
                                this.GetTreeJsonByTable_New(tabel, rowCount, idCol, txtCol, rela, r[idCol], Attribute);
                            }
                        }
                        else {
                            // Rows with a non-empty PrentOrganCode never get a children key, even
                            // if other rows point to them; HasComm decides only their state.
                            int temHasComm = Convert.ToInt32(r["HasComm"].ToString());
                            if (temHasComm > 0)
                            {
                                // Replace acts on the whole buffer, which holds this node's
                                // opening and possibly the previous row's "},". So the node's
                                // state changes from open to closed, and every other occurrence of
                                // open in that buffer changes too.
                                sb.Replace("open", "closed");
                            }
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// The general builder: an attributes object built from the Attribute columns, state open,
        /// an ISNULL match with a fallback to every row, and recursion through this same overload.
        /// GetTreeJsonByTableChange and GetTreeJsonByTableNew write their nested levels through it,
        /// so a change here also alters their output.
        /// </summary>
        public string GetTreeJsonByTable(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                // From here on the layout matches the other builders: "[", the nodes with deferred
                // "}," separators, then "]".
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length == 0)
                {
                    // Fallback to every row. A row with a parent in the table then appears at the
                    // top and again under its parent. Nested calls never reach this line, because
                    // they are made only after children were found.
                    rows = tabel.Select();
                }
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        // Attribute must name existing columns. A missing one makes the row
                        // indexer throw partway through, and whatever was already flushed stays in
                        // result.
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        // The check only keeps Substring off an empty string. Split always yields
                        // at least one name, so at least one pair is present.
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        // Children are matched by plain equality on rela against this row's id.
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // pId for the nested level is this row's id, passed as the cell
                            // object, so the next filter formats it the same way.
                            this.GetTreeJsonByTable(tabel, idCol, txtCol, rela, r[idCol], Attribute);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }
        /// <summary>
        /// 安全事故类型树 是否点击大类  展开下级
        /// </summary>
        /// <param name="tabel"></param>
        /// <param name="idCol"></param>
        /// <param name="txtCol"></param>
        /// <param name="rela"></param>
        /// <param name="pId"></param>
        /// <param name="Attribute"></param>
        /// <param name="IsClosed"></param> 0为展开指定的Id,1为父级展开
        /// <returns></returns>
        public string GetIncidentTypeTreeJsonByTable_Closed(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute, string IsClosed = "0")
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length == 0)
                {
                    // The fallback lists every row at the top, so child rows appear there as well
                    // as under their parents.
                    rows = tabel.Select();
                }
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);
                        // Only this branch reads IsBigClass, so a table without that column works
                        // only when IsClosed is not "1".
                        if (IsClosed.Equals("1"))
                        {
                            //拼好生成节点JSON字符串
                            if (r["IsBigClass"].ToString().Equals("1") || tabel.Select(string.Format("{0}='{1}'", rela, r[idCol])).Length > 0)
                            {
                                this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                              + "\",\"state\":\"closed\",\"attributes\":{" + attrJson + "}");
                            }
                            else
                            {
                                this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                              + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                            }
                        }
                        else
                        {
                            // The default branch: open, with the attributes object, like the
                            // general builder.
                            this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                             + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        }
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // IsClosed is handed down, so deeper big-class rows and parents are
                            // also written closed.
                            this.GetIncidentTypeTreeJsonByTable_Closed(tabel, idCol, txtCol, rela, r[idCol], Attribute, IsClosed);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// 程序隐藏费用类型 使用
        /// </summary>
        /// <param name="tabel"></param>
        /// <param name="idCol"></param>
        /// <param name="txtCol"></param>
        /// <param name="rela"></param>
        /// <param name="pId"></param>
        /// <param name="Attribute"></param>
        /// <returns></returns>
        public string GetTreeJsonByTable_Cost(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length == 0)
                {
                    // Select with an empty filter returns every row, as Select() does.
                    rows = tabel.Select("");
                }
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            // Attribute names are written unescaped as keys, so they should be
                            // plain column names.
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Recursion stays in this method; the nested filter uses ISNULL, so it
                            // finds the same rows the child test found.
                            this.GetTreeJsonByTable_Cost(tabel, idCol, txtCol, rela, r[idCol], Attribute);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }
        /// <summary>
        /// Lists every row of the table at the top level regardless of pId, and nests children
        /// through the six-argument GetTreeJsonByTable. A row whose parent is in the table
        /// therefore appears both at the top and under its parent.
        /// </summary>
        public string GetTreeJsonByTableChange(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                // "1=1" is always true, so every row is taken in table order.
                DataRow[] rows = tabel.Select("1=1");
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        // Children are still found with plain equality on rela.
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Nested levels follow the six-argument overload, which does filter by
                            // parent, so below the top the tree has the usual shape.
                            this.GetTreeJsonByTable(tabel, idCol, txtCol, rela, r[idCol], Attribute);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// Orders every level by Sort, a DataTable sort expression such as a column name followed
        /// by ASC or DESC, which is passed down unchanged. There is no fallback: a pId with no rows
        /// gives []. Recursion stays in this method.
        /// </summary>
        public string GetTreeJsonByTableSort(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute, string Sort)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                // The second argument of Select is the sort order. The filter still uses ISNULL,
                // so pId '' picks up rows with a null parent.
                DataRow[] rows = tabel.Select(filter, Sort);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        // The child test ignores Sort because it only counts rows.
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            this.GetTreeJsonByTableSort(tabel, idCol, txtCol, rela, r[idCol], Attribute, Sort);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// Sorted like GetTreeJsonByTableSort, but each row's state comes from its ChildCount
        /// column, read through Common.DataSecurity.StrToInt: above zero is written closed.
        /// Children found in the table are still nested, so a closed node can also carry its
        /// children. count is handed on to each nested call.
        /// </summary>
        public string GetTreeJsonByTableSortNew_Direct(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute, string Sort, string count)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter, Sort);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        if (Common.DataSecurity.StrToInt(r["ChildCount"].ToString()) > 0)
                        {
                            this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"closed\",\"attributes\":{" + attrJson + "}");
                        }
                        else
                        {
                            this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        }
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Sort and count go down unchanged, so every level is ordered the same
                            // way.
                            this.GetTreeJsonByTableSortNew_Direct(tabel, idCol, txtCol, rela, r[idCol], Attribute, Sort, count);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();

        }


        /// <summary>
        /// Produces the same output as GetTreeJsonByTableSort: open nodes, attributes objects and
        /// Sort applied at every level. count is handed on to each nested call.
        /// </summary>
        public string GetTreeJsonByTableSortNew(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute, string Sort, string count)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter, Sort);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            this.GetTreeJsonByTableSortNew(tabel, idCol, txtCol, rela, r[idCol], Attribute, Sort, count);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }
        /// <summary>
        /// The first level matches ISNULL(rela,'') against pId with no fallback. Nested levels are
        /// written by the six-argument GetTreeJsonByTable.
        /// </summary>
        public string GetTreeJsonByTableNew(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                // {000} is format item 0 written with leading zeros, so this builds the same
                // filter as ISNULL({0},'')='{1}'.
                string filter = string.Format("ISNULL({000},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{000}='{1}'", rela, r[idCol]);
                        // The child test is again plain equality, written with {000} as format
                        // item 0.
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Nested levels use the general builder, whose fallback cannot trigger
                            // there because children exist.
                            this.GetTreeJsonByTable(tabel, idCol, txtCol, rela, r[idCol], Attribute);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// Like the general builder without the fallback, except that every node at every depth
        /// gets the given state text, written as is. For example, "closed" writes the whole tree
        /// collapsed.
        /// </summary>
        public string GetStateTreeJsonByTable(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute, string state)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"" + state + "\",\"attributes\":{" + attrJson + "}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // state is handed down unchanged, unlike GetStateTreeJsonByTable_Ex,
                            // which switches nested levels to open.
                            this.GetStateTreeJsonByTable(tabel, idCol, txtCol, rela, r[idCol], Attribute, state);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// Icon tree: each node gets iconCls IcoName and an attributes object with the single key
        /// KeyName, whose value is read from the column of that name. The first level uses plain
        /// equality on rela, so rows with a null parent are not matched. Recursion stays in this
        /// overload.
        /// </summary>
        public string GetTreeJsonByTable(DataTable tabel, string idCol, string txtCol, string rela, object pId, string KeyName, string IcoName)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("{0}='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol]) + "\",\"iconCls\":\"" + IcoName + "\",\"state\":\"open\",\"attributes\":{\"" + KeyName + "\":\"" + JsonText(r[KeyName]) + "\"}");
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            this.GetTreeJsonByTable(tabel, idCol, txtCol, rela, r[idCol], KeyName, IcoName);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }
        /// <summary>
        /// With IsClosed "1", the nodes of this level are written closed. Nested levels are written
        /// by the seven-argument GetTreeJsonByTable, so they are open whatever IsClosed is. Icon,
        /// key and the parent match work as in that overload.
        /// </summary>
        public string GetTreeJsonByTable_IsClosed(DataTable tabel, string idCol, string txtCol, string rela, object pId, string KeyName, string IcoName, string IsClosed = "0")
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("{0}='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        // IsClosed is compared only as the string "1"; any other value, including
                        // null-free defaults like "0", writes open.
                        if (IsClosed.Equals("1"))
                        {
                            //拼好生成节点JSON字符串
                            this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol]) + "\",\"iconCls\":\"" + IcoName + "\",\"state\":\"closed\",\"attributes\":{\"" + KeyName + "\":\"" + JsonText(r[KeyName]) + "\"}");
                        }
                        else
                        {
                            //拼好生成节点JSON字符串
                            this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol]) + "\",\"iconCls\":\"" + IcoName + "\",\"state\":\"open\",\"attributes\":{\"" + KeyName + "\":\"" + JsonText(r[KeyName]) + "\"}");
                        }
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // IsClosed is not passed on, since the seven-argument overload takes
                            // no such parameter.
                            this.GetTreeJsonByTable(tabel, idCol, txtCol, rela, r[idCol], KeyName, IcoName);
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// Writes a flat array of every row in table order, with no parent filter and no children.
        /// A row whose IsTreeRoot converts to 2 is written closed, and any other row open. Requires
        /// an IsTreeRoot column and the Attribute columns.
        /// </summary>
        public string GetTreeJsonByTable_Asynchronous1(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");
                // Iterates the table's rows directly; rela and pId take no part in the selection.
                foreach (DataRow r in tabel.Rows)
                {
                    //构造健值
                    string attrJson = "";
                    string[] attrNames = Attribute.Split(',');
                    for (int i = 0; i < attrNames.Length; i++)
                    {
                        attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                    }
                    if (attrJson != "") attrJson = attrJson.Substring(1);

                    // IsTreeRoot is read through Common.DataSecurity.StrToInt and compared only
                    // with 2.
                    if (Common.DataSecurity.StrToInt(r["IsTreeRoot"].ToString()) == 2)
                    {
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                             + "\",\"state\":\"closed\",\"attributes\":{" + attrJson + "}");
                    }
                    else
                    {
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                    }
                    // There is no recursion, so the opening goes straight to result and the
                    // closing waits in sb as usual.
                    result.Append(this.sb.ToString());
                    this.sb.Clear();
                    this.sb.Append("},");
                }
                //消除最后节点的","
                this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                // When the table has rows, at least one "}," was written, so the trim above always
                // has a comma to remove.
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// Writes only the level under pId, without recursion. A row whose ChildCount is above zero
        /// is written closed, so it shows collapsed while its children are left out of this output.
        /// If no row matches, the level is [].
        /// </summary>
        public string GetTreeJsonByTable_Asynchronous(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                // The ISNULL match lets pId '' select the rows that have no parent.
                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        // ChildCount is taken from the row, so the caller's query must supply it;
                        // the table is not searched for children.
                        if (Common.DataSecurity.StrToInt(r["ChildCount"].ToString()) > 0)
                        {
                            //拼好生成节点JSON字符串
                            this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                                 + "\",\"state\":\"closed\",\"attributes\":{" + attrJson + "}");
                        }
                        else
                        {
                            //拼好生成节点JSON字符串
                            this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                                + "\",\"state\":\"open\",\"attributes\":{" + attrJson + "}");
                        }
                        // Each node ends after its attributes, since no children key is ever
                        // written here.
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }
                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }


        /// <summary>
        /// treeGrid的Json数据格式
        /// </summary>
        /// <param name="tabel"></param>
        /// <param name="idCol"></param>
        /// <param name="txtCol"></param>
        /// <param name="rela"></param>
        /// <param name="pId"></param>
        /// <param name="Attribute"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetStateTreeJsonByTable_Ex(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute, string state)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                string filter = string.Format("ISNULL({0},'')='{1}'", rela, pId);
                DataRow[] rows = tabel.Select(filter);
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"" + state + "\"," + attrJson);
                        //测试是否为子节点，一个是Parent一个是son
                        filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Nested calls always pass "open", whatever state the first level
                            // used.
                            this.GetStateTreeJsonByTable_Ex(tabel, idCol, txtCol, rela, r[idCol], Attribute, "open");
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }

        /// <summary>
        /// EasyUi 树转换成Json格式
        /// </summary>
        /// <param name="tabel"></param>
        /// <param name="idCol"></param>
        /// <param name="txtCol"></param>
        /// <param name="rela"></param>
        /// <param name="pId"></param>
        /// <param name="Attribute"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetStateTreeJsonByTable_ExTemp(DataTable tabel, string idCol, string txtCol, string rela, object pId, string Attribute, string state)
        {
            result.Append(this.sb.ToString());
            this.sb.Clear();

            if (tabel.Rows.Count > 0)
            {
                this.sb.Append("[");

                // "1=1" matches every row.
                DataRow[] rows = tabel.Select("1=1");
                if (rows.Length > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        //构造健值
                        string attrJson = "";
                        string[] attrNames = Attribute.Split(',');
                        for (int i = 0; i < attrNames.Length; i++)
                        {
                            attrJson = attrJson + ",\"" + attrNames[i].ToString() + "\":\"" + JsonText(r[attrNames[i].ToString()]) + "\"";
                        }
                        if (attrJson != "") attrJson = attrJson.Substring(1);

                        //拼好生成节点JSON字符串
                        this.sb.Append("{\"id\":\"" + JsonText(r[idCol]) + "\",\"text\":\"" + JsonText(r[txtCol])
                            + "\",\"state\":\"" + state + "\"," + attrJson);
                        //测试是否为子节点，一个是Parent一个是son
                        string filter = string.Format("{0}='{1}'", rela, r[idCol]);
                        // Children are found by plain equality on rela; this is the only place the
                        // method uses rela itself.
                        if (tabel.Select(filter).Length > 0)
                        {
                            //遍历递归.
                            this.sb.Append(",\"children\":");
                            result.Append(this.sb.ToString());
                            this.sb.Clear();
                            // Nested levels come from GetStateTreeJsonByTable_Ex, which filters by
                            // parent and writes them open, so only this top level differs from
                            // that method.
                            this.GetStateTreeJsonByTable_Ex(tabel, idCol, txtCol, rela, r[idCol], Attribute, "open");
                        }
                        //一个节点结束
                        result.Append(this.sb.ToString());
                        this.sb.Clear();
                        this.sb.Append("},");
                    }

                    //消除最后节点的","
                    this.sb = this.sb.Remove(this.sb.Length - 1, 1);
                }
                this.sb.Append("]");
                result.Append(this.sb.ToString());
                this.sb.Clear();
            }
            return result.ToString();
        }



    }
}
