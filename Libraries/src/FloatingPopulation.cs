/*
 * Handles requests for registering floating residents: Operate reads the first row of the incoming
 * table, builds a SQL filter fragment from its columns and dispatches on the operation name. The
 * list operations pass that fragment, a table name and paging values to GetList. GetList runs the
 * paging procedure Proc_System_TurnPage and returns a DataSet, which is turned into grid JSON. The
 * save and edit operations pass row values as typed parameters to insert or update procedures and
 * return a success text, a key or the caught exception message. Each database call goes through a
 * new DbHelperSQLP built from the ContionString field, which is read from application settings.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using ELBELIA.DBUtility;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// 流动人口登记
    /// </summary>
    public class FloatingPopulation : PubInfo
    {
       /// <summary>
       /// 流动人口登记
       /// </summary>
       /// <param name="OpType"></param>
       /// <param name="Data"></param> 
       /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Rejecting a null table here stops the Rows[0] access below from failing with a less
            // specific exception.
            if (Data == null)
            {
                throw new ArgumentNullException("Data");
            }
            // These receive GetList's output parameters; only the returned DataSet is used
            // afterwards.
            int PageCount;
            int Counts;
            // Only the first row is read, and an empty table makes this indexer throw before any
            // operation runs.
            DataRow Row = Data.Rows[0];
            DataSet _ds;
            string result = "";
            // _Condition collects SQL fragments that each begin with ' and ', because GetList
            // appends them after 'WHERE 1=1'.
            string _Condition = string.Empty;
            string _Data = "";
            // CommID may hold several comma-separated ids, so '5,7' becomes ' and CommID
            // in('5','7')'. An empty value still yields in(''). The fragment is built for every
            // operation, even those that later replace or ignore it.
            if (Row.Table.Columns.Contains("CommID"))
            {
                string[] ids = Row["CommID"].ToString().Split(',');
                string inCondition = "";
                foreach (var id in ids)
                {
                    // Doubling single quotes keeps each id inside its own quoted SQL literal.
                    inCondition += "'" + id.Replace("'", "''") + "',";
                }
                // Removes the comma the loop leaves after the last id.
                inCondition = inCondition.TrimEnd(',');
                _Condition = " and CommID  in(" + inCondition + ")";
            }
            // Only FileAppUpSuccess uses the data column, and it simply echoes the value back.
            if (Row.Table.Columns.Contains("data"))
            {
                _Data = Row["data"].ToString();
            }

            switch (OpType)
            {
                //列表
                case "GetFloatingPopulationList":
                    // IID and CompanyName are optional exact-match filters added on top of any
                    // CommID filter.
                    if (Row.Table.Columns.Contains("IID"))
                    {
                        _Condition += string.Format(" and IID = '{0}' ", Row["IID"].ToString().Replace("'", "''"));
                    }
                    if (Row.Table.Columns.Contains("CompanyName"))
                    {
                        _Condition += string.Format(" and CompanyName = '{0}' ", Row["CompanyName"].ToString().Replace("'", "''"));
                    }
                    // The page and rows columns are required here, and a missing or non-numeric
                    // value throws from the column lookup or from Convert. Rows come from
                    // Tb_Configuratio_Info, sorted on IID with sort flag 0.
                    _ds = GetList(out PageCount, out Counts, _Condition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "Tb_Configuratio_Info", "IID");
                    result = JSONHelper.ToEasyUiGrid(_ds);
                    break;
                //问题列表
                case "GetQuestionList":
                    // Plain assignment replaces the CommID filter built above, so questions are
                    // selected only by ConfiguratioInfoIID and ordered by AddTime.
                    _Condition = string.Format(" and ConfiguratioInfoIID = '{0}'", Row["ConfiguratioInfoIID"].ToString().Replace("'", "''"));
                    _ds = GetList(out PageCount, out Counts, _Condition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 0, "Tb_Configuratio_Question", "IID");
                    result = JSONHelper.ToEasyUiGrid(_ds);
                    break;
                //附件列表
                case "GetFileListList":
                    // As with the question list, the CommID filter is replaced. Here the key
                    // column passed to the paging procedure is ID rather than IID.
                    _Condition = string.Format(" and ConfiguratioInfoIID = '{0}'", Row["ConfiguratioInfoIID"].ToString().Replace("'", "''"));
                    _ds = GetList(out PageCount, out Counts, _Condition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 0, "Tb_Configuratio_FileList", "ID");
                    result = JSONHelper.ToEasyUiGrid(_ds);
                    break;
                //获取小区名称
                case "GetRoomCommunity":
                    long roomId;
                    // The parse result is not checked: text that is not a number leaves roomId at
                    // 0, and the query still runs.
                    long.TryParse(Row["RoomID"].ToString(), out roomId);
                    // GetFilePassword reuses this variable by assigning it again, because all
                    // switch sections share one scope.
                    DbHelperSQLP dbp = new DbHelperSQLP(ContionString);
                    _ds = dbp.Query(string.Format("  SELECT * FROM view_HSPR_Room_Filter where RoomID=${0}", roomId));
                    result = JSONHelper.FromDataSet(_ds);
                    break;
                //部门查询
                case "SelectDepartmentList":
                    // This appends rather than assigns, unlike the question and file lists, so any
                    // CommID filter stays and deleted departments are left out.
                    _Condition +=" and IsDelete = 0";
                    _ds = GetList(out PageCount, out Counts, _Condition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "Tb_Configuratio_Department", "IID");
                    result = JSONHelper.ToEasyUiGrid(_ds);
                    break;
                //保存
                case "SavePopulation":
                    // The save helpers catch their own exceptions and return the message text, so
                    // a database error from them never reaches Operate as an exception.
                    result = SavePopulation(Row);
                    break;
                //编辑
                case "EditPopulation":
                    result = EditPopulation(Row);
                    break;
                //保存附件
                case "SaveFileList":
                    result = SaveFileList(Row);
                    break;
                //保存问题
                case "SaveQuestion":
                    result = SaveQuestion(Row);
                    break;
                //离职保存
                case "SaveResignation":
                    result = SaveResignation(Row);
                    break;
                case "GetFilePassword":
                    // The supplied password is hashed with MD532Upper and compared with the stored
                    // values. The result holds the matching rows of Tb_Configuratio_PassWord.
                    string strpassword = MD532Upper(Row["PassWord"].ToString());
                     dbp = new DbHelperSQLP(ContionString);
                    _ds = dbp.Query(" SELECT * FROM Tb_Configuratio_PassWord WHERE   PassWord='" + strpassword + "'");
                    result = JSONHelper.FromDataSet(_ds);
                    break;
                case "FileAppUp":
                    // No file handling happens here. Both upload cases only return a fixed
                    // message, and the second adds the data column value.
                    result = "上传成功";
                    break;
                case "FileAppUpSuccess":
                    result = "上传成功 图片地址:" + _Data;
                    break;
            }
            // An unrecognised OpType matches no case, so the empty string is returned.
            return result;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of the input with MD5 and writes each byte with the 'X' format,
        /// so a byte of 171 becomes 'AB'. The final ToUpper changes nothing, since 'X' already
        /// emits uppercase digits.
        /// </summary>
        public string MD532Upper(string vars)
        {
            string ss;
            // The using block disposes the MD5 instance once the hash has been computed.
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(vars));
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < hash.Length; i++)
                {
                    sb.Append(hash[i].ToString("X"));
                }
                ss = sb.ToString();
            }
            return ss.ToUpper();
        }

        /// <summary>
        /// 离职登记
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveResignation(DataRow Row)
        {
            // Updates OnlineState for the given IID through Proc_FloatingResignation_Update. The
            // procedure's DataSet is not read, and success is reported only as the fixed text
            // 操作成功.
            try
            {
                SqlParameter[] param = { new SqlParameter("@IID",SqlDbType.NVarChar,50),
                                       new SqlParameter("@OnlineState",SqlDbType.NVarChar,50)
                                       };
                param[0].Value = Row["IID"];
                param[1].Value = Row["OnlineState"];
                DbHelperSQLP dbp = new DbHelperSQLP(ContionString);
                var _ds = dbp.RunProcedure("Proc_FloatingResignation_Update", param, "RetDataSet");
            }
            catch (Exception e)
            {
                // Errors come back as text rather than being thrown, so callers must compare the
                // result with 操作成功 to tell success from failure.
                return e.Message;
            }
            return "操作成功";
        }
        /// <summary>
        /// 保存问题
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveQuestion(DataRow Row)
        {
            try
            {
                SqlParameter[] param = { new SqlParameter("@IID",SqlDbType.UniqueIdentifier,50),
                                       new SqlParameter("@ConfiguratioInfoIID",SqlDbType.NVarChar,50),
                                       new SqlParameter("@QuestionName",SqlDbType.NVarChar,50),
                                       new SqlParameter("@SelProperties",SqlDbType.NVarChar,50),
                                       new SqlParameter("@OptionContent",SqlDbType.NVarChar,50)
                                       };
                // Each call generates a new Guid, so repeating a request inserts a second question
                // instead of updating the first.
                Guid Gid = System.Guid.NewGuid();
                param[0].Value = Gid;
                // ConfiguratioInfoIID ties the question to a parent record, and GetQuestionList
                // filters on the same column.
                param[1].Value = Row["ConfiguratioInfoIID"];
                param[2].Value = Row["QuestionName"];
                param[3].Value = Row["SelProperties"];
                param[4].Value = Row["OptionContent"];
                DbHelperSQLP dbp = new DbHelperSQLP(ContionString);
                var _ds = dbp.RunProcedure("Proc_FloatingQuestion_Insert", param, "RetDataSet");
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return "操作成功";
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string EditPopulation(DataRow Row)
        {
            try
            {
                // IID is typed as UniqueIdentifier, so Row["IID"] has to be converted to a Guid
                // before it is assigned.
                SqlParameter[] param = { new SqlParameter ("@IID",SqlDbType.UniqueIdentifier),
                                       new SqlParameter ("@DepartmentName",SqlDbType.NVarChar,50),
                                       new SqlParameter("@Title",SqlDbType.NVarChar,50),
                                       new SqlParameter("@CustomerName",SqlDbType.NVarChar,50),
                                       new SqlParameter("@IdentificationNumber",SqlDbType.NVarChar,50),
                                       new SqlParameter("@ContactNumber",SqlDbType.NVarChar,50),
                                       new SqlParameter("@CurrentAddress",SqlDbType.NVarChar,50),
                                       new SqlParameter("@HouseAddress",SqlDbType.NVarChar,50),
                                       new SqlParameter("@PresentAddress",SqlDbType.NVarChar,50),
                                       new SqlParameter("@CompanyName",SqlDbType.NVarChar,50),
                                       new SqlParameter("@Sex ",SqlDbType.NVarChar),
                                       new SqlParameter("@Age ",SqlDbType.Int)
                                       };
                // Guid.Parse throws FormatException for a malformed IID, and the catch below turns
                // that into the returned message.
                param[0].Value = Guid.Parse(Row["IID"].ToString());
                param[1].Value = Row["DepartmentName"];
                param[2].Value = Row["Title"];
                param[3].Value = Row["CustomerName"];
                param[4].Value = Row["IdentificationNumber"];
                param[5].Value = Row["ContactNumber"];
                param[6].Value = Row["CurrentAddress"];
                param[7].Value = Row["HouseAddress"];
                param[8].Value = Row["PresentAddress"];
                param[9].Value = Row["CompanyName"];
                param[10].Value = Row["Sex"];
                param[11].Value = Row["Age"];
                DbHelperSQLP dbp = new DbHelperSQLP(ContionString);
                var _ds = dbp.RunProcedure("Proc_FloatingPopulationn_Update", param, "RetDataSet");
                // On success the caller gets back the IID it sent, and on failure it gets
                // exception text. The two can only be told apart by their content.
                return Row["IID"].ToString();
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePopulation(DataRow Row)
        {
            try
            {
                // The key is generated here rather than by the database, so it can be returned to
                // the caller after the insert.
                Guid Gid = Guid.NewGuid();
                SqlParameter[] param = { new SqlParameter ("@IID",SqlDbType.UniqueIdentifier,50),
                                       new SqlParameter("@HouseAddress",SqlDbType.NVarChar,50),
                                       new SqlParameter("@DepartmentName",SqlDbType.NVarChar,50),
                                       new SqlParameter("@CustomerName",SqlDbType.NVarChar,50),
                                       new SqlParameter("@Title",SqlDbType.NVarChar,50),
                                       new SqlParameter("@IdentificationNumber",SqlDbType.NVarChar,50),
                                       new SqlParameter("@ContactNumber",SqlDbType.NVarChar,50),
                                       new SqlParameter("@CurrentAddress",SqlDbType.NVarChar,50),
                                       new SqlParameter("@PresentAddress",SqlDbType.NVarChar,50),
                                       new SqlParameter("@OrganCode",SqlDbType.NVarChar,50),
                                       new SqlParameter("@CommID ",SqlDbType.Int),
                                       new SqlParameter("@CompanyName ",SqlDbType.NVarChar),
                                       new SqlParameter("@Sex ",SqlDbType.NVarChar),
                                       new SqlParameter("@Age ",SqlDbType.Int)
                                       };
                param[0].Value = Gid;
                param[1].Value = Row["HouseAddress"];
                param[2].Value = Row["DepartmentName"];
                param[3].Value = Row["CustomerName"];
                param[4].Value = Row["Title"];
                param[5].Value = Row["IdentificationNumber"];
                param[6].Value = Row["ContactNumber"];
                param[7].Value = Row["CurrentAddress"];
                param[8].Value = Row["PresentAddress"];
                // OrganCode is stored as 1 whatever the incoming row holds.
                param[9].Value = 1;
                // Here CommID is read as a single value for an Int parameter, whereas Operate
                // treated the same column as a comma-separated list. That filter is not used by
                // this operation.
                param[10].Value = Row["CommID"];
                param[11].Value = Row["CompanyName"];
                param[12].Value = Row["Sex"];
                param[13].Value = Row["Age"];
                DbHelperSQLP dbp = new DbHelperSQLP(ContionString);
                var _ds = dbp.RunProcedure("Proc_FloatingPopulationn_Insert", param, "RetDataSet");
                // Returns the new key as text so the caller can refer to the record it just
                // created.
                return Gid.ToString();
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// 保存附件
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveFileList(DataRow Row)
        {
            try
            {
                // FilePath is declared with room for 500 characters, while the other values are
                // declared with 50.
                SqlParameter[] param = { new SqlParameter ("@FileName",SqlDbType.NVarChar,50),
                                       new SqlParameter("@FilePath",SqlDbType.NVarChar,500),
                                       new SqlParameter("@FileType",SqlDbType.NVarChar,50),
                                       new SqlParameter("@FileSize",SqlDbType.NVarChar,50),
                                       new SqlParameter("@ConfiguratioInfoIID",SqlDbType.NVarChar,50)
                                       };
                param[0].Value = Row["FileName"];
                param[1].Value = Row["FilePath"];
                param[2].Value = Row["FileType"];
                param[3].Value = Row["FileSize"];
                // Links the attachment to its parent record, and GetFileListList lists attachments
                // by the same column.
                param[4].Value = Row["ConfiguratioInfoIID"];
                DbHelperSQLP dbp = new DbHelperSQLP(ContionString);
                var _ds = dbp.RunProcedure("Proc_FloatingFileList_Insert", param, "RetDataSet");
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return "操作成功";
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <param name="SQLView"></param>
        /// <param name="SQLParaKey"></param>
        /// <returns></returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the static connection string of BusinessRule.DbHelperSQL, which every user of
            // that class shares. The query below runs through its own DbHelperSQLP instance.
            BusinessRule.DbHelperSQL.ConnectionString = ContionString;
            SqlParameter[] param = {
											new SqlParameter("@FldName", SqlDbType.VarChar, 255),
											new SqlParameter("@PageSize", SqlDbType.Int),
											new SqlParameter("@PageIndex", SqlDbType.Int),
											new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
											new SqlParameter("@Sort", SqlDbType.Int),
											new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
											new SqlParameter("@Id", SqlDbType.VarChar, 50),
											new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
											new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
									};
            param[0].Value = "*"; //要显示的表或多个表的连接列表
            param[1].Value = PageSize; //每页的大小
            param[2].Value = PageIndex; //当前的页码
            param[3].Value = SortField; //用逗号分隔的排序字段名
            param[4].Value = Sort; //0 升序 1 降序
            // The caller's condition is appended after 'WHERE 1=1', so it must be empty or start
            // with ' and '. For example, Tb_Configuratio_Department with ' and IsDelete = 0' gives
            // 'SELECT * FROM Tb_Configuratio_Department WHERE 1=1  and IsDelete = 0'.
            param[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition; //限定查询结果的谓词      
            param[6].Value = SQLParaKey;//用于 distinct 的不重复列

            DbHelperSQLP dbp = new DbHelperSQLP(ContionString);
            var _ds = dbp.RunProcedure("Proc_System_TurnPage", param, "RetDataSet");
            // Output parameters are filled only once the procedure has run, so they are read after
            // RunProcedure returns.
            PageCount = Convert.ToInt32(param[7].Value);
            Counts = Convert.ToInt32(param[8].Value);
            return _ds;
        }
        /// <summary>
        /// 当前商户登录用数据库连接语句
        /// </summary>
        private string ContionString = System.Configuration.ConfigurationManager.AppSettings["SQLContionString_AppPage"];
    }
}
