/*
 * Pulls department and person records from ZKEco into two local sync tables, lets users bind those
 * rows to ERP departments and persons, pushes new ERP records to the ZKEco HTTP service, and
 * serves paged grid data for the screens. The pull methods run a stored procedure that returns
 * ZKEco rows and compare each row with the sync tables by ZKEco number or pin. Unbound rows are
 * deleted and re-inserted, bound rows get an update queued when their fields differ, and unseen
 * rows are inserted. The push methods log in with ZKEcoLoginBody, use the returned msg as a token,
 * post one tab-separated record, and write a bound sync row when ZKEco answers ret "0".
 * ZKEcoHttpPost and ZKEcoHttpGet turn a WebException into a JSON reply with ret "1", so callers
 * parse success and failure the same way.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Model;
using System.Text;
using System.Web;
using System.Web.SessionState;
using DapperExtensions;
using System.IO;
using System.Configuration;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 人员基础信息档案
    /// </summary>
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 执行ZKEco部门信息同步功能
        /// 将ZKEco部门信息同步至本地同步表内
        /// </summary>
        /// <param name="Row">前台数据行，包含部门筛选数据项</param>
        /// <returns></returns>
        public string ZKEcoDepartSync(DataRow Row)
        {

            // Both filters keep their defaults (empty string and 0) when the column is absent or
            // empty, and are then passed to the stored procedure as they are.
            string deptnumber = string.Empty;
            int iscontainchil = 0;

            if (Row.Table.Columns.Contains("deptnumber") && !string.IsNullOrEmpty(Row["deptnumber"].ToString()))
            {
                deptnumber = Row["deptnumber"].ToString();
            }

            if (Row.Table.Columns.Contains("iscontainchil") && !string.IsNullOrEmpty(Row["iscontainchil"].ToString()))
            {
                // Convert.ToInt32 throws a FormatException for non-numeric text, before any
                // database call is made.
                iscontainchil = Convert.ToInt32(Row["iscontainchil"]);
            }

            // Header of a multi-row INSERT. The loop appends the VALUES tuples to insertvalues,
            // and the whole statement runs once after the loop.
            string sql = @"insert into Tb_Sys_Department_ZKEDepartSync
                                            (DepartID, ZKEDeptnumbe, ZKEDeptname, ZKEParent, ERPDepCode, ERPSortDepCode, ERPDepName, InputTime, InputOperID, IsDelete)
                                            values
                                             ";
            string insertvalues = string.Empty;
            string updatevalues = string.Empty;
            int synccount = 0;
            int hascount = 0;
            // This sets the static DbHelperSQL connection string. Every query in this method goes
            // through DbHelperSQLP with PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] parameters = new SqlParameter[]{
                                    new SqlParameter("@deptnumber", SqlDbType.VarChar,50),
                                    new SqlParameter("@iscontainchil", SqlDbType.Int)                                
                                };
            parameters[0].Value = deptnumber;
            parameters[1].Value = iscontainchil;      
            DbHelperSQLP DBconved = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The first result table supplies the columns deptnumbe, deptname and parent, which
            // the loop reads.
            DataTable dtretZKDepartment = DBconved.RunProcedure("proc_tb_pm_GetZKEdepartments", parameters, "RetDataSet").Tables[0];
            for (int i = 0; i < dtretZKDepartment.Rows.Count; i++)
            {
                DataRow row = dtretZKDepartment.Rows[i];
                // Finds the live sync row for this ZKEco number, where live means IsDelete is null
                // or 0.
                string strSql = string.Format(@"select * from Tb_Sys_Department_ZKEDepartSync
                                                                where ZKEDeptnumbe  = '{0}' and ISNULL(IsDelete,0) = 0 ", EscapeSqlQuote(dtretZKDepartment.Rows[i]["deptnumbe"]));
                DataTable parentDepartment = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
                if (parentDepartment != null && parentDepartment.Rows.Count > 0)
                {
                    // A row with no ERPDepCode is unbound. It is deleted, and control falls
                    // through to re-insert it with the current ZKEco values. A bound row is kept,
                    // so its binding is preserved.
                    if (string.IsNullOrEmpty(parentDepartment.Rows[0]["ERPDepCode"].ToString()))
                    {
                        string delsql = string.Format(@" delete Tb_Sys_Department_ZKEDepartSync where ZKEDeptnumbe = '{0}'  and ISNULL(IsDelete,0) = 0 ", EscapeSqlQuote(row["deptnumbe"]));
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(delsql);
                    }
                    else
                    {
                        // The update is queued when the name or the parent differs from the
                        // stored values.
                        if (!parentDepartment.Rows[0]["ZKEDeptname"].ToString().Equals(row["deptname"].ToString()) || !parentDepartment.Rows[0]["ZKEParent"].ToString().Equals(row["parent"].ToString()))
                        {
                            updatevalues += string.Format(@"update Tb_Sys_Department_ZKEDepartSync set
                                                    ZKEDeptname ='{1}',ZKEParent = '{2}'
                                                     where ZKEDeptnumbe = '{0}'  and ISNULL(IsDelete,0) = 0;", EscapeSqlQuote(row["deptnumbe"]), EscapeSqlQuote(row["deptname"]), EscapeSqlQuote(row["parent"]));
                        }
                        // hascount counts every bound row, whether or not an update was queued.
                        // The continue skips the insert.
                        hascount++;
                        continue;
                    }
                }
                // Only the first tuple has no leading comma. Three new departments, for example,
                // produce " (...) ,(...) ,(...)", which forms a valid VALUES list.
                if (string.IsNullOrEmpty(insertvalues))
                {
                    // The three ERP columns stay null until ZKEcoDepartSyncERPUpdate fills them.
                    // The row is recorded under bp.LoginUserCode with the current time.
                    insertvalues += string.Format(@" (NEWID(), '{0}', '{1}', '{2}', null, null, null, GETDATE(), '{3}', 0)", EscapeSqlQuote(row["deptnumbe"]), EscapeSqlQuote(row["deptname"]), EscapeSqlQuote(row["parent"]), EscapeSqlQuote(bp.LoginUserCode));
                }
                else
                {
                    insertvalues += string.Format(@" ,(NEWID(), '{0}', '{1}', '{2}', null, null, null, GETDATE(), '{3}', 0)", EscapeSqlQuote(row["deptnumbe"]), EscapeSqlQuote(row["deptname"]), EscapeSqlQuote(row["parent"]), EscapeSqlQuote(bp.LoginUserCode));
                }
            }
            // Queued updates end in semicolons, so all of them run as one batch.
            if (!string.IsNullOrEmpty(updatevalues))
            {
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updatevalues);
            }
            // ret is the number of rows inserted. It is 0 when no department was new, because the
            // insert is then skipped.
            int ret = string.IsNullOrEmpty(insertvalues) ? 0 : new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql + insertvalues);
            // Only a positive insert count gives the success text with both counters. A run with
            // no new rows returns the fixed failure string, even when updates were applied.
            if (ret > 0)
            {
                synccount = ret;
                return string.Format("同步成功![成功同步:{0}条,{1}条之前同步并绑定项未进行操作]", synccount, hascount);
            }
            else
            {
                return "调用ZKEco登录接口失败";
            }
        }

        /// <summary>
        /// 增加ERP内部部门与ZKEco系统部门关联
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZKEcoDepartSyncERPUpdate(DataRow Row)
        {            
            // DepartID is required. Without it the method returns the prompt text and does not
            // touch the database.
            string DepartID = string.Empty;
            string ERPDepCode = string.Empty;
            string ERPSortDepCode = string.Empty;
            string ERPDepName = string.Empty;
            if (Row.Table.Columns.Contains("DepartID") && !string.IsNullOrEmpty(Row["DepartID"].ToString()))
            {
                DepartID = Row["DepartID"].ToString();
            }
            else
            {
                return "请选择需要绑定的数据!";
            }

            // Missing ERP fields are written as empty strings, not null. A row left with an empty
            // ERPDepCode therefore counts as unbound, and the next ZKEcoDepartSync deletes and
            // re-inserts it.
            if (Row.Table.Columns.Contains("ERPDepCode")  && !string.IsNullOrEmpty(Row["ERPDepCode"].ToString()))
            {
                ERPDepCode =  Row["ERPDepCode"].ToString();
            }

            if (Row.Table.Columns.Contains("ERPSortDepCode") && !string.IsNullOrEmpty(Row["ERPSortDepCode"].ToString()))
            {
                ERPSortDepCode = Row["ERPSortDepCode"].ToString();
            }

            if (Row.Table.Columns.Contains("ERPDepName") && !string.IsNullOrEmpty(Row["ERPDepName"].ToString()))
            {
                ERPDepName = Row["ERPDepName"].ToString();
            }
            
            // The match is on DepartID alone, without the IsDelete filter used by the sync
            // queries.
            string updateSQL = string.Format(@" update Tb_Sys_Department_ZKEDepartSync set
                                ERPDepCode ='{1}',ERPSortDepCode ='{2}',ERPDepName ='{3}'
                                where DepartID = '{0}' ", EscapeSqlQuote(DepartID), EscapeSqlQuote(ERPDepCode), EscapeSqlQuote(ERPSortDepCode), EscapeSqlQuote(ERPDepName));
            int ret = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updateSQL);

            // ret counts the rows updated, so 0 means no row has that DepartID.
            if (ret > 0)
            {
                return string.Format("绑定成功!");
            }
            else
            {
                return "绑定失败!";
            }
        }        

        /// <summary>
        /// 执行部门信息新增
        /// </summary>
        /// <param name="DepCode">ERP部门编码</param>
        /// <param name="SortDepCode">ERP部门分类编码</param>
        /// <param name="DepName">ERP部门名称</param>
        /// <param name="deltag">是否有效：0为启用  1为禁用</param>
        /// <param name="LoginUserCode">人员登陆人员</param>
        /// <returns></returns>
        public static string ERP_ZKEcoDepartSync(string DepCode, string SortDepCode,string DepName, int deltag,string LoginUserCode)
        {
            // result holds the ZKEco data response and is passed to ErrorRecord as context in each
            // log call.
            string result = string.Empty;
            #region 调用ZLEco系统内登录接口
            // Every call logs in again. A WebException comes back as a ret "1" JSON, so the table
            // below still has ret and msg columns.
            string loginresult = ZKEcoHttpPost("/login/", ZKEcoLoginBody);//登陆POST请求体,需固定同步用户进行操作,当前设置用户静态登录，若不行，需部署服务端进行同步操作
            DataTable dtretLogin = JSONHelper.JsonToDataTable_Ex(loginresult);
            //dtretLogin接口调用登陆信息      
            #endregion
            try
            {
                // The post to ZKEco below sends this "0". The lookup that may change sParent runs
                // after that post and affects only the ZKEParent of the local row.
                string sParent ="0";//根部门节点
					if(dtretLogin.Rows.Count > 0)//登陆接口有返回数据
				{                
					if (dtretLogin.Rows[0]["ret"].ToString() == "1")//接口调用失败，最低退回
					{
						return UnicodeToString(dtretLogin.Rows[0]["msg"].ToString());
					}
					else
					{   
						// On a successful login, msg is the session token, which is appended to
						// the data URL.
						string token = dtretLogin.Rows[0]["msg"].ToString();
                        // The body is tab-separated key=value pairs, with SortDepCode sent as the
                        // ZKEco deptnumber.
                        result = ZKEcoHttpPost("/data/?table=department&token=" + token, string.Format("deptnumber={0}\tdeptname={1}\tparent={2}\tdeltag=0", SortDepCode, DepName,sParent));
												//获取父级别节点
						string strParent = @"select * from Tb_Sys_Department_ZKEDepartSync
                                                        where ERPDepCode = '" + EscapeSqlQuote(SortDepCode) + "'--根据父级别查询编码 ";
					// The lookup matches a sync row whose ERPDepCode equals SortDepCode. The text
					// after -- in the query is an SQL comment.
					DataTable dtpretParent = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strParent).Tables[0];
					if (dtpretParent != null && dtpretParent.Rows.Count > 0)
						{
							sParent = dtpretParent.Rows[0]["ZKEDeptnumbe"].ToString();
						}
						// The cast expects a JSON object with a ret member. A non-JSON reply
						// throws here and reaches the outer catch.
						JObject jo = (JObject)JsonConvert.DeserializeObject(result);
						JToken retValue = jo["ret"];
						// ret "0" means ZKEco accepted the department.
						if (retValue.ToString() == "0")
						{
							try
							{
								// SortDepCode fills ZKEDeptnumbe and ERPSortDepCode, DepCode fills
								// ERPDepCode, and DepName fills both name columns. The new row is
								// therefore already bound and will be kept by ZKEcoDepartSync.
								string strsql = string.Format(@"insert into Tb_Sys_Department_ZKEDepartSync
                                                                (DepartID, ZKEDeptnumbe, ZKEDeptname, ZKEParent, ERPDepCode, ERPSortDepCode, ERPDepName, InputTime, InputOperID, IsDelete)
                                                                values
                                                                (NEWID(),'{0}','{1}','{4}','{2}','{0}','{1}',getdate(),'{3}',0)", EscapeSqlQuote(SortDepCode), EscapeSqlQuote(DepName), EscapeSqlQuote(DepCode), EscapeSqlQuote(LoginUserCode), EscapeSqlQuote(sParent));
                                // An insert failure is logged and not rethrown. The caller still
                                // receives the success text, even though ZKEco now has a
                                // department that the local table lacks.
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strsql);
							}
							catch (Exception ex)
							{
								ErrorRecord("CSPersom_基础信息_SavePersonList_ERPPerson_SynctoZKEco", result, new Exception("调用ZKEco登录接口成功,添加本地同步数据失败![" + ex.Message + "]"));
							}
							return "调用ZKEco登录接口成功";
						}
						else
						{
							// On a non-zero ret, the decoded msg is written to the log and also
							// returned.
							ErrorRecord("CSPersom_基础信息_SavePersonList_ERPPerson_SynctoZKEco", result, new Exception("调用ZKEco登录接口失败![" + UnicodeToString(jo["msg"].ToString()) + "]"));
							return UnicodeToString(jo["msg"].ToString());
						}
					}
				}
            }
            catch (Exception ex)
            {
                // Exceptions from JSON parsing or the parent query are logged and then rethrown to
                // the caller unchanged.
                ErrorRecord("CSPersom_基础信息_SavePersonList_ERPPerson_SynctoZKEco", result, new Exception("调用ZKEco登录接口失败!![" + ex.Message + "]"));
                throw;
            }
            // Reached only when the login response produced an empty table.
            return "调用ZKEco登录接口失败";
        }
        /// <summary>
        /// 执行获取ZKEco部门信息功能
        /// 根据相应条件筛选获取，ZKEco部门信息
        /// </summary>
        /// <param name="Row">前台数据行,包含相应筛选字段</param>
        /// <returns>返回部门列表</returns>
        public string ZKEcoDepartSyncData(DataRow Row)
        {
            // Each filter that is present adds an " and ..." clause. The ZKEco number must match
            // exactly, while the names match as prefixes: "Sales" becomes LIKE 'Sales%'.
            StringBuilder strWhere = new StringBuilder();
            if (Row.Table.Columns.Contains("SZKEDeptnumbe") && !string.IsNullOrEmpty(Row["SZKEDeptnumbe"].ToString()))
            {
                strWhere.Append(" and ZKEDeptnumbe = '" + EscapeSqlQuote(Row["SZKEDeptnumbe"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("SZKEDeptname") && !string.IsNullOrEmpty(Row["SZKEDeptname"].ToString()))
            {
                strWhere.Append(" and ZKEDeptname  LIKE '" + EscapeSqlQuote(Row["SZKEDeptname"].ToString().Trim()) + "%'"); 
            }
            if (Row.Table.Columns.Contains("SERPDepName") && !string.IsNullOrEmpty(Row["SERPDepName"].ToString()))
            {
                strWhere.Append(" and ERPDepName  LIKE '" + EscapeSqlQuote(Row["SERPDepName"].ToString().Trim()) + "%'"); 
            }

            // Row must contain numeric page and rows columns, or the indexer or conversion throws.
            // The total counts come back through the PageCount and Counts members.
            DataSet ds_item = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ZKEDeptnumbe", 0, "Tb_Sys_Department_ZKEDepartSync", "DepartID");
            // JSONHelper.ToEasyUiGrid serialises the data set into the grid's JSON shape.
            string ret = JSONHelper.ToEasyUiGrid(ds_item);
            return ret;
        }

        /// <summary>
        /// 执行ERP员工信息同步至ZKEco功能
        /// 将ERP员工信息绑定至ZKEco系统内        
        /// </summary>
        /// <param name="Row">前台数据行，包含ERP员工所需数据项，需要执行操作类型</param>
        /// <returns></returns>
        public string ZKEcoPersonSync(DataRow Row)
        {

            // Unlike the department sync, the presence check is the only test, so an empty value
            // is passed to the procedure as an empty string.
            string deptnumber = string.Empty;
            string pin = string.Empty;
            if (Row.Table.Columns.Contains("deptnumber"))
            {
                deptnumber = Row["deptnumber"].ToString();
            }
            if (Row.Table.Columns.Contains("pin"))
            {
                pin = Row["pin"].ToString();
            }
            string sql = @"insert into Tb_Pm_Person_ZKEcoPersonSync
                                            (PersonItemID,ZKEPin,ZKEName,ZKEGender,ZKEPager,ZKESyspass,ZKEDeptnumbe,ERPPersonID,InputTime,InputOperID,IsDelete)
                                            values
                                             ";
            string insertvalues = string.Empty;
            string updatevalues = string.Empty;
            int synccount = 0;
            int hascount = 0;
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            SqlParameter[] parameters = new SqlParameter[]{
                                    new SqlParameter("@deptnumber", SqlDbType.VarChar,50),
                                    new SqlParameter("@pin", SqlDbType.VarChar,50)                                
                                };
            parameters[0].Value = deptnumber;
            parameters[1].Value = pin;      
            DbHelperSQLP DBconved = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The rows supply pin, name, gender, pager, syspass and deptnumbe. The loop reads each
            // of these.
            DataTable dtretZKUser = DBconved.RunProcedure("proc_tb_pm_GetZKEeuserinfo", parameters, "RetDataSet").Tables[0];
            // Only a null table returns the no-data text. An empty table skips the loop and ends
            // at the fixed failure string.
            if (dtretZKUser != null)
            {
                string strPersonID = string.Empty;
                for (int i = 0; i < dtretZKUser.Rows.Count; i++)
                {
                    // strPersonID is reset on each pass, so a person with no ERP match does not
                    // inherit the previous person's ID.
                    strPersonID = string.Empty;
                    DataRow row = dtretZKUser.Rows[i];
                    // Rows with an empty name are skipped and added to neither counter.
                    if (string.IsNullOrEmpty(row["name"].ToString()))
                    {
                        continue;
                    }
                    // ERP persons are matched by exact name and sex: gender "M" maps to 男 and any
                    // other value to 女. When several persons match, the first row's ID is used.
                    string selsql = string.Format(@"select c.ID as PersonID,Name as PersonName from Tb_Pm_PersonList as c
                                                                where  c.Name = '{0}' and Sex = '{1}' ", EscapeSqlQuote(row["name"]), row["gender"].ToString()=="M"?"男":"女");
                    DataTable dtpretPersonID = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(selsql).Tables[0];
                    if (dtpretPersonID != null && dtpretPersonID.Rows.Count > 0)
                    {
                        strPersonID = dtpretPersonID.Rows[0]["PersonID"].ToString();
                    }
                    // Finds the live sync row for this pin.
                    string strSql = string.Format(@"select * from Tb_Pm_Person_ZKEcoPersonSync
                                                                where ZKEPin  = '{0}' and ISNULL(IsDelete,0) = 0 ", EscapeSqlQuote(dtretZKUser.Rows[i]["pin"]));
                    DataTable dtpretPerson = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
                    if (dtpretPerson != null && dtpretPerson.Rows.Count > 0)
                    {
                        // As with departments, a row without an ERPPersonID is deleted and
                        // re-inserted below. The re-insert may now bind it through the name and
                        // sex match.
                        if (string.IsNullOrEmpty(dtpretPerson.Rows[0]["ERPPersonID"].ToString()))
                        {
                            string delsql = string.Format(@" delete Tb_Pm_Person_ZKEcoPersonSync where ZKEPin = '{0}'  and ISNULL(IsDelete,0) = 0 ", EscapeSqlQuote(dtretZKUser.Rows[i]["pin"]));
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(delsql);
                        }
                        else
                        {
                            // A difference in any of the six ZKEco fields queues an update keyed
                            // by pin. Rows with no differences are only counted.
                            if (!dtpretPerson.Rows[0]["ZKEPin"].ToString().Equals(row["pin"].ToString()) || !dtpretPerson.Rows[0]["ZKEName"].ToString().Equals(row["name"].ToString()) || !dtpretPerson.Rows[0]["ZKEGender"].ToString().Equals(row["gender"].ToString()) || !dtpretPerson.Rows[0]["ZKEPager"].ToString().Equals(row["pager"].ToString()) || !dtpretPerson.Rows[0]["ZKESyspass"].ToString().Equals(row["syspass"].ToString()) || !dtpretPerson.Rows[0]["ZKEDeptnumbe"].ToString().Equals(row["deptnumbe"].ToString()))
                            {
                                updatevalues += string.Format(@"update Tb_Pm_Person_ZKEcoPersonSync set
                                                        ZKEPin ='{1}',ZKEName = '{2}',ZKEGender ='{3}',ZKEPager = '{4}',ZKESyspass ='{5}',ZKEDeptnumbe = '{6}'
                                                         where ZKEPin = '{0}'  and ISNULL(IsDelete,0) = 0;", EscapeSqlQuote(row["pin"]), EscapeSqlQuote(row["pin"]), EscapeSqlQuote(row["name"]), EscapeSqlQuote(row["gender"]), EscapeSqlQuote(row["pager"]), EscapeSqlQuote(row["syspass"]), EscapeSqlQuote(row["deptnumbe"]));
                            }
                            hascount++;
                            continue;
                        }
                    }
                    // Each new person is inserted at once in its own statement, so insertvalues is
                    // overwritten rather than appended. ERPPersonID takes the matched ID, or an
                    // empty string when nothing matched.
                    insertvalues = string.Format(@" (newid(),'{0}','{1}','{2}','{3}','{4}','{5}','{6}',getdate(),'{7}',0)", EscapeSqlQuote(row["pin"]), EscapeSqlQuote(row["name"]), EscapeSqlQuote(row["gender"]), EscapeSqlQuote(row["pager"]), EscapeSqlQuote(row["syspass"]), EscapeSqlQuote(row["deptnumbe"]), EscapeSqlQuote(strPersonID), EscapeSqlQuote(bp.LoginUserCode));
                    Int32 ret = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql + insertvalues);
                    // synccount counts the insert statements that ran, and it drives the result
                    // text below.
                    synccount++;
                }
            }
            else
            {
                return "当前时间段没有考勤数据";
            }

            // The queued updates run together as one semicolon-separated batch, after all the
            // inserts.
            if (!string.IsNullOrEmpty(updatevalues))
            {
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updatevalues);
            }                    
            
            // Any inserted person gives the success text. Runs with only updates or skips return
            // the fixed failure string.
            if (synccount > 0)
            {
                return string.Format("同步成功![成功同步:{0}条,{1}条之前同步并绑定项未进行操作]", synccount, hascount);
            }
            else
            {
                return "调用ZKEco登录接口失败";
            }
        }

        /// <summary>
        /// 执行获取ZKEco内部人员备同步信息
        /// 根据相应条件筛选获取，ZKEco员工信息
        /// </summary>
        /// <param name="Row">前台数据行,包含相应筛选字段</param>
        /// <returns>返回人员列表</returns>
        public string ZKEcoPersonSyncData(DataRow Row)
        {
            StringBuilder strWhere = new StringBuilder();
            // Row must contain a SortDepCode column. DBNull converts to an empty string, which
            // adds no clause. A value such as "01" matches sort codes like "0102" by prefix.
            strWhere.Append(Convert.ToString(Row["SortDepCode"]) == "" ? "" : " and SortDepCode like '" + EscapeSqlQuote(Row["SortDepCode"].ToString()) + "%'");
            // Bp.LoginRoles is placed into IN (...) as it stands, so it must already be a
            // comma-separated SQL list. These two clauses limit rows to the departments and roles
            // granted to the login roles.
            strWhere.AppendFormat(" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            strWhere.AppendFormat(" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN ({0}))  )", Bp.LoginRoles);
            // The data comes from the view view_Tb_Pm_Person_ZKEcoPersonSync, with DepName and
            // PersonID passed as the sort and key arguments.
            DataSet ds_item = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DepName", 0, "view_Tb_Pm_Person_ZKEcoPersonSync", "PersonID");
            string ret = JSONHelper.ToEasyUiGrid(ds_item);
            return ret;
        }
        /// <summary>
        /// 执行获取ZKEco内部人员已同步列表
        /// 根据相应条件筛选获取，ZKEco员工信息
        /// </summary>
        /// <param name="Row">前台数据行,包含相应筛选字段</param>
        /// <returns>返回人员列表</returns>
        public string ZKEcoPersonSyncLeftData(DataRow Row)
        {
            string ZKEPin = "";
            string ZKEName = "";
            StringBuilder strWhere = new StringBuilder();
            // Pin and name must match exactly. ERP department name, person name, ZKEco department
            // number and ZKEco department name match as prefixes.
            if (Row.Table.Columns.Contains("SZKEPin") && !string.IsNullOrEmpty(Row["SZKEPin"].ToString()))
            {
                ZKEPin = Row["SZKEPin"].ToString();
                strWhere.Append(" and ZKEPin = '" + EscapeSqlQuote(Row["SZKEPin"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("SZKEName") && !string.IsNullOrEmpty(Row["SZKEName"].ToString()))
            {
                ZKEName = Row["SZKEName"].ToString();
                strWhere.Append(" and ZKEName = '" + EscapeSqlQuote(Row["SZKEName"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("SERPDepName") && !string.IsNullOrEmpty(Row["SERPDepName"].ToString()))
            {
                strWhere.Append(" and ERPDepName  LIKE '" + EscapeSqlQuote(Row["SERPDepName"].ToString().Trim()) + "%'");
            }
            if (Row.Table.Columns.Contains("SPersonName") && !string.IsNullOrEmpty(Row["SPersonName"].ToString()))
            {
                strWhere.Append(" and PersonName  LIKE '" + EscapeSqlQuote(Row["SPersonName"].ToString().Trim()) + "%'");
            }
            if (Row.Table.Columns.Contains("SZKEDeptnumbe") && !string.IsNullOrEmpty(Row["SZKEDeptnumbe"].ToString()))
            {                
                strWhere.Append(" and ZKEDeptnumbe  LIKE '" + EscapeSqlQuote(Row["SZKEDeptnumbe"].ToString().Trim()) + "%'");    
            }
            if (Row.Table.Columns.Contains("SZKEDeptname") && !string.IsNullOrEmpty(Row["SZKEDeptname"].ToString()))
            {
                strWhere.Append(" and ZKEDeptname  LIKE '" + EscapeSqlQuote(Row["SZKEDeptname"].ToString().Trim()) + "%'");         
            }
            // SortDepCode must exist as a column. Its value filters ERPSortDepCode by prefix.
            strWhere.Append(Convert.ToString(Row["SortDepCode"]) == "" ? "" : " and ERPSortDepCode like '" + EscapeSqlQuote(Row["SortDepCode"].ToString()) + "%'");
            // The paged data comes from the view view_Tb_Pm_Person_ZKEcoPersonShow.
            DataSet ds_item = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ZKEPin", 0, "view_Tb_Pm_Person_ZKEcoPersonShow", "PersonItemID");
            string ret = JSONHelper.ToEasyUiGrid(ds_item);
            return ret;
        }

        /// <summary>
        /// 增加ERP内部人员与ZKEco系统人员关联
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZKEcoPersonERPUpdate(DataRow Row)
        {
            string PersonItemID = string.Empty;
            string ERPPersonID = string.Empty;
            // PersonItemID is required. Without it the method returns the prompt text before any
            // SQL runs.
            if (Row.Table.Columns.Contains("PersonItemID") && !string.IsNullOrEmpty(Row["PersonItemID"].ToString()))
            {
                PersonItemID = Row["PersonItemID"].ToString();
            }
            else
            {
                return "请选择需要绑定的数据!";
            }

            // A missing ERPPersonID is written as an empty string. The row then counts as unbound,
            // and the next ZKEcoPersonSync deletes and re-inserts it.
            if (Row.Table.Columns.Contains("ERPPersonID") && !string.IsNullOrEmpty(Row["ERPPersonID"].ToString()))
            {
                ERPPersonID = Row["ERPPersonID"].ToString();
            }
            
            // The update matches on PersonItemID alone. ret 0 means no such row exists.
            string updateSQL = string.Format(@" update Tb_Pm_Person_ZKEcoPersonSync set
                                ERPPersonID ='{1}'
                                where PersonItemID = '{0}' ", EscapeSqlQuote(PersonItemID), EscapeSqlQuote(ERPPersonID));
            int ret = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(updateSQL);

            if (ret > 0)
            {
                return string.Format("绑定成功!");
            }
            else
            {
                return "绑定失败!";
            }
        }

        /// <summary>
        /// 执行人员信息新增
        /// </summary>
        /// <param name="PersonID">人员主键</param>
        /// <param name="pin">人员内部编码</param>
        /// <param name="name">人员姓名</param>
        /// <param name="gender">性别</param>
        /// <param name="pager">手机</param>
        /// <param name="syspass">系统密码</param>
        /// <param name="deptnumber">部门标识</param>
        /// <param name="offduty">离职标志: I为在职  O为离职</param>
        /// <param name="deltag">是否有效：0为启用  1为禁用</param>
        /// <param name="LoginUserCode">人员登陆人员</param>
        /// <returns>返回结果，根据ZKEco接口返回信息封装</returns>
        public static string ERPPerson_SynctoZKEco(string pin, string name, string gender, string pager, string syspass, string deptnumber, string offduty, int deltag, string PersonID, string LoginUserCode)
        {
            string result = string.Empty;
            // Only an exact 男 maps to "M". Any other value, including an empty string, is sent as
            // "F".
            if (gender.Equals("男"))
            {
                gender = "M";//男性
            }
            else
            {
                gender = "F";
            }
            #region 调用ZKEco系统内登录接口
            // Same login sequence as the department push. A WebException arrives as ret "1".
            string loginresult = ZKEcoHttpPost("/login/", ZKEcoLoginBody);//登陆POST请求体,需固定同步用户进行操作,当前设置用户静态登录，若不行，需部署服务端进行同步操作
            DataTable dtretLogin = JSONHelper.JsonToDataTable_Ex(loginresult);
            //dtretLogin接口调用登陆信息      
            #endregion
            if (dtretLogin.Rows.Count > 0)//登陆接口有返回数据
            {
                // ret "1" marks a failed login. The decoded msg is returned to the caller.
                if (dtretLogin.Rows[0]["ret"].ToString() == "1")//接口调用失败，直接退回
                {
                    return UnicodeToString(dtretLogin.Rows[0]["msg"].ToString());
                }
                else
                {
                    // msg holds the session token after a successful login.
                    string token = dtretLogin.Rows[0]["msg"].ToString();                    
                    // The fields are tab-separated key=value pairs. card is always sent empty,
                    // while offduty and deltag are passed through as given.
                    result = ZKEcoHttpPost("/data/?table=userinfo&token=" + token, string.Format("pin={0}\tname={1}\tgender={2}\tcard=\tpager={3}\tsyspass={4}\tdeptnumber={5}\toffduty={6}\tdeltag={7}", pin, name, gender, pager, syspass, deptnumber, offduty, deltag));
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result);
                    JToken retValue = jo["ret"];
                    // ret "0" means ZKEco accepted the person record.
                    if (retValue.ToString() == "0")
                    {
                        try
                        {
                            string sql = @"insert into Tb_Pm_Person_ZKEcoPersonSync
                                            (PersonItemID,ZKEPin,ZKEName,ZKEGender,ZKEPager,ZKESyspass,ZKEDeptnumbe,ERPPersonID,InputTime,InputOperID,IsDelete)
                                            values
                                             ";
                            // PersonID is stored as ERPPersonID, so the new row is already bound
                            // and ZKEcoPersonSync will keep it.
                            string values = string.Format(@" (newid(),'{0}','{1}','{2}','{3}','{4}','{5}','{6}',getdate(),'{7}',0)", EscapeSqlQuote(pin), EscapeSqlQuote(name), EscapeSqlQuote(gender), EscapeSqlQuote(pager), EscapeSqlQuote(syspass), EscapeSqlQuote(deptnumber), EscapeSqlQuote(PersonID), EscapeSqlQuote(LoginUserCode));
                            Int32 ret = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(sql + values);
                        }
                        catch
                        {
                            ErrorRecord("CSPersom_基础信息_SavePersonList_ERPPerson_SynctoZKEco", result, new Exception("调用ZKEco登录接口成功,内部人员同步信息添加失败，请手动同步!"));
                            // Unlike the department push, a failed local insert is logged and
                            // rethrown. The caller gets an exception even though ZKEco already
                            // holds the person.
                            throw;
                        }						
						return "调用ZKEco登录接口成功!";
                    }
                    else
                    {
                        // A generic message is logged, and ZKEco's decoded msg is returned.
                        ErrorRecord("CSPersom_基础信息_SavePersonList_ERPPerson_SynctoZKEco", result, new Exception("调用ZKEco登录接口失败!"));
                        return UnicodeToString(jo["msg"].ToString());
                    }
                }
            }
            else
            {
                // When the login table is empty, the raw login response is included in both the
                // log entry and the returned text.
                ErrorRecord("CSPersom_基础信息_SavePersonList_ERPPerson_SynctoZKEco", result, new Exception("调用ZKEco登录接口失败,登录失败[" + loginresult + "]"));
                return "调用ZKEco登录接口失败,登录失败[" + loginresult + "]";
            }
        }

        /// <summary>
        /// 获取ZKEco时间段内考勤信息
        /// </summary>
        /// <param name="Row">时间段参数集合</param>
        /// <returns>返回人员列表</returns>
        public string ZKEcoCheckWorkSyncDataByAPI(DataRow Row)
        {
            // Dashes are removed, so a yyyy-MM-dd value becomes yyyyMMdd. A missing date is sent
            // as an empty query parameter.
            string startdate = "";
            string enddate = "";
            if (Row.Table.Columns.Contains("DateBegin") && !string.IsNullOrEmpty(Row["DateBegin"].ToString()))
            {
                startdate = Row["DateBegin"].ToString().Replace("-", "");
            }
            if (Row.Table.Columns.Contains("DateEnd") && !string.IsNullOrEmpty(Row["DateEnd"].ToString()))
            {
                enddate = Row["DateEnd"].ToString().Replace("-", "");
            }
            #region 调用ZKEco系统内登录接口
            string loginresult = ZKEcoHttpPost("/login/", ZKEcoLoginBody);//登陆POST请求体,需固定同步用户进行操作,当前设置用户静态登录，若不行，需部署服务端进行同步操作
            DataTable dtretLogin = JSONHelper.JsonToDataTable_Ex(loginresult);
            //dtretLogin接口调用登陆信息      
            #endregion
            if (dtretLogin.Rows.Count > 0)//登陆接口有返回数据
            {
                if (dtretLogin.Rows[0]["ret"].ToString() == "1")//接口调用失败，直接退回
                {
                    return UnicodeToString(dtretLogin.Rows[0]["msg"].ToString());
                }
                else
                {
                    string token = dtretLogin.Rows[0]["msg"].ToString();
                    // The check-in/out records for the range are requested with GET, using the
                    // token from the login above.
                    string resultData = ZKEcoHttpGet("/query/?table=checkinout&token=" + token + "&startdate=" + startdate + "&enddate=" + enddate);
                    JObject jResult = (JObject)JsonConvert.DeserializeObject(resultData);
                    JToken retValue = jResult["ret"];
                    if (retValue.ToString() == "0")
                    {
                        // data is re-parsed from its string form into an object whose items member
                        // holds the records.
                        JObject jData = (JObject)JsonConvert.DeserializeObject(jResult["data"].ToString());
                        // An empty items string returns the no-data text. Otherwise the records
                        // become a table, wrapped in a DataSet for the grid serialiser.
                        if (jData["items"].ToString() != "")
                        {
                            DataTable dtpretAttBase = JSONHelper.JsonToDataTable_Ex(jData["items"].ToString());
                            DataSet dsAttBase = new DataSet();
                            dsAttBase.Tables.Add(dtpretAttBase);
                            return JSONHelper.ToEasyUiGrid(dsAttBase);
                        }
                        else
                        {
                            return "当前时间段没有考勤数据";
                        }
                    }
                    else
                    {
                        return UnicodeToString(jResult["msg"].ToString());
                    }
                }
            }            
            // Reached only when the login response produced an empty table.
            return "调用ZKEco登录接口失败";
        }

        /// <summary>
        /// The relative url is appended to the ZKEcoUrl app setting. The body is sent as UTF-8, and
        /// the response text is returned as it is.
        /// </summary>
        public static string ZKEcoHttpPost(string url, string body)//POST方式
        {
            try
            {
                // A missing ZKEcoUrl setting throws a NullReferenceException, which the
                // WebException handler below does not catch.
                string ZKEcoHost = System.Configuration.ConfigurationManager.AppSettings["ZKEcoUrl"].ToString();
                url = ZKEcoHost + url;
                Encoding encoding = Encoding.UTF8;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.Accept = "application/json, text/javascript, */*";
                request.ContentType = "application/json; charset=utf-8";
                // The timeout is 150000 ms, which is 150 seconds.
                request.Timeout = 150000;
                byte[] postData = encoding.GetBytes(body);
                // ContentLength is the byte count, not the character count. Two Chinese
                // characters, for example, take 6 bytes in UTF-8.
                request.ContentLength = postData.Length;
                Stream outstream = request.GetRequestStream();
                outstream.Write(postData, 0, postData.Length);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (System.Net.WebException ex)//接口调用失败，直接退回
            {
                // Connection failures, timeouts and non-success HTTP statuses raise a
                // WebException. They become {"ret":"1","msg":...}, which callers treat like a
                // ZKEco error reply.
                return "{\"ret\":\"1\",\"msg\":\"" + ex.Message + "\"}";
            }
        }

        public static string ZKEcoHttpGet(string url)//GET方式
        {
            // The setting is read and the request created outside the try, so a missing setting or
            // a malformed URL throws to the caller.
            string ZKEcoHost = System.Configuration.ConfigurationManager.AppSettings["ZKEcoUrl"].ToString();
            url = ZKEcoHost + url;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.Timeout = 150000;
            HttpWebResponse response = null;
            try
            {
                // The same WebException conversion as in ZKEcoHttpPost applies here, so both
                // helpers return the same failure shape.
                response = (HttpWebResponse)request.GetResponse();
                StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string result = sr.ReadToEnd();
                return result;
            }
            catch (System.Net.WebException ex)//接口调用失败，直接退回
            {
                return "{\"ret\":\"1\",\"msg\":\"" + ex.Message + "\"}";
            }
        }

        /// <summary>
        /// ZKEco 登录请求体：同步账号取自配置 ZKEcoUser、ZKEcoPassword
        /// </summary>
        private static string ZKEcoLoginBody
        {
            // The user and password come from the ZKEcoUser and ZKEcoPassword settings, separated
            // by a tab. A missing setting is concatenated as an empty string.
            get { return "username=" + ConfigurationManager.AppSettings["ZKEcoUser"] + "\tpassword=" + ConfigurationManager.AppSettings["ZKEcoPassword"]; }
        }

        /// <summary>
        /// 测试函数
        /// </summary>
        /// <returns>返回登陆结果</returns>
        public static string testLogin()
        {
            // Sends the login body with a trailing newline added and returns the raw response
            // without parsing it.
            string result = ZKEcoHttpPost("/login/", ZKEcoLoginBody + "\n");//登陆POST请求体,需固定同步用户进行操作,当前设置用户静态登录，若不行，需部署服务端进行同步操作            
            return result;
        }

        /// <summary>
        /// Unicode转中文字符串
        /// </summary>
        /// <param name="srcText">Unicode字符串</param>
        /// <returns></returns>
        public static string UnicodeToString(string srcText)
        {
            string dst = "";
            string src = srcText;
            if (!srcText.StartsWith("\\u", StringComparison.Ordinal))
            {
                return srcText;
            }
            int len = srcText.Length / 6;
            for (int i = 0; i <= len - 1; i++)
            {
                string str = "";
                str = src.Substring(0, 6).Substring(2);
                src = src.Substring(6);
                byte[] bytes = new byte[2];
                // Encoding.Unicode is little-endian UTF-16, so the high byte goes in index 1.
                // "0041" gives the bytes {0x41, 0x00}, which decode to "A".
                bytes[1] = byte.Parse(int.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                bytes[0] = byte.Parse(int.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                dst += Encoding.Unicode.GetString(bytes);
            }
            return dst;
        }

        /// <summary>
        /// 根据条件分页获取ZKEco考勤数据列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZKEcoCheckWorkSummaryData(DataRow Row)
        {
            StringBuilder strWhere = new StringBuilder();
            // Selects departments whose sortdepcode starts with the given value, so a parent code
            // also covers its sub-departments.
            if (Row.Table.Columns.Contains("DepCode") && !string.IsNullOrEmpty(Row["DepCode"].ToString()))
            {
                strWhere.Append(" And DepCode in (select dt.depcode from dbo.tb_sys_department dt where dt.sortdepcode like '" + EscapeSqlQuote(Row["DepCode"].ToString()) + "%') ");
            }
            if (Row.Table.Columns.Contains("PersonID") && !string.IsNullOrEmpty(Row["PersonID"].ToString()))
            {
                strWhere.Append(" And PersonID ='" + EscapeSqlQuote(Row["PersonID"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("YearStr") && !string.IsNullOrEmpty(Row["YearStr"].ToString()))
            {
                strWhere.Append(" And [考勤年] ='" + EscapeSqlQuote(Row["YearStr"].ToString()) + "'");
            }
            // Both sides are converted to int, so "3" and "03" select the same month. A
            // non-numeric value makes the query fail.
            if (Row.Table.Columns.Contains("MonthStr") && !string.IsNullOrEmpty(Row["MonthStr"].ToString()))
            {
                strWhere.Append(" And convert(int,[考勤月]) =convert(int,'" + EscapeSqlQuote(Row["MonthStr"].ToString()) + "')");
            }
            // The same filter text is stored in Bp.LoginExcelSQL before the query runs.
            Bp.LoginExcelSQL = strWhere.ToString();
            // The paged rows come from Tb_pm_ZKEcoSumCheckWorkData, with the four bracketed column
            // names passed as the sort argument.
            DataSet ds_item = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "[机构],[部门],[姓名],[身份证号]", 0, "Tb_pm_ZKEcoSumCheckWorkData", "IID");
            string ret = JSONHelper.ToEasyUiGrid(ds_item);
            return ret;
        }

        /// <summary>
        /// SQL字符串字面量转义
        /// </summary>
        private static string EscapeSqlQuote(object value)
        {
            // null becomes an empty string, and DBNull also yields an empty string through
            // ToString. Single quotes are doubled, so O'Neil becomes O''Neil and stays inside its
            // '...' literal.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }
    }
}
