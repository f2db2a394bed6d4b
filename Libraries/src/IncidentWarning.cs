/*
 * Saves, edits, deletes and lists incident warning settings, choosing the action from OpType and
 * reading every input value from the first row of Data. Insert and Edit write one warning row per
 * comma-separated TypeID, or a single untyped row when that column is absent. They then attach one
 * rule row per RuleID under the ID each warning insert returns. Edit first removes the old warning
 * and its rules by the given WarningID and then repeats the Insert steps, so the edited data ends
 * up under whatever ID the new insert returns. Delete takes a JSON list of IDs, and Search builds
 * a WHERE fragment and returns one page of the filter view as EasyUI grid JSON.
 */
using System.Data;
using System;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 事件预警
    /// </summary>
    public class IncidentWarning : PubInfo
    {
        /// <param name="OpType">Insert/Edit/Delete/Search</param>
        public override string Operate(string OpType, DataTable Data)
        {
            // html starts empty and stays empty for an unrecognised OpType and for a Delete whose
            // ID list has no rows; the other outcomes are "true", "false" or grid JSON.
            string html = string.Empty;
            // Data must hold at least one row. With none, this indexing throws before the switch
            // and outside every try, so the caller gets the exception rather than "false".
            DataRow Dr = Data.Rows[0];
            switch (OpType)
            {
                case "Insert":
                    #region "新增"
                    // Any exception in the insert steps is caught and reported as "false". Writes
                    // already made by earlier calls in this block are not undone by this method.
                    try
                    {
                        // With a TypeID column, one warning row is written per organisation type.
                        // Without it, the else branch writes one row with CorpTypeID and TypeName
                        // left unset.
                        if (Data.Columns.Contains("TypeID"))
                        {
                            // RemoveEmptyEntries drops blanks, so "3,,7," yields ["3","7"]. An
                            // empty TypeID value gives no entries: nothing is inserted, and the
                            // method still returns "true".
                            string[] arrTypeID = Dr["TypeID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            // Names are matched to IDs by position through c, so TypeID "3,7" with
                            // TypeName "A,B" pairs 3 with A and 7 with B. A blank name shifts
                            // later ones: ",B" pairs 3 with B. With fewer names than IDs,
                            // arrTypeName[c] throws and the catch returns "false".
                            string[] arrTypeName = Dr["TypeName"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            // c is the shared index into arrTypeName. It is advanced once per
                            // TypeID at the end of the loop body.
                            int c = 0;
                            foreach (string s in arrTypeID)
                            {
                                DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning entity = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning();
                                //ID
                                entity.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                //事件类型:事件预警/业务办理
                                entity.WarningType = Dr["WarningType"].ToString();
                                //预警时限
                                entity.WarningHour = AppGlobal.StrToDec(Dr["WarningHour"].ToString());
                                //机构分类ID
                                entity.CorpTypeID = AppGlobal.StrToInt(s);
                                //机构分类名称
                                entity.TypeName = arrTypeName[c];
                                //预警方式
                                entity.Assignment = Dr["Assignment"].ToString();
                                //短信开关
                                entity.AssignmentState = AppGlobal.StrToInt(Dr["AssignmentState"].ToString());
                                //通知责任人
                                entity.Duty = Dr["Duty"].ToString();
                                //接收信息的单位
                                entity.WarningUnit = Dr["WarningUnit"].ToString();
                                // The insert's return value is taken as the new warning's ID. It
                                // is turned into a string here and parsed back to long for each
                                // rule call below.
                                string WarningID = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarning_Insert(ref entity).ToString();
                                //清除“预警规则”
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_DeleteALL(AppGlobal.StrToLong(WarningID));

                                // Rule rows under the returned ID are cleared just above, before
                                // any are added, so the RuleID list below is the whole rule set
                                // stored for that warning.
                                DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule Rule = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule();
                                // RuleID is read from the same input row on every TypeID pass, so
                                // each warning created in this loop gets an identical set of rule
                                // rows. An empty RuleID leaves the warning with none.
                                string[] arrRuleID = Dr["RuleID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string r in arrRuleID)
                                {
                                    // One Rule object is reused for every rule ID. WarningID and
                                    // CommID are rewritten on each pass, and only RuleID differs
                                    // between inserts.
                                    Rule.WarningID = 0;
                                    //ID
                                    Rule.WarningID = AppGlobal.StrToLong(WarningID);
                                    Rule.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                    //预警规则ID
                                    Rule.RuleID = r;
                                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_Insert(ref Rule);
                                }
                                // c is advanced only after all rules for this type are written,
                                // which keeps it equal to the position of s in arrTypeID.
                                c++;
                            }
                        }
                        else
                        {
                            // These are the same steps as one pass of the per-type loop, except
                            // the warning row carries no CorpTypeID or TypeName.
                            DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning entity = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning();
                            //ID
                            entity.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            //事件类型:事件预警/业务办理
                            entity.WarningType = Dr["WarningType"].ToString();
                            //预警时限
                            entity.WarningHour = AppGlobal.StrToDec(Dr["WarningHour"].ToString());
                            //预警方式
                            entity.Assignment = Dr["Assignment"].ToString();
                            //短信开关
                            entity.AssignmentState = AppGlobal.StrToInt(Dr["AssignmentState"].ToString());
                            //通知责任人
                            entity.Duty = Dr["Duty"].ToString();
                            //接收信息的单位
                            entity.WarningUnit = Dr["WarningUnit"].ToString();
                            string WarningID = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarning_Insert(ref entity).ToString();
                            //清除“预警规则”
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_DeleteALL(AppGlobal.StrToLong(WarningID));

                            // Rules are cleared and re-added under the returned ID exactly as in
                            // the per-type loop.
                            DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule Rule = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule();
                            string[] arrRuleID = Dr["RuleID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string r in arrRuleID)
                            {
                                Rule.WarningID = 0;
                                //ID
                                Rule.WarningID = AppGlobal.StrToLong(WarningID);
                                Rule.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                //预警规则ID
                                Rule.RuleID = r;
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_Insert(ref Rule);
                            }
                        }
                        // "true" is set only after every insert and delete call above has returned
                        // without throwing.
                        html = "true";
                    }
                    catch
                    {
                        html = "false";
                    }
                    #endregion
                    break;
                case "Edit":
                    #region "修改"
                    // The old warning and its rule rows are deleted by the input WarningID before
                    // anything is re-created. If a later insert throws, those deletes have already
                    // run and "false" is returned. The ID returned by the new insert is not
                    // written back into the input.
                    try
                    {
                        DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning entity = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning();
                        //先删除
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarning_Delete(AppGlobal.StrToLong(Dr["WarningID"].ToString()));
                        //删除“预警规则清单”
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_DeleteALL(AppGlobal.StrToLong(Dr["WarningID"].ToString()));

                        // From here the steps match Insert. The only difference is that entity,
                        // declared above, is reassigned on each pass.
                        if (Data.Columns.Contains("TypeID"))
                        {
                            string[] arrTypeID = Dr["TypeID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            string[] arrTypeName = Dr["TypeName"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            int c = 0;
                            foreach (string s in arrTypeID)
                            {
                                entity = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning();
                                //ID
                                entity.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                //事件类型:事件预警/业务办理
                                entity.WarningType = Dr["WarningType"].ToString();
                                //预警时限
                                entity.WarningHour = AppGlobal.StrToDec(Dr["WarningHour"].ToString());
                                //预警方式
                                entity.Assignment = Dr["Assignment"].ToString();
                                //机构分类ID
                                entity.CorpTypeID = AppGlobal.StrToInt(s);
                                //机构分类名称
                                entity.TypeName = arrTypeName[c];
                                //短信开关
                                entity.AssignmentState = AppGlobal.StrToInt(Dr["AssignmentState"].ToString());
                                //通知责任人
                                entity.Duty = Dr["Duty"].ToString();
                                //接收信息的单位
                                entity.WarningUnit = Dr["WarningUnit"].ToString();
                                // Each type gets its own new warning ID here, and the rules below
                                // are stored under that ID, not under the deleted one.
                                string WarningID = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarning_Insert(ref entity).ToString();
                                //清除“预警规则”
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_DeleteALL(AppGlobal.StrToLong(WarningID));

                                DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule Rule = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule();
                                string[] arrRuleID = Dr["RuleID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string r in arrRuleID)
                                {
                                    Rule.WarningID = 0;
                                    //ID
                                    Rule.WarningID = AppGlobal.StrToLong(WarningID);
                                    Rule.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                    //预警规则ID
                                    Rule.RuleID = r;
                                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_Insert(ref Rule);
                                }
                                c++;
                            }
                        }
                        else
                        {
                            entity = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarning();
                            //ID
                            entity.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            //事件类型:事件预警/业务办理
                            entity.WarningType = Dr["WarningType"].ToString();
                            //预警时限
                            entity.WarningHour = AppGlobal.StrToDec(Dr["WarningHour"].ToString());
                            //预警方式
                            entity.Assignment = Dr["Assignment"].ToString();
                            //短信开关
                            entity.AssignmentState = AppGlobal.StrToInt(Dr["AssignmentState"].ToString());
                            //通知责任人
                            entity.Duty = Dr["Duty"].ToString();
                            //接收信息的单位
                            entity.WarningUnit = Dr["WarningUnit"].ToString();
                            // The single untyped row likewise receives a fresh ID from the insert.
                            string WarningID = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarning_Insert(ref entity).ToString();
                            //清除“预警规则”
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_DeleteALL(AppGlobal.StrToLong(WarningID));

                            DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule Rule = new DBComTables.TELTEVIA.TbHSPRIncidentTypeWarningRule();
                            string[] arrRuleID = Dr["RuleID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string r in arrRuleID)
                            {
                                Rule.WarningID = 0;
                                //ID
                                Rule.WarningID = AppGlobal.StrToLong(WarningID);
                                Rule.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                //预警规则ID
                                Rule.RuleID = r;
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarningRule_Insert(ref Rule);
                            }
                        }
                        //成功
                        html = "true";
                    }
                    catch
                    {
                        html = "false";
                    }
                    #endregion
                    break;
                case "Delete":
                    #region "删除"
                    try
                    {
                        // AllData holds JSON text that JSONHelper turns into a table with a
                        // WarningID column. For example, two rows with WarningID 5 and 9 lead to
                        // two delete calls, one per row.
                        DataTable dtIDList = JSONHelper.JsonToDataTable(Dr["AllData"].ToString());
                        // With zero rows, neither "true" nor "false" is set, so the empty string
                        // from the start is returned.
                        if (dtIDList.Rows.Count > 0)
                        {
                            try
                            {
                                if (dtIDList.Rows.Count > 0)
                                {
                                    foreach (DataRow row in dtIDList.Rows)
                                    {
                                        string WarningID = row["WarningID"].ToString();
                                        // Each ID is deleted with its own call. A failure part way
                                        // through leaves the earlier IDs deleted and returns
                                        // "false".
                                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeWarning_Delete(AppGlobal.StrToLong(WarningID));
                                    }
                                }
                                html = "true";
                            }
                            catch
                            {
                                html = "false";
                            }
                        }
                    }
                    catch
                    {
                        html = "false";
                    }
                    #endregion
                    break;
                case "Search":
                    int pageCount = 0;
                    #region "查询"
                    int recordCount = 0;
                    // Soft-deleted rows are always excluded. Every other filter is added only when
                    // its column exists in Data and its value is not empty.
                    var where = new StringBuilder();
                    where.Append(" AND IsNull(IsDelete,0) = 0 ");

                    // AssignmentState passes through StrToInt before formatting, so only a number
                    // is written into the SQL text.
                    if (Data.Columns.Contains("AssignmentState") && !string.IsNullOrEmpty(Dr["AssignmentState"].ToString()))
                    {
                        where.Append(string.Format(" AND AssignmentState = {0} ", AppGlobal.StrToInt(Dr["AssignmentState"].ToString())));
                    }
                    if (Data.Columns.Contains("TypeName") && !string.IsNullOrEmpty(Dr["TypeName"].ToString()))
                    {
                        // Quotes are doubled, the names are split on commas, and they are joined
                        // into an IN list: "A,B" becomes ('A','B'). Input such as "," splits to
                        // nothing and gives (''), which the trailing Replace turns into an empty
                        // string.
                        string strTypeName = string.Format("('{0}')", string.Join("','", Dr["TypeName"].ToString().Replace("'", "''").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))).Replace("('')", string.Empty);
                        // An empty result means no usable names, so no TypeName condition is
                        // added.
                        if (strTypeName != string.Empty)
                        {
                            where.Append(string.Format(" AND TypeName IN {0} ", strTypeName));
                        }
                    }
                    if (Data.Columns.Contains("RuleID") && !string.IsNullOrEmpty(Dr["RuleID"].ToString()))
                    {
                        string[] arrRuleID = Dr["RuleID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // The clause opens with the always-false 1<>1 so every rule can be
                        // appended as OR. "3,5" gives AND (1<>1 OR RuleID LIKE '%3%' OR RuleID
                        // LIKE '%5%'). A value made only of commas splits to nothing and adds no
                        // clause.
                        if (arrRuleID.Length > 0)
                        {
                            where.Append(" AND (1<>1 ");
                            foreach (string r in arrRuleID)
                            {
                                where.Append(string.Format(" OR RuleID LIKE '%{0}%' ", r.Replace("'", "''")));
                            }
                            where.Append(") ");
                        }
                    }

                    // Page number and size come from the input row. Convert.ToInt32 throws if they
                    // are missing or not numeric, and this branch has no try, so the exception
                    // reaches the caller. The grid is built from
                    // view_HSPR_IncidentTypeWarning_Filter, keyed on WarningID.
                    html = JSONHelper.ToEasyUiGrid(Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, where.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "TypeName,WarningHour,RuleID", 0, "view_HSPR_IncidentTypeWarning_Filter", "WarningID"));
                    #endregion
                    break;
                default:
                    break;
            }
            // The return value is only a status string or JSON; exceptions from the Search branch
            // and from the row lookup at the top are not turned into "false".
            return html;
        }
    }
}
