/*
 * Serves community activity records to a grid-style front end by routing an operation name to a
 * private handler, each of which reads its arguments from the first row of the passed DataTable.
 * List turns the row's optional filter columns into an AND-joined condition string and hands it,
 * with the page and rows values, to BaseGetData.GetList, returning the result as EasyUI grid JSON.
 * Save picks Edit or Insert from the row's own OpType column. Del, Shield and IsRun pass the row's
 * ActivitiesID to the matching VelneRo call. Handlers answer with the text true, a false-prefixed
 * message, or grid JSON.
 */
namespace Libraries
{
    using DBComTables.TELTEVIA;
    using KernelDev;
    using System;
    using System.Data;

    public class CommActivity : PubInfo
    {
        /// <summary>
        /// Matching is exact and case-sensitive. An unknown OpType falls through and returns an
        /// empty string, as does Save when the row's OpType is neither edit nor insert.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string str = string.Empty;
            switch (OpType)
            {
                case "List":
                    str = this.List(Data);
                    break;

                case "Save":
                    str = this.Save(Data);
                    break;

                case "Del":
                    str = this.Del(Data);
                    break;

                case "Shield":
                    str = this.Shield(Data);
                    break;

                case "IsRun":
                    str = this.IsRun(Data);
                    break;
            }
            return str;
        }

        private string Del(DataTable Data)
        {
            // Only the first row is read, so Data must hold at least one row with an ActivitiesID
            // column. The answer is true whenever the call returns without throwing.
            DataRow row = Data.Rows[0];
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommActivities_Delete(row["ActivitiesID"].ToString());
            return "true";
        }

        private string Edit(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            TbHSPRCommActivities model = new TbHSPRCommActivities();
            // The result of ToModel replaces the empty instance created on the line above. If the
            // update call fails, the exception is caught and turned into a false-prefixed message
            // instead of reaching the caller.
            model = TbHSPRCommActivities.ToModel(row);
            try
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommActivities_Update(ref model);
                return "true";
            }
            catch (Exception)
            {
                return "false:保存活动信息失败";
            }
        }

        private string Insert(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            TbHSPRCommActivities model = new TbHSPRCommActivities();
            model = TbHSPRCommActivities.ToModel(row);
            // The Guid is set after mapping, so any ActivitiesID supplied in the row is
            // overwritten and each insert gets a new identifier.
            model.ActivitiesID = Guid.NewGuid().ToString();
            try
            {
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommActivities_Insert(ref model);
                return "true";
            }
            catch (Exception)
            {
                return "false:新增活动失败";
            }
        }

        private string IsRun(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommActivities_IsRun(row["ActivitiesID"].ToString());
            return "true";
        }

        private string List(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string str = string.Empty;
            // An empty CommID stops the query with false before any filter is built. A DBNull cell
            // counts as empty, because its ToString is empty.
            if (row["CommID"].ToString() == "")
            {
                return "false";
            }
            // Each clause starts with AND, so clauses can be appended in any order. CommID goes
            // through StrToLong and is written unquoted. The text filters below pass through
            // ChkStr and are quoted, with the theme and customer name matched as contains-searches
            // with % on both sides.
            str = str + " AND CommID=" + AppGlobal.StrToLong(row["CommID"].ToString());
            if ((row["ActivitiesType"] != null) && !string.IsNullOrEmpty(row["ActivitiesType"].ToString()))
            {
                str = str + " AND ActivitiesType='" + AppGlobal.ChkStr(row["ActivitiesType"].ToString()) + "'";
            }
            if ((row["ActivitiesTheme"] != null) && (row["ActivitiesTheme"].ToString() != ""))
            {
                str = str + " AND ActivitiesTheme like '%" + AppGlobal.ChkStr(row["ActivitiesTheme"].ToString()) + "%'";
            }
            if ((row["CustName"] != null) && (row["CustName"].ToString() != ""))
            {
                str = str + " AND CustName like '%" + AppGlobal.ChkStr(row["CustName"].ToString()) + "%'";
            }

            string filterValue = "";
            if ((row["ActivitiesStartDate"] != null) && (row["ActivitiesStartDate"].ToString() != ""))
            {
                filterValue = AppGlobal.ChkStr(row["ActivitiesStartDate"].ToString());
                // A date value V becomes convert(datetime, 'V'). Rows whose date column is null
                // still match, so the start bound keeps activities with no start date and the end
                // bound keeps those with no end date.
                filterValue = string.Format("convert(datetime, '{0}')", filterValue);
                str = str + " AND (ActivitiesStartDate is null or ActivitiesStartDate >= " + filterValue + ")";
            }
            if ((row["ActivitiesEndDate"] != null) && (row["ActivitiesEndDate"].ToString() != ""))
            {
                filterValue = AppGlobal.ChkStr(row["ActivitiesEndDate"].ToString());
                filterValue = string.Format("convert(datetime, '{0}')", filterValue);
                str = str + " AND (ActivitiesEndDate is null or  ActivitiesEndDate <= " + filterValue + ")";
            }
            // A value of -1 means no delete filter. A value of 0 matches rows with IsDelete 0 or
            // null, and any other value, for example 1, adds And IsDelete=1 only.
            if ((row["IsDelete"] != null) && (row["IsDelete"].ToString() != "-1"))
            {
                filterValue = AppGlobal.ChkStr(row["IsDelete"].ToString());
                if (filterValue == "0")
                {
                    str = str + " AND (IsDelete=0 or IsDelete is null)";
                }
                else
                {
                    str = str + " And IsDelete=1";
                }
            }
            // Mirrors the IsDelete rule with the null case on the other side: -1 skips the filter,
            // 1 matches isRun 1 or null, and any other value such as 0 matches isRun=0 only.
            if ((row["isRun"] != null) && (row["isRun"].ToString() != "-1"))
            {
                filterValue = AppGlobal.ChkStr(row["isRun"].ToString());
                if (filterValue == "1")
                {
                    str = str + " AND (isRun=1 or isRun is null)";
                }
                else
                {
                    str = str + " And isRun=0";
                }
            }
            int totalPage = 0;
            int totalRecord = 0;
            // The page and rows columns must be present and convertible to int, or Convert throws.
            // The page and record counts returned through the out parameters are not used here.
            DataSet data = BaseGetData.GetList(Bp.LoginSQLConnStr,out totalPage, out totalRecord,str.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "ActivitiesID", 1, "VIEW_HSPR_CommActivities_Filter", "ActivitiesID");
            return JSONHelper.ToEasyUiGrid(data);
        }

        private string Save(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string str = string.Empty;
            if (row["OpType"] != null)
            {
                // OpType is read from the row, not from the Operate argument, because that
                // argument is always Save when this method runs.
                switch (row["OpType"].ToString())
                {
                    case "edit":
                        return this.Edit(Data);

                    case "insert":
                        return this.Insert(Data);
                }
            }
            return str;
        }

        private string Shield(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommActivities_Shield(row["ActivitiesID"].ToString());
            return "true";
        }
    }
}
