/*
 * Serves the incident-location and feedback-option configuration screens: Operate takes the first
 * row of the posted table, picks a handler by the operation name and returns that handler's
 * string. Location rows are written to Tb_HSPR_IncidentPublicLocale through the private connection
 * string, while lists are paged through BaseGetData.GetList on the login connection and returned
 * as grid JSON. Deleting only sets IsDelete to 1, and the location list filters on
 * isnull(IsDelete,0) = 0, so deleted rows drop out of listings but stay in the table. Write
 * handlers answer "true|..." or "false|..." strings; list handlers answer grid JSON.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// 报事基础配置
    /// </summary>
    class IncidentBasicConfiguration : PubInfo
    {
        /// <summary>
        /// 操作入口
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="_Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable _Data)
        {
            string strResult = "";

            // Taken before the try, so an empty table throws IndexOutOfRangeException out of
            // Operate instead of yielding a "false|" string.
            DataRow Row = _Data.Rows[0];
            EasyUiTree tnTree = new EasyUiTree();
            try
            {
                // An operation name not matched below leaves strResult empty, so the caller gets
                // the empty string.
                switch (OpType)
                {
                    //获取报事地点列表
                    case "GetIncidentPublicLocaleList": strResult = GetIncidentPublicLocaleList(Row); break;
                    // 保存报事地点
                    case "SaveIncidentPublicLocaleList": strResult = SaveIncidentPublicLocale(Row); break;
                    // 删除报事地点
                    case "DelIncidentPublicLocale": strResult = DelIncidentPublicLocale(Row); break;
                    //设置必填
                    case "SetMustFill": strResult = SetMustFill(Row); break;
                    //效果反馈
                    case "GetReplySituationList": strResult = GetReplySituationList(Row); break;


                    default:
                        break;
                }

            }
            #region
            catch (Exception ex)
            {
                // Catches what the list handlers throw themselves, such as a missing page or rows
                // column or a non-numeric value in one; the answer is "false|" followed by the
                // exception message.
                strResult = string.Format("false|" + ex.Message);
            }
            #endregion
            return strResult;
        }
         

        /// <summary>
        /// 保存基础配置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SaveIncidentPublicLocale(DataRow Row)
        {
            string strResult = string.Empty;

            try
            {
                string IID = string.Empty;
                // Each value has its single quotes doubled so it stays inside its SQL string
                // literal: O'Brien is written into the statement as O''Brien.
                string OrderId = Row["OrderId"].ToString().Replace("'", "''");
                string DictionaryName = Row["DictionaryName"].ToString().Replace("'", "''");
                string Remarks = Row["Remarks"].ToString().Replace("'", "''");
                string LocaleType = Row["LocaleType"].ToString().Replace("'", "''");

                // The row's own OpType column, not Operate's argument, chooses update or insert;
                // any value other than "Edit", including empty, creates a new record.
                if (Row["OpType"].ToString() == "Edit")
                {
                    IID = Row["LocaleIID"].ToString().Replace("'", "''");

                    string str = @"UPDATE Tb_HSPR_IncidentPublicLocale SET
                                        OrderId='" + OrderId + "',DictionaryName='" + DictionaryName + "',Remarks='" + Remarks + "',LocaleType='" + LocaleType + @"'
                                        WHERE IID = '" + IID + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(str);
                }
                else
                {
                    // A new record gets a fresh GUID as IID and IsDelete 0, so it shows in
                    // listings at once.
                    IID = Guid.NewGuid().ToString();

                    string strSql = @"INSERT INTO Tb_HSPR_IncidentPublicLocale
                                    (IID,OrderId,DictionaryName,Remarks,LocaleType,IsDelete)
                                    VALUES
                                    ('" + IID + "','" + OrderId + "','" + DictionaryName + "','" + Remarks + "','" + LocaleType + "',0)";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                }

                strResult = "true|保存成功!";
            }
            catch (Exception Exc)
            {
                strResult = "false|保存失败【" + Exc.Message + "】";
            }

            return strResult;
        }

        /// <summary>
        /// 获取报事地点列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetIncidentPublicLocaleList(DataRow Row)
        {
            string strWhere = string.Empty;
            // LocaleType is read without a column check, so the posted row must carry it; an empty
            // value is not skipped and matches only rows whose LocaleType is the empty string.
            strWhere += @" and isnull(IsDelete,0) = 0 " +
                        @" And LocaleType = '" + Row["LocaleType"].ToString().Replace("'", "''") + @"' ";
            // Example: DictionaryName " pipe " is trimmed and adds " And DictionaryName like
            // '%pipe%' ", matching any name that contains pipe; blank or whitespace-only input
            // adds no name filter.
            if (Row["DictionaryName"].ToString().Trim() != "")
            {
                strWhere += @" And DictionaryName like '%" + Row["DictionaryName"].ToString().Trim().Replace("'", "''") + @"%' ";
            }
            int pageCount, recordCount;
            // Reads the view rather than the table the save handler writes, pages by the page and
            // rows columns, sorts on OrderId and keys on IID; pageCount and recordCount come back
            // through out parameters.
            DataSet ds = BaseGetData.GetList(
                                            Bp.LoginSQLConnStr, out pageCount, out recordCount
                                            , strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString())
                                            , "OrderId", 0, "View_Tb_HSPR_IncidentPublicLocale", "IID"
                                            );
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 删除报事地点
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DelIncidentPublicLocale(DataRow Row)
        {
            string strResult = string.Empty;

            try
            {
                string LocaleIID = Row["LocaleIID"].ToString().Replace("'", "''");

                // Soft delete: the record stays and listings skip it through the IsDelete filter.
                // The answer string does not depend on how many rows changed, so an IID that
                // matches nothing also reports success.
                string str = @" UPDATE Tb_HSPR_IncidentPublicLocale SET
                                        IsDelete=1
                                        WHERE IID = '" + LocaleIID + @"' ";
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(str);

                strResult = "true|保存成功!";
            }
            catch (Exception Exc)
            {
                strResult = "false|保存失败【" + Exc.Message + "】";
            }

            return strResult;
        }

        /// <summary>
        /// Hands LocaleType to the stored procedure Proc_Tb_HSPR_IncidentPublicLocale_Config_Update
        /// as an NVarChar parameter rather than as SQL text; any database error becomes "false|"
        /// plus the message.
        /// </summary>
        private string SetMustFill(DataRow Row)
        {
            string strResult = string.Empty;
            string LocaleType = Row["LocaleType"].ToString(); 
             int  intResultCount = 0;
            try
            {
           
                SqlParameter[] sqlPara = new SqlParameter[] {
                                    new SqlParameter("@LocaleType",SqlDbType.NVarChar)
                   };
       
                sqlPara[0].Value = LocaleType;

                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_HSPR_IncidentPublicLocale_Config_Update", sqlPara, out intResultCount);

                strResult = "true|修改成功!";
            }
            catch (Exception Exc)
            {
                strResult = "false|修改失败【" + Exc.Message + "】";
            }

            return strResult;
        }

        /// <summary>
        /// 获取效果反馈列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetReplySituationList(DataRow Row)
        {
            string strWhere = string.Empty;

            // Unlike the location list, the column is checked first, so a row without
            // DictionaryName lists every feedback option.
            if (Row.Table.Columns.Contains("DictionaryName") && Row["DictionaryName"].ToString().Trim() != "")
            {
                strWhere += @" And DictionaryName like '%" + Row["DictionaryName"].ToString().Trim().Replace("'", "''") + @"%' ";
            }

            int pageCount, recordCount;
            // Pages Tb_Dictionary_ReplySituation directly, sorting and keying on DictionaryCode;
            // no IsDelete filter applies here.
            DataSet ds = BaseGetData.GetList(
                        Bp.LoginSQLConnStr, out pageCount, out recordCount
                        , strWhere.ToString(),  Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString())
                        , "DictionaryCode", 0, "Tb_Dictionary_ReplySituation", "DictionaryCode"
                        );
            return JSONHelper.ToEasyUiGrid(ds);
        }

    }
}
