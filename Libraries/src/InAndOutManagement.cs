/*
 * Serves entry and exit management requests: Operate takes the first row of the incoming table and
 * picks a branch by OpType. Most branches pass that row's fields as SqlParameters to a stored
 * procedure on the private connection string and turn the returned DataSet into JSON, usually in
 * EasyUI grid form. The file list, file delete and pass-card type branches instead run inline SQL
 * on the login connection string from bp. An unmatched OpType falls through the switch and returns
 * an empty string.
 */
namespace Libraries
{
    using ELBELIA.DBUtility;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class InAndOutManagement : PubInfo
    {
        /// <summary>
        /// Source of the logged-in user's code and login connection string; every branch that needs
        /// the user or that connection reads them from this instance.
        /// </summary>
        private BasePage bp = new BasePage();
        /// <summary>
        /// PageCount and Counts receive the out values of the last GetList call; each GetFileList
        /// request overwrites them.
        /// </summary>
        private int PageCount;
        private int Counts;

        public override string Operate(string OpType, DataTable Data)
        {
            string htmlStr = "";
            DataSet Ds = new DataSet();
            // Only the first row is ever read. An empty table throws here, before the switch runs,
            // so callers must send at least one row.
            DataRow PubRow = Data.Rows[0];
            switch (OpType)
            {
                //声明信息查询
                case "DeclarationInformationInquiry":
                    htmlStr = DeclarationInformationInquiry(PubRow);
                    break;
                //一键打印
                case "PrintList":
                    htmlStr = PrintList(PubRow);
                    break;
                //声明信息查询详情
                case "DeclarationInformationInquiryInfo":
                    htmlStr = DeclarationInformationInquiryInfo(PubRow);
                    break;
                //执行记录
                case "InOutRecordList":
                    htmlStr = InOutRecordList(PubRow);
                    break;
                //出入查询
                case "AccessRecordQuery":
                    htmlStr = AccessRecordQuery(PubRow);
                    break;
                //自行登记
                case "UserHealthyInfo":
                    htmlStr = UserHealthyInfo(PubRow);
                    break;
                //部门菜单
                case "DepMenuList":
                    htmlStr = DepMenuList(PubRow);
                    break;
                //文件列表
                case "GetFileList":
                    // Base filter that hides soft-deleted files; ISNULL makes rows with a NULL
                    // IsDelete count as not deleted.
                    string StrWhere = " AND ISNULL(IsDelete,0) = 0";
                    // KeyId is optional: if the column is missing or its value is empty, every
                    // file that is not deleted is listed.
                    if (PubRow.Table.Columns.Contains("KeyId") && !string.IsNullOrEmpty(PubRow["KeyId"].ToString()))
                    {
                        // Single quotes are doubled before the value goes inside the quoted
                        // literal, so a value such as A'B becomes A''B.
                        StrWhere += string.Format("AND KeyId ='{0}'", PubRow["KeyId"].ToString().Replace("'", "''"));
                    }
                    // Asks for page 1 with int.MaxValue rows, so all matching files come back in a
                    // single page sorted on AddTime.
                    DataSet dsFile = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrWhere, 1, int.MaxValue, "AddTime", 1, "Tb_IOM_File", "Id");
                    htmlStr = JSONHelper.ToEasyUiGrid(dsFile);
                    break;
                //文件删除
                case "DelFile":
                    // Any exception is caught and its message becomes the result, so callers
                    // should treat any reply other than "true" as a failure.
                    try
                    {
                        if (PubRow.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(PubRow["Id"].ToString()))
                        {
                            // This is a soft delete: the row stays in the table, marked with
                            // IsDelete=1, the deleting user's code and the server time. That flag
                            // is what keeps it out of the GetFileList filter.
                            string upStr = " update Tb_IOM_File set IsDelete=1,DelUserId='"+ bp.LoginUserCode + "',DelTime=getdate() where id ='" + PubRow["Id"].ToString().Replace("'", "''") + "'";
                            new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(upStr);
                        }
                        // Returns "true" even when no Id was sent or no row matched, because the
                        // affected-row count is not checked.
                        htmlStr = "true";
                    }
                    catch (Exception ex)
                    {
                        htmlStr = ex.Message.ToString();
                    }
                    break;

                case "ChangPassCardType":
                    try
                    {
                        if (PubRow.Table.Columns.Contains("PassCardId") && !string.IsNullOrEmpty(PubRow["PassCardId"].ToString()))
                        {
                            // Sets PassTypeCode to the TypeCode of the first non-deleted card type
                            // whose name equals the literal. If no such type exists, the subquery
                            // yields NULL and that NULL is written.
                            string StrSql = "UPDATE dbo.Tb_IOM_PassCard SET PassTypeCode=(select top 1 TypeCode from Tb_IOM_PassCardType where TypeName='复工卡' and isnull(isdelete,0)=0) WHERE IID='" + PubRow["PassCardId"].ToString().Replace("'", "''") + "'";
                            new DbHelperSQLP(bp.LoginSQLConnStr).ExecuteSql(StrSql);
                        }
                        // As in DelFile, "true" is returned whether or not the PassCardId column
                        // was present or matched a card.
                        htmlStr = "true";
                    }
                    catch (Exception ex)
                    {
                        htmlStr = ex.Message.ToString();
                    }
                    break;
            }
            return htmlStr;
        }

        #region 进出管理
        /// <summary>
        /// 声明信息查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DeclarationInformationInquiry(DataRow Row)
        {
            // Every column named here must exist in Row, or the DataRow indexer throws. Text
            // values are trimmed. page and rows must be integer strings, since Convert.ToInt32
            // throws on text like "" or "abc". For example, page "2" and rows "20" are passed on
            // as the integers 2 and 20.
            SqlParameter[] sqlParams =
            {
                new SqlParameter("@OrganCode",Row["OrganCode"].ToString().Trim()),
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
                new SqlParameter("@RoomSign",Row["RoomSign"].ToString().Trim()),
                new SqlParameter("@CustName",Row["CustName"].ToString().Trim()),
                new SqlParameter("@Relation",Row["Relation"].ToString().Trim()),
                new SqlParameter("@PersonName",Row["PersonName"].ToString().Trim()),
                new SqlParameter("@Gender",Row["Gender"].ToString().Trim()),
                new SqlParameter("@IDNumber",Row["IDNumber"].ToString().Trim()),
                new SqlParameter("@Phone", Row["Phone"].ToString().Trim()),
                new SqlParameter("@RegistrationTimeBg",Row["RegistrationTimeBg"].ToString().Trim()),
                new SqlParameter("@RegistrationTimeEnd",Row["RegistrationTimeEnd"].ToString().Trim()),
                new SqlParameter("@PassCardType",Row["PassCardType"].ToString().Trim()),
                new SqlParameter("@AddName",Row["AddName"].ToString().Trim()),
                new SqlParameter("@LoginUserCode", bp.LoginUserCode),
                new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
            };
            // The result table is named RetDataSet and the whole set is turned into grid JSON for
            // the paged list.
            DataSet Ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_IOM_DeclarationInformationInquiry", sqlParams, "RetDataSet");
            string htmlStr = JSONHelper.ToEasyUiGrid(Ds);
            return htmlStr;
        }
        /// <summary>
        /// 一键打印
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string PrintList(DataRow Row)
        {
            // idList is passed on as one trimmed string; how it is split into ids is left to the
            // procedure.
            SqlParameter[] sqlParams =
            {
                new SqlParameter("@idList",Row["idList"].ToString().Trim()),
                new SqlParameter("@OrganCode",Row["OrganCode"].ToString().Trim()),
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
                new SqlParameter("@LoginUserCode", bp.LoginUserCode)
            };
            DataSet Ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_IOM_PrintList", sqlParams, "RetDataSet");
            // Only the first result table is serialized, as plain JSON rather than grid format. If
            // the procedure returns no tables, Tables[0] throws.
            string htmlStr = JSONHelper.FromDataTable(Ds.Tables[0]);
            return htmlStr;
        }
        /// <summary>
        /// 声明信息查询详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DeclarationInformationInquiryInfo(DataRow Row)
        {
            // The only input is KeyId. The InOutRecordList method below takes the same single key.
            SqlParameter[] sqlParams =
            {
                new SqlParameter("@KeyId",Row["KeyId"].ToString().Trim())
            };
            DataSet Ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_IOM_DeclarationInformationInquiryInfo", sqlParams, "RetDataSet");
            // FromDataSet serializes the whole DataSet, so every result table the procedure
            // returns reaches the caller.
            string htmlStr = JSONHelper.FromDataSet(Ds);
            return htmlStr;
        }
        /// <summary>
        /// 执行记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string InOutRecordList(DataRow Row)
        {
            SqlParameter[] sqlParams =
            {
                new SqlParameter("@KeyId",Row["KeyId"].ToString().Trim())
            };
            // Same KeyId input as the detail query, but the result is shaped as grid JSON for a
            // list of records.
            DataSet Ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_IOM_InOutRecordList", sqlParams, "RetDataSet");
            string htmlStr = JSONHelper.ToEasyUiGrid(Ds);
            return htmlStr;
        }
        #endregion

        #region 进出查询
        /// <summary>
        /// 出入查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string AccessRecordQuery(DataRow Row)
        {
            // Both bounds of the release time and body temperature ranges are sent as trimmed
            // strings; parsing and any empty-bound handling happen in the procedure. page and rows
            // go through Convert.ToInt32 as in DeclarationInformationInquiry.
            SqlParameter[] sqlParams =
            {
                new SqlParameter("@OrganCode",Row["OrganCode"].ToString().Trim()),
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
                new SqlParameter("@RoomSign",Row["RoomSign"].ToString().Trim()),
                new SqlParameter("@Relation",Row["Relation"].ToString().Trim()),
                new SqlParameter("@PersonName",Row["PersonName"].ToString().Trim()),
                new SqlParameter("@IDNumber",Row["IDNumber"].ToString().Trim()),
                new SqlParameter("@ActionType", Row["ActionType"].ToString().Trim()),
                new SqlParameter("@ReleaseTimeBg",Row["ReleaseTimeBg"].ToString().Trim()),
                new SqlParameter("@ReleaseTimeEnd",Row["ReleaseTimeEnd"].ToString().Trim()),
                new SqlParameter("@UserName",Row["UserName"].ToString().Trim()),
                new SqlParameter("@BodyTemperatureBg",Row["BodyTemperatureBg"].ToString().Trim()),
                new SqlParameter("@BodyTemperatureEnd",Row["BodyTemperatureEnd"].ToString().Trim()),
                new SqlParameter("@LoginUserCode", bp.LoginUserCode),
                new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
            };
            DataSet Ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_IOM_AccessRecordQuery", sqlParams, "RetDataSet");
            string htmlStr = JSONHelper.ToEasyUiGrid(Ds);
            return htmlStr;
        }
        #endregion

        #region 自行登记
        /// <summary>
        /// 自行登记
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string UserHealthyInfo(DataRow Row)
        {
            // Same pattern as DeclarationInformationInquiry, with fewer filters, calling
            // Proc_IOM_OneselfRegistration. Missing columns or non-numeric page and rows throw.
            SqlParameter[] sqlParams =
            {
                new SqlParameter("@OrganCode",Row["OrganCode"].ToString().Trim()),
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
                new SqlParameter("@RoomSign",Row["RoomSign"].ToString().Trim()),
                new SqlParameter("@PersonName",Row["PersonName"].ToString().Trim()),
                new SqlParameter("@Gender",Row["Gender"].ToString().Trim()),
                new SqlParameter("@IDNumber",Row["IDNumber"].ToString().Trim()),
                new SqlParameter("@Phone", Row["Phone"].ToString().Trim()),
                new SqlParameter("@RegistrationTimeBg",Row["RegistrationTimeBg"].ToString().Trim()),
                new SqlParameter("@RegistrationTimeEnd",Row["RegistrationTimeEnd"].ToString().Trim()),
                new SqlParameter("@LoginUserCode", bp.LoginUserCode),
                new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
            };
            DataSet Ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_IOM_OneselfRegistration", sqlParams, "RetDataSet");
            string htmlStr = JSONHelper.ToEasyUiGrid(Ds);
            return htmlStr;
        }
        #endregion

        #region 部门菜单列表
        /// <summary>
        /// 部门菜单列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DepMenuList(DataRow Row)
        {
            // Both parameters are declared as VarChar of length 3999 and given values afterwards.
            // OrganCode is set to an empty string, so only the user code is used to look up the
            // rows.
            SqlParameter[] parameters =
            {
                new SqlParameter("@UserCode",SqlDbType.VarChar,3999),
                new SqlParameter("@OrganCode",SqlDbType.VarChar,3999)
            };
            parameters[0].Value = bp.LoginUserCode;
            parameters[1].Value = "";
            // Runs on the login connection, unlike the other query methods, and keeps only the
            // first returned table.
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).RunProcedure("Proc_Tb_Sys_RoleData_BuildRoleView_Comm", parameters, "dt").Tables[0];
            EasyUiTree Ety = new EasyUiTree();
            // A comma-separated list of extra column names from dt that is handed to the tree
            // builder together with the key, name and parent column names.
            string fieldName = "OrganCode,CommID,ParentCode,CommType,LevelName";
            string DeptData = Ety.GetTreeJsonByTable(dt, "OrganCode", "OrganName", "ParentCode", "", fieldName);
            return DeptData;
        }
        #endregion
    }
}
