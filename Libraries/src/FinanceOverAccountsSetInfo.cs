/*
 * Reads the first row of a request table and, by operation name, lists over-account settings as
 * paged EasyUI grid JSON, saves one setting record, or runs a stored procedure once per month
 * across a month range. Operate is the single entry point, and it turns save outcomes into a
 * "true|" or "false|" string followed by a message. Both list methods build a SQL filter fragment,
 * pass it to the business layer and also keep it on Bp.LoginExcelSQL. The month-range methods read
 * year, first month, last month and day columns and build one date per month with
 * AppGlobal.CheckDate.
 */
using ELBELIA.BLL.HSPR;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    public class FinanceOverAccountsSetInfo : PubInfo
    {
        /// <summary>
        /// Rows[0] is read before dispatch, so an empty table throws for every operation. An
        /// unrecognised OpType returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet dataSet = new DataSet();
            DataRow row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {   
                case "GetList":
                    result = GetList(Data);
                    break;
                case "GetListByCommID":
                    result = GetListByCommID(Data);
                    break;
                // A positive return from the last month's procedure call counts as success.
                case "SetOverAccountEndDate":  //设置归档截止日期
                    if (SetOverAccountEndDate(Data) > 0)
                    {
                        result = "true|保存成功";
                    }
                    else
                    {
                        result = "false|保存失败";
                    }
                    break;
                // Insert and update share this case, and Insert chooses between them from the
                // row's ID.
                case "Insert":
                    if (Insert(row) > 0)
                    {
                        result = "true|保存成功";
                    }
                    else
                    {
                        result = "false|保存失败";
                    }
                    break;
                case "CheckIsSeted":
                    result = CheckIsSeted(Data);
                    break;
                default:
                    break;
            }
            return result;
        }

        

        /// <summary>
        /// Maps the row onto the model and always stamps the current login user as
        /// OverAccountPerson. An empty ID means a new record, which gets a fresh Guid plus the
        /// login's organ code and CommID. Otherwise the organ code and CommID come from the row and
        /// the record is updated. Any exception from Add or Update is turned into 0, which Operate
        /// reports as failure.
        /// </summary>
        private int Insert(DataRow Row)
        {
            int result = 0;
            Tb_HSPR_FinanceOverAccountsSetInfo Model = new Tb_HSPR_FinanceOverAccountsSetInfo();
            Model = BaseModel<Tb_HSPR_FinanceOverAccountsSetInfo>.ToModel(Row);
            Model.OverAccountPerson = Bp.LoginUserName;
            if (string.IsNullOrEmpty(Model.ID.ToString()))
            {
                Model.ID = Guid.NewGuid();
                Model.OrganCode = Bp.LoginOrganCode;
                Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    result = new Bll_Tb_HSPR_FinanceOverAccountsSetInfo().Add(Model);
                }
                catch
                {
                    result = 0;
                }
            }
            else
            {
                try
                {
                    result = new Bll_Tb_HSPR_FinanceOverAccountsSetInfo().Update(Model);
                }
                catch (Exception)
                {
                    result = 0;
                }

            }
            return result;
        }


        /// <summary>
        /// Runs Proc_SetFinanceOverAccountsEndDate once for each month from OverAccountMouth1 to
        /// OverAccountMouth2 inclusive, all with the same CommIDs string and day. For months 3 to 5
        /// that is three calls, and only the third call's return value is kept. If the first month
        /// is greater than the last, nothing runs and 0 is returned.
        /// </summary>
        int SetOverAccountEndDate(DataTable Data)
        {
            int result = 0;
            DataRow Row = Data.Rows[0];

            // Convert.ToInt32 throws on an empty or non-numeric value, so all four columns must
            // hold integers.
            int OverAccountYear = Convert.ToInt32(Row["OverAccountYear"].ToString());
            int OverAccountMouth1 = Convert.ToInt32(Row["OverAccountMouth1"].ToString());
            int OverAccountMouth2 = Convert.ToInt32(Row["OverAccountMouth2"].ToString());
            int OverAccountDay = Convert.ToInt32(Row["OverAccountDay"].ToString());
            DateTime OverAccountSetDate = DateTime.Now;
            for (int i = OverAccountMouth1; i <= OverAccountMouth2; i++)
            {
                int OverAccountMouth = i;

                // The day is passed to CheckDate for every month, so it is left to CheckDate to
                // produce the date for months shorter than that day.
                OverAccountSetDate = AppGlobal.CheckDate(OverAccountYear, OverAccountMouth, OverAccountDay);
                SqlParameter[] parameters = {
                                        new SqlParameter("@CommIDs",SqlDbType.NVarChar),
                                        new SqlParameter("@OverAccountYear",SqlDbType.Int),
                                        new SqlParameter("@OverAccountMouth",SqlDbType.Int),
                                        new SqlParameter("@OverAccountPerson",SqlDbType.NVarChar,50),
                                        new SqlParameter("@OverAccountSetDate",SqlDbType.DateTime),
                                        };
                parameters[0].Value = Row["CommIDs"].ToString();
                parameters[1].Value = OverAccountYear;
                parameters[2].Value = OverAccountMouth;
                parameters[3].Value = Bp.LoginUserName.ToString();
                parameters[4].Value = OverAccountSetDate;
                DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                helper.RunProcedure("Proc_SetFinanceOverAccountsEndDate", parameters, out result);
            }
            return result;
        }


        /// <summary>
        /// Each filter is added only when its column exists and is non-empty. Text values have
        /// single quotes doubled before they are placed into the SQL fragment.
        /// </summary>
        public string GetList(DataTable Data)
        {
            DataSet dataSet = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();

            string CommIDs = string.Empty;
            string ReverseOverAccountPerson = string.Empty;
            string OverAccountState = string.Empty;
            string OrganCode = string.Empty;
            if (Data.Columns.Contains("CommIDs"))
            {
                CommIDs = Row["CommIDs"].ToString();
            }
            if (Data.Columns.Contains("ReverseOverAccountPerson"))
            {
                ReverseOverAccountPerson = Row["ReverseOverAccountPerson"].ToString();
            }
            if (Data.Columns.Contains("OverAccountState"))
            {
                OverAccountState = Row["OverAccountState"].ToString();
            }
            if (Data.Columns.Contains("OrganCode"))
            {
                OrganCode = Row["OrganCode"].ToString();
            }
            if (!string.IsNullOrEmpty(OrganCode))
            {
                sbWhere.Append(" AND OrganCode = '" + OrganCode.Replace("'", "''") + "' ");
            }
            if (!string.IsNullOrEmpty(CommIDs))
            {
                // Wrapping both sides in commas makes this an exact match against a list. With
                // CommIDs "12, 15", spaces are removed to give ",12,15,", so CommID 15 (",15,")
                // matches, while CommID 1 (",1,") does not.
                sbWhere.Append(" AND CHARINDEX(',' + CAST(CommID AS VARCHAR(20)) + ',',',' + '" + CommIDs.Replace(" ", "").Replace("'", "''") + "' + ',')>0 ");
            }
            if (!string.IsNullOrEmpty(ReverseOverAccountPerson))
            {
                sbWhere.Append(" AND ReverseOverAccountPerson = '" + ReverseOverAccountPerson.Replace("'", "''") + "' ");
            }

            if (!string.IsNullOrEmpty(OverAccountState))
            {
                // "0" keeps rows whose set date is later than the server time, and any other
                // non-empty value keeps earlier ones. A row dated exactly at GETDATE() matches
                // neither.
                if (OverAccountState == "0")
                {
                    sbWhere.Append(" AND OverAccountSetDate > GETDATE() ");
                }
                else
                {
                    sbWhere.Append(" AND OverAccountSetDate < GETDATE() ");
                }
            }
            // Soft-deleted rows are always excluded, and a NULL IsDelete counts as not deleted.
            sbWhere.Append(" and isnull(IsDelete,0)!=1");
            int pageCount, recordCount;
            // The page number and page size come from the "page" and "rows" columns, and the
            // results are sorted by organ, community, year and month.
            dataSet = new Bll_Tb_HSPR_FinanceOverAccountsSetInfo().GetList(out pageCount, out recordCount, sbWhere.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                "OrganCode,CommID,OverAccountYear,OverAccountMonth",1);
            Bp.LoginExcelSQL = sbWhere.ToString();
            return JSONHelper.ToEasyUiGrid(dataSet);
        }



        /// <summary>
        /// Ignores the request's filters and lists only non-deleted rows with IsEffect = 0 for the
        /// logged-in CommID, ordered by month. Only paging is read from the row.
        /// </summary>
        public string GetListByCommID(DataTable Data)
        {
            DataSet dataSet = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" AND ISNULL(IsDelete,0)!=1 AND COMMID = " + Bp.LoginCommID + " AND IsEffect = 0");
            int pageCount, recordCount;
            dataSet = new Bll_Tb_HSPR_FinanceOverAccountsSetInfo().GetList(out pageCount, out recordCount, sbWhere.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                "OverAccountMonth",1);
            Bp.LoginExcelSQL = sbWhere.ToString();
            return JSONHelper.ToEasyUiGrid(dataSet);
        }

        public string CheckIsSeted(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            int result;
            int IsSeted = 0;
            string CommIDName = string.Empty;
            int OverAccountYear = Convert.ToInt32(Row["OverAccountYear"].ToString());
            int OverAccountMouth1 = Convert.ToInt32(Row["OverAccountMouth1"].ToString());
            int OverAccountMouth2 = Convert.ToInt32(Row["OverAccountMouth2"].ToString());
            int OverAccountDay = Convert.ToInt32(Row["OverAccountDay"].ToString());
            DateTime OverAccountSetDate = DateTime.Now;
            for (int i = OverAccountMouth1; i <= OverAccountMouth2; i++)
            {
                int OverAccountMouth = i;

                OverAccountSetDate = AppGlobal.CheckDate(OverAccountYear, OverAccountMouth, OverAccountDay);
                SqlParameter[] parameters = {
                                        new SqlParameter("@CommIDs",SqlDbType.VarChar),
                                        new SqlParameter("@OverAccountYear",SqlDbType.Int),
                                        new SqlParameter("@OverAccountMouth",SqlDbType.Int),
                                        new SqlParameter("@OverAccountSetDate",SqlDbType.DateTime),
                                        new SqlParameter("@IsSeted",SqlDbType.Int,4,ParameterDirection.Output,true,0,0,string.Empty,DataRowVersion.Default,null),
                };

                parameters[0].Value = Row["CommIDs"].ToString();
                parameters[1].Value = OverAccountYear;
                parameters[2].Value = OverAccountMouth;
                parameters[3].Value = OverAccountSetDate;

                DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                helper.RunProcedure("Proc_CheckIsSeted", parameters, out result);
                // The integer returned by the procedure itself is ignored, and only the output
                // flag decides the result.
                IsSeted = AppGlobal.StrToInt(parameters[4].Value.ToString());
                if (IsSeted > 0)
                {
                    return IsSeted.ToString();
                }
            }
            return IsSeted.ToString();
        }
    }
}
