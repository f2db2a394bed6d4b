/*
 * Reads an uploaded Excel sheet of salary figures and writes them into the payroll tables, in
 * three variants. Each import method opens the workbook named by the FilePath and TableName fields
 * of Row, takes the salary year and month from the first data row, and matches each sheet row to a
 * person by ID-card number. That match is limited to departments and roles reachable from the
 * logged-in user's roles. StartImportSalaryData and StartImportSalaryData_baoxian validate every
 * row first, collecting messages, and write only when no message was gathered.
 * StartImportSalaryData1 throws on the first bad row and writes row by row. Each returns the
 * string "true" on success and otherwise the gathered or caught message text, with
 * QuerySalaryImportTable as the shared parameterised query helper.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using System.Data;
using ELBELIA.BLL.Pm;
using ELBELIA.Model.Pm;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Sys;
using System.Data.OleDb;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Libraries
{
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 导入工资数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string StartImportSalaryData(DataRow Row)
        {
            // Collects one message per rejected row during validation. The write pass runs only if
            // it is still empty after the whole sheet has been checked, and it is set to "true"
            // once writing starts.
            string showmsg = "";

            DateTime BuildDate = System.DateTime.Now;

            DataTable dt = new DataTable();

            Bll_Tb_Pm_SalaryData bllSalaryData;
            Tb_Pm_SalaryData modelSalaryData;

            Bll_Tb_Pm_PersonList bllPersonList;

            Bll_Tb_Pm_SalaryTemplateItem bllSalaryTemplateItem;
            Bll_Tb_Pm_SalaryItem bllSalaryItem;
            DataTable dtSalaryItem;

            #region 获取Excel的数据内容
            try
            {
                // The sheet name goes through AppGlobal.ChkStr before it is bracketed. HDR=YES
                // makes the first sheet row the column names, so later code can index cells by
                // header text such as 工资年 and 身份证号. IMEX=1 reads mixed-type columns as text. Any
                // failure here returns a fixed prefix plus the error before any database work.
                string strSQL = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                string strCon = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + Row["FilePath"].ToString() + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
                OleDbConnection ExcelConn = new OleDbConnection(strCon);
                OleDbDataAdapter Cmd = new OleDbDataAdapter(strSQL, ExcelConn);
                Cmd.Fill(dt);
            }
            catch (Exception ex)
            {
                showmsg = "绑定上传的Excel错误." + ex.Message.ToString();
                return showmsg;
            }
            #endregion

            bllSalaryData = new Bll_Tb_Pm_SalaryData();
            modelSalaryData = new Tb_Pm_SalaryData();

            bllPersonList = new Bll_Tb_Pm_PersonList();

            bllSalaryTemplateItem = new Bll_Tb_Pm_SalaryTemplateItem();

            bllSalaryItem = new Bll_Tb_Pm_SalaryItem();

            dtSalaryItem = bllSalaryItem.GetList(" ISNULL(IsDelete,0)=0 ORDER BY SORT ASC ").Tables[0];

            // Year and month come from the first data row only and are used for the whole sheet.
            // On an empty sheet there is no row 0, so this indexing throws outside both try
            // blocks.
            string syear = dt.Rows[0]["工资年"].ToString();
            string smonth = dt.Rows[0]["工资月"].ToString();
            string strDateMonthStart = syear + "-" + smonth + "-01";
            // Month end is the first of the month plus one month minus one day. For example, month
            // 2 gives the first of February, then the first of March, then February's last day
            // (28th or 29th).
            DateTime ValueDateMonthEnd = Convert.ToDateTime(strDateMonthStart);
            ValueDateMonthEnd = ValueDateMonthEnd.AddMonths(1);
            ValueDateMonthEnd = ValueDateMonthEnd.AddDays(-1);
            string strDateMonthEnd = ValueDateMonthEnd.ToShortDateString();
            #region 获取原有的人员信息
            // Caches the Id and PaperCode of every person found during validation, so the write
            // pass can map each sheet row back to its person without querying again.
            DataTable dtPersonListId = new DataTable();
            dtPersonListId.Columns.Add("Id");
            dtPersonListId.Columns.Add("PaperCode");

            try
            {
                // Dapper opens this connection for each call when it is closed. No transaction
                // spans the calls, so each statement commits on its own.
                IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
                #region 验证是否可以批量上传
                foreach (DataRow Rows in dt.Rows)
                {
                    string PersonId = "";

                    // A blank ID number adds a message and skips the row. That message alone is
                    // enough to stop the write pass later.
                    if (Rows["身份证号"].ToString().Trim() != "")
                    {
                        // A person qualifies only if they are not deleted, have an entry or
                        // regular date, are flagged IsSalary '是', have not left before the month
                        // start, and sit in a department and role granted to a login role. Commas
                        // are wrapped around both sides of CHARINDEX, so role A matches inside
                        // ",A,B," but not inside ",AB,".
                        string strPerson = " select Id,PaperCode from tb_pm_personlist where  ISNULL(IsDelete,0)=0   AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')    ";
                        strPerson += " AND IsSalary ='是'  AND (ISNULL(DimissionDate,'')='' OR  DimissionDate >=@DateMonthStart ) ";
                        strPerson += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE CHARINDEX(','+RoleCode+',',','+@LoginRoles+',')>0)  )";
                        strPerson += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE CHARINDEX(','+RoleCode+',',','+@LoginRoles+',')>0)  )";

                        strPerson += " and PaperCode=@PaperCode";

                        // Quotes are stripped from Bp.LoginRoles because it is passed as a
                        // parameter and compared as a comma list. SingleOrDefault throws if two
                        // qualifying people share the ID number, and the outer catch then returns
                        // that error text.
                        var Person = (Conn.Query<Tb_Pm_PersonList>(strPerson, new { DateMonthStart = strDateMonthStart, LoginRoles = Bp.LoginRoles.Replace("'", "").ToString(), PaperCode = Rows["身份证号"].ToString() }, null, true, null, null)).SingleOrDefault();
                        if (Person != null) {
                            DataRow dr = dtPersonListId.NewRow();
                            dr["Id"] = Person.Id;
                            dr["PaperCode"] = Person.PaperCode;
                            dtPersonListId.Rows.Add(dr);

                            PersonId = Person.Id;
                        }
                        else
                        {
                            showmsg = showmsg + "未找到 " + Rows["人员姓名"].ToString() + " " + Rows["身份证号"].ToString() + " 导入失败";
                            continue;
                        }
                    }
                    else
                    {
                        showmsg += "身份证号码不能为空，导入失败";
                        continue;
                    }



                    // This import only updates, so a salary sheet must already exist for this
                    // person, year, month and the row's SalaryTemplateId. If it is missing, the
                    // row is reported and skipped.
                    string strsalary = " select top 1 * from tb_pm_SalaryData with(NOLOCK) where PersonId=@PersonId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth AND SalaryTemplateId=@SalaryTemplateId";
                    var Salary = (Conn.Query<Tb_Pm_SalaryData>(strsalary, new { PersonId = PersonId, SalaryYear = Rows["工资年"].ToString(), SalaryMonth = Rows["工资月"].ToString(), SalaryTemplateId = Rows["SalaryTemplateId"].ToString() }, null, true, null, null)).SingleOrDefault();
                    if (Salary == null)
                    {
                        showmsg = showmsg + Rows["人员姓名"].ToString() + " " + Rows["身份证号"].ToString() + " " + Rows["工资年"].ToString() + Rows["工资月"].ToString() + " 工资没有生成！";
                        continue;
                    }

                    // Blocks the row when a submission for the same month and template contains
                    // the person's DepCode anywhere in DepCodeList and is checked, final-checked,
                    // under review or reviewed.
                    string strCheckState = " select top 1 * from Tb_Pm_DepartSalarySubmit where DepCodeList LIKE '%' + (SELECT DepCode FROM tb_pm_personlist WHERE Id=@PersonId) + '%' AND SalaryYear=@SalaryYear  AND SalaryMonth=@SalaryMonth AND (ISNULL(IsCheck,'')='是' OR ISNULL(IsFinalCheck,'')='是' OR ISNULL(CheckState,'')='审核中' OR ISNULL(CheckState,'')='已审核') AND SalaryTemplateId=@SalaryTemplateId";

                    var CheckState = (Conn.Query<Tb_Pm_DepartSalarySubmit>(strCheckState, new { PersonId = PersonId, SalaryYear = Rows["工资年"].ToString(), SalaryMonth = Rows["工资月"].ToString(), SalaryTemplateId = Rows["SalaryTemplateId"].ToString() }, null, true, null, null)).SingleOrDefault();
                    if (CheckState != null)
                    {
                        showmsg = showmsg + Rows["人员姓名"].ToString() + " " + Rows["身份证号"].ToString() + " " + Rows["工资年"].ToString() + Rows["工资月"].ToString() + "账套：" + Rows["工资账套"].ToString() + " 新增工资项目已提交审核,无法新增。";
                        continue;
                    }
                }
                #endregion

                // Nothing has been written yet. Any message means the whole sheet is rejected, and
                // the joined messages are returned.
                if (showmsg != "")
                {
                    return showmsg;
                }

                showmsg = "true";

                //更新覆盖
                DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;



                // Second pass over the same rows. Every row reaching this point passed validation,
                // so drPerson[0] exists. Quotes in the ID number are doubled because
                // DataTable.Select takes a filter expression.
                foreach (DataRow Rows in dt.Rows)
                {

                    DataRow[] drPerson = dtPersonListId.Select("PaperCode='" + Rows["身份证号"].ToString().Replace("'", "''") + "'");
                    var SalaryParam = new { PersonId = drPerson[0]["Id"].ToString(), SalaryYear = Rows["工资年"].ToString(), SalaryMonth = Rows["工资月"].ToString(), SalaryTemplateId = Rows["SalaryTemplateId"].ToString() };
                    #region 获取加载的工资项目 固定金额 ，获取计算的工资项目
                    DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                    // Loads only this person's non-deleted template items whose rule is '固定金额'
                    // (fixed amount). The join adds each item's Name, so sheet headers can be
                    // matched to items by name.
                    DataTable dtSalaryTemplateItem = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(@" SELECT pitem.*,item.Name FROM dbo.Tb_Pm_PersonSalaryTemplateItem  pitem
                                             LEFT JOIN dbo.Tb_Pm_SalaryItem item ON item.Id = pitem.ItemCode  WHERE personid = '" + drPerson[0]["Id"].ToString() + @"' AND calrule = '固定金额' AND isnull(pitem.IsDelete, 0) = 0    ").Tables[0];
                    #endregion

                    // The first five columns are skipped; every later column header is treated as
                    // a possible item name.
                    for (int i = 5; i < dt.Columns.Count; i++)
                    {
                        string strcolumnname = dt.Columns[i].ColumnName;

                        DataRow[] drSalaryItem = dtSalaryTemplateItem.Select(" Name='" + dt.Columns[i].ColumnName.Replace("'", "''") + "' ");

                        // A header matching a fixed item overwrites that item's SalaryValue on the
                        // existing salary rows for this person, period and template. StrToDec
                        // converts the cell, and the result is passed as its string form.
                        if (drSalaryItem.Length > 0)
                        {
                            #region 工资项目 公式类型：固定金额
                            string strFixed = "Update dbo.Tb_Pm_SalaryData set SalaryValue=@SalaryValue WHERE PersonId = @PersonId and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth and SalaryId = @SalaryId AND SalaryTemplateId=@SalaryTemplateId";
                            Conn.Execute(strFixed, new { SalaryValue = AppGlobal.StrToDec(Rows[dt.Columns[i].ColumnName].ToString()).ToString(), PersonId = SalaryParam.PersonId, SalaryYear = SalaryParam.SalaryYear, SalaryMonth = SalaryParam.SalaryMonth, SalaryId = drSalaryItem[0]["ItemCode"].ToString(), SalaryTemplateId = SalaryParam.SalaryTemplateId });
                            #endregion
                        }
                        else if (drSalaryItem.Length == 0 && i == dt.Columns.Count - 1)
                        {
                            //删除工资项目维护中该人员数据
                            Conn.Execute(" exec Proc_Tb_Pm_SalaryValueUpdateAll_Delete @PersonId,@SalaryYear,@SalaryMonth,@SalaryTemplateId", SalaryParam);
                            // Reached only when the last column is not a fixed item; if it is one,
                            // no delete or log happens for this row. The delete procedure runs
                            // first, then a log record carrying the row's 修改备注 remark is built in
                            // the class-level M_SalaryValueUpdate field.
                            M_SalaryValueUpdate = new Tb_Pm_SalaryValueUpdate();
                            M_SalaryValueUpdate.Id = Guid.NewGuid().ToString();
                            M_SalaryValueUpdate.PId = drPerson[0]["Id"].ToString();
                            M_SalaryValueUpdate.SalaryYear = Rows["工资年"].ToString();
                            M_SalaryValueUpdate.SalaryMonth = Rows["工资月"].ToString();
                            M_SalaryValueUpdate.SalaryTemplateId = Rows["SalaryTemplateId"].ToString();
                            M_SalaryValueUpdate.UpdateDate = DateTime.Now;
                            M_SalaryValueUpdate.UpdateUserCode = Bp.LoginUserCode;
                            M_SalaryValueUpdate.Remark = Rows["修改备注"].ToString();
                            // DapperExtensions Insert maps the model onto its table and writes it
                            // through Conn.
                            Conn.Insert(M_SalaryValueUpdate);
                        }

                    }

                    #region 工资项目 公式类型：公式 个税
                    // Runs once per row, after all of that row's fixed-amount updates. It receives
                    // the same person, year, month and template, with two empty strings filling
                    // the two middle arguments.
                    string strSalaryFormula = " exec Proc_Pm_BuildSalaryDataFormulaPerson_Input @PersonId,@SalaryYear,@SalaryMonth,'','',@SalaryTemplateId";
                    Conn.Execute(strSalaryFormula, SalaryParam);
                    #endregion

                    #region 清理 View_Pm_SalaryData_Filter
                    //同步数据到View_Pm_SalaryData_Filter
                    string strDel = @" delete View_Pm_SalaryData_Filter_new where personid=@PersonId and  SalaryYear=@SalaryYear  and  SalaryMonth=@SalaryMonth AND SalaryTemplateCode=@SalaryTemplateId";
                    // Replaces this person's rows for the period in View_Pm_SalaryData_Filter_new:
                    // it deletes them, then copies the matching rows from the _temp source. The
                    // delete filters on SalaryTemplateCode and the insert on SalaryTemplateId,
                    // both bound to the same value.
                    Conn.Execute(strDel, SalaryParam);
                    string strNew = @" insert INTO View_Pm_SalaryData_Filter_new 
                                          SELECT * FROM View_Pm_SalaryData_Filter_new_temp
                                        WHERE   personid =@PersonId and  SalaryYear=@SalaryYear  and  SalaryMonth=@SalaryMonth AND SalaryTemplateId=@SalaryTemplateId";
                    Conn.Execute(strNew, SalaryParam);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Statements already executed for earlier rows stay committed, because each ran on
                // its own. The caller receives only the exception text.
                showmsg = ex.Message.ToString();
                return showmsg;
            }
            #endregion

            return showmsg;
        }

        /// <summary>
        /// 导入工资数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string StartImportSalaryData1(DataRow Row)
        {
            // Starts as "true" because this variant stops by throwing on the first problem instead
            // of collecting messages. The catch replaces it with the exception text.
            string showmsg = "true";

            DateTime BuildDate = System.DateTime.Now;

            DataTable dt = new DataTable();

            Bll_Tb_Pm_SalaryData bllSalaryData;
            Tb_Pm_SalaryData modelSalaryData;

            Bll_Tb_Pm_PersonList bllPersonList;
            Tb_Pm_PersonList modelPersonList;

            Bll_Tb_Pm_SalaryTemplateItem bllSalaryTemplateItem;
            Bll_Tb_Pm_SalaryItem bllSalaryItem;
            DataTable dtSalaryItem;

            #region 获取Excel的数据内容
            try
            {
                // Same workbook read as StartImportSalaryData. It returns early with the prefixed
                // error text if the file or sheet cannot be opened.
                string strSQL = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                string strCon = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + Row["FilePath"].ToString() + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
                OleDbConnection ExcelConn = new OleDbConnection(strCon);
                OleDbDataAdapter Cmd = new OleDbDataAdapter(strSQL, ExcelConn);
                Cmd.Fill(dt);
            }
            catch (Exception ex)
            {
                showmsg = "绑定上传的Excel错误." + ex.Message.ToString();
                return showmsg;
            }
            #endregion

            bllSalaryData = new Bll_Tb_Pm_SalaryData();
            modelSalaryData = new Tb_Pm_SalaryData();

            bllPersonList = new Bll_Tb_Pm_PersonList();
            modelPersonList = new Tb_Pm_PersonList();

            bllSalaryTemplateItem = new Bll_Tb_Pm_SalaryTemplateItem();

            bllSalaryItem = new Bll_Tb_Pm_SalaryItem();

            dtSalaryItem = bllSalaryItem.GetList(" ISNULL(IsDelete,0)=0 ORDER BY SORT ASC ").Tables[0];

            string syear = dt.Rows[0]["工资年"].ToString();
            string smonth = dt.Rows[0]["工资月"].ToString();
            string strDateMonthStart = syear + "-" + smonth + "-01";
            DateTime ValueDateMonthEnd = Convert.ToDateTime(strDateMonthStart);
            ValueDateMonthEnd = ValueDateMonthEnd.AddMonths(1);
            ValueDateMonthEnd = ValueDateMonthEnd.AddDays(-1);
            string strDateMonthEnd = ValueDateMonthEnd.ToShortDateString();

            // The person filter is built once for the whole import. Bp.LoginRoles is inlined into
            // the IN lists, and people with an empty DepCode or RoleCode are also allowed.
            string strPersonList = "  ISNULL(IsDelete,0)=0   AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')    ";
            strPersonList += " AND IsSalary ='是'  AND (ISNULL(DimissionDate,'')='' OR  DimissionDate >='" + strDateMonthStart + "'  ) ";
            strPersonList += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            strPersonList += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";

            DataTable dtPersonList = bllPersonList.GetList(strPersonList).Tables[0];

            try
            {
                // Reads of Tb_Pm_SalaryData go through Conn, while every update in this method
                // goes through PrivateConn.
                IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
                IDbConnection PrivateConn = new SqlConnection(PubConstant.PrivateConnectionString);
                #region 验证是否可以批量上传
                // Each row is checked and written in the same iteration. A later failing row
                // therefore leaves the updates of earlier rows in place.
                foreach (DataRow Rows in dt.Rows)
                {
                    string strId = "";
                    DataRow[] Person = dtPersonList.Select("PaperCode='" + Rows["身份证号"].ToString().Replace("'", "''") + "'");
                    if (Person.Length > 0)
                    {
                        strId = Person[0]["Id"].ToString();
                    }
                    else
                    {
                        showmsg = "未找到 " + Rows["人员姓名"].ToString() + " " + Rows["身份证号"].ToString() + " 导入失败";
                        throw new Exception(showmsg);
                    }
                    // Reloads the full person record, since the lock check needs DepCode and the
                    // later queries need Id.
                    modelPersonList = bllPersonList.GetModel(strId);


                    //查询当前登录用户,本人及子级及其同级部门是否锁定
                    DataTable dtCheckState = QuerySalaryImportTable(Conn, "select * from Tb_Pm_DepartSalarySubmit where DepCodeList LIKE '%' + @DepCode + '%' AND SalaryYear=@SalaryYear  AND SalaryMonth=@SalaryMonth AND (ISNULL(IsCheck,'')='是' OR ISNULL(IsFinalCheck,'')='是' OR ISNULL(CheckState,'')='审核中' OR ISNULL(CheckState,'')='已审核')", new { DepCode = modelPersonList.DepCode, SalaryYear = Rows["工资年"].ToString(), SalaryMonth = Rows["工资月"].ToString() });
                    // Unlike StartImportSalaryData, this lock check has no template condition. Any
                    // checked or reviewed submission for the month whose DepCodeList contains the
                    // person's DepCode stops the import.
                    if (dtCheckState.Rows.Count > 0)
                    {
                        showmsg = Rows["人员姓名"].ToString() + " " + Rows["身份证号"].ToString() + " " + Rows["工资年"].ToString() + Rows["工资月"].ToString() + " 新增工资项目已提交审核,无法新增";
                        throw new Exception(showmsg);
                    }

                    string strSalaryMonth = "";
                    // Both branches keep the month text exactly as in the sheet, so "3" stays "3".
                    // Convert.ToInt32 throws on a non-numeric month, and the catch reports it.
                    if (Convert.ToInt32(Rows["工资月"].ToString()) < 10)
                    {
                        strSalaryMonth = Rows["工资月"].ToString();
                    }
                    else
                    {
                        strSalaryMonth = Rows["工资月"].ToString();
                    }

                    //1.工资台账中包含该人员新增的工资年-工资月月份的工资发放信息 2.点击部门提交生成成功 3.点击科室预算审核通过 4.月份科室预算审核通过
                    DataTable dtSalaryData = QuerySalaryImportTable(Conn, "select * from Tb_Pm_SalaryData where PersonId=@PersonId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth", new { PersonId = modelPersonList.Id.ToString(), SalaryYear = Rows["工资年"].ToString(), SalaryMonth = strSalaryMonth });

                    // Here item columns start at index 4.
                    for (int i = 4; i < dt.Columns.Count; i++)
                    {
                        string strcolumnname = dt.Columns[i].ColumnName;

                        // The header must name a non-deleted salary item, and the person's own
                        // item with that name must be ruled '固定金额'. Item columns that fail either
                        // test are skipped without a message.
                        DataRow[] drSalaryItem = dtSalaryItem.Select(" Name='" + dt.Columns[i].ColumnName.Replace("'", "''") + "' ");
                        DataTable dsSalarySql = QuerySalaryImportTable(PrivateConn, "select * from view_pm_SalaryGetModel where ISNULL(PersonId,'') = @PersonId AND Name = @Name", new { PersonId = modelPersonList.Id.ToString(), Name = dt.Columns[i].ColumnName });

                        if (drSalaryItem.Length > 0 && dsSalarySql.Rows.Count > 0 && dsSalarySql.Rows[0]["CalRule"].ToString() == "固定金额")
                        {
                            string strSalarySubmit = "select * from View_Pm_SalaryTemplateCode where personId='" + modelPersonList.Id + "'";
                            DataSet dsSalarySubmit = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSalarySubmit);

                            modelSalaryData.SalaryYear = Rows["工资年"].ToString();
                            if (Convert.ToInt32(Rows["工资月"].ToString()) < 10)
                            {
                                modelSalaryData.SalaryMonth = Rows["工资月"].ToString();
                            }
                            else
                            {
                                modelSalaryData.SalaryMonth = Rows["工资月"].ToString();
                            }

                            // 更新固定金额
                            string strFixed = " update Tb_Pm_SalaryData set SalaryValue=@SalaryValue WHERE SalaryId=@SalaryId and PersonId = @PersonId and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth";

                            // The update has no template condition, so it sets the item on every
                            // salary row for this person and month. The affected-row count is not
                            // checked, so zero matches pass silently.
                            int iCountFixed = PrivateConn.Execute(strFixed, new { SalaryValue = AppGlobal.StrToDec(Rows[dt.Columns[i].ColumnName].ToString()).ToString(), SalaryId = drSalaryItem[0]["Id"].ToString(), PersonId = strId, SalaryYear = modelSalaryData.SalaryYear, SalaryMonth = modelSalaryData.SalaryMonth });
                        }
                    }

                    #region 工资项目 公式类型：公式 个税
                    //加载工资项目 计算公式
                    DataTable dtSalaryFormula = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(@"select * from view_pm_SalaryGetModel where ISNULL(PersonId,'') = '" + modelPersonList.Id.ToString() + @"' AND  calrule in ('公式计算','个税计算') ORDER BY Sort asc").Tables[0];
                    // Formula and tax items run in Sort order. Each placeholder value is read
                    // fresh from Tb_Pm_SalaryData, so a formula can use a value written earlier in
                    // this loop when both connections reach the same data.
                    foreach (DataRow Formula in dtSalaryFormula.Rows)
                    {
                        string strformula = Formula["Formula"].ToString();
                        // Each pass takes the text from the first '<' to the first '>' and
                        // replaces it with that item's stored value. For example, "<A>+<B>*0.1"
                        // with A=1000 and B=200 becomes "1000+200*0.1". If the name has no item or
                        // no salary row, the [0] indexing throws and ends the import.
                        while (strformula.IndexOf(@"<") >= 0)
                        {
                            string strtmp = strformula.Substring(strformula.IndexOf(@"<"), strformula.IndexOf(@">") + 1 - strformula.IndexOf(@"<"));
                            string strname = "";
                            strname = strtmp.Replace("<", "");
                            strname = strname.Replace(">", "");
                            DataRow[] drSalaryItem = dtSalaryItem.Select(" Name='" + strname + "' ");
                            DataTable dtFormulaSalaryData = QuerySalaryImportTable(Conn, "select * from Tb_Pm_SalaryData where PersonId=@PersonId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth and  SalaryId=@SalaryId ", new { PersonId = modelPersonList.Id.ToString(), SalaryYear = Rows["工资年"].ToString(), SalaryMonth = strSalaryMonth, SalaryId = drSalaryItem[0]["Id"].ToString() });
                            strformula = strformula.Replace(strtmp, dtFormulaSalaryData.Rows[0]["SalaryValue"].ToString());
                        }
                        // sp_executesql evaluates the substituted text as a SQL expression into
                        // @Result, a decimal(18,2). For example, "SET @Cnt= 1000+200*0.1" yields
                        // 1020.00.
                        string strupdate = "  DECLARE @Result decimal(18,2);  ";
                        strupdate = strupdate + " EXEC SP_EXECUTESQL N'SET @Cnt= " + strformula + "',N'@Cnt DECIMAL(18,2) OUTPUT',@Result OUTPUT   "; ;
                        if (Formula["calrule"].ToString() == "个税计算")//基本信息中 工资项目发放方式 为代发 跟计算方式 个税计算必须是个税 系统代个人计算扣发
                            strupdate += "EXEC dbo.cal1  @Result,0, @Result OUTPUT "; ;                      
                        // Writes @Result to the item named by ItemCode for this person and month,
                        // again across all templates.
                        strupdate = strupdate + " update Tb_Pm_SalaryData set SalaryValue= @Result  WHERE SalaryId=@SalaryId ";
                        strupdate = strupdate + " and PersonId = @PersonId and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth";

                        int iResult = PrivateConn.Execute(strupdate, new { SalaryId = Formula["ItemCode"].ToString(), PersonId = strId, SalaryYear = Rows["工资年"].ToString(), SalaryMonth = strSalaryMonth });
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Returns the first thrown message, such as a missing person or a locked
                // department. Rows handled before it keep their updates.
                showmsg = ex.Message.ToString();
                return showmsg;
            }

            return showmsg;
        }

        /// <summary>
        /// 导入工资输入输出数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>

        private string StartImportSalaryData_baoxian(DataRow Row)
        {
            // Collects validation messages. The input records are written only if it is still
            // empty after both checks.
            string showmsg = "";

            // Every input record written by this import gets this single timestamp as its
            // BuildDate.
            DateTime BuildDate = System.DateTime.Now;

            DataTable dt = new DataTable();

            Bll_Tb_Pm_SalaryData bllSalaryData;

            Bll_Tb_Pm_PersonList bllPersonList;
            Tb_Pm_PersonList modelPersonList;

            Bll_Tb_Pm_SalaryTemplateItem bllSalaryTemplateItem;
            Bll_Tb_Pm_SalaryItem bllSalaryItem;
            Bll_Tb_Pm_SalaryInputData bllSalaryInputData;

            #region 获取Excel的数据内容
            try
            {
                string strSQL = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                string strCon = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + Row["FilePath"].ToString() + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
                OleDbConnection ExcelConn = new OleDbConnection(strCon);
                OleDbDataAdapter Cmd = new OleDbDataAdapter(strSQL, ExcelConn);
                Cmd.Fill(dt);
            }
            catch (Exception ex)
            {
                showmsg = "绑定上传的Excel错误." + ex.Message.ToString();
                return showmsg;
            }
            #endregion

            bllSalaryData = new Bll_Tb_Pm_SalaryData();

            bllPersonList = new Bll_Tb_Pm_PersonList();
            modelPersonList = new Tb_Pm_PersonList();

            bllSalaryTemplateItem = new Bll_Tb_Pm_SalaryTemplateItem();

            bllSalaryItem = new Bll_Tb_Pm_SalaryItem();

            bllSalaryInputData = new Bll_Tb_Pm_SalaryInputData();

            string syear = dt.Rows[0]["工资年"].ToString();
            string smonth = dt.Rows[0]["工资月"].ToString();
            string strDateMonthStart = syear + "-" + smonth + "-01";
            DateTime ValueDateMonthEnd = Convert.ToDateTime(strDateMonthStart);
            ValueDateMonthEnd = ValueDateMonthEnd.AddMonths(1);
            ValueDateMonthEnd = ValueDateMonthEnd.AddDays(-1);
            string strDateMonthEnd = ValueDateMonthEnd.ToShortDateString();

            // This scope needs only non-deletion plus department and role access. Entry date is
            // checked per row later.
            string strPersonList = "   ISNULL(IsDelete,0)=0 ";
            strPersonList += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            strPersonList += " AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";

            DataTable dtPersonList = bllPersonList.GetList(strPersonList).Tables[0];
            //1. 获取导入文档的列并和人员工资项目表给出的项目匹配，如果相同则继续 不同报错“导入数据中没有对应工资项目，请核对后导入！”
            //2. 获取工资项目的编码，执行存储过程（tb_pm_SalaryInputData 是否存在如果存在删除，不存在新增）
            try
            {
                // Salaryitemcodes gathers item Ids in column order as a comma list. The write pass
                // indexes it in that same order.
                string exitSalaryItem = "";
                string Salaryitemcodes = "";
                string Salaryitemcode = "";
                IDbConnection ItemConn = new SqlConnection(Bp.LoginSQLConnStr);
                // Columns from index 4 come in pairs: the header of the first names the item and
                // its cells hold the personal value, and the next column holds the company value.
                // The extra ++i skips the partner column. For example, with 8 columns, headers are
                // looked up at 4 and 6.
                for (int i = 4; i < dt.Rows[0].Table.Columns.Count; i++)
                {
                    string Salaryitems = AppGlobal.StrToStr(dt.Rows[0].Table.Columns[i].ColumnName);
                    //获取工资项目id
                    DataTable dt_salaryitems = QuerySalaryImportTable(ItemConn, "select * from Tb_Pm_SalaryItem where Name=@Name ", new { Name = Salaryitems });
                    // Any header that has no item of exactly that name throws and aborts before
                    // any row is checked.
                    if (dt_salaryitems.Rows.Count > 0)
                    {
                        Salaryitemcode = dt_salaryitems.Rows[0]["Id"].ToString();
                        Salaryitemcodes += Salaryitemcode + ",";
                    }
                    else
                        throw new Exception("导入数据中没有对应工资项目，请核对后导入！");

                    // Year and month are read by position (columns 2 and 3 of the first row)
                    // rather than by header name.
                    DataTable dtSalaryInputData = QuerySalaryImportTable(ItemConn, "select * from Tb_Pm_SalaryInputData where SalaryYear =@SalaryYear AND SalaryMonth=@SalaryMonth AND SalaryId = @SalaryId ", new { SalaryYear = AppGlobal.StrToStr(dt.Rows[0][2].ToString()), SalaryMonth = AppGlobal.StrToStr(dt.Rows[0][3].ToString()), SalaryId = Salaryitemcode });
                    if (dtSalaryInputData.Rows.Count > 0)
                    {
                        exitSalaryItem += Salaryitems + ",";
                    }

                    ++i;
                    if (i == dt.Rows[0].Table.Columns.Count)
                        break;
                }

                // Validation pass: the person must be in scope, have an EntryDate, and not yet
                // have salary data for the month. Otherwise a message is added and the row
                // skipped.
                foreach (DataRow Rows in dt.Rows)
                {
                    string strId = "";
                    DataRow[] Person = dtPersonList.Select("PaperCode='" + Rows["员工身份证号码"].ToString().Trim().Replace("'", "''") + "'");
                    if (Person.Length > 0)
                    {
                        strId = Person[0]["Id"].ToString();
                        // Re-reads the person by Id only to test EntryDate. Person[0] above
                        // guarantees the row exists.
                        DataTable dtPersonList2 = bllPersonList.GetList("  ISNULL(IsDelete,0)=0 and Id = '" + strId + "'").Tables[0];
                        if (dtPersonList2.Rows[0]["EntryDate"].ToString() == "")
                        {
                            showmsg = showmsg + "姓名：" + Rows["员工姓名"].ToString() + "，入职时间为空，不能导入！";
                            continue;
                        }
                    }
                    else
                    {
                        showmsg = showmsg + "姓名：" + Rows["员工姓名"].ToString() + "，身份证号：'" + Rows["员工身份证号码"].ToString().Trim() + "'错误，导入失败！";
                        continue;
                    }

                    IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
                    // Existing salary data for the month blocks this import, the opposite of
                    // StartImportSalaryData, which requires it.
                    string strsalary = " select top 1 * from tb_pm_SalaryData where PersonId=@PersonId AND SalaryYear=@SalaryYear AND SalaryMonth=@SalaryMonth";
                    var Salary = (Conn.Query<Tb_Pm_SalaryData>(strsalary, new { PersonId = Person[0]["Id"].ToString(), SalaryYear = Rows["工资年"].ToString(), SalaryMonth = Rows["工资月"].ToString() }, null, true, null, null)).SingleOrDefault();
                    if (Salary != null)
                    {
                        showmsg = showmsg + Rows["员工姓名"].ToString() + " " + Rows["员工身份证号码"].ToString().Trim() + " " + Rows["工资年"].ToString() + Rows["工资月"].ToString() + ",该月已经生成工资，请核对后导入！";
                        continue;
                    }
                }
                // Any collected message rejects the whole sheet before a single input record is
                // written.
                if (showmsg != "")
                {
                    return showmsg;
                }
                showmsg = "true";
                foreach (DataRow Rows in dt.Rows)
                {
                    string strId = "";
                    DataRow[] Person = dtPersonList.Select("PaperCode='" + Rows["员工身份证号码"].ToString().Trim().Replace("'", "''") + "'");
                    // Validation passed for every row, so the in-scope person is found again here.
                    strId = Person[0]["Id"].ToString();
                    #region 工资项目 公式类型：输入输出
                    // TrimEnd drops the trailing comma, so "id1,id2," splits into two Ids.
                    // SalaryitemcodeCount advances once per column pair to stay aligned with them.
                    string[] arrVeriable = Salaryitemcodes.TrimEnd(',').Split(',');
                    int SalaryitemcodeCount = 0;
                    // Overwrites the shared static PubConstant.PrivateConnectionString with the
                    // login connection string. Code that reads that setting afterwards sees the
                    // new value.
                    PubConstant.PrivateConnectionString = Bp.LoginSQLConnStr;
                    for (int i = 4; i < Rows.Table.Columns.Count; i++)
                    {
                        if (arrVeriable.ToString() != "")
                        {
                            // One input record per column pair: SalaryValue comes from column i
                            // and CompanyValue from column i+1, both converted by StrToDec.
                            Tb_Pm_SalaryInputData modelSalaryInputData = new Tb_Pm_SalaryInputData();
                            modelSalaryInputData.Id = Guid.NewGuid().ToString();
                            modelSalaryInputData.PersonId = strId;
                            modelSalaryInputData.SalaryValue = AppGlobal.StrToDec(Rows[i].ToString());

                            modelSalaryInputData.SalaryId = arrVeriable[SalaryitemcodeCount];

                            modelSalaryInputData.SalaryYear = Rows["工资年"].ToString();
                            modelSalaryInputData.SalaryMonth = Rows["工资月"].ToString();
                            modelSalaryInputData.CompanyValue = AppGlobal.StrToDec(Rows[i + 1].ToString());
                            modelSalaryInputData.BuildDate = BuildDate;

                            IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
                            // The old record for this person, item and period is deleted before
                            // the insert, so re-importing replaces it rather than adding a second
                            // one.
                            string strSalaryInputData = " delete Tb_Pm_SalaryInputData where PersonId = @PersonId and SalaryId = @SalaryId and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth";
                            Conn.Execute(strSalaryInputData, new { PersonId = strId, SalaryId = arrVeriable[SalaryitemcodeCount], SalaryYear = Rows["工资年"].ToString(), SalaryMonth = Rows["工资月"].ToString() });

                            Conn.Insert<Tb_Pm_SalaryInputData>(modelSalaryInputData);
                            SalaryitemcodeCount = SalaryitemcodeCount + 1;
                        }

                        // Uses the same start index and step as the header loop. Changing either
                        // loop alone would pair Ids with the wrong columns.
                        ++i;
                        if (i == Rows.Table.Columns.Count)
                            break;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Records already inserted for earlier rows stay in place, because each delete and
                // insert committed on its own.
                showmsg = ex.Message.ToString();
                return showmsg;
            }

            return showmsg;
        }

        /// <summary>
        /// Runs sql with Dapper parameters on conn and loads the reader into a new DataTable, which
        /// takes its columns from the result schema. The using block disposes the reader. An empty
        /// result gives a table with columns but no rows, so callers test Rows.Count or index
        /// Rows[0] directly.
        /// </summary>
        private static DataTable QuerySalaryImportTable(IDbConnection conn, string sql, object param)
        {
            DataTable table = new DataTable();
            using (IDataReader reader = conn.ExecuteReader(sql, param))
            {
                table.Load(reader);
            }
            return table;
        }

    }
}
