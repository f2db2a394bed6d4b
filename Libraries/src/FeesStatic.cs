/*
 * Serves the fee and property statistics reports: Operate picks a handler by OpType, and each
 * handler reads its parameters from the first row of Data and returns EasyUI grid JSON or a
 * pipe-separated text. Several handlers work in two steps: when hiIsSQLData is "1" they load a
 * work object with the login's user code, project IDs and date ranges and call dowork, then page
 * through a reporting view filtered on the login's user code. The other handlers only read rows
 * from a view. Most other flag values replace the filter with " and 1<0 ", which matches nothing
 * but keeps the grid's columns. Some handlers reshape the rows into a DataTable whose columns
 * depend on the data: use-type labels, room states or debt years.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.DirectoryServices;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.Configuration;
using BusinessRule;
using DBComTables.Sys;
using DBComTables.House;
using ELBELIA.Model.Sys;
using ELBELIA.BLL.Sys;
using ELBELIA.Model;
using Common;
using ELBELIA.Model.House;
using Newtonsoft.Json;
using TWTools;

namespace Libraries
{
    /// <summary>
    /// 收费统计分析
    /// </summary>
    public class FeesStatic : PubInfo
    {
       /// <summary>
        /// 数据库操作
        /// OpType-操作类型
        /// Data-操作的数据
        /// </summary>
       public override String Operate(String OpType, DataTable Data)
       {
           String Result = "";
           EasyUiTree EasyTreeDs = new EasyUiTree();
           DataSet Ds=new DataSet();
           DataRow Row = Data.Rows[0];
           StringBuilder SqlEx = new StringBuilder();

           // Dispatch is an exact, case-sensitive match on OpType. An unknown OpType falls through
           // and returns an empty string. Every handler reads Data.Rows[0], so Data must hold at
           // least one row.
           switch (OpType)
           {
               case "CorpCommissResourceStatist":     //项目性能统计
                   Result = CorpCommissResourceStatist(Data);
                   break;

               case "FeesCorpDueStatist":             //收费项目汇总统计表
                   Result = FeesCorpDueStatist(Data);
                   break; 
               
               case "FeesCorpCommissDaily":          //项目日结账单统计表
                   Result = FeesCorpCommissDaily(Data);
                   break;

               case "FeesCorpCommissDailySum":       //项目日结账单统计表
                   Result = FeesCorpCommissDailySum(Data);
                   break;

               case "FeesCorpCommissDailyDetail":    //项目日结账单统计表
                   Result = FeesCorpCommissDailyDetail(Data);
                   break;


               case "MultiFeesCorpColligateStatist":  //项目综合收费汇总表
                   Result = MultiFeesCorpColligateStatist(Data);
                   break; 

               case "MultiFeesCorpColligateSec":      //收费综合统计表
                   Result = MultiFeesCorpColligateSec(Data);
                   break;


               case "MultiCorpEnergyInfo":            //水电燃表读数统计
                   Result = MultiCorpEnergyInfo(Data);
                   break;

               case "MultiCorpChargeRateStatist":       //综合收费率统计表
                   Result = MultiCorpChargeRateStatist(Data);
                   break;

               case "NewMultiCorpChargeRateStatist":        //新综合收费率统计表
                   Result = NewMultiCorpChargeRateStatist(Data);
                   break;


               case "MultiCorpDueFeesRate":           //项目综合收费率
                   Result = MultiCorpDueFeesRate(Data);
                   break;


               case "MultiCorpFeesDebtStatist":              //欠费统计表
                   Result = MultiCorpFeesDebtStatist(Data);
                   break;

               case "MultiCorpFeesDebtStatistSum":       //统一计算
                   Result = MultiCorpFeesDebtStatistSum(Data);
                   break;

               case "CorpCommissResourceStatistForDeskTopOrgan":  //区域资源统计
                   Result = CorpCommissResourceStatistForDeskTopOrgan(Data);
                   break;

               case "CorpCommissResourceStatistForDeskTopComm":  //项目资源统计
                   Result = CorpCommissResourceStatistForDeskTopComm(Data);
                   break;
           }
              return Result;
           }

        /// <summary>
        /// 项目性能统计
        /// </summary>
        private string CorpCommissResourceStatist(DataTable Data)
        {
            // Builds a resource grid per project. It optionally runs the statistics step, pages
            // through view_HSPR_CorpResourceStatist_Filter, and then copies each row into a table
            // whose extra columns are named from the first row's label cells.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            // Rows in the view are told apart by UserCode, so this filter limits the read to the
            // current login. It is rebuilt after the statistics step and replaced by " and 1<0 "
            // when no query is wanted.
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";


            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }
            // The login's project wins over the request: only when Bp.LoginCommID is "0" is the
            // request's CommIDs used. In that case the column is indexed without the Contains
            // check above, so the request must carry CommIDs or the indexer throws.
            if (Bp.LoginCommID == "0")
            {
                strCommIDs = Row["CommIDs"].ToString();
            }
            else
            {
                strCommIDs = Bp.LoginCommID;
            }

            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            // The trimmed copy is what goes to the work object. strCommIDs itself is kept only to
            // test whether the caller chose any projects.
            string strCommIDs1 = strCommIDs.ToString().Trim();
            string strCommNames1 = strCommNames.ToString();
            string strUserCode = Bp.LoginUserCode;


            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL
            if (hiIsSQLData == "1")
            {
                // With no projects chosen, the scope comes from the organ tree. Each node whose
                // InPopedom is not "0" contributes its InPopedom as an ID and its OrganName as a
                // name. If the tree returns no rows, the empty selection is passed on unchanged.
                if (strCommIDs == "") //如果没有选择项目 则搜索有管辖范围内的楼宇信息
                {
                    DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                    if (dt.Rows.Count > 0)
                    {
                        string CommIDs = "";
                        string CommNames = "";
                        foreach (DataRow Dr in dt.Rows)
                        {
                            if (Dr["InPopedom"].ToString() != "0")
                            {
                                CommIDs = CommIDs + "," + Dr["InPopedom"].ToString(); ;
                                CommNames = CommNames + "," + Dr["OrganName"].ToString();
                            }
                        }
                        // The loop prefixes every entry with a comma, so the first character is
                        // dropped. For example, nodes with InPopedom "0", "12" and "15" build
                        // ",12,15", which becomes "12,15". When nothing qualifies, both lists stay
                        // empty and are left as they are.
                        if (CommIDs.Length > 0)
                        {
                            CommIDs = CommIDs.Substring(1);
                            CommNames = CommNames.Substring(1);
                        }
                        strCommIDs1 = CommIDs;
                        strCommNames1 = CommNames;
                    }
                }

                // The work object is filled field by field and dowork runs synchronously before
                // the view is read. The read below relies on it having finished for the same
                // connection string and user code.
                workCorpCommissResourceStatist wu = new workCorpCommissResourceStatist();
                wu.SQLConnStr = Bp.LoginSQLConnStr;
                wu.strUserCode = strUserCode;
                wu.strCommIDs = strCommIDs1;
                wu.strCommNames = strCommNames1;
                wu.dowork();

                strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            }
            else
            {
                // " and 1<0 " is always false, so GetList returns no data rows. The code below
                // then takes its empty-result path and still yields a grid with the fixed column
                // set.
                strWhere = " and 1<0 ";

            }


            string ipViewName = "view_HSPR_CorpResourceStatist_Filter";
            // The page and rows request values must be integer text, or Convert.ToInt32 throws.
            // Rows are ordered on StatID, and table 0 of the result holds only the requested page.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StatID", 0, ipViewName, "StatID");

            DataTable dt1 = new DataTable();
            dt1.Columns.Add("分公司名称", typeof(string));
            dt1.Columns.Add("项目名称", typeof(string));
            dt1.Columns.Add("楼宇数量", typeof(string));
            dt1.Columns.Add("建筑面积", typeof(string));
            dt1.Columns.Add("套内面积", typeof(string));
            dt1.Columns.Add("公摊面积", typeof(string));
            dt1.Columns.Add("花园面积", typeof(string));
            dt1.Columns.Add("房屋数量", typeof(string));
            dt1.Columns.Add("客户数量", typeof(string));

            // The first row of the page supplies the label for every column whose name starts with
            // a lowercase "a" or "x". Each non-empty label adds two output columns: a count and an
            // area. A label that repeats, or that matches an existing column name, makes
            // Columns.Add throw.
            DataTable dtA = ds.Tables[0].Copy();
            if (dtA.Rows.Count > 0)
            {
                foreach (DataColumn dc in dtA.Columns)
                {
                    string strCnj = dc.ColumnName;
                    string strCnj2 = dtA.Rows[0][strCnj].ToString();
                    if (strCnj.Substring(0, 1) == "a" && strCnj2 != "")
                    {
                        dt1.Columns.Add(strCnj2 + "（使用性质）套数", typeof(string));
                        dt1.Columns.Add(strCnj2 + "（使用性质）面积", typeof(string));
                    }

                    if (strCnj.Substring(0, 1) == "x" && strCnj2 != "")
                    {

                        dt1.Columns.Add(strCnj2 + "（房屋状态）套数", typeof(string));
                        dt1.Columns.Add(strCnj2 + "（房屋状态）面积", typeof(string));
                    }
                }

                foreach (DataRow Dr in dtA.Rows)
                {
                    DataRow drNew = dt1.NewRow();
                    drNew["分公司名称"] = Dr["OrganName"].ToString();
                    drNew["项目名称"] = Dr["CommName"].ToString();
                    drNew["楼宇数量"] = Dr["BuildNums"].ToString();
                    drNew["建筑面积"] = Dr["BuildArea"].ToString();
                    drNew["套内面积"] = Dr["InteriorArea"].ToString();
                    drNew["公摊面积"] = Dr["CommonArea"].ToString();
                    drNew["花园面积"] = Dr["GardenArea"].ToString();
                    drNew["房屋数量"] = Dr["RoomNums"].ToString();
                    drNew["客户数量"] = Dr["CustNums1"].ToString();


                    // Every row takes its labels from row 0 but its values from sibling columns.
                    // Replace swaps every occurrence of the letter, so for a label column named a3
                    // the count comes from b3 and the area from c3. Likewise x2 maps to y2 and z2.
                    // Row 0 itself is also emitted as a data row.
                    foreach (DataColumn dc in dtA.Columns)
                    {
                        string strCnj2 = dtA.Rows[0][dc.ColumnName].ToString();
                        if (dc.ColumnName.Substring(0, 1) == "a" && strCnj2 != "")
                        {
                            drNew[strCnj2 + "（使用性质）套数"] = Dr[dc.ColumnName.Replace("a", "b")].ToString();
                            drNew[strCnj2 + "（使用性质）面积"] = Dr[dc.ColumnName.Replace("a", "c")].ToString();
                        }

                        if (dc.ColumnName.Substring(0, 1) == "x" && strCnj2 != "")
                        {

                            drNew[strCnj2 + "（房屋状态）套数"] = Dr[dc.ColumnName.Replace("x", "y")].ToString();
                            drNew[strCnj2 + "（房屋状态）面积"] = Dr[dc.ColumnName.Replace("x", "z")].ToString();
                        }
                    }

                    dt1.Rows.Add(drNew);
                }

            }
            else
            {

                // A single blank row keeps the grid's fixed headers visible when the page is
                // empty. No label columns exist in this case because they come only from row 0.
                DataRow drNew = dt1.NewRow();
                drNew["分公司名称"] = "";
                drNew["项目名称"] = "";
                drNew["楼宇数量"] = "";
                drNew["建筑面积"] = "";
                drNew["套内面积"] = "";
                drNew["公摊面积"] = "";
                drNew["花园面积"] = "";
                drNew["房屋数量"] = "";
                drNew["客户数量"] = "";

                dt1.Rows.Add(drNew);
            }

            // The filter used for this read is kept in Bp.LoginExcelSQL. After a non-"1" request,
            // it holds the " and 1<0 " filter.
            Bp.LoginExcelSQL = strWhere;
            // The total passed is dt1's own row count, so it equals the rows on this page rather
            // than recordCount. The replacements run over the whole JSON text, so half-width
            // parentheses in values also become full-width, and a value such as "50%" turns into
            // "50百分之".
            return JSONHelper.DataTableToEasyUiJson(dt1.Rows.Count, dt1).Replace("(","（").Replace(")","）").Replace("%","百分之");
        }

        /// <summary>
        /// 项目性能统计
        /// </summary>
        private string CorpCommissResourceStatistForDeskTopOrgan(DataTable Data)
        {
            // Desktop variant at organ level: it reads view_HSPR_CorpResourceStatist_Filter
            // without running any statistics step. It selects rows stored under the fixed user
            // code '999999' and reshapes them with the same a/b/c and x/y/z column mapping.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string ipViewName = "view_HSPR_CorpResourceStatist_Filter";

            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // All desktop reads share the '999999' rows; the login only narrows the scope through
            // the organ and project conditions added next.
            string strWhere = " and UserCode = '999999' ";
            // A login bound to a project matches rows where OrganCode equals the raw LoginCommID
            // text or CommID equals its integer value. Either side may match.
            if (iCommID != 0)   //有管辖项目，则只显示该项目
            {
                strWhere = strWhere + " and( OrganCode = '" + AppGlobal.ChkStr(Bp.LoginCommID) + "' or CommID = '" + iCommID.ToString() + "') ";
            }
            else    //没有管辖项目
            {
                // Head-office logins, where the organ code is empty or equals
                // TypeRule.GardaLio.BlocCode, see every organ except the bloc itself. CommID = 0
                // keeps only organ-level rows.
                if (Bp.LoginOrganCode == "" || Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode) //总公司只显示区域
                {
                    strWhere = strWhere + " and OrganCode <> '" + TypeRule.GardaLio.BlocCode + "' and CommID = 0 ";
                }
                else  //其它机构只显示个人所在的分公司或部门
                {
                    // Any other organ sees only its own organ-level row. CommID = 0 excludes the
                    // project rows that the project variant below reads.
                    strWhere = strWhere + " and OrganCode  =  '" + AppGlobal.ChkStr(Bp.LoginOrganCode) + "' and CommID = 0 ";
                }
            }

            // Ordering is on OrganCode only. The page and rows values come from the request and
            // must be integer text.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrganCode", 0, ipViewName, "StatID");

            DataTable dt1 = new DataTable();
            dt1.Columns.Add("区域名称", typeof(string));
            dt1.Columns.Add("项目名称", typeof(string));
            dt1.Columns.Add("建筑面积", typeof(string));
            dt1.Columns.Add("套内面积", typeof(string));
            dt1.Columns.Add("公摊面积", typeof(string));
            dt1.Columns.Add("花园面积", typeof(string));
            dt1.Columns.Add("楼宇数量", typeof(string));
            dt1.Columns.Add("房屋数量", typeof(string));

            // Same label-row reshaping as the project report. The first page row names the a/x
            // column pairs, and every row reads its values from the b/c and y/z siblings.
            DataTable dtA = ds.Tables[0].Copy();
            if (dtA.Rows.Count > 0)
            {
                foreach (DataColumn dc in dtA.Columns)
                {
                    string strCnj = dc.ColumnName;
                    string strCnj2 = dtA.Rows[0][strCnj].ToString();
                    if (strCnj.Substring(0, 1) == "a" && strCnj2 != "")
                    {
                        dt1.Columns.Add(strCnj2 + "（使用性质）套数", typeof(string));
                        dt1.Columns.Add(strCnj2 + "（使用性质）面积", typeof(string));
                    }

                    if (strCnj.Substring(0, 1) == "x" && strCnj2 != "")
                    {

                        dt1.Columns.Add(strCnj2 + "（房屋状态）套数", typeof(string));
                        dt1.Columns.Add(strCnj2 + "（房屋状态）面积", typeof(string));
                    }
                }

                foreach (DataRow Dr in dtA.Rows)
                {
                    DataRow drNew = dt1.NewRow();
                    drNew["区域名称"] = Dr["OrganName"].ToString();
                    drNew["项目名称"] = Dr["CommName"].ToString();
                    drNew["建筑面积"] = Dr["BuildArea"].ToString();
                    drNew["套内面积"] = Dr["InteriorArea"].ToString();
                    drNew["公摊面积"] = Dr["CommonArea"].ToString();
                    drNew["花园面积"] = Dr["GardenArea"].ToString();
                    drNew["楼宇数量"] = Dr["BuildNums"].ToString();
                    drNew["房屋数量"] = Dr["RoomNums"].ToString();

                    foreach (DataColumn dc in dtA.Columns)
                    {
                        string strCnj2 = dtA.Rows[0][dc.ColumnName].ToString();
                        if (dc.ColumnName.Substring(0, 1) == "a" && strCnj2 != "")
                        {
                            drNew[strCnj2 + "（使用性质）套数"] = Dr[dc.ColumnName.Replace("a", "b")].ToString();
                            drNew[strCnj2 + "（使用性质）面积"] = Dr[dc.ColumnName.Replace("a", "c")].ToString();
                        }

                        if (dc.ColumnName.Substring(0, 1) == "x" && strCnj2 != "")
                        {

                            drNew[strCnj2 + "（房屋状态）套数"] = Dr[dc.ColumnName.Replace("x", "y")].ToString();
                            drNew[strCnj2 + "（房屋状态）面积"] = Dr[dc.ColumnName.Replace("x", "z")].ToString();
                        }
                    }

                    dt1.Rows.Add(drNew);
                }

            }
            else
            {

                // The blank row keeps the fixed headers visible when no organ row matches.
                DataRow drNew = dt1.NewRow();
                drNew["区域名称"] = "";
                drNew["项目名称"] = "";
                drNew["建筑面积"] = "";
                drNew["套内面积"] = "";
                drNew["公摊面积"] = "";
                drNew["花园面积"] = "";
                drNew["楼宇数量"] = "";
                drNew["房屋数量"] = "";
                dt1.Rows.Add(drNew);
            }
            // The total is the row count of this page, and the text is not post-processed, so
            // ASCII parentheses and percent signs pass through unchanged.
            return JSONHelper.DataTableToEasyUiJson(dt1.Rows.Count, dt1);
        }

        /// <summary>
        /// 项目性能统计
        /// </summary>
        private string CorpCommissResourceStatistForDeskTopComm(DataTable Data)
        {
            // Project-level twin of the organ desktop report. The only differences are the CommID
            // conditions, which select rows with a non-zero CommID, and the ordering on OrganCode
            // then CommID.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string ipViewName = "view_HSPR_CorpResourceStatist_Filter";

            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strWhere = " and UserCode = '999999' ";
            if (iCommID != 0)   //有管辖项目，则只显示该项目
            {
                // A project-bound login sees only rows whose CommID equals its integer project ID.
                // Unlike the organ variant, there is no OrganCode alternative.
                strWhere = strWhere + " and CommID = '" + iCommID.ToString() + "'  ";
            }
            else    //没有管辖项目
            {
                if (Bp.LoginOrganCode == "" || Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode) //总公司只显示区域
                {
                    // CommID <> 0 keeps project rows and drops the organ summary rows, which is
                    // the reverse of the organ variant.
                    strWhere = strWhere + " and OrganCode <> '" + TypeRule.GardaLio.BlocCode + "' and CommID <> 0 ";
                }
                else  //其它机构只显示个人所在的分公司或部门
                {
                    strWhere = strWhere + " and OrganCode  =  '" + AppGlobal.ChkStr(Bp.LoginOrganCode) + "'  and CommID <> 0 ";
                }
            }

            // The two-key ordering groups projects under their organ within each page.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrganCode,CommID", 0, ipViewName, "StatID");

            DataTable dt1 = new DataTable();
            dt1.Columns.Add("区域名称", typeof(string));
            dt1.Columns.Add("项目名称", typeof(string));
            dt1.Columns.Add("建筑面积", typeof(string));
            dt1.Columns.Add("套内面积", typeof(string));
            dt1.Columns.Add("公摊面积", typeof(string));
            dt1.Columns.Add("花园面积", typeof(string));
            dt1.Columns.Add("楼宇数量", typeof(string));
            dt1.Columns.Add("房屋数量", typeof(string));

            DataTable dtA = ds.Tables[0].Copy();
            if (dtA.Rows.Count > 0)
            {
                foreach (DataColumn dc in dtA.Columns)
                {
                    string strCnj = dc.ColumnName;
                    string strCnj2 = dtA.Rows[0][strCnj].ToString();
                    if (strCnj.Substring(0, 1) == "a" && strCnj2 != "")
                    {
                        dt1.Columns.Add(strCnj2 + "（使用性质）套数", typeof(string));
                        dt1.Columns.Add(strCnj2 + "（使用性质）面积", typeof(string));
                    }

                    if (strCnj.Substring(0, 1) == "x" && strCnj2 != "")
                    {

                        dt1.Columns.Add(strCnj2 + "（房屋状态）套数", typeof(string));
                        dt1.Columns.Add(strCnj2 + "（房屋状态）面积", typeof(string));
                    }
                }

                foreach (DataRow Dr in dtA.Rows)
                {
                    DataRow drNew = dt1.NewRow();
                    drNew["区域名称"] = Dr["OrganName"].ToString();
                    drNew["项目名称"] = Dr["CommName"].ToString();
                    drNew["建筑面积"] = Dr["BuildArea"].ToString();
                    drNew["套内面积"] = Dr["InteriorArea"].ToString();
                    drNew["公摊面积"] = Dr["CommonArea"].ToString();
                    drNew["花园面积"] = Dr["GardenArea"].ToString();
                    drNew["楼宇数量"] = Dr["BuildNums"].ToString();
                    drNew["房屋数量"] = Dr["RoomNums"].ToString();

                    foreach (DataColumn dc in dtA.Columns)
                    {
                        string strCnj2 = dtA.Rows[0][dc.ColumnName].ToString();
                        if (dc.ColumnName.Substring(0, 1) == "a" && strCnj2 != "")
                        {
                            drNew[strCnj2 + "（使用性质）套数"] = Dr[dc.ColumnName.Replace("a", "b")].ToString();
                            drNew[strCnj2 + "（使用性质）面积"] = Dr[dc.ColumnName.Replace("a", "c")].ToString();
                        }

                        if (dc.ColumnName.Substring(0, 1) == "x" && strCnj2 != "")
                        {

                            drNew[strCnj2 + "（房屋状态）套数"] = Dr[dc.ColumnName.Replace("x", "y")].ToString();
                            drNew[strCnj2 + "（房屋状态）面积"] = Dr[dc.ColumnName.Replace("x", "z")].ToString();
                        }
                    }

                    dt1.Rows.Add(drNew);
                }

            }
            else
            {

                DataRow drNew = dt1.NewRow();
                drNew["区域名称"] = "";
                drNew["项目名称"] = "";
                drNew["建筑面积"] = "";
                drNew["套内面积"] = "";
                drNew["公摊面积"] = "";
                drNew["花园面积"] = "";
                drNew["楼宇数量"] = "";
                drNew["房屋数量"] = "";
                dt1.Rows.Add(drNew);
            }
            return JSONHelper.DataTableToEasyUiJson(dt1.Rows.Count, dt1);
        }

        /// <summary>
        /// 项目汇总统计
        /// </summary>
        private string FeesCorpDueStatist(DataTable Data)
        {
            // Summarises due fees per project and cost type. When asked, it runs
            // workMultiCorpDueStatist for the chosen projects, costs and charge-date range, then
            // returns the user's page of view_HSPR_FeesCorpDueStatist_Filter as grid JSON.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";
            string strSQLConnStr = string.Empty;
            // Everything in this report, including the organ-tree lookup and the final read, uses
            // the Rp connection string rather than LoginSQLConnStr.
            strSQLConnStr = Bp.LoginSQLRpConnStr;

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }

            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            string strCommIDs1 = strCommIDs.ToString().Trim();
            string strCommNames1 = strCommNames.ToString();

            // Bare dates are widened to whole days: a begin date D becomes "D 00:00:00" and an end
            // date E becomes "E 23:59:50". Both values are passed on as text and not parsed here.
            string strStartDate = Row["ChargeBeginDate"].ToString() + " 00:00:00";
            string strEndDate = Row["ChargeEndDate"].ToString() + " 23:59:50";

            string strCorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = Row["CorpCostIDs"].ToString();
            }

            string strCostNames = "";
            if (Data.Columns.Contains("CostNames"))
            {
                strCostNames = Row["CostNames"].ToString();
            }

            string hiIsSQLData = Row["hiIsSQLData"].ToString();
            if (hiIsSQLData == "1")
            {
                if (strCommIDs == "") //如果没有选择项目 则搜索有管辖范围内的楼宇信息
                {
                    // Scope fallback as in the other reports: with no selection, the IDs and names
                    // of nodes whose InPopedom is not "0" are joined with commas.
                    DataTable dt = new VelneRo(strSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                    if (dt.Rows.Count > 0)
                    {
                        string CommIDs = "";
                        string CommNames = "";
                        foreach (DataRow Dr in dt.Rows)
                        {
                            if (Dr["InPopedom"].ToString() != "0")
                            {
                                CommIDs = CommIDs + "," + Dr["InPopedom"].ToString(); ;
                                CommNames = CommNames + "," + Dr["OrganName"].ToString();
                            }
                        }
                        if (CommIDs.Length > 0)
                        {
                            CommIDs = CommIDs.Substring(1);
                            CommNames = CommNames.Substring(1);
                        }
                        strCommIDs1 = CommIDs;
                        strCommNames1 = CommNames;
                    }
                }

                // The company ID comes from Bp.LoginCorpID through StrToInt. Cost IDs and names
                // are passed as the raw request text.
                workMultiCorpDueStatist wu = new workMultiCorpDueStatist();
                wu.SQLConnStr = strSQLConnStr;
                wu.strUserCode = Bp.LoginUserCode;
                wu.iCorpID =AppGlobal.StrToInt(Bp.LoginCorpID);
                wu.strCommIDs = strCommIDs1;
                wu.strCorpCostIDs = strCorpCostIDs;
                wu.strCostNames = strCostNames;
                wu.strChargeDate1 = strStartDate;
                wu.strChargeDate2 = strEndDate;
                wu.strCommNames = strCommNames1;
                wu.dowork();
            }
            else
            {
                strWhere = " and 1<0 ";

            }

            string ipViewName = "view_HSPR_FeesCorpDueStatist_Filter";

            // Reads from the same Rp connection that the work object was given, ordered on StatID.
            DataSet ds = BaseGetData.GetList(strSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),"StatID", 0, ipViewName, "StatID");

            return JSONHelper.ToEasyUiGrid(ds);
         }

        /// <summary>
        /// 项目日结账单统计表
        /// </summary>
        private string FeesCorpCommissDaily(DataTable Data)
        {
            // Daily settlement statement. It optionally runs workMultiFeesCorpCommissDaily for the
            // scope, charge mode and dates, reads view_HSPR_FeesCorpDailyStatist_Filter for the
            // login, and appends a text line about the collection period after a pipe.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            // This view keys rows by SearchUserCode rather than UserCode, and the sum and detail
            // handlers below use the same column.
            string strWhere = " and SearchUserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL
            string strStartDate = Row["ChargeBeginDate"].ToString() + " 00:00:00";
            string strEndDate = Row["ChargeEndDate"].ToString() + " 23:59:50";

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }
            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }
            string strCommIDs1 = strCommIDs.ToString().Trim();
            string strCommNames1 = strCommNames.ToString();

            string strChargeMode = "";    //充值方式
            if (Data.Columns.Contains("HChargeMode"))
            {
                strChargeMode = Row["HChargeMode"].ToString();
            }

            string strSearchUserCode = Bp.LoginUserCode;

            // Only the flag "1" recomputes. Any other value first turns the filter off, and the
            // "-2" check below can turn it back on.
            if (hiIsSQLData == "1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
                if (strCommIDs == "") //如果没有选择项目 则搜索有管辖范围内的楼宇信息
                {
                    DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                    if (dt.Rows.Count > 0)
                    {
                        string CommIDs = "";
                        string CommNames = "";
                        foreach (DataRow Dr in dt.Rows)
                        {
                            if (Dr["InPopedom"].ToString() != "0")
                            {
                                CommIDs = CommIDs + "," + Dr["InPopedom"].ToString(); ;
                                CommNames = CommNames + "," + Dr["OrganName"].ToString();
                            }
                        }
                        if (CommIDs.Length > 0)
                        {
                            CommIDs = CommIDs.Substring(1);
                            CommNames = CommNames.Substring(1);
                        }
                        strCommIDs1 = CommIDs;
                        strCommNames1 = CommNames;
                    }
                }
                workMultiFeesCorpCommissDaily wux = new workMultiFeesCorpCommissDaily();
                wux.SQLConnStr = Bp.LoginSQLConnStr;
                wux.strChargeMode = strChargeMode;
                wux.strSearchUserCode = strSearchUserCode;
                wux.strCommIDs = strCommIDs1;
                wux.strCommNames = strCommNames1;
                // Unlike the other work objects, this one takes DateTime values, so the widened
                // date strings go through AppGlobal.StrToDate.
                wux.dStartDate = AppGlobal.StrToDate(strStartDate);
                wux.dEndDate = AppGlobal.StrToDate(strEndDate);
                wux.dowork();
            }
            else
            {
                strWhere = " and 1<0 ";
            }

            // "-2" restores the user filter without running dowork, so it reads whatever rows the
            // view already holds for this login.
            if (hiIsSQLData == "-2")
            {
                strWhere = " and SearchUserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";
            }


            string ipViewName = "view_HSPR_FeesCorpDailyStatist_Filter";

            // The read uses LoginSQLConnStr, while the sum and detail handlers for the same
            // statement read through the Rp connection.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StatID", 0, ipViewName, "StatID");

            string strJson = JSONHelper.ToEasyUiGrid(ds);

            string strInfo = "";
            // The period text comes from the first row of the page, together with the server's
            // current time. An empty page leaves the text empty.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow Dr = ds.Tables[0].Rows[0];
                strInfo = "1.收款时间从" + Dr["StartDate"].ToString() + "到" + Dr["EndDate"].ToString() + "；" + "2.操作时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            // The reply is grid JSON, a "|" separator, then the info text. An empty page therefore
            // ends with a bare "|", and callers must split on the separator.
            return JSONHelper.ToEasyUiGrid(ds) + "|" + strInfo;
        }

        /// <summary>
        /// 项目日结账单统计表
        /// </summary>
        private string FeesCorpCommissDailySum(DataTable Data)
        {
            // Produces summary figures for the daily statement as pipe-separated text: number of
            // records, total charged amount, number of charge modes, and the list of modes with
            // their rates. It reads aggregate views through the Rp connection and runs no
            // statistics step.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string strWhere = " and SearchUserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }
            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }
            string strCommIDs1 = strCommIDs.ToString().Trim();
            string strCommNames1 = strCommNames.ToString();

            string strChargeMode = "";    //充值方式
            if (Data.Columns.Contains("HChargeMode"))
            {
                strChargeMode = Row["HChargeMode"].ToString();
            }

            string strSearchUserCode = Bp.LoginUserCode;

            // Here only "-1" suppresses results; every other flag, including "1" and "-2", reads
            // the login's rows.
            if (hiIsSQLData != "-1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
                strWhere = " and SearchUserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";
            }
            else
            {
                strWhere = " and 1<0 ";
            }
            string ipViewName = "view_HSPR_FeesCorpDailyStatist_SumFilter";

            int rcdNums = 0;
            decimal allMoneys;
            allMoneys = 0;

            //计算总计费户数和总收费金额合计
            DataSet dsSum = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere, 1, 1, "AllChargeAmount", 0, ipViewName, "AllChargeAmount", "Count(*) as AllNum,sum(ChargeAmount) as AllChargeAmount");

            // The default is always overwritten by the assembly at the end. If the aggregate read
            // returns no row, the counts stay 0 and 0.
            string result = "0|0|0|";
            // The aggregate read asks for page 1 of size 1 with a select list of Count(*) and
            // sum(ChargeAmount). The single row carries AllNum and AllChargeAmount. An empty sum
            // goes through StrToDec.
            if (dsSum.Tables[0].Rows.Count>0) 
            {
                rcdNums = AppGlobal.StrToInt(dsSum.Tables[0].Rows[0]["AllNum"].ToString());
                allMoneys = AppGlobal.StrToDec(dsSum.Tables[0].Rows[0]["AllChargeAmount"].ToString());
            }
            dsSum.Dispose();

            //计算各充值方式比率

           string ipViewName1 = "view_HSPR_FeesCorpDailyStatist_SumChargeModeFilter";
           // Up to 100 charge-mode rows are read, one per mode, ordered on ChargeMode. Any modes
           // past the first page are neither counted nor listed.
           DataSet dsSum1 = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere,1,100, "ChargeMode", 0, ipViewName1, "ChargeMode");

           int chargeModesLen = dsSum1.Tables[0].Rows.Count;
           string chargeModeRates = "";
           int reCnts=0;
           // Each mode becomes "name(rate%)", and entries are joined with commas. For example,
           // three rows with ChargeMode A/B/C and ChargeRate 50/30/20 produce
           // "A(50%),B(30%),C(20%)".
           foreach(DataRow dr in dsSum1.Tables[0].Rows)
           {
               reCnts++;
               if (chargeModeRates != "")
               {
                   chargeModeRates = chargeModeRates + "," + dr["ChargeMode"].ToString() + "(" + dr["ChargeRate"].ToString() + "%)";
               }
               else
               {
                   chargeModeRates = dr["ChargeMode"].ToString() + "(" + dr["ChargeRate"].ToString() + "%)";
               }

               // After every tenth entry a "<br>" is appended for display. The eleventh entry is
               // then joined with a comma, giving "...(x%)<br>,K(y%)".
               if (reCnts % 10 == 0)
               {
                   chargeModeRates = chargeModeRates + "<br>";
               }
           }
           dsSum1.Dispose();


           // Result layout: "count|amount|modes|list". With 25 records, an amount of 1234.50 and
           // the three modes above, it gives "25|1234.50|3|A(50%),B(30%),C(20%)". The list itself
           // contains no "|", so a caller can split into four parts.
           result = rcdNums.ToString() + "|" + allMoneys.ToString() + "|" + chargeModesLen.ToString() + "|" + chargeModeRates;
           return result;
        }


        /// <summary>
        /// 项目日结账单统计表
        /// </summary>
        private string FeesCorpCommissDailyDetail(DataTable Data)
        {
            // Detail lines of the daily statement for the login, paged from
            // view_HSPR_FeesCorpDailyRece_Filter by DailyID over the Rp connection. No flag is
            // checked, so it always reads.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string strWhere = " and SearchUserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            string ipViewName = "view_HSPR_FeesCorpDailyRece_Filter";

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DailyID", 0, ipViewName, "DailyID");

            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 项目综合收费汇总表
        /// </summary>
        private string MultiFeesCorpColligateStatist(DataTable Data)
        {
            // Comprehensive fee summary. It reads view_HSPR_FeesCorpCommissColligateStatist_Filter
            // for the login when the flag is "1" and otherwise returns an empty grid. No work
            // object is run on either path.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            string strCommIDs = "";  //所选中的项目IDS
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }

            string strCommNames = ""; //所选中的项目名称
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strStartDate = Row["ChargeBeginDate"].ToString() + " 00:00:00";   //收费开始日期
            string strEndDate = Row["ChargeEndDate"].ToString() + " 23:59:50";    //收费结束日期
            string strFeeDueDate1 = strStartDate;   //计费开始日期
            string strFeeDueDate2 = strEndDate;   //计费结束日期
            string strCommIDs1 = strCommIDs.ToString().Trim();   //项目IDS
            string strCommNames1 = strCommNames.ToString();    //项目名称

            int hiIsPrec = 0;       //20150104 add 金额精度统一处理  hiIsPrec=0是分别处理各记录；hiIsPrec=1统一处理
          if (Data.Columns.Contains("hiIsPrec"))
          {
              hiIsPrec = AppGlobal.StrToInt(Row["hiIsPrec"].ToString());
          }

            string strCorpCostIDs = "";    //费用类型
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = Row["CorpCostIDs"].ToString();
            }

            string strCostNames = "";    //费用名称
            if (Data.Columns.Contains("CostNames"))
            {
                strCostNames = Row["CostNames"].ToString();
            }
            string strIsGather = "";    //是否汇总
            if (Data.Columns.Contains("IsGather"))
            {
                strIsGather = Row["IsGather"].ToString();
            }
            int iIsGather = AppGlobal.StrToInt(strIsGather.ToString());   //是否费用类型汇总 0-不汇总 1-汇总
            string strListType = "";    //排序方式
            if (Data.Columns.Contains("ListType"))
            {
                strListType = Row["ListType"].ToString();
            }
            int iListType = AppGlobal.StrToInt(strListType.ToString()); 


            string strFeesDateType = "";   //日期类型
            if (Data.Columns.Contains("FeesDateType"))
            {
                strFeesDateType = Row["FeesDateType"].ToString();
            }
            int iFeesDateType = AppGlobal.StrToInt(strFeesDateType.ToString());

            // The "1" branch leaves the user filter in place, which is all the read below needs.
            if (hiIsSQLData == "1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
            }
            else
            {
                strWhere = " and 1<0 ";
            }

            string ipViewName = "view_HSPR_FeesCorpCommissColligateStatist_Filter";
            // Rows are ordered on StatID and paged by the request's page and rows values.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere,Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StatID", 0, ipViewName, "StatID");
            return JSONHelper.ToEasyUiGrid(ds);

        }

        /// <summary>
        /// 水电燃表读数统计
        /// </summary>
        private string MultiCorpEnergyInfo(DataTable Data)
        {
            // Meter-reading statistics for water, power and gas. When asked, it runs
            // workMultiCorpEnergyInfo for the scope, dates, meter type, statistics range and meter
            // class, then returns every matching row from HSPR_CorpEnergyInfo_Filter with no
            // paging.
            DataRow Row = Data.Rows[0];
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }

            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            string strMeterType = "";
            if (Data.Columns.Contains("MeterType"))
            {
                strMeterType = Row["MeterType"].ToString();
            }
            string strStatRange = "";
            if (Data.Columns.Contains("StatRange"))
            {
                strStatRange = Row["StatRange"].ToString();
            }

            string strMeterTabClass = "";      //表具分类
            if (Data.Columns.Contains("MeterTabClass"))
            {
                strMeterTabClass = Row["MeterTabClass"].ToString();
            }

            string strCommIDs1 = strCommIDs.ToString().Trim();
            string strCommNames1 = strCommNames.ToString();

            string strUserCode = Bp.LoginUserCode;

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strStartDate = Row["ChargeBeginDate"].ToString() + " 00:00:00";
            string strEndDate = Row["ChargeEndDate"].ToString() + " 23:59:50";


            // Meter type and statistics range are sent to the work object as integers after
            // StrToInt. The meter class goes through as raw text.
            int iMeterType = AppGlobal.StrToInt(strMeterType);
            int iStatRange = AppGlobal.StrToInt(strStatRange);
            if (hiIsSQLData == "1")
            {
                if (strCommIDs == "") //如果没有选择项目 则搜索有管辖范围内的楼宇信息
                {
                    DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                    if (dt.Rows.Count > 0)
                    {
                        string CommIDs = "";
                        string CommNames = "";
                        foreach (DataRow Dr in dt.Rows)
                        {
                            if (Dr["InPopedom"].ToString() != "0")
                            {
                                CommIDs = CommIDs + "," + Dr["InPopedom"].ToString();
                                CommNames = CommNames + "," + Dr["OrganName"].ToString();
                            }
                        }
                        if (CommIDs.Length > 0)
                        {
                            CommIDs = CommIDs.Substring(1);
                            CommNames = CommNames.Substring(1);
                        }
                        strCommIDs1 = CommIDs;
                        strCommNames1 = CommNames;
                    }
                }

                // Same scope fallback and work-object pattern as the other reports. The widened
                // date strings are passed as text.
                workMultiCorpEnergyInfo wu = new workMultiCorpEnergyInfo();
                wu.SQLConnStr = Bp.LoginSQLConnStr;
                wu.strUserCode = Bp.LoginUserCode;
                wu.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                wu.strCommIDs = strCommIDs1;
                wu.strCommNames = strCommNames1;
                wu.strStartDate = strStartDate;
                wu.strEndDate = strEndDate;
                wu.iMeterType = iMeterType;
                wu.iStatRange = iStatRange;
                wu.MeterTabClass = strMeterTabClass;
                wu.dowork();
            }
            else
            {
                strWhere = " and 1<0";
            }

            // This read is not paged, so the page and rows values are ignored. The grid total is
            // the full count of returned rows.
            DataTable dt1 = new VelneRo(Bp.LoginSQLConnStr).HSPR_CorpEnergyInfo_Filter(strWhere);
            return JSONHelper.DataTableToEasyUiJson(dt1.Rows.Count, dt1);
        }



        /// <summary>
        /// 综合收费率统计表
        /// </summary>
        private string MultiCorpChargeRateStatist(DataTable Data)
        {
            // Charge-rate statistics across projects. When the flag is "1" it runs
            // workMultiCorpChargeRateStatist with both a fee-due range and a charge range, then
            // pages through view_HSPR_FeesCorpCommissChargeRate_Filter for the login.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }

            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strCorpCostIDs = "";    //费用类型
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = Row["CorpCostIDs"].ToString();
            }

            string strCostNames = "";    //费用名称
            if (Data.Columns.Contains("CostNames"))
            {
                strCostNames = Row["CostNames"].ToString();
            }

            string strIsGather = "";    //是否汇总
            if (Data.Columns.Contains("IsGather"))
            {
                strIsGather = Row["IsGather"].ToString();
            }
            int iIsGather = AppGlobal.StrToInt(strIsGather.ToString());   //是否费用类型汇总 0-不汇总 1-汇总

            string strListType = "";    //排序方式
            if (Data.Columns.Contains("ListType"))
            {
                strListType = Row["ListType"].ToString();
            }
            int iListType = AppGlobal.StrToInt(strListType.ToString());

            string strRoomStates = "";    //房屋状态
            if (Data.Columns.Contains("RoomStates"))
            {
                strRoomStates = Row["RoomStates"].ToString();
            }

            string strFeesDateType = "";   //日期类型
            if (Data.Columns.Contains("FeesDateType"))
            {
                strFeesDateType = Row["FeesDateType"].ToString();
            }
            int iFeesDateType = AppGlobal.StrToInt(strFeesDateType.ToString());

            // Each range is widened to whole days: the begin date becomes "D 00:00:00" and the end
            // date "E 23:59:50". All four date columns must be present in the request, because
            // they are indexed without a Contains check.
            string strFeeDueDateBeginDate = Row["FeeDueDateBeginDate"].ToString() + " 00:00:00";  //计费开始日期
            string strFeeDueDateEndDate = Row["FeeDueDateEndDate"].ToString() + " 23:59:50";          //计费结束日期
            string strChargeBeginDate = Row["ChargeBeginDate"].ToString() + " 00:00:00";   //收费开始日期
            string strChargeEndDate = Row["ChargeEndDate"].ToString() + " 23:59:50";    //收费结束日期

            string strCommIDs1 = strCommIDs.ToString().Trim();   //项目IDS
            string strCommNames1 = strCommNames.ToString();    //项目名称
            int hiIsPrec = 0;       //20150104 add 金额精度统一处理  hiIsPrec=0是分别处理各记录；hiIsPrec=1统一处理

            if(Data.Columns.Contains("hiIsPrec"))
            {
            hiIsPrec = AppGlobal.StrToInt(Row["hiIsPrec"].ToString());
            }

            if (hiIsSQLData == "1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
                if (strCommIDs == "") //如果没有选择项目 则搜索有管辖范围内的楼宇信息
                {
                    DataTable dt = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                    if (dt.Rows.Count > 0)
                    {
                        string CommIDs = "";
                        string CommNames = "";
                        foreach (DataRow Dr in dt.Rows)
                        {
                            if (Dr["InPopedom"].ToString() != "0")
                            {
                                CommIDs = CommIDs + "," + Dr["InPopedom"].ToString(); ;
                                CommNames = CommNames + "," + Dr["OrganName"].ToString();
                            }
                        }
                        if (CommIDs.Length > 0)
                        {
                            CommIDs = CommIDs.Substring(1);
                            CommNames = CommNames.Substring(1);
                        }
                        strCommIDs1 = CommIDs;
                        strCommNames1 = CommNames;
                    }
                }

                // Besides scope and dates, the work object gets the summarise and ordering choices
                // as integers, the precision mode from hiIsPrec, and the room-state text.
                workMultiCorpChargeRateStatist wu = new workMultiCorpChargeRateStatist();
                wu.SQLConnStr = Bp.LoginSQLConnStr;
                wu.strUserCode = Bp.LoginUserCode;
                wu.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                wu.strCommIDs = strCommIDs1;
                wu.strCorpCostIDs = strCorpCostIDs;
                wu.strCostNames = strCostNames;
                wu.iIsGather = iIsGather;
                wu.strFeeDueDate1 = strFeeDueDateBeginDate;
                wu.strFeeDueDate2 = strFeeDueDateEndDate;
                wu.strChargeDate1 = strChargeBeginDate;
                wu.strChargeDate2 = strChargeEndDate;
                wu.iListType = iListType;
                wu.strCommNames = strCommNames1;
                wu.iIsPrec = hiIsPrec;
                // Room IDs and room signs are always sent empty from this handler; only the
                // room-state selection narrows by room.
                wu.strRoomIDs = "";
                wu.strRoomSigns = "";
                wu.RoomStates = strRoomStates.ToString();
                wu.dowork();

            }
            else
            {
                strWhere = " and 1<0";
            }

            string ipViewName = "view_HSPR_FeesCorpCommissChargeRate_Filter";
            // Grid JSON comes straight from the paged view, with no reshaping.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StatID", 0, ipViewName, "StatID");
            return JSONHelper.ToEasyUiGrid(ds);

        }

        /// <summary>
        /// 综合收费率统计表
        /// </summary>
        private string NewMultiCorpChargeRateStatist(DataTable Data)
        {
            // Reads the same view with the same user filter as MultiCorpChargeRateStatist but runs
            // no dowork step first. It therefore returns the rows already stored in the view for
            // this login.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }

            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strCorpCostIDs = "";    //费用类型
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = Row["CorpCostIDs"].ToString();
            }

            string strCostNames = "";    //费用名称
            if (Data.Columns.Contains("CostNames"))
            {
                strCostNames = Row["CostNames"].ToString();
            }

            string strIsGather = "";    //是否汇总
            if (Data.Columns.Contains("IsGather"))
            {
                strIsGather = Row["IsGather"].ToString();
            }
            int iIsGather = AppGlobal.StrToInt(strIsGather.ToString());   //是否费用类型汇总 0-不汇总 1-汇总

            string strListType = "";    //排序方式
            if (Data.Columns.Contains("ListType"))
            {
                strListType = Row["ListType"].ToString();
            }
            int iListType = AppGlobal.StrToInt(strListType.ToString());

            string strRoomStates = "";    //房屋状态
            if (Data.Columns.Contains("RoomStates"))
            {
                strRoomStates = Row["RoomStates"].ToString();
            }

            string strFeesDateType = "";   //日期类型
            if (Data.Columns.Contains("FeesDateType"))
            {
                strFeesDateType = Row["FeesDateType"].ToString();
            }
            int iFeesDateType = AppGlobal.StrToInt(strFeesDateType.ToString());

            string strFeeDueDateBeginDate = Row["FeeDueDateBeginDate"].ToString() + " 00:00:00";  //计费开始日期
            string strFeeDueDateEndDate = Row["FeeDueDateEndDate"].ToString() + " 23:59:50";          //计费结束日期
            string strChargeBeginDate = Row["ChargeBeginDate"].ToString() + " 00:00:00";   //收费开始日期
            string strChargeEndDate = Row["ChargeEndDate"].ToString() + " 23:59:50";    //收费结束日期

            string strCommIDs1 = strCommIDs.ToString().Trim();   //项目IDS
            string strCommNames1 = strCommNames.ToString();    //项目名称
            int hiIsPrec = 0;       //20150104 add 金额精度统一处理  hiIsPrec=0是分别处理各记录；hiIsPrec=1统一处理

            if (Data.Columns.Contains("hiIsPrec"))
            {
                hiIsPrec = AppGlobal.StrToInt(Row["hiIsPrec"].ToString());
            }

            // The "1" case rebuilds the same user filter, and every other value empties the
            // result.
            if (hiIsSQLData == "1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
                strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";
            }
            else
            {
                strWhere = " and 1<0";
            }

            string ipViewName = "view_HSPR_FeesCorpCommissChargeRate_Filter";
            // The same paging and StatID ordering are used as in the computing variant, so both
            // requests page the same rows.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StatID", 0, ipViewName, "StatID");
            return JSONHelper.ToEasyUiGrid(ds);

        }

        /// <summary>
        /// 项目综合收费率
        /// </summary>
        private string MultiCorpDueFeesRate(DataTable Data)
        {
            // Fee-collection rate by room state. When asked, it runs workMultiCorpDueFeesRate for
            // the scope, costs and fee-due range. It then spreads each view row's numbered count
            // and rate columns over one column group per room state.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }

            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strCorpCostIDs = "";    //费用类型
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = Row["CorpCostIDs"].ToString();
            }

            string strCostNames = "";    //费用名称
            if (Data.Columns.Contains("CostNames"))
            {
                strCostNames = Row["CostNames"].ToString();
            }


            string strFeeDueDateBeginDate = Row["FeeDueDateBeginDate"].ToString() + " 00:00:00";  //计费开始日期
            string strFeeDueDateEndDate = Row["FeeDueDateEndDate"].ToString() + " 23:59:50";          //计费结束日期


            string strCommIDs1 = strCommIDs.ToString().Trim();   //项目IDS
            string strCommNames1 = strCommNames.ToString();    //项目名称


            if (hiIsSQLData == "1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
                if (strCommIDs == "") //如果没有选择项目 则搜索有管辖范围内的楼宇信息
                {
                    DataTable dtOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                    if (dtOrgan.Rows.Count > 0)
                    {
                        string CommIDs = "";
                        string CommNames = "";
                        foreach (DataRow Dr in dtOrgan.Rows)
                        {
                            if (Dr["InPopedom"].ToString() != "0")
                            {
                                CommIDs = CommIDs + "," + Dr["InPopedom"].ToString(); ;
                                CommNames = CommNames + "," + Dr["OrganName"].ToString();
                            }
                        }
                        if (CommIDs.Length > 0)
                        {
                            CommIDs = CommIDs.Substring(1);
                            CommNames = CommNames.Substring(1);
                        }
                        strCommIDs1 = CommIDs;
                        strCommNames1 = CommNames;
                    }
                }


                workMultiCorpDueFeesRate wu = new workMultiCorpDueFeesRate();
                wu.SQLConnStr = Bp.LoginSQLConnStr;
                wu.strUserCode = Bp.LoginUserCode;
                wu.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                wu.strCommIDs = strCommIDs1;
                wu.strCorpCostIDs = strCorpCostIDs;
                wu.strCostNames = strCostNames;
                wu.strFeeDueDate1 = strFeeDueDateBeginDate;
                wu.strFeeDueDate2 = strFeeDueDateEndDate;
                wu.strCommNames = strCommNames1;
                wu.dowork();
            }
            else
            {
                strWhere = " and 1<0";
            }

            // Page of computed rows for the login, ordered on StatID. Each row carries CalcNumN,
            // SettleNumN and ChargeRateN for N = 1, 2, and so on, plus total columns.
            string ipViewName = "view_HSPR_FeesCorpDueFeesRate_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StatID", 0, ipViewName, "StatID");

            DataTable dt1 = new DataTable();
            dt1.Columns.Add("项目名称", typeof(string));
            dt1.Columns.Add("FeesDueDate1", typeof(string));
            dt1.Columns.Add("FeesDueDate2", typeof(string));

            // Only room states with IsDelete = 0 are listed, and their order here decides which
            // numbered columns each state reads.
            TbHSPRRoomState tb = new TbHSPRRoomState();
            tb.SQLEx = " and IsDelete = 0 ";
            DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomState_Filter(ref tb);

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow Dr in dt.Rows)
                {
                    string StateName = Dr["StateName"].ToString();
                    // Each state adds three columns named from its StateName. Two states with the
                    // same name would make Columns.Add throw.
                    dt1.Columns.Add(StateName + "当前计费户数", typeof(string));
                    dt1.Columns.Add(StateName + "结清户数", typeof(string));
                    dt1.Columns.Add(StateName + "收费率", typeof(string));
                }

                // The total columns exist only when at least one room state is found. Without
                // states, the table has just the three fixed columns.
                dt1.Columns.Add("合计当前计费户数", typeof(string));
                dt1.Columns.Add("合计结清户数", typeof(string));
                dt1.Columns.Add("合计收费率", typeof(string));
            }


            int iNums = 0;
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow Dr in ds.Tables[0].Rows)
                {
                    // The counter restarts for each view row, so the first listed state always
                    // maps to suffix 1.
                    iNums = 0;
                    DataRow drNew = dt1.NewRow();
                    drNew["项目名称"] = Dr["CommName"].ToString();
                    drNew["FeesDueDate1"] = Dr["FeeDueDate1"].ToString();
                    drNew["FeesDueDate2"] = Dr["FeeDueDate2"].ToString();


                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow Dr1 in dt.Rows)
                        {
                            string StateName = Dr1["StateName"].ToString();
                            // The Nth state reads CalcNumN and SettleNumN. Those columns must
                            // exist in the view for every listed state, or the indexer throws.
                            iNums = iNums + 1;

                            drNew[StateName + "当前计费户数"] = Dr["CalcNum" + iNums.ToString()].ToString();
                            drNew[StateName + "结清户数"] = Dr["SettleNum" + iNums.ToString()].ToString();
                            // The rate is scaled to a percentage as a decimal, so its scale is
                            // kept. When StrToDec yields 0.8534, the text becomes "85.3400%".
                            drNew[StateName + "收费率"] = (((AppGlobal.StrToDec(Dr["ChargeRate" + iNums.ToString()].ToString())) * 100).ToString() + "%");

                        }

                        drNew["合计当前计费户数"] = Dr["CalcTotalNum"].ToString();
                        drNew["合计结清户数"] = Dr["SettleTotalNum"].ToString();
                        drNew["合计收费率"] = (((AppGlobal.StrToDec(Dr["ChargeTotalRate"].ToString())) * 100).ToString() + "%");
                        // The row is added only inside the room-state check. When no states exist,
                        // no data rows are returned even if the view has rows.
                        dt1.Rows.Add(drNew);
                    }
                }
            }
            else
            {

                // The blank row keeps the headers when the page is empty, and it too is added only
                // when room states exist.
                DataRow drNew = dt1.NewRow();
                drNew["项目名称"] = "";
                drNew["FeesDueDate1"] = "";
                drNew["FeesDueDate2"] = "";

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow Dr1 in dt.Rows)
                    {
                        string StateName = Dr1["StateName"].ToString();
                        iNums = iNums + 1;

                        drNew[StateName + "当前计费户数"] = "";
                        drNew[StateName + "结清户数"] = "";
                        drNew[StateName + "收费率"] = "";

                    }

                    drNew["合计当前计费户数"] = "";
                    drNew["合计结清户数"] = "";
                    drNew["合计收费率"] = "";
                    dt1.Rows.Add(drNew);
                }
            }
            // The total handed to the grid is the row count of this page.
            return JSONHelper.DataTableToEasyUiJson(dt1.Rows.Count, dt1);
        }

        /// <summary>
        /// 欠费统计表
        /// </summary>
        private string MultiCorpFeesDebtStatist(DataTable Data)
        {
            // Debt statistics per project and cost, with one column per year of arrears. It
            // computes when the flag is "1", reads the user's non-summary rows for any flag except
            // "-1", and uses TotalSize from the second result table as the grid total.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            // StatType 9 marks the summary rows that MultiCorpFeesDebtStatistSum reads. This
            // report keeps every other type.
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' and StatType <> 9 ";
            DataSet ds = new DataSet();

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }

            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strCorpCostIDs = "";    //费用类型
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = Row["CorpCostIDs"].ToString();
            }

            string strCostNames = "";    //费用名称
            if (Data.Columns.Contains("CostNames"))
            {
                strCostNames = Row["CostNames"].ToString();
            }

            string strFeesDateType = "";   //日期类型
            if (Data.Columns.Contains("FeesDateType"))
            {
                strFeesDateType = Row["FeesDateType"].ToString();
            }
            int iFeesDateType = AppGlobal.StrToInt(strFeesDateType.ToString());


            string strFeeDueDate1 = Row["EditBeginDate"].ToString();  //计费开始日期
            string strFeeDueDate2 = Row["EditEndDate"].ToString();     //计费结束日期
            string strCutEndDate = Row["FeesStopEndDate"].ToString();         //停用日期

            string strCommIDs1 = strCommIDs.ToString().Trim();   //项目IDS
            string strCommNames1 = strCommNames.ToString();    //项目名称

            int hiIsPrec = 0;       //20150104 add 金额精度统一处理  hiIsPrec=0是分别处理各记录；hiIsPrec=1统一处理
            if (Data.Columns.Contains("hiIsPrec"))
            {
                hiIsPrec = AppGlobal.StrToInt(Row["hiIsPrec"].ToString());
            }

            // "-1" skips all database work. It clears Bp.LoginExcelSQL and builds a one-row
            // dataset from a default model, plus a TotalSize table of "0", so the shaping code
            // below still finds tables 0 and 1.
            if (hiIsSQLData == "-1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
                strWhere = " and 1<0";
                Bp.LoginExcelSQL = "";
                ELBELIA.Model.HSPR.M_view_HSPR_FeesDebtsCutSearchSeven_Filter M = new ELBELIA.Model.HSPR.M_view_HSPR_FeesDebtsCutSearchSeven_Filter();
                GetEasyUiDs<ELBELIA.Model.HSPR.M_view_HSPR_FeesDebtsCutSearchSeven_Filter>(M, ref ds);
            }
            else
            {
                // Only "1" recomputes, but any flag other than "-1" still reaches the read below
                // with the user filter intact. Values such as "0" therefore show the stored
                // results.
                if (hiIsSQLData == "1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
                {
                    if (strCommIDs == "") //如果没有选择项目 则搜索有管辖范围内的楼宇信息
                    {
                        DataTable dtOrgan = new VelneRo(Bp.LoginSQLConnStr).Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                        if (dtOrgan.Rows.Count > 0)
                        {
                            string CommIDs = "";
                            string CommNames = "";
                            foreach (DataRow Dr in dtOrgan.Rows)
                            {
                                if (Dr["InPopedom"].ToString() != "0")
                                {
                                    CommIDs = CommIDs + "," + Dr["InPopedom"].ToString(); ;
                                    CommNames = CommNames + "," + Dr["OrganName"].ToString();
                                }
                            }
                            if (CommIDs.Length > 0)
                            {
                                CommIDs = CommIDs.Substring(1);
                                CommNames = CommNames.Substring(1);
                            }
                            strCommIDs1 = CommIDs;
                            strCommNames1 = CommNames;
                        }
                    }


                    workMultiCorpFeesDebtStatist wu = new workMultiCorpFeesDebtStatist();
                    wu.SQLConnStr = Bp.LoginSQLConnStr;
                    wu.strUserCode = Bp.LoginUserCode;
                    wu.iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                    wu.strCommIDs = strCommIDs1;
                    wu.strCorpCostIDs = strCorpCostIDs;
                    wu.strCostNames = strCostNames;

                    wu.FeeDueDate1 = strFeeDueDate1;
                    wu.FeeDueDate2 = strFeeDueDate2;
                    wu.CutEndDate = strCutEndDate;
                    wu.FeesDateType = iFeesDateType;
                    wu.strCommNames = strCommNames1;
                    wu.dowork();



                }

                // Rows are ordered on CommID then StatID, so each project's costs stay together on
                // a page.
                string ipViewName = "view_HSPR_FeesDebtsCutSearchSeven_Filter";
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommID,StatID", 0, ipViewName, "StatID");
            }

            //计算年限
            int iMaxYear = System.DateTime.Now.Year;
            int iMinYear = System.DateTime.Now.Year;

            // The year span is taken from rows with StatType 0 for this login, whichever flag was
            // sent. If no row comes back, both bounds stay at the current year.
            DataTable dtMaxMin = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesDebtsCutSearchSeven_MinMaxYear(" and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' and StatType = 0");
            if (dtMaxMin.Rows.Count > 0)
            {
                iMaxYear = AppGlobal.StrToInt(dtMaxMin.Rows[0]["MaxYear"].ToString());
                iMinYear = AppGlobal.StrToInt(dtMaxMin.Rows[0]["MinYear"].ToString());
            }


            DataTable dt1 = new DataTable();
            dt1.Columns.Add("StatID", typeof(string));
            dt1.Columns.Add("区域", typeof(string));
            dt1.Columns.Add("项目名称", typeof(string));
            dt1.Columns.Add("费用名称", typeof(string));
            dt1.Columns.Add("欠费金额", typeof(string));
            int iCurYear = System.DateTime.Now.Year;
            // Year columns run from MaxYear down to MinYear, and year 0 is skipped. For example,
            // MaxYear Y and MinYear Y-2 give the columns "Y年", "Y-1年" and "Y-2年". A MinYear above
            // MaxYear adds none.
            for (int i = iMaxYear; i >= iMinYear; i--)
            {
                if (i != 0)
                {
                    dt1.Columns.Add(i.ToString() + "年", typeof(string));
                }
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow Dr in ds.Tables[0].Rows)
                {
                    // A row that throws while being copied, for example when a column is missing,
                    // is logged and left out. The rest of the page is still returned.
                    try
                    {
                        DataRow drNew = dt1.NewRow();
                        drNew["StatID"] = Dr["StatID"].ToString();
                        drNew["区域"] = Dr["OrganName"].ToString();
                        drNew["项目名称"] = Dr["CommName"].ToString();
                        drNew["费用名称"] = Dr["CostName"].ToString();
                        drNew["欠费金额"] = Dr["TotalAmount"].ToString();

                        // AmountK holds the debt of K years before the current year. With the
                        // columns above, k = 0 fills "Y年" from Amount0 and k = 2 fills "Y-2年" from
                        // Amount2. Years older than Y-19 never get a value, and Amount columns for
                        // years without a column are skipped.
                        for (int k = 0; k < 20;k++ )
                        {
                            int addYear = 0 - k;
                            iCurYear = System.DateTime.Now.AddYears(addYear).Year;
                            if (drNew.Table.Columns.Contains(iCurYear.ToString() + "年"))
                            {
                                drNew[iCurYear.ToString() + "年"] = Dr["Amount"+k.ToString()].ToString();
                            }
                        }

                       dt1.Rows.Add(drNew);
                    }
                    catch(Exception ex)
                    {
                        Common.Logger.Current.WriteLog(ex.ToString());
                    }
                }
            }
            else
            {

                // On an empty page, a blank row keeps the fixed headers. The year columns in that
                // row stay null.
                DataRow drNew = dt1.NewRow();
                drNew["StatID"] = "";
                drNew["区域"] = "";
                drNew["项目名称"] = "";
                drNew["费用名称"] = "";
                drNew["欠费金额"] = "";
                dt1.Rows.Add(drNew);
            }


            // Table 1 must hold a TotalSize row. GetList results are indexed for it the same way
            // as the placeholder set from GetEasyUiDs, and its value is the total passed to the
            // grid.
            string strJson=JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), dt1);
            return strJson;
        }


        /// <summary>
        /// 统一完毕时进行调用
        /// 欠费统计表
        /// </summary>
        private string MultiCorpFeesDebtStatistSum(DataTable Data)
        {
            // Summary rows of the debt report, with StatType 9. It never runs the statistics step
            // and reads up to 999 rows in one page, so the request's page and rows values are not
            // used. The same year-column layout is used as in the detail report.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            // StatType = 9 selects the summary rows. This same filter also bounds the year span
            // below.
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' and StatType = 9 ";
            DataSet ds = new DataSet();

            string strCommIDs = "";
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = Row["CommIDs"].ToString();
            }

            string strCommNames = "";
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = Row["CommNames"].ToString();
            }

            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strCorpCostIDs = "";    //费用类型
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = Row["CorpCostIDs"].ToString();
            }

            string strCostNames = "";    //费用名称
            if (Data.Columns.Contains("CostNames"))
            {
                strCostNames = Row["CostNames"].ToString();
            }

            string strFeesDateType = "";   //日期类型
            if (Data.Columns.Contains("FeesDateType"))
            {
                strFeesDateType = Row["FeesDateType"].ToString();
            }
            int iFeesDateType = AppGlobal.StrToInt(strFeesDateType.ToString());


            string strFeeDueDate1 = Row["EditBeginDate"].ToString();  //计费开始日期
            string strFeeDueDate2 = Row["EditEndDate"].ToString();     //计费结束日期
            string strCutEndDate = Row["FeesStopEndDate"].ToString();         //停用日期

            string strCommIDs1 = strCommIDs.ToString().Trim();   //项目IDS
            string strCommNames1 = strCommNames.ToString();    //项目名称

            int hiIsPrec = 0;       //20150104 add 金额精度统一处理  hiIsPrec=0是分别处理各记录；hiIsPrec=1统一处理
            if (Data.Columns.Contains("hiIsPrec"))
            {
                hiIsPrec = AppGlobal.StrToInt(Row["hiIsPrec"].ToString());
            }

            if (hiIsSQLData == "-1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
                strWhere = " and 1<0";
                Bp.LoginExcelSQL = "";
                ELBELIA.Model.HSPR.M_view_HSPR_FeesDebtsCutSearchSeven_Filter M = new ELBELIA.Model.HSPR.M_view_HSPR_FeesDebtsCutSearchSeven_Filter();
                GetEasyUiDs<ELBELIA.Model.HSPR.M_view_HSPR_FeesDebtsCutSearchSeven_Filter>(M, ref ds);
            }
            else
            {

                string ipViewName = "view_HSPR_FeesDebtsCutSearchSeven_Filter";
                // A single fixed page of 999 rows is read, ordered on CommID then StatID.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, 1, 999, "CommID,StatID", 0, ipViewName, "StatID");
            }

            //计算年限
            int iMaxYear = System.DateTime.Now.Year;
            int iMinYear = System.DateTime.Now.Year;

            // Unlike the detail report, the year span uses this handler's own filter. After "-1"
            // that filter is " and 1<0", so no year row is returned and the span stays at the
            // current year.
            DataTable dtMaxMin = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesDebtsCutSearchSeven_MinMaxYear(strWhere);
            if (dtMaxMin.Rows.Count > 0)
            {
                iMaxYear = AppGlobal.StrToInt(dtMaxMin.Rows[0]["MaxYear"].ToString());
                iMinYear = AppGlobal.StrToInt(dtMaxMin.Rows[0]["MinYear"].ToString());
            }

            DataTable dt1 = new DataTable();
            dt1.Columns.Add("StatID", typeof(string));
            dt1.Columns.Add("项目名称", typeof(string));
            dt1.Columns.Add("费用名称", typeof(string));
            dt1.Columns.Add("欠费金额", typeof(string));
            int iCurYear = System.DateTime.Now.Year;
            for (int i = iMaxYear; i >= iMinYear; i--)
            {
                if (i != 0)
                {
                    dt1.Columns.Add(i.ToString() + "年", typeof(string));
                }
            }

            // No blank row is added here. An empty result gives a grid with headers but no rows.
            foreach (DataRow Dr in ds.Tables[0].Rows)
            {
                try
                {
                    DataRow drNew = dt1.NewRow();
                    drNew["StatID"] = Dr["StatID"].ToString();
                    drNew["项目名称"] = Dr["CommName"].ToString();
                    drNew["费用名称"] = Dr["CostName"].ToString();
                    drNew["欠费金额"] = Dr["TotalAmount"].ToString();

                    for (int k = 0; k < 20; k++)
                    {
                        int addYear = 0 - k;
                        iCurYear = System.DateTime.Now.AddYears(addYear).Year;
                        if (drNew.Table.Columns.Contains(iCurYear.ToString() + "年"))
                        {
                            drNew[iCurYear.ToString() + "年"] = Dr["Amount" + k.ToString()].ToString();
                        }
                    }
                    dt1.Rows.Add(drNew);
                }
                catch (Exception ex)
                {
                    Common.Logger.Current.WriteLog(ex.ToString());
                }

            }

            // The total again comes from the TotalSize cell of table 1.
            string strJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), dt1);
            return strJson;
        }

        /// <summary>
        /// 收费综合统计表（单月）
        /// </summary>
        private string MultiFeesCorpColligateSec(DataTable Data)
        {
            // Single-month comprehensive fee table. It reads
            // view_HSPR_FeesCorpCommissColligateSecStatist_Filter for the login, or returns a
            // placeholder from the default model when the flag is "-1". No statistics step runs
            // here.
            DataRow Row = Data.Rows[0];
            int pageCount, recordCount;
            string hiIsSQLData = Row["hiIsSQLData"].ToString();    //是否查询SQL

            string strWhere = "";
            DataSet ds = new DataSet();
            if (hiIsSQLData == "-1")        //如果是IE浏览器的提交则查询SQL语句 如果是APP提交的查询 则不查询 直接按条件查询
            {
                strWhere = " and 1<0 ";
                ELBELIA.Model.M_view_HSPR_FeesCorpCommissColligateSecStatist_Filter M = new ELBELIA.Model.M_view_HSPR_FeesCorpCommissColligateSecStatist_Filter();
                GetEasyUiDs<ELBELIA.Model.M_view_HSPR_FeesCorpCommissColligateSecStatist_Filter>(M, ref ds);
            }
            else
            {
                strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

                string ipViewName = "view_HSPR_FeesCorpCommissColligateSecStatist_Filter";
                // Rows are ordered on StatType then CorpCostID, so each statistic type's cost
                // lines stay together.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StatType,CorpCostID", 0, ipViewName, "StatID");
            }
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// Builds the second table the grid readers expect: one TotalSize column with a single row
        /// holding "0". The debt handlers index it directly for their grid total.
        /// </summary>
        private DataTable DataTableTotalSize()
        {
        
            DataTable dt = new DataTable();
            //统计总个数 前台要求
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr1 = dt.NewRow();
            dr1["TotalSize"] = "0";//统计客户数，用于easy ui组件前台显示
            dt.Rows.Add(dr1);
            return dt;
        }

        /// <summary>
        /// Wraps the single model instance in a list, converts it through
        /// AppUitls.Current.ToDataSet1 under the name "RetDataSet", and replaces the caller's
        /// dataset. The TotalSize table is then appended, so table 1 exists just as it does for a
        /// GetList result.
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref System.Data.DataSet Ds)
        {
            List<T> list = new List<T>();
            list.Add(t);
            Ds = AppUitls.Current.ToDataSet1(list, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }

    }
}
