/*
 * Imports monthly insurance and housing-fund amounts from an uploaded Excel sheet into
 * Tb_Pm_SalaryInputData, returns an uploaded sheet as EasyUI grid JSON, adds one salary item for a
 * list of people, and builds a department's or one person's monthly salary through stored
 * procedures. Both import methods make two passes over the sheet. The first pass checks every row
 * against the payroll-eligible people and gathers rejection messages. The second pass writes only
 * if no row was rejected, deleting and re-inserting each item so that importing a month again
 * replaces its values. Most methods return "true" on success and a message otherwise.
 */
using Common;
using ELBELIA.BLL;
using ELBELIA.BLL.Pm;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using ELBELIA.Model.Pm;
using KernelDev;
using Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using TWTools;


namespace Libraries
{
 public partial class CSPerson : PubInfo
  {
           /// <summary>
        /// 保险导入
        /// </summary>
        /// <returns></returns>
                 private string StartImportSalaryData_baoxian_1753(DataRow Row)
                 {
                     // Collects the rejection messages of the first pass; it is set to "true" only
                     // once every row has passed, and an exception message replaces it later.
                     string Result = "";
                     // Taken once so that every record written by one import shares the same
                     // BuildDate.
                     DateTime dtnow = DateTime.Now;
                     DataTable ResultDataTable = new DataTable();
                     //Excel转换toDataTable
                     try
                     {

                         // Row supplies the sheet name (TableName) and the workbook path
                         // (FilePath); the name is passed through AppGlobal.ChkStr and wrapped in
                         // brackets to form an OLE DB Excel sheet reference.
                         string tSQLSelect = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                         // With HDR=YES the ACE provider uses the sheet's first row as column
                         // names, so row 0 of ResultDataTable is the second sheet row; IMEX=1
                         // reads mixed-type columns as text.
                         string ConnectionStr = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + Row["FilePath"].ToString()
                             + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
                         OleDbConnection mConn = new OleDbConnection(ConnectionStr);
                         OleDbDataAdapter Mydatab = new OleDbDataAdapter(tSQLSelect, mConn);
                         // Fill opens the closed connection itself and closes it again after
                         // loading the whole sheet.
                         Mydatab.Fill(ResultDataTable);
                     }
                     catch (Exception ex)
                     {
                         // Any failure while reading the workbook ends the import here, before
                         // anything is written.
                         Result = "绑定上传的Excel错误." + ex.Message.ToString();
                         return Result;
                     }



                     DataTable NoExist = new DataTable();
                     // Clone copies only the columns, so NoExist starts empty with the sheet's
                     // layout; rows rejected in the first pass are copied into it.
                     NoExist = ResultDataTable.Clone();//得到表结构 

                 

                    ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData Bll_Data = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData();


 

                    ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList BLLPerson = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
                    ELBELIA.Model.Pm.Tb_Pm_PersonList Model_person = new ELBELIA.Model.Pm.Tb_Pm_PersonList();

                    ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem bansSalaryTemplateItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem();
                    ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryItem bllItem = new Bll_Tb_Pm_SalaryItem();
                    ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryInputData bllInuetData = new Bll_Tb_Pm_SalaryInputData();

   

                     // The salary period comes from one fixed cell, data row 3 and column 5, and
                     // is expected to start with yyyyMM. For example, "202403" gives year "2024"
                     // and moth "03". Text shorter than six characters makes Substring throw here,
                     // outside any try block, so the exception reaches the caller.
                     string str = ResultDataTable.Rows[3][5].ToString();

                     string year = str.Substring(0, 4);
                     string moth = str.Substring(4, 2);
                     
                     // For the example above this is "2024-03-01", which the person query below
                     // compares against departure dates.
                     string month1day = year + "-" + moth + "-01";

                     // Adding one month to the first day and stepping back one day gives the
                     // month's last day: 2024-03-01 becomes 2024-04-01 and then 2024-03-31, and
                     // February 2024 ends on 2024-02-29. ToShortDateString formats the date in the
                     // current culture.
                     DateTime lastdate = Convert.ToDateTime(month1day);
                     lastdate = lastdate.AddMonths(1);
                     lastdate = lastdate.AddDays(-1);
                     string LastDayInThisMonth = lastdate.ToShortDateString();


                     // Selects payroll-eligible people: not deleted, with an entry or formal date,
                     // IsSalary equal to '是', and either no departure date or one on or after the
                     // first day of the import month.
                     string SQL2 = " Select Id,Name,PaperCode,EntryDate  FROM Tb_Pm_PersonList where  ISNULL(IsDelete,0)=0 ";
                     SQL2 = SQL2 + "    AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')    ";
                     SQL2 = SQL2 + " AND IsSalary ='是'  AND (ISNULL(DimissionDate,'')='' OR  DimissionDate >=@Month1Day) ";

                     IDbConnection conn1 = new SqlConnection(Bp.LoginSQLConnStr);
                     // The whole eligible list is loaded once into tb_person, and both passes look
                     // people up there in memory by PaperCode.
                     DataTable tb_person = Dapper.DataConversion.ToDataSet(Dapper.SqlMapper.ExecuteReader(conn1, SQL2, new { Month1Day = month1day, LastDayInThisMonth = LastDayInThisMonth })).Tables[0];

                    

                    // The first loop only validates. The second loop runs only if the first
                    // produced no messages, so a sheet with any bad row writes nothing.
                    try
                    {
                        int i = 0;
                        foreach (DataRow curr in ResultDataTable.Rows)
                        {
                            // The first seven data rows are skipped; person rows start at index 7,
                            // with the name in column 0 and the ID number in column 1.
                            if (i < 7)
                            {
                                i++;
                                continue;
                            }


                            string personId = "";

                            // Matches on PaperCode equal to column 1, and only the first match is
                            // used.
                            DataRow[] drperson = tb_person.Select("PaperCode='" + curr[1].ToString() + "'");

                            if (drperson.Length > 0)
                            {
                                personId = drperson[0]["Id"].ToString();
                                // A DBNull EntryDate converts to "", and the eligibility query
                                // also admits people with only a FormalDate, so such people are
                                // found here but still rejected.
                                if (drperson[0]["EntryDate"].ToString()=="")
                                {
                                    Result +="姓名：" +curr[0].ToString()+"，入职时间为空，不能导入！";

                                    DataRow drexist = NoExist.NewRow();//新建行   
                                    drexist.ItemArray = curr.ItemArray;
                                    NoExist.Rows.Add(drexist);

                                }
                            

                          

                            }
                            else {


                                // The row's ID number is not in the eligible list, so a second
                                // query without the eligibility filters reads PersonState to
                                // choose the message. Only the first returned row is checked:
                                // '已离职' gives the departed message, and anything else, including
                                // no row at all, gives the no-record message.
                                IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                                string sql = " select PersonState from tb_pm_personlist where  papercode=@PaperCode ";
                                DataTable tb_person1 = Dapper.DataConversion.ToDataSet(Dapper.SqlMapper.ExecuteReader(conn, sql, new { PaperCode = curr[1].ToString() })).Tables[0];

                                if (tb_person1.Rows.Count>0 && tb_person1.Rows[0][0].ToString() == "已离职")
                                {
                                    Result += "姓名：" + curr[0].ToString() + "，身份证号：'" + curr[1].ToString() + "'已离职不能导入！";
                                    DataRow drexist = NoExist.NewRow();//新建行   
                                    drexist.ItemArray = curr.ItemArray;
                                    NoExist.Rows.Add(drexist);
                                }
                                else {
                                    Result += "姓名：" + curr[0].ToString() + "，身份证号：'" + curr[1].ToString() + "'找不到档案不能导入！";
                                    
                                    DataRow drexist = NoExist.NewRow();//新建行   
                                    drexist.ItemArray = curr.ItemArray;
                                    NoExist.Rows.Add(drexist);
                               }
                            
                                
                            } 
                        }

                        // All rejection messages of the sheet are returned together, concatenated,
                        // and nothing has been written yet.
                        if (Result != "")
                        {
                            return Result;
                             
                        }
                        // Any exception in the writing pass replaces this with its message.
                        Result = "true";
                        i = 0;
                        // The same seven rows are skipped so that the row positions match those
                        // checked in the first pass.
                        foreach (DataRow curr in ResultDataTable.Rows)
                        {
                            if (i < 7)
                            {
                                i++;
                                continue;
                            }
                            

                            string personId = "";

                            DataRow[] drperson = tb_person.Select("PaperCode='" + curr[1].ToString() + "'");

                            // A match always exists here, because the first pass added a message
                            // for every row without one and returned before reaching this loop.
                            personId = drperson[0]["Id"].ToString();//person

                                // One model object is reused for all three items of the row; each
                                // item overwrites Id, SalaryId, SalaryValue and CompanyValue,
                                // while PersonId, year, month and BuildDate stay the same.
                                ELBELIA.Model.Pm.Tb_Pm_SalaryInputData sInputData1 = new ELBELIA.Model.Pm.Tb_Pm_SalaryInputData();

                                string id = System.Guid.NewGuid().ToString();


                                sInputData1.Id = id;
                                sInputData1.PersonId = personId;
                                sInputData1.SalaryYear = year;
                                sInputData1.SalaryMonth = moth;
                                sInputData1.BuildDate = dtnow;

                                // Fixed salary item id for the first item; its personal value
                                // comes from column 6 and its company value from column 5.
                                sInputData1.SalaryId = "a79c6601-0f68-4b32-89d6-79d6485fd5d8";    //基本医疗8683134    + 全额医疗补助 K34+K35
                                sInputData1.SalaryValue = AppGlobal.StrToDec(curr[6].ToString());
                                sInputData1.CompanyValue = AppGlobal.StrToDec(curr[5].ToString());

                                // Dapper opens and closes this unopened connection around each
                                // call.
                                IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                                // Deleting this person's existing value for the same item and
                                // period before inserting means a repeated import replaces values
                                // instead of adding duplicates. The writes are not wrapped in a
                                // transaction, so an exception partway leaves the rows already
                                // processed in place.
                                string sql = " delete Tb_Pm_SalaryInputData where PersonId = @PersonId and SalaryId = '" + "a79c6601-0f68-4b32-89d6-79d6485fd5d8" + "' and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth";
                                Dapper.SqlMapper.Execute(conn, sql, new { PersonId = personId, SalaryYear = year, SalaryMonth = moth });

                                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Pm.Tb_Pm_SalaryInputData>(conn, sInputData1);


                                 // A new Id is needed so that the second insert of the reused
                                 // object does not carry the first record's Id.
                                 id = System.Guid.NewGuid().ToString();//


                                 sInputData1.Id = id;

                                 // Second fixed item: personal value from column 12, company value
                                 // from column 11.
                                 sInputData1.SalaryId = "839b9ca1-7f22-46ce-970a-348f52301005"; //工伤保险4726860    + G34   
                                 sInputData1.SalaryValue = AppGlobal.StrToDec(curr[12].ToString());
                                 sInputData1.CompanyValue = AppGlobal.StrToDec(curr[11].ToString());

                                 sql = " delete Tb_Pm_SalaryInputData where PersonId = @PersonId and SalaryId = '" + "839b9ca1-7f22-46ce-970a-348f52301005" + "' and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth";
                                 Dapper.SqlMapper.Execute(conn, sql, new { PersonId = personId, SalaryYear = year, SalaryMonth = moth });

                                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Pm.Tb_Pm_SalaryInputData>(conn, sInputData1);



                                id = System.Guid.NewGuid().ToString();//


                                sInputData1.Id = id;

                                // Third fixed item: personal value from column 15, company value
                                // from column 14.
                                sInputData1.SalaryId = "fe3fa910-0928-4ba6-9593-a570533992dd";    //失业保险6132313    + H23
                                sInputData1.SalaryValue = AppGlobal.StrToDec(curr[15].ToString());
                                sInputData1.CompanyValue = AppGlobal.StrToDec(curr[14].ToString());

                                sql = " delete Tb_Pm_SalaryInputData where PersonId = @PersonId and SalaryId = '" + "fe3fa910-0928-4ba6-9593-a570533992dd" + "' and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth";
                                Dapper.SqlMapper.Execute(conn, sql, new { PersonId = personId, SalaryYear = year, SalaryMonth = moth });

                                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Pm.Tb_Pm_SalaryInputData>(conn, sInputData1);


                        }
                    }
                    catch (Exception ex)
                    {
                        // The message of the failing call is returned in place of "true".
                        Result = ex.Message.ToString();
                        return Result;
                    }
                    return Result;
                 }


        /// <summary>
        /// 公积金导入
        /// </summary>
        /// <returns></returns>
        private string StartImportSalaryData_gjj_1753(DataRow Row)
        {
            // Same flow as the insurance import, with a different sheet layout and a single item;
            // rejected rows only add messages.
            string Result = "";
            DateTime dtnow = DateTime.Now;
            DataTable ResultDataTable = new DataTable();
            //Excel转换toDataTable
            try
            {

                string tSQLSelect = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                string ConnectionStr = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + Row["FilePath"].ToString()
                    + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
                OleDbConnection mConn = new OleDbConnection(ConnectionStr);
                OleDbDataAdapter Mydatab = new OleDbDataAdapter(tSQLSelect, mConn);
                // Reads the whole sheet; HDR=YES makes the first sheet row the column names.
                Mydatab.Fill(ResultDataTable);
            }
            catch (Exception ex)
            {
                // A failure reading the workbook ends the import before any database access.
                Result = "绑定上传的Excel错误." + ex.Message.ToString();
                return Result;
            }



            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData Bll_Data = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData();
            

            ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList BLLPerson = new ELBELIA.BLL.Pm.Bll_Tb_Pm_PersonList();
            ELBELIA.Model.Pm.Tb_Pm_PersonList Model_person = new ELBELIA.Model.Pm.Tb_Pm_PersonList();

            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem bansSalaryTemplateItem = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryTemplateItem();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryItem bllItem = new Bll_Tb_Pm_SalaryItem();
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryInputData bllInuetData = new Bll_Tb_Pm_SalaryInputData();



            // The period is read from data row 1, column 14, as yyyyMM. For example, "202405"
            // gives year "2024" and moth "05", and Substring throws if the text is shorter than
            // six characters.
            string str = ResultDataTable.Rows[1][14].ToString();

            string year = str.Substring(0,4);
            string moth = str.Substring(4,2);
             
            string month1day = year + "-" + moth + "-01";

            // Last day of the month, built the same way as in the insurance import, e.g.
            // 2024-05-01 becomes 2024-06-01 and then 2024-05-31.
            DateTime lastdate = Convert.ToDateTime(month1day);
            lastdate = lastdate.AddMonths(1);
            lastdate = lastdate.AddDays(-1);
            string LastDayInThisMonth = lastdate.ToShortDateString();


            // Same eligibility filter as the insurance import: not deleted, dated, IsSalary '是',
            // and not departed before the first day of the month.
            string SQL2 = " Select Id,Name,PaperCode,EntryDate  FROM Tb_Pm_PersonList where  ISNULL(IsDelete,0)=0 ";
            SQL2 = SQL2 + "    AND (ISNULL(EntryDate,'')<>''  OR  ISNULL(FormalDate,'')<>'')    ";
            SQL2 = SQL2 + " AND IsSalary ='是'  AND (ISNULL(DimissionDate,'')='' OR  DimissionDate >=@Month1Day) ";

            IDbConnection conn1 = new SqlConnection(Bp.LoginSQLConnStr);
            DataTable tb_person = Dapper.DataConversion.ToDataSet(Dapper.SqlMapper.ExecuteReader(conn1, SQL2, new { Month1Day = month1day, LastDayInThisMonth = LastDayInThisMonth })).Tables[0];

            try
            {
                int i = 0;
                foreach (DataRow curr in ResultDataTable.Rows)
                {
                    // Only the first data row is skipped here; people start at index 1, with the
                    // ID number in column 5 and the name in column 3.
                    if (i < 1)
                    {
                        i++;
                        continue;
                    }

                    string personId = "";

                    DataRow[] drperson = tb_person.Select("PaperCode='" + curr[5].ToString() + "'");

                    if (drperson.Length > 0)
                    {
                        personId = drperson[0]["Id"].ToString();
                        // A person found only through a FormalDate has an empty EntryDate and is
                        // rejected here.
                        if (drperson[0]["EntryDate"].ToString() == "")
                        {
                            Result += "姓名：" + curr[3].ToString() + "，入职时间为空，不能导入！";

                        }




                    }
                    else
                    {


                        IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                        string sql = " select PersonState from tb_pm_personlist where  papercode=@PaperCode ";
                        // Looks the ID number up without the eligibility filters, only to choose
                        // between the departed message and the no-record message.
                        DataTable tb_person1 = Dapper.DataConversion.ToDataSet(Dapper.SqlMapper.ExecuteReader(conn, sql, new { PaperCode = curr[5].ToString() })).Tables[0];
                        if (tb_person1.Rows.Count > 0 && tb_person1.Rows[0][0].ToString() == "已离职")
                            Result += "姓名：" + curr[3].ToString() + "，身份证号：'" + curr[5].ToString() + "'已离职不能导入！";
                        else
                            Result += "姓名：" + curr[3].ToString() + "，身份证号：'" + curr[5].ToString() + "'找不到档案不能导入！";
                        
                    }


                }
                // Any gathered message ends the import with nothing written.
                if (Result != "")
                {
                    return Result;
                }
               

                Result = "true";
                i = 0;
                foreach (DataRow curr in ResultDataTable.Rows)
                {
                    if (i < 1)
                    {
                        i++;
                        continue;
                    }


                    string personId = "";

                    // Always matched, since every unmatched row produced a message that made the
                    // first pass return.
                    DataRow[] drperson = tb_person.Select("PaperCode='" + curr[5].ToString() + "'");

                    personId = drperson[0]["Id"].ToString();//person

                    ELBELIA.Model.Pm.Tb_Pm_SalaryInputData sInputData1 = new ELBELIA.Model.Pm.Tb_Pm_SalaryInputData();

                    string id = System.Guid.NewGuid().ToString();


                    sInputData1.Id = id;
                    sInputData1.PersonId = personId;
                  
                    sInputData1.SalaryYear = year;
                    sInputData1.SalaryMonth = moth;
                    sInputData1.BuildDate = dtnow;

                    // Single fixed salary item for this import: personal value from column 9,
                    // company value from column 10.
                    sInputData1.SalaryId = "68432ce5-69f4-4558-84c9-ac8e30384b0e"; //公积金基数9188812     + 公司缴交额9637709+ 职工缴交额9637711    
                    sInputData1.SalaryValue = AppGlobal.StrToDec(curr[9].ToString());
                    sInputData1.CompanyValue = AppGlobal.StrToDec(curr[10].ToString());

                    IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                    // Delete-then-insert per person, item and month makes a re-import replace the
                    // earlier value.
                    string sql = " delete Tb_Pm_SalaryInputData where PersonId = @PersonId and SalaryId = '" + "68432ce5-69f4-4558-84c9-ac8e30384b0e" + "' and SalaryYear = @SalaryYear and SalaryMonth = @SalaryMonth";
                    Dapper.SqlMapper.Execute(conn, sql, new { PersonId = personId, SalaryYear = year, SalaryMonth = moth });

                    DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Pm.Tb_Pm_SalaryInputData>(conn, sInputData1);


                }
            }
            catch (Exception ex)
            {
                // The exception message replaces "true"; rows inserted before the failure remain.
                Result = ex.Message.ToString();
                return Result;
            }
            return Result;
        }

        /// <summary>
        /// 绑定上传的档案模板
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string BindImportSalaryTemplate(DataRow Row)
        {
            // Returns grid JSON either way: an empty table when no file path is given, otherwise
            // the whole sheet.
            string Result = "";
            if (string.IsNullOrEmpty(Row["FilePath"].ToString()))
            {
                DataTable dtnull = new DataTable();
                Result = JSONHelper.DataTableToEasyUiJson(dtnull);
                return Result;
            }
            else
            {
                DataTable ResultDataTable = new DataTable();
                // Here both the sheet name and the trimmed file path are passed through
                // AppGlobal.ChkStr before they are put into the query and the connection string.
                string filterStr = AppGlobal.ChkStr(Row["TableName"].ToString());
                //Excel转换toDataTable
                string tSQLSelect = "SELECT * FROM [" + filterStr + "]";

                string filename = AppGlobal.ChkStr(Row["FilePath"].ToString().Trim());

                string ConnectionStr = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + filename
                    + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
                OleDbConnection mConn = new OleDbConnection(ConnectionStr);
                OleDbDataAdapter Mydatab = new OleDbDataAdapter(tSQLSelect, mConn);
                // Read errors are not caught in this method and propagate to its caller.
                Mydatab.Fill(ResultDataTable);
                Result = JSONHelper.DataTableToEasyUiJson(ResultDataTable);
                return Result;
            }
        }
        /// <summary>
        /// 保存个人新增工资项目
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SavaPersonSalaryItem(DataRow Row)
        {
            // Row is expected to carry PersonIdList (comma-separated), ItemCode, SalaryYear,
            // SalaryMonth and SalaryValue.
            string RetStr = "true";
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData SalaryDataBll = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryData();//新建部门工资模型
            ELBELIA.Model.Pm.Tb_Pm_SalaryData SalaryDataModel = new ELBELIA.Model.Pm.Tb_Pm_SalaryData();
            string DepCode = Bp.LoginDepCode.ToString();
            string Year = DateTime.Now.Year.ToString();
            string Month = DateTime.Now.Month.ToString();

            Tb_Pm_PersonList ModelPerson = new Tb_Pm_PersonList();
            Bll_Tb_Pm_PersonList BllPerson = new Bll_Tb_Pm_PersonList();
            DateTime NowDate = DateTime.Now;
            // Split always returns at least one element, so an empty PersonIdList still enters the
            // block with a single empty id.
            string[] strPersonIdArr = Row["PersonIdList"].ToString().Split(',');//新增工资人员集合
            if (strPersonIdArr.Length > 0)
            {
                // All Adds in the loop belong to one ambient transaction, which commits only if
                // Complete is reached. An early return or an exception disposes the scope without
                // Complete, which rolls back any person already added in this call.
                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
                {
                    try
                    {

                        for (int i = 0; i < strPersonIdArr.Length; i++)
                        {

                            ModelPerson = BllPerson.GetModel(strPersonIdArr[i].ToString());
                            
                            Bll_Tb_Pm_SalaryCheckOut CheckOutBLL = new Bll_Tb_Pm_SalaryCheckOut();//扎账BLL
                            // Refuses the whole batch if the person's department is already
                            // checked out (IsCheckOut=1) for the requested year and month;
                            // EscapeSqlText doubles quotes in each value placed in the filter.
                            DataTable checkOutData = CheckOutBLL.GetList("DepCode='" + EscapeSqlText(ModelPerson.DepCode.ToString()) + "' AND IsCheckOut=1 AND SalaryYear='" + EscapeSqlText(Row["SalaryYear"].ToString()) + "' AND SalaryMonth='" + EscapeSqlText(Row["SalaryMonth"].ToString()) + "'").Tables[0];
                            if (checkOutData.Rows.Count > 0)
                            {
                                RetStr = "新增的月份已结账";
                                return RetStr;
                            }

                            Bll_Tb_Pm_DepartSalarySubmit Bll_DepartSubmit = new Bll_Tb_Pm_DepartSalarySubmit();//部门提审BLL
                            // Refuses if any submission whose DepCodeList contains the department
                            // code is being or has been reviewed; this filter has no year or month
                            // condition.
                            DataTable tb_data_DepartSubmit = Bll_DepartSubmit.GetList("DepCodeList LIKE '%" + EscapeSqlText(ModelPerson.DepCode.ToString()) + "%' AND (ISNULL(IsCheck,'')='是' OR ISNULL(IsFinalCheck,'')='是' OR ISNULL(CheckState,'')='审核中' OR ISNULL(CheckState,'')='已审核')").Tables[0];


                            if (tb_data_DepartSubmit.Rows.Count > 0)
                            {
                                RetStr = "新增工资项目已提交审核,无法新增";
                                return RetStr;
                            }


                            // A salary record that already exists for the same person, item and
                            // period throws, and the catch below turns the throw into the returned
                            // message.
                            DataTable SalaryDataDT = SalaryDataBll.GetList("PersonId='" + EscapeSqlText(ModelPerson.Id.ToString()) + "' AND SalaryId='" + EscapeSqlText(Row["ItemCode"].ToString()) + "' AND SalaryYear='" + EscapeSqlText(Row["SalaryYear"].ToString()) + "' AND SalaryMonth='" + EscapeSqlText(Row["SalaryMonth"].ToString()) + "'").Tables[0];
                            if (SalaryDataDT.Rows.Count > 0)
                            {
                                throw new Exception("已生成工资,不能重复生成");
                            }
                            // ToModel maps Row's columns onto the model first; the assignments
                            // after it overwrite the key fields. PersonId is finally taken from
                            // the loaded person record.
                            SalaryDataModel = BaseModel<ELBELIA.Model.Pm.Tb_Pm_SalaryData>.ToModel(Row);
                            SalaryDataModel.Id = System.Guid.NewGuid().ToString();
                            SalaryDataModel.PersonId = strPersonIdArr[i].ToString();
                            SalaryDataModel.SalaryValue = AppGlobal.StrToDec(Row["SalaryValue"].ToString());
                            SalaryDataModel.PersonId = ModelPerson.Id.ToString();
                            SalaryDataModel.SalaryId = Row["ItemCode"].ToString();
                            SalaryDataModel.SalaryYear = Row["SalaryYear"].ToString();
                            SalaryDataModel.SalaryMonth = Row["SalaryMonth"].ToString();
                            // Every new record starts unchecked, not checked out, not approved for
                            // payment and not department-checked ('否').
                            SalaryDataModel.IsCheckOut = "否";
                            SalaryDataModel.IsCheck = "否";
                            SalaryDataModel.IsAllowGrant = "否";
                            SalaryDataModel.IsDepartCheck = "否";
                            SalaryDataModel.BuildDate = NowDate;
                            SalaryDataBll.Add(SalaryDataModel);
                        }
                        scope.Complete();
                    }
                    catch (Exception e)
                    {
                        // Complete was never called, so disposing the scope rolls back this call's
                        // earlier Adds.
                        scope.Dispose();
                        RetStr = e.Message.ToString();
                        return RetStr;
                    }
                }
            }
            return RetStr;
        }



        /// <summary>
        /// 单人工资生成
        /// </summary>
        /// <param name="DepCode">部门代码</param>
        /// <param name="Year">生成年份</param>
        /// <param name="Month">生成月份</param>
        /// <returns></returns>
        private string BuildSalaryDataSingle(string DepCode, string Year, string Month, string PersonId,string SalaryTemplateId)
        {

            // The period's first and last days, as in the imports; for "2024" and "2" the first
            // day is "2024-2-01".
            string month1day = Year + "-" + Month + "-01";
            DateTime lastdate = Convert.ToDateTime(month1day);
            lastdate = lastdate.AddMonths(1);
            lastdate = lastdate.AddDays(-1);
            string LastDayInThisMonth = lastdate.ToShortDateString();
            string RetStr = "true";
            string LastYear = "";
            string LastMonth = "";
            // Works out the previous month: Month "1" gives the previous year and "12"; otherwise,
            // for example, "03" gives "2" with no leading zero, the form then used in the checkout
            // filter.
            if (Convert.ToInt32(Month) == 1)
            {
                LastYear = (Convert.ToInt32(Year) - 1).ToString();
                LastMonth = "12";
            }
            else
            {
                LastYear = Year;
                LastMonth = (Convert.ToInt32(Month) - 1).ToString();
            }
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut CheckOutBLL = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut();//扎账BLL
            // CHARINDEX matches DepCode as a substring of the stored DepCode. The previous month
            // must already have a checkout row, or nothing is built.
            DataTable checkOutData = CheckOutBLL.GetList("CHARINDEX('" + EscapeSqlText(DepCode.ToString()) + "',DepCode)>0 AND IsCheckOut=1 AND SalaryYear='" + EscapeSqlText(LastYear.ToString()) + "' AND SalaryMonth='" + EscapeSqlText(LastMonth.ToString()) + "'").Tables[0];
            if (checkOutData.Rows.Count == 0)
            {
                RetStr = "上月工资未扎帐，不能生成当月工资";
                return RetStr;
            }
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut CheckOutBLL2 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut();//扎账BLL
            // The requested month itself must not be checked out yet.
            DataTable checkOutData2 = CheckOutBLL2.GetList("CHARINDEX('" + EscapeSqlText(DepCode.ToString()) + "',DepCode)>0 AND IsCheckOut=1 AND SalaryYear='" + EscapeSqlText(Year.ToString()) + "' AND SalaryMonth='" + EscapeSqlText(Month.ToString()) + "'").Tables[0];
            if (checkOutData2.Rows.Count > 0)
            {
                RetStr = "新增的月份已结账";
                return RetStr;
            }

            ELBELIA.BLL.Pm.Bll_Tb_Pm_DepartSalarySubmit Bll_DepartSubmit = new ELBELIA.BLL.Pm.Bll_Tb_Pm_DepartSalarySubmit();//部门提审BLL
            // Refuses if a submission covering this department for this period is in review or
            // already reviewed.
            DataTable tb_data_DepartSubmit = Bll_DepartSubmit.GetList(" CHARINDEX('" + EscapeSqlText(DepCode.ToString()) + "',DepCodeList)>0 AND SalaryYear='" + EscapeSqlText(Year.ToString()) + "' AND SalaryMonth='" + EscapeSqlText(Month.ToString()) + "' AND (ISNULL(IsCheck,'')='是' OR ISNULL(IsFinalCheck,'')='是' OR ISNULL(CheckState,'')='审核中' OR ISNULL(CheckState,'')='已审核')").Tables[0];

            if (tb_data_DepartSubmit.Rows.Count > 0)
            {
                RetStr = "新增工资项目已提交审核,无法新增";
                return RetStr;
            }

            // Wraps the procedure call and the filter-table refresh, so both commit or roll back
            // together.
            using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope())
            {

                try
                {
                    // Assigns the static connection string of DbHelperSQL, so the value stays set
                    // for every later use of that class.
                    DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
                    // Six VarChar(36) parameters, filled below in the order listed.
                    SqlParameter[] parameters ={
					new SqlParameter("@LoginPersonId",SqlDbType.VarChar,36),
					new SqlParameter("@DepCode",SqlDbType.VarChar,36),
                    new SqlParameter("@Year",SqlDbType.VarChar,36),
                    new SqlParameter("@Month",SqlDbType.VarChar,36),
                    new SqlParameter("@PersonId",SqlDbType.VarChar,36),
                    new SqlParameter("@SalaryTemplateId",SqlDbType.VarChar,36)
                    };
                    parameters[0].Value = Bp.LoginUserCode.ToString();
                    parameters[1].Value = DepCode;
                    parameters[2].Value = Year;
                    parameters[3].Value = Month;
                    parameters[4].Value = PersonId;
                    parameters[5].Value = SalaryTemplateId;
                    DbHelperSQLP DBSQLP = new DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
                    // The procedure builds the one person's salary for the period and template;
                    // the named result set is not read here.
                    DBSQLP.RunProcedure("Proc_Pm_BuildSalaryDataSingle", parameters, "RetDataSet");

                    // Refreshes this person's rows in View_Pm_SalaryData_Filter_new for the period
                    // and template by deleting them and copying them again from the _temp source,
                    // after the procedure has run.
                    using (IDbConnection filterConn = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
                    {
                        string sqlDel = " delete View_Pm_SalaryData_Filter_new where personid=@PersonId and  SalaryYear=@Year  and  SalaryMonth=@Month and SalaryTemplateCode=@SalaryTemplateId";
                        Dapper.SqlMapper.Execute(filterConn, sqlDel, new { PersonId = PersonId, Year = Year, Month = Month, SalaryTemplateId = SalaryTemplateId });


                        string sqlInsert = @" insert INTO View_Pm_SalaryData_Filter_new 
                                          SELECT * FROM View_Pm_SalaryData_Filter_new_temp
                                        WHERE   personid =@PersonId and  SalaryYear=@Year  and  SalaryMonth=@Month and SalaryTemplateId=@SalaryTemplateId";
                        Dapper.SqlMapper.Execute(filterConn, sqlInsert, new { PersonId = PersonId, Year = Year, Month = Month, SalaryTemplateId = SalaryTemplateId });
                    }


                    // Commits the build and the refresh together; the catch below returns the
                    // error instead, without committing.
                    scope.Complete();

                }
                catch (Exception e)
                {
                    scope.Dispose();
                    RetStr = e.Message.ToString();
                    return RetStr;
                }
            }

            return RetStr;

        }


        /// <summary>
        /// 生成工资
        /// </summary>
        /// <param name="DepCode">部门代码</param>
        /// <param name="Year">生成年份</param>
        /// <param name="Month">生成月份</param>
        /// <returns></returns>
        private string BuildSalaryData(string DepCode, string RoleCode, string Year, string Month,string SalaryTemplateId)
        {

            // Same period, previous-month and checkout checks as the single-person build, applied
            // to the whole department.
            string month1day = Year + "-" + Month + "-01";
            DateTime lastdate = Convert.ToDateTime(month1day);
            lastdate = lastdate.AddMonths(1);
            lastdate = lastdate.AddDays(-1);
            string LastDayInThisMonth = lastdate.ToShortDateString();
            string RetStr = "true";
            string LastYear = "";
            string LastMonth = "";
            if (Convert.ToInt32(Month) == 1)
            {
                LastYear = (Convert.ToInt32(Year) - 1).ToString();
                LastMonth = "12";
            }
            else
            {
                LastYear = Year;
                LastMonth = (Convert.ToInt32(Month) - 1).ToString();
            }
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut CheckOutBLL = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut();//扎账BLL
            DataTable checkOutData = CheckOutBLL.GetList("CHARINDEX('" + EscapeSqlText(DepCode.ToString()) + "',DepCode)>0 AND IsCheckOut=1 AND SalaryYear='" + EscapeSqlText(LastYear.ToString()) + "' AND SalaryMonth='" + EscapeSqlText(LastMonth.ToString()) + "'").Tables[0];
            if (checkOutData.Rows.Count == 0)
            {
                RetStr = "上月工资未扎帐，不能生成当月工资";
                return RetStr;
            }
            ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut CheckOutBLL2 = new ELBELIA.BLL.Pm.Bll_Tb_Pm_SalaryCheckOut();//扎账BLL
            DataTable checkOutData2 = CheckOutBLL2.GetList("CHARINDEX('" + EscapeSqlText(DepCode.ToString()) + "',DepCode)>0 AND IsCheckOut=1 AND SalaryYear='" + EscapeSqlText(Year.ToString()) + "' AND SalaryMonth='" + EscapeSqlText(Month.ToString()) + "'").Tables[0];
            if (checkOutData2.Rows.Count > 0)
            {
                RetStr = "新增的月份已结账";
                return RetStr;
            }

            ELBELIA.BLL.Pm.Bll_Tb_Pm_DepartSalarySubmit Bll_DepartSubmit = new ELBELIA.BLL.Pm.Bll_Tb_Pm_DepartSalarySubmit();//部门提审BLL
            DataTable tb_data_DepartSubmit = Bll_DepartSubmit.GetList(" CHARINDEX('" + EscapeSqlText(DepCode.ToString()) + "',DepCodeList)>0 AND SalaryYear='" + EscapeSqlText(Year.ToString()) + "' AND SalaryMonth='" + EscapeSqlText(Month.ToString()) + "' AND (ISNULL(IsCheck,'')='是' OR ISNULL(IsFinalCheck,'')='是' OR ISNULL(CheckState,'')='审核中' OR ISNULL(CheckState,'')='已审核')").Tables[0];

            if (tb_data_DepartSubmit.Rows.Count > 0)
            {
                RetStr = "新增工资项目已提交审核,无法新增";
                return RetStr;
            }
                // No TransactionScope here; the procedure call is the only write, and an error
                // only changes the returned message.
                try
                {
                    DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

                    string sql = "";
                    object procParams;
                    // RoleCode is a comma-separated list of role SortCodes; each non-empty one is
                    // mapped to its Code in Tb_Pm_PersonRole, and codes that match nothing are
                    // skipped.
                    if (!string.IsNullOrEmpty(RoleCode))
                    {
                        string[] rids = RoleCode.Split(',');
                        string rid2 = "";
                        foreach (string r in rids)
                        {
                            if (!string.IsNullOrEmpty(r))
                            {
                               System.Data.DataTable tr= Dapper.DataConversion.ToDataSet(Dapper.SqlMapper.ExecuteReader(new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString),
                                    "select code from Tb_Pm_PersonRole where SortCode=@SortCode and isnull(isdelete,0)=0", new { SortCode = r })).Tables[0];

                                if (tr.Rows.Count > 0)
                                {

                                    // Builds a quoted list with a leading comma. For example, sort
                                    // codes "3,5" mapping to A and B give ",'A','B'", and
                                    // Substring(1) below makes it "'A','B'".
                                    rid2 = rid2 + ",'" + tr.Rows[0][0] + "'";
                                }
                            }
                        }
                        // If no sort code matched, rid2 is empty and Substring(1) throws; the
                        // catch below returns that exception's message.
                        rid2= rid2.Substring(1);
                        sql = " exec Proc_Pm_BuildSalaryData_AndRoleCode @LoginUserCode,@DepCode,@RoleCodeList,@Year,@Month,@Month1Day,@LastDayInThisMonth,@LoginRoles,@SalaryTemplateId";
                        // The role-filtered procedure also receives the period bounds and the
                        // login roles with single quotes removed.
                        procParams = new { LoginUserCode = Bp.LoginUserCode.ToString(), DepCode = DepCode, RoleCodeList = rid2, Year = Year, Month = Month, Month1Day = month1day, LastDayInThisMonth = LastDayInThisMonth, LoginRoles = Bp.LoginRoles.Replace("'", "").ToString(), SalaryTemplateId = SalaryTemplateId };
                    }
                    else
                    {
                        // Without RoleCode, the unfiltered procedure gets the same parameters
                        // except the role list.
                        sql = " exec Proc_Pm_BuildSalaryData @LoginUserCode,@DepCode,@Year,@Month,@Month1Day,@LastDayInThisMonth,@LoginRoles,@SalaryTemplateId";
                        procParams = new { LoginUserCode = Bp.LoginUserCode.ToString(), DepCode = DepCode, Year = Year, Month = Month, Month1Day = month1day, LastDayInThisMonth = LastDayInThisMonth, LoginRoles = Bp.LoginRoles.Replace("'", "").ToString(), SalaryTemplateId = SalaryTemplateId };
                    }

                    using (IDbConnection procConn = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
                    {
                        // Runs the chosen exec on PrivateConnectionString, disposing the
                        // connection afterwards.
                        Dapper.SqlMapper.Execute(procConn, sql, procParams);
                    }
                }
                catch (Exception e)
                {
                    // The exception message is returned instead of "true".
                    RetStr = e.Message.ToString();
                }

               
            return RetStr;

        }

        private static string EscapeSqlText(string value)
        {
            // Doubles single quotes so that a value can sit inside a quoted literal in the filter
            // strings, e.g. a'b becomes a''b; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
