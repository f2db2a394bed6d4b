/*
 * Handles the SMS template records for incident and callback reminders, scoped to six fixed
 * InfoType values, behind the single string-keyed Operate entry point. Insert, edit and delete
 * write through VelneRo using the login connection and answer "true" or "false", while search
 * returns a grid as JSON. GetSmsContent picks a template through the private helper and then fills
 * its dollar-delimited placeholders from the incident view and the request row. Every branch reads
 * only the first row of the supplied table.
 */
using System;
using System.Text;
using System.Data;

using BusinessRule;

using DBComTables.Sms;

namespace Libraries
{
    public class IncidentSmsInfo : PubInfo
    {
        /// <summary>
        /// Returns "true"/"false" for writes, JSON for search, filled text for GetSmsContent, and
        /// an empty string for any unknown OpType.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strReturn = string.Empty;
            // Runs outside every try block, so an empty table throws to the caller before any
            // branch runs.
            DataRow row = Data.Rows[0];

            switch (OpType)
            {
                #region insert
                case "insert":	//add
                    try
                    {
                        // OrganCode is always overwritten with the login organ, whatever the row
                        // holds.
                        TbSmsInfo classmodel = BaseModel<TbSmsInfo>.ToModel(row);
                        classmodel.OrganCode = Bp.LoginOrganCode;

                        int pageCount;
                        int recordCount;
                        StringBuilder sbFilter = new StringBuilder();
                        // Insert acts as an upsert: it looks for an existing template with the
                        // same InfoType and CommID within the six allowed types.
                        sbFilter.Append(" AND InfoType IN ('报事分派提醒（员工）','报事催办提醒（员工）','报事升级提醒（员工）','回访升级提醒（员工）', '报事分派提醒（客户）', '报事完结提醒（客户）')");
                        // Doubling single quotes keeps the InfoType inside the SQL literal, and
                        // the CommID goes through StrToLong so only a number is appended; an
                        // InfoType outside the six listed types can never match, so it always
                        // takes the insert path.
                        sbFilter.Append(string.Format(" AND InfoType = '{0}' AND CommID = {1}", (classmodel.InfoType ?? string.Empty).Replace("'", "''"), AppGlobal.StrToLong(Convert.ToString(classmodel.CommID))));
                        DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sbFilter.ToString(), 1, 20, "IID", 1, "view_Sms_Info_Filter", "IID");

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // When a match exists, the row's IID is replaced by the found one, so
                            // the update hits that record instead of adding a duplicate.
                            classmodel.IID = AppGlobal.StrToLong(ds.Tables[0].Rows[0]["IID"].ToString());
                            new VelneRo(Bp.LoginSQLConnStr).Sms_Info_Base_Update(ref classmodel);
                        }
                        else
                        {
                            new VelneRo(Bp.LoginSQLConnStr).Sms_Info_Base_Insert(ref classmodel);
                        }
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                #endregion
                #region edit
                case "edit":	//Edit
                    try
                    {
                        TbSmsInfo classmodel = BaseModel<TbSmsInfo>.ToModel(row);
                        classmodel.OrganCode = Bp.LoginOrganCode;
                        // The update uses the IID carried in the incoming row as it stands.
                        new VelneRo(Bp.LoginSQLConnStr).Sms_Info_Base_Update(ref classmodel);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                #endregion
                #region delete
                case "delete":	//delete
                    try
                    {
                        // Only the IID column of the row is read; other columns are ignored.
                        new VelneRo(Bp.LoginSQLConnStr).Sms_Info_Base_Delete(AppGlobal.StrToLong(row["IID"].ToString()));
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                #endregion
                #region search
                case "search":	//搜索数据
                    {
                        int pageCount;
                        int recordCount;
                        StringBuilder sbFilter = new StringBuilder();
                        sbFilter.Append(" AND InfoType IN ('报事分派提醒（员工）','报事催办提醒（员工）','报事升级提醒（员工）','回访升级提醒（员工）', '报事分派提醒（客户）', '报事完结提醒（客户）')");
                        if (Data.Columns.Contains("InfoTitle"))
                        {
                            // The title filter is added only when the column exists, so a request
                            // without it lists every allowed template.
                            sbFilter.Append(string.Format(" And InfoTitle like '%{0}%'", AppGlobal.ChkStr(row["InfoTitle"].ToString().Trim())));
                        }
                        // The page and rows columns must be present and numeric here, since no try
                        // block guards this branch.
                        strReturn = JSONHelper.ToEasyUiGrid(BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sbFilter.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 1, "view_Sms_Info_Filter", "IID"));
                    }
                    break;
                #endregion
                #region format
                case "GetSmsContent":
                    {
                        int pageCount;
                        int recordCount;
                        // Template lookup comes first, so an empty template yields an empty result
                        // even after the replacements below.
                        string sContent = this.GetSmsContent(Data, row);
                        if (Data.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(row["IncidentID"].ToString()))
                        {
                            long incidentId;
                            // A failed parse leaves incidentId at 0, and the query then filters on
                            // IncidentID = 0.
                            long.TryParse(row["IncidentID"].ToString(), out incidentId);
                            StringBuilder sbFilter1 = new StringBuilder();
                            sbFilter1.Append(string.Format(" AND IncidentID = {0} AND IsDelete = 0 ", incidentId));

                            string viewName = "view_HSPR_IncidentAccept_Filter";
                            DataSet dsCust = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sbFilter1.ToString(),
                                        1, 20, "IncidentID", 1, viewName, "IncidentID");
                            // Only the first matching accepted incident supplies values; with no
                            // match the placeholders stay in the text.
                            if (dsCust.Tables[0].Rows.Count > 0)
                            {
                                DataRow dr = dsCust.Tables[0].Rows[0];
                                sContent = sContent.Replace("$报事编号$", dr["IncidentNum"].ToString());
                                sContent = sContent.Replace("$客户名称$", dr["CustName"] == null ? string.Empty : dr["CustName"].ToString());
                                sContent = sContent.Replace("$房屋编号$", dr["RoomSign"] == null ? string.Empty : dr["RoomSign"].ToString());
                                sContent = sContent.Replace("$报事类别$", dr["ClassID"] == null ? string.Empty : dr["ClassID"].ToString());
                                sContent = sContent.Replace("$报事时间$", dr["IncidentDate"] == null ? string.Empty : dr["IncidentDate"].ToString());
                                sContent = sContent.Replace("$预约时间$", dr["ReserveDate"] == null ? string.Empty : dr["ReserveDate"].ToString());
                                sContent = sContent.Replace("$报事内容$", dr["IncidentContent"] == null ? string.Empty : dr["IncidentContent"].ToString());
                            }
                        }
                        if (Data.Columns.Contains("ReminderContent") && !string.IsNullOrEmpty(row["ReminderContent"].ToString()))
                        {
                            // The reminder text is taken from the request row, not from the
                            // database.
                            sContent = sContent.Replace("$催办内容$", row["ReminderContent"].ToString());
                        }
                        strReturn = sContent;
                    }
                    break;
                #endregion
                default:
                    break;
            }
            return strReturn;
        }
        /// <summary>
        /// Returns the InfoContent of a template, preferring one whose CommID equals the login
        /// CommID, or an empty string when none is found.
        /// </summary>
        private string GetSmsContent(DataTable Data, DataRow Row)
        {
            string sReturn = string.Empty;
            int pageCount; 
            int recordCount;
            // A missing or empty ClassName drops the type filter, so any of the six types may be
            // chosen.
            string sInfoType = Data.Columns.Contains("ClassName") ? Row["ClassName"].ToString() : string.Empty;

            StringBuilder sbFilter = new StringBuilder();
            sbFilter.Append(" AND InfoType IN ('报事分派提醒（员工）','报事催办提醒（员工）','报事升级提醒（员工）','回访升级提醒（员工）', '报事分派提醒（客户）', '报事完结提醒（客户）')");
            if (!string.IsNullOrEmpty(sInfoType)) sbFilter.Append(string.Format(" AND InfoType = '{0}'", sInfoType.Replace("'", "''")));

            // Only the first page of 20 rows is searched, so a community-specific template beyond
            // it is not seen.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sbFilter.ToString(), 1, 20, "IID", 1, "view_Sms_Info_Filter", "IID");
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    sReturn = dr["InfoContent"].ToString();
                    // Each row overwrites sReturn until a CommID match stops the loop; for rows
                    // with CommIDs 1, 2, 3 and login CommID "5", the content of the third row is
                    // returned.
                    if (dr["CommID"].ToString() == Bp.LoginCommID) break;
                }
            }
            return sReturn;
        }

    }
}
