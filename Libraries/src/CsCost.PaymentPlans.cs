/*
 * Turns amounts into uppercase Chinese currency text and serves the payment-plan screens: checks
 * against contracts and voucher codes, paged plan and plan-charge lists, and budget summary
 * tables. The list methods read optional filter columns from one request DataRow and append " AND
 * ..." clauses to a filter string. Quoted values go through EscapeSqlText and unquoted numbers
 * through KeepSqlDigits. Each list then pages a view through BaseGetData.GetList or calls a stored
 * procedure, and returns the data as EasyUI grid JSON. The three summary methods share class
 * state: they set the static DbHelperSQL connection string and leave the page count and total in
 * PageCount and Counts.
 */
using System;
using System.Linq;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Pm;
using ELBELIA.BLL.Budget;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;

namespace Libraries
{
/// <summary>
/// CsCost 的摘要说明
/// 工程投资管理
/// 投资概算，执行概算，联动控制
/// </summary>
public partial class CsCost : PubInfo
{
    #region 公共方法

    /// <summary>
    /// 得到大写金额
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public string CmycurD(decimal num)
    {
        // Walks the amount digit by digit in fen and writes each digit with its place character. A
        // run of zeros collapses into one 零 placed before the next non-zero digit, and 整 ends the
        // text when the fen digit is zero. The sign is dropped and the amount is rounded to fen
        // first. For 1000.00 the digits are "100000" (j = 6) and the places are "仟佰拾元角分": 1 gives
        // 壹仟, the next two zeros only raise nzero, 元 is forced at the yuan digit, and the final
        // zero adds 整, giving 壹仟元整.
        string digitChars = "零壹贰叁肆伍陆柒捌玖"; //0-9所对应的汉字 
        string placeChars = "万仟佰拾亿仟佰拾万仟佰拾元角分"; //数字位所对应的汉字 
        string digit = ""; //从原num值中取出的值 
        string digits = "";//数字的字符串形式 
        string result = "";  //人民币大写金额形式 
        int i; //循环变量 
        int j; //num的值乘以100的字符串长度 
        string ch1 = "";  //数字的汉语读法 
        string ch2 = "";//数字位的汉字读法 
        int nzero = 0;  //用来计算连续的零值是几个 
        int temp=0; //从原num值中取出的值 

        num = Math.Round(Math.Abs(num), 2);    //将num取绝对值并四舍五入取2位小数 
        // After rounding, num * 100 is a whole number of fen, so the cast to long loses nothing;
        // 200.55 becomes "20055".
        digits = ((long)(num * 100)).ToString();        //将num乘100并转换成字符串形式 
        j = digits.Length;      //找出最高位 
        // placeChars has 15 place characters, so at most 15 digits fit; 10^13 yuan or more (16 digits)
        // returns the overflow text instead of a conversion.
        if (j > 15) { return "溢出"; }
        // Dropping the leading places aligns placeChars with digits one for one: for j = 5, placeChars
        // becomes "佰拾元角分" and digit i takes place placeChars[i].
        placeChars = placeChars.Substring(15 - j);  //取出对应位数的placeChars的值。如：200.55,j为5所以placeChars=佰拾元角分

        //循环取出每一位需要转换的值 
        for (i = 0; i < j; i++)
        { 
            digit = digits.Substring(i, 1);          //取出需转换的某一位的值 
            temp=Convert.ToInt32(digit);
            // Counted from the fen digit at the end, positions j-3, j-7, j-11 and j-15 are the 元,
            // 万, 亿 and leading 万 places; every other place is handled in this first branch.
            if (i != (j - 3) && i != (j - 7) && i != (j - 11) && i != (j - 15)) { 
                //当所取位数不为元、万、亿、万亿上的数字时 
                if (digit == "0")
                {
                    ch1 = "";
                    ch2 = "";
                    nzero = nzero + 1;
                } 
                else
                { 
                    // A non-zero digit after one or more zeros gets a single 零 in front, and nzero
                    // resets. For 100.05 the zero 拾 and 角 digits give 壹佰元零伍分.
                    if (digit != "0" && nzero != 0){
                        ch1 ="零" + digitChars.Substring(temp * 1, 1);
                        ch2 = placeChars.Substring(i, 1);
                        nzero = 0; 
                    } 
                    else
                    {
                        ch1 = digitChars.Substring(temp * 1, 1);
                        ch2 = placeChars.Substring(i, 1);
                        nzero = 0;
                    }
                } 
            } 
            else
            { //该位是万亿，亿，万或元位等关键位 
                // At a key place a non-zero digit follows the same rule as elsewhere: 零 goes
                // before it only if zeros came just before.
                if (digit != "0" && nzero != 0)
                {
                    ch1 ="零" + digitChars.Substring(temp * 1, 1); 
                    ch2 = placeChars.Substring(i, 1);
                    nzero = 0; 
                }
                else
                { 
                    if (digit != "0" && nzero == 0){
                        ch1 = digitChars.Substring(temp * 1, 1);
                        ch2 = placeChars.Substring(i, 1);
                        nzero = 0; 
                    }
                    else{ 
                        // When three or more zeros precede a zero key place, nothing is written
                        // for it and the zero count keeps growing. Only the 亿/元 rule after this
                        // branch can still put a place mark back.
                        if (digit == "0" && nzero>=3)
                        {
                            ch1 = "";
                            ch2 = "";
                            nzero = nzero + 1; 
                        }
                        else {
                            // For digit strings of 11 or more (10^8 yuan and up), ch2 is not
                            // assigned here, so it keeps whatever the previous digit left unless
                            // the 亿/元 rule overwrites it. Shorter amounts write the place
                            // character of a zero key digit, such as 元 in 1000.00.
                            if (j >=11){ 
                                ch1 = ""; 
                                nzero = nzero + 1; 
                            }
                            else
                            { 
                                ch1 = ""; 
                                ch2 = placeChars.Substring(i, 1); 
                                nzero =nzero + 1; 
                            } 
                        }
                    } 
                } 
            }
            // 亿 and 元 are written even when their digit is zero, so 100.00 still reads 壹佰元整 with
            // its yuan mark.
            if (i == (j - 11) || i == (j - 3))
            { //如果该位是亿位或元位，则必须写上 
                ch2 = placeChars.Substring(i, 1);
            } 
            result = result + ch1 + ch2;

            // 整 is appended only when the fen digit is zero: 0.50 becomes 伍角整, while 0.55 ends in
            // 伍分 with no 整.
            if (i == j - 1 && digit == "0")
            {  //最后一位（分）为0时，加上“整” 
                result = result + '整';
            } 
        }
       
        // Zero runs the loop over the single digit "0" and would yield only 整, so the whole text
        // is replaced.
        if (num == 0) { 
            result = "零元整"; 
        }
        return result;
    }

    /// <summary>
    /// 得到大写金额
    /// </summary>
    /// <param name="numstr"></param>
    /// <returns></returns>
    public string CmycurD(string numstr) 
    { 
        try 
        { 
            // Text that Convert.ToDecimal cannot parse, or that is too large for decimal, lands in
            // the catch and returns the non-numeric message instead of throwing.
            decimal amount = Convert.ToDecimal(numstr); 
            return CmycurD(amount); 
        }
        catch
        { 
            return "非数字形式！"; 
        } 
    }

    /// <summary>
    /// 验证填报部门是否有包含合同
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    private string ValidatePayDepartmentIsContractFees(DataRow Row)
    {
        try
        {
            // Returns "true" when the row's department has at least one approved, undeleted
            // contract whose charge still has PayMoney different from PayedMoney. Through the left
            // join, a contract with no charge rows reads both amounts as 0.00 and so never
            // matches. Any exception, including a missing DepCode column, gives "false", the same
            // answer as "no open contract".
            String sql = @"select * from dbo.Tb_CM_Contract c left join dbo.Tb_CM_ContractCharge t on c.CId = t.CId where ISNULL(c.IsDelete,0)= 0 and ISNULL(t.IsDelete,0)= 0 AND ISNULL(c.Statue,'')= '已审核' and c.DepCode = '" + EscapeSqlText(Row["DepCode"].ToString()) + "' and ISNULL(t.PayMoney,0.00)<> ISNULL(t.PayedMoney, 0.00)";
            DataTable datatable = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (datatable.Rows.Count > 0)
            {
                return "true";
            }
            else
                return "false";
        }
        catch (Exception)
        {
            return "false";
        }

    }

    /// <summary>
    /// 验证发票编号
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    private string ValidateVoucherCode(DataRow Row)
    {
        // Returns the first voucher code already used in another payment's detail. It returns the
        // string "true" when nothing clashes or no codes were given, so callers compare against
        // "true" instead of reading a boolean.
        string VoucherCodeList = "";
        string PayId = "";
        string isSuccess = "true";
        //发票凭证编号
        if (Row.Table.Columns.Contains("VoucherCodeList") && Row["VoucherCodeList"].ToString() != "")
        {
            VoucherCodeList = Row["VoucherCodeList"].ToString();
        }

        if (Row.Table.Columns.Contains("PayId") && Row["PayId"].ToString() != "")
        {
            PayId = Row["PayId"].ToString();
        }

        if (VoucherCodeList != "")
        {
            // The comma-separated list becomes an IN list: "A,B" turns into A','B, and the
            // surrounding quotes make in('A','B'). Items are not trimmed, so "A, B" looks for ' B'
            // with its space.
            VoucherCodeList = string.Join("','", EscapeSqlText(VoucherCodeList).Split(','));
            // Excluding the row's own PayId lets a payment be saved again without clashing with
            // its own details. With no PayId value the test compares against '' instead.
            String sql = @"select * from Tb_CM_PayDetail t where ISNULL(t.IsDelete,0)=0 AND ISNULL(t.VoucherCode,'')<>'' AND t.PayId<>'" + EscapeSqlText(PayId) + "' AND ISNULL(t.VoucherCode,'') in('" + VoucherCodeList + "') ";
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["VoucherCode"].ToString();
            }
            else
                return "true";
        }
        else
            return isSuccess;
    }

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string EscapeSqlText(string value)
    {
        // Doubling each single quote keeps the value inside the quoted SQL literal it is pasted
        // into; null becomes an empty string, so callers need no null check.
        return value == null ? string.Empty : value.Replace("'", "''");
    }

    /// <summary>
    /// 只保留数字字符
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private static string KeepSqlDigits(string value)
    {
        // Used for values placed into SQL without quotes. Everything but 0-9 is removed, so
        // "12a-3" becomes "123", and input with no digits becomes empty.
        return value == null ? string.Empty : Regex.Replace(value, "[^0-9]", "");
    }

    #endregion

    #region 计划供应商联动
    /// <summary>
    /// 删除计划详情
    /// </summary>
    /// <param name="planId"></param>
    /// <returns></returns>
    public string DelPlanDetail(string planId)
    {
        // Loads the plan's charge rows and deletes them one at a time by pcid. Any failure,
        // including in the lookup, makes the result "false", and this method does not undo deletes
        // that ran before it.
        string res = "true";

        ELBELIA.BLL.Cost.Bll_Tb_CM_PlanCharge bllPlanDetail = new ELBELIA.BLL.Cost.Bll_Tb_CM_PlanCharge();

        try
        {
            DataSet ds = bllPlanDetail.GetList(" planid='" + EscapeSqlText(planId) + "' ");

            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    bllPlanDetail.Delete(dr["pcid"].ToString());
                }
            }
        }
        catch
        {
            res = "false";
        }

        return res;
    }

    /// <summary>
    /// 获取计划
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetPlanList(DataRow Row)
    {
        int pageCount, recordCount;
        // Every clause starts with " AND ", so the pieces can be appended in any order after this
        // base condition.
        string Filter = " AND ISNULL(IsDelete,0) = 0";

        string[,] filterarray = {
                                   { "CommId", "string" },   
                                   { "DepCode", "string" },
                                   { "Statue", "string" },
                                   { "StartPersonName", "string" }
                               };

        if (Row.Table.Columns.Contains("PlanMonth") && Row["PlanMonth"].ToString() != "")
        {
            Filter += " AND  CONVERT(NVARCHAR(7),PlanMonth,120) =  '" + EscapeSqlText(Row["PlanMonth"].ToString()) + "'";
        }

        // With IsSettleAccounts "0" and IsPCS "1", only plans in the approved status are listed.
        if (Row.Table.Columns.Contains("IsSettleAccounts") && Row["IsSettleAccounts"].ToString() == "0" && Row.Table.Columns.Contains("IsPCS") && Row["IsPCS"].ToString() == "1")
        {
            Filter += " AND Statue='已审核'";
        }

        Filter += BaseFun.ConvertSearchSql(Row, filterarray);

        if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
        {
            Filter += " AND  Statue like  '%" + EscapeSqlText(Row["Statue"].ToString()) + "%'";
        }

        if (Row.Table.Columns.Contains("PlanNo") && Row["PlanNo"].ToString() != "")
        {
            Filter += " AND  PlanNo like  '%" + EscapeSqlText(Row["PlanNo"].ToString()) + "%'";
        }

        if (Row.Table.Columns.Contains("StartTime") && Row["StartTime"].ToString() != "")
        {
            // The date is split on '-' and its first three parts are joined as yyyyMMdd digits, to
            // compare with StartTime in style 112. A value with fewer than three parts throws
            // IndexOutOfRangeException, and nothing here catches it.
            string[] strs1 = Row["StartTime"].ToString().Split('-');

            Filter += " AND CONVERT(VARCHAR(8),StartTime,112) >= " + KeepSqlDigits(strs1[0] + strs1[1] + strs1[2]);
        }

        if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
        {
            string[] strs1 = Row["EndTime"].ToString().Split('-');

            // This bound also tests StartTime, so EndTime limits the latest start date of the
            // listed plans.
            Filter += " AND CONVERT(VARCHAR(8),StartTime,112) <= " + KeepSqlDigits(strs1[0] + strs1[1] + strs1[2]);
        }

        // A row without an IsFinal column gets neither branch. Any value other than "1" lists JH
        // plans, matched to a contract through the approve table; "1" lists TB or SB plans,
        // matched through the charge table.
        if (Row.Table.Columns.Contains("IsFinal") && Row["IsFinal"].ToString() != "1")
        {
            Filter += " AND PlanNo like 'JH%' ";

            if (Row.Table.Columns.Contains("ContractId") && Row["ContractId"].ToString() != "")
            {
                Filter += " AND PlanId IN (SELECT PlanId FROM dbo.Tb_CM_PlanCharge_Approve WHERE CId='" + EscapeSqlText(Row["ContractId"].ToString()) + "')";
            }
        }
        else if (Row.Table.Columns.Contains("IsFinal") && Row["IsFinal"].ToString() == "1")
        {
            Filter += " AND (PlanNo like 'TB%' or PlanNo like 'SB%') ";

            if (Row.Table.Columns.Contains("ContractId") && Row["ContractId"].ToString() != "")
            {
                Filter += " AND PlanId IN (SELECT PlanId FROM dbo.Tb_CM_PlanCharge WHERE CId='" + EscapeSqlText(Row["ContractId"].ToString()) + "')";
            }
        }
        // Drops plans that have a charge already serving as ParentId of an approve row on a JH
        // plan that is approved or under review.
        if (Row.Table.Columns.Contains("NoApprove") && Row["NoApprove"].ToString() == "1")
        {
            Filter += " AND PlanId NOT IN (SELECT PlanId FROM dbo.Tb_CM_PlanCharge WHERE PcId IN (SELECT cpc.ParentId FROM dbo.Tb_CM_Plan cp LEFT JOIN dbo.Tb_CM_PlanCharge_Approve cpc ON cp.PlanId = cpc.PlanId WHERE cp.PlanNo LIKE 'JH%' AND(cp.Statue = '已审核' or cp.Statue = '审核中'))) ";
        }

        if (Row.Table.Columns.Contains("PlanYearMonth") && !string.IsNullOrEmpty(Row["PlanYearMonth"].ToString()))
        {
            Filter += string.Format(" AND Datename(year,PlanMonth)+'-'+Datename (month, PlanMonth) = '{0}'", EscapeSqlText(Row["PlanYearMonth"].ToString()));
        }

        // Bp.LoginRoles is inserted as raw SQL inside IN (...), so it must already be a list of
        // quoted role codes. Plans with no department pass this filter for every role.
        Filter += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

        // The page and rows columns are required; Convert.ToInt32 throws when they are missing or
        // not numbers.
        DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out recordCount, Filter, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartTime", 1, "View_Tb_CM_Plan_Filter", "PlanId");



        string jsonreturn = JSONHelper.ToEasyUiGrid(ds);
        return jsonreturn;
    }

    /// <summary>
    /// 获取计划(进度付款)
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetPayPlanList(DataRow Row)
    {
        // Builds the same filter as GetPlanList, without the StartTime and EndTime bounds, and
        // reads the same view with the same paging.
        int pageCount, recordCount;
        string Filter = " AND ISNULL(IsDelete,0) = 0";

        string[,] filterarray = {
                                   { "CommId", "string" },   
                                   { "DepCode", "string" },
                                   { "Statue", "string" },
                                   { "StartPersonName", "string" }
                               };

        if (Row.Table.Columns.Contains("PlanMonth") && Row["PlanMonth"].ToString() != "")
        {
            Filter += " AND  CONVERT(NVARCHAR(7),PlanMonth,120) =  '" + EscapeSqlText(Row["PlanMonth"].ToString()) + "'";
        }

        if (Row.Table.Columns.Contains("IsSettleAccounts") && Row["IsSettleAccounts"].ToString() == "0" && Row.Table.Columns.Contains("IsPCS") && Row["IsPCS"].ToString() == "1")
        {
            Filter += " AND Statue='已审核'";
        }

        Filter += BaseFun.ConvertSearchSql(Row, filterarray);

        if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
        {
            Filter += " AND  Statue like  '%" + EscapeSqlText(Row["Statue"].ToString()) + "%'";
        }

        if (Row.Table.Columns.Contains("PlanNo") && Row["PlanNo"].ToString() != "")
        {
            Filter += " AND  PlanNo like  '%" + EscapeSqlText(Row["PlanNo"].ToString()) + "%'";
        }

        if (Row.Table.Columns.Contains("IsFinal") && Row["IsFinal"].ToString() != "1")
        {
            Filter += " AND PlanNo like 'JH%' ";

            if (Row.Table.Columns.Contains("ContractId") && Row["ContractId"].ToString() != "")
            {
                Filter += " AND PlanId IN (SELECT PlanId FROM dbo.Tb_CM_PlanCharge_Approve WHERE CId='" + EscapeSqlText(Row["ContractId"].ToString()) + "')";
            }
        }
        else if (Row.Table.Columns.Contains("IsFinal") && Row["IsFinal"].ToString() == "1")
        {
            Filter += " AND (PlanNo like 'TB%' or PlanNo like 'SB%') ";

            if (Row.Table.Columns.Contains("ContractId") && Row["ContractId"].ToString() != "")
            {
                Filter += " AND PlanId IN (SELECT PlanId FROM dbo.Tb_CM_PlanCharge WHERE CId='" + EscapeSqlText(Row["ContractId"].ToString()) + "')";
            }
        }
        if (Row.Table.Columns.Contains("NoApprove") && Row["NoApprove"].ToString() == "1")
        {
            Filter += " AND PlanId NOT IN (SELECT PlanId FROM dbo.Tb_CM_PlanCharge WHERE PcId IN (SELECT cpc.ParentId FROM dbo.Tb_CM_Plan cp LEFT JOIN dbo.Tb_CM_PlanCharge_Approve cpc ON cp.PlanId = cpc.PlanId WHERE cp.PlanNo LIKE 'JH%' AND(cp.Statue = '已审核' or cp.Statue = '审核中'))) ";
        }

        if (Row.Table.Columns.Contains("PlanYearMonth") && !string.IsNullOrEmpty(Row["PlanYearMonth"].ToString()))
        {
            Filter += string.Format(" AND Datename(year,PlanMonth)+'-'+Datename (month, PlanMonth) = '{0}'", EscapeSqlText(Row["PlanYearMonth"].ToString()));
        }

        Filter += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

        DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out recordCount, Filter, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartTime", 1, "View_Tb_CM_Plan_Filter", "PlanId");



        string jsonreturn = JSONHelper.ToEasyUiGrid(ds);
        return jsonreturn;
    }

    /// <summary>
    /// 获取计划(合同分解)
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetPlanList_Contract(DataRow Row)
    {
        // Passes the filters as parameters to a stored procedure. Every column read below must
        // exist on the row, or the lookup throws.
        string endtime = "";

        if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
        {
            // DateTime.Parse throws on an unparsable EndTime. A valid one is sent one day later,
            // formatted with the current culture; an empty EndTime sends an empty string.
            DateTime endday = DateTime.Parse(Row["EndTime"].ToString());
            endday = endday.AddDays(1);

            endtime = endday.ToString();
        }


        SqlParameter[] Parameters = {
                                 new SqlParameter("@PlanNo", Row["PlanNo"].ToString()),
                                 new SqlParameter("@CommId", Row["CommId"].ToString()),
                                 new SqlParameter("@DepCode", Row["DepCode"].ToString()),
                                 new SqlParameter("@StartPersonName", Row["StartPersonName"].ToString()),
                                 new SqlParameter("@StartTime", Row["StartTime"].ToString()),
                                 new SqlParameter("@EndTime", endtime),
                                 new SqlParameter("@Statue", Row["Statue"].ToString()),
                                 new SqlParameter("@ContractId", Row["ContractId"].ToString()),
                                 new SqlParameter("@IsFinal",Row["IsFinal"].ToString()),
                                 new SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                                 new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
                          };
        DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_CM_GetPlanList_Contract", Parameters, "RetDataSet");


        string jsonreturn = JSONHelper.ToEasyUiGrid(ds);

        return jsonreturn;
    }

    /// <summary>
    /// 计划供应商列表
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetPlanChargeList(DataRow Row)
    {

        int pageCount, recordCount;
        string Filter = " AND ISNULL(IsDelete,0) = 0 ";

        String[,] filterarray = {
                                   { "stringIn" }                           
                               };


        // CHARINDEX finds the row's PlanId anywhere inside the supplied text, so several ids
        // joined with commas select all their charges.
        if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
        {
            Filter += " AND CHARINDEX(PlanId,'" + AppGlobal.StrToStr(Row["PlanId"].ToString().Trim()) + "') > 0";
        }



        Filter += BaseFun.ConvertSearchSql(Row, filterarray);

        if (Row.Table.Columns.Contains("NoApprove") && Row["NoApprove"].ToString() == "1")
        {
            // Excludes charges that are already a ParentId on an approved or in-review JH plan,
            // and charges already copied into the plan named by ParentPlanId. The row therefore
            // needs a ParentPlanId column when NoApprove is "1".
            Filter += " AND PcId NOT IN (SELECT ISNULL(cpc.ParentId,'') PcId FROM dbo.Tb_CM_Plan cp LEFT JOIN dbo.Tb_CM_PlanCharge_Approve cpc ON cp.PlanId = cpc.PlanId WHERE cp.PlanNo LIKE 'JH%' AND(cp.Statue = '已审核' or cp.Statue = '审核中') AND ISNULL(cpc.ParentId,'')>'' union SELECT ISNULL(ParentId,'') PcId FROM Tb_CM_PlanCharge_Approve WHERE planid = '" + EscapeSqlText(Row["ParentPlanId"].ToString()) + "')";
        }

        // Page 1 with int.MaxValue rows returns every matching charge in one page.
        DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out recordCount, Filter, 1, int.MaxValue, "ContractNo", 1, "View_Tb_CM_PlanCharge_Filter", "PcId");

        // ParentId starts empty and is filled only by the copy loop below.
        ds.Tables[0].Columns.Add("ParentId", System.Type.GetType("System.String"));
        // With NeedAdd "1", each listed charge is copied into the approve table under
        // ParentPlanId. The copy gets a new Guid PcId, AgreeMoney equal to DeclareMoney, and a
        // ParentId pointing at the source charge; the returned row is then rewritten to show the
        // copy's ids.
        if (Row.Table.Columns.Contains("NeedAdd") && Row["NeedAdd"].ToString() == "1")
        {
            Bll_Tb_CM_PlanCharge_Approve pcaBLL = new Bll_Tb_CM_PlanCharge_Approve();
            ELBELIA.Model.Pm.Tb_CM_PlanCharge_Approve pcaModel = new ELBELIA.Model.Pm.Tb_CM_PlanCharge_Approve();
            int i = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string pcid = Guid.NewGuid().ToString();


                pcaModel = new ELBELIA.Model.Pm.Tb_CM_PlanCharge_Approve();
                pcaModel.PcId = pcid;
                dr["AgreeMoney"] = dr["DeclareMoney"];

                // A new model object is filled for each row; every field is set before
                // Add, and Rate only when it has a value.
                pcaModel.AgreeMoney = AppGlobal.StrToDec(dr["DeclareMoney"].ToString());               
                pcaModel.ChId = dr["ChId"].ToString();
                pcaModel.CId = dr["CId"].ToString();
                pcaModel.CommId = dr["CommId"].ToString();
                pcaModel.ContractMoney = AppGlobal.StrToDec(dr["ContractMoney"].ToString());
                pcaModel.ContractName = dr["ContractName"].ToString();
                pcaModel.ContractNo = dr["ContractNo"].ToString();
                pcaModel.ContractPayedMoney = AppGlobal.StrToDec(dr["ContractPayedMoney"].ToString());
                pcaModel.CostId = dr["CostId"].ToString();
                pcaModel.CsId = dr["CsId"].ToString();
                pcaModel.DeclareMoney = AppGlobal.StrToDec(dr["DeclareMoney"].ToString());
                pcaModel.DepCode = dr["DepCode"].ToString();
                pcaModel.PayedMoney = AppGlobal.StrToDec(dr["PayedMoney"].ToString());
                pcaModel.PayMoney = AppGlobal.StrToDec(dr["PayMoney"].ToString());
                pcaModel.PayMonth = AppGlobal.StrToDate(dr["PayMonth"].ToString());
                pcaModel.PayType = dr["PayType"].ToString();
                pcaModel.Schedule = dr["Schedule"].ToString();
                pcaModel.PayDepCode = dr["PayDepCode"].ToString();
                pcaModel.PlanDetailId = dr["PlanDetailId"].ToString();
                pcaModel.CapitalPlanFrom = dr["CapitalPlanFrom"].ToString();
                pcaModel.ParentId = dr["PcId"].ToString();
                if (!string.IsNullOrWhiteSpace(dr["Rate"].ToString()))
                   pcaModel.Rate = AppGlobal.StrToDec(dr["Rate"].ToString());
                pcaModel.SelUserCode = this.bp.LoginUserCode;
                pcaModel.PlanId = Row["ParentPlanId"].ToString();

                pcaBLL.Add(pcaModel);

                // i tracks the position of dr, since foreach walks the rows in order, so these
                // writes land on the row being copied.
                ds.Tables[0].Rows[i]["PcId"] = pcid;
                ds.Tables[0].Rows[i]["ParentId"] = dr["PcId"].ToString();

                i++;
                // Each comma-separated WorkPlanId gets one relation row keyed by the new PcId. An
                // empty WorkPlanId still splits into one empty item and inserts one row with an
                // empty PlanId.
                string[] ids = dr["WorkPlanId"].ToString().Split(',');


                foreach (string planId in ids)
                {
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql("INSERT INTO Tb_Plan_Relation (RelationId,PlanId) VALUES ('" + pcid + "','" + EscapeSqlText(planId) + "')");
                }

            }




        }
        #region 验证数据(在该事业部金额是否超支)

        // Each row gets, in this added column, the text that CheckBudgetSubjectMoneyAll returns
        // for its CostId, CsId and PayMonth, with one call per row.
        DataColumn newColumn = ds.Tables[0].Columns.Add("BudgetPayMoney", typeof(System.String));

        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            string mess = CheckBudgetSubjectMoneyAll(ds.Tables[0].Rows[i]["CostId"].ToString(), ds.Tables[0].Rows[i]["CsId"].ToString(), ds.Tables[0].Rows[i]["PayMonth"].ToString());
            ds.Tables[0].Rows[i]["BudgetPayMoney"] = mess;
        }

        #endregion


        string jsonreturn = JSONHelper.ToEasyUiGrid(ds);


        return jsonreturn;
    }

    /// <summary>
    /// 计划供应商变更列表
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public string GetPlanChargeApproveList(DataRow Row)
    {

        int pageCount, recordCount;
        // Works like GetPlanChargeList, but it is paged by the request, limited to the login
        // roles' departments, read from the approve view, and has no copy step.
        string Filter = " AND ISNULL(IsDelete,0) = 0 ";

        String[,] filterarray = {
                                   { "stringIn" }                           
                               };


        if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
        {
            Filter += " AND CHARINDEX(PlanId,'" + AppGlobal.StrToStr(Row["PlanId"].ToString().Trim()) + "') > 0";
        }



        Filter += BaseFun.ConvertSearchSql(Row, filterarray);

		Filter += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

        DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount,
                                         out recordCount, Filter,
                                         Convert.ToInt32(Row["page"]),
                                         Convert.ToInt32(Row["rows"].ToString()),
                                         "ContractNo", 1, "View_Tb_CM_PlanCharge_Approve_Filter", "PcId");



        #region 验证数据(在该事业部金额是否超支)

        DataColumn newColumn = ds.Tables[0].Columns.Add("BudgetPayMoney", typeof(System.String));

        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
        {
            string mess = CheckBudgetSubjectMoneyAll(ds.Tables[0].Rows[i]["CostId"].ToString(), ds.Tables[0].Rows[i]["CsId"].ToString(), ds.Tables[0].Rows[i]["PayMonth"].ToString());
            ds.Tables[0].Rows[i]["BudgetPayMoney"] = mess;
        }

        #endregion


        string jsonreturn = JSONHelper.ToEasyUiGrid(ds);


        return jsonreturn;
    }

    /// <summary>
    /// 检查是否已变更
    /// </summary>
    /// <param name="PcId"></param>
    /// <returns></returns>
    public String CheckIsApprove(String PcId)
    {
        // Returns an empty string when none of the given approve rows has its ParentId used on an
        // approved or in-review JH plan, and a message otherwise. Because of CHARINDEX, PcId may
        // hold several ids joined in one string.
        String message = "";
        String sql = "SELECT 1 FROM Tb_CM_PlanCharge_Approve WHERE CHARINDEX(PcId,'" + EscapeSqlText(PcId) + "')>0 AND ParentId IN (SELECT cpc.ParentId FROM dbo.Tb_CM_Plan cp LEFT JOIN dbo.Tb_CM_PlanCharge_Approve cpc ON cp.PlanId = cpc.PlanId WHERE cp.PlanNo LIKE 'JH%' AND(cp.Statue = '已审核' or cp.Statue = '审核中'))";
        DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);
        if (ds != null && ds.Tables.Count > 0)
        {
            if (ds.Tables[0].Rows.Count > 0)
            {
                message = "所选明细中已有审核中或已审核的数据，请确认后重新选择。";
            }
        }
        return message;
    }

    #endregion

    #region 公共方法
    /// <summary>
    /// 事业部权限范围
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    private string SelDepartmentSingle(DataRow dr)
    {
        // 获取Json树形数据
        String sqlHead = string.Empty;


        // Restricts the tree to departments linked to the login roles, using the same raw quoted
        // role list as the plan filters.
        sqlHead += string.Format(" And  DepCode in (SELECT DepCode FROM Tb_Sys_DepartmentRolePope  WHERE RoleCode IN ({0})) ", bp.LoginRoles);

        #region 生成指定事业部的列表
        EasyUiTree tree = new EasyUiTree();
        ELBELIA.BLL.Sys.Bll_Tb_Sys_Department bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
        // Ordering by the length of SortDepCode puts shorter codes first; Sort and then
        // SortDepCode break ties.
        DataTable dt = bll.GetList(string.Format("ISNULL(IsDelete,0)=0 {0} ORDER BY len(SortDepCode),Sort,SortDepCode", sqlHead)).Tables[0];
        #endregion

        // 构建树结构
        string table = tree.GetTreeJsonByTable(dt, "SortDepCode", "DepName", "ParentDepCode", "", "DepCode,SortDepCode");
        return table;
    }

    #endregion

    #region 概算汇总表新增

    #region 概算汇总表列表新增
    /// <summary>
    /// 概算汇总表-各部门汇总数据
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public String GetDeclareDepartmentSummary(DataRow Row)
    {
        // Sets the static DbHelperSQL connection string, which is shared by every user of that
        // class. The procedure below runs on a DbHelperSQLP built from
        // PubConstant.PrivateConnectionString instead.
        ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;

        // Size -1 on NVarChar maps @PlanId to nvarchar(max); the last two parameters become
        // outputs below.
        SqlParameter[] parameters = {
					new SqlParameter("@PlanId", SqlDbType.NVarChar,-1),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@PageCount", SqlDbType.Int,4),
					new SqlParameter("@Counts", SqlDbType.Int,4)
            };
        parameters[0].Value = Row["PlanId"].ToString();
        parameters[1].Value = Convert.ToInt32(Row["rows"]);
        parameters[2].Value = Convert.ToInt32(Row["page"]);
        parameters[3].Direction = ParameterDirection.Output;
        parameters[4].Direction = ParameterDirection.Output;

        DbHelperSQLP db1 = new DbHelperSQLP(PubConstant.PrivateConnectionString);
        DataSet ds = db1.RunProcedure("Proc_Tb_Budget_DeclareDepartmentSummaryTable", parameters, "RetDataSet");



        string jsonreturn = JSONHelper.ToEasyUiGrid(ds);

        // The output parameters hold values only after RunProcedure returns. Their values stay in
        // PageCount and Counts for the caller to read after this call.
        PageCount = Convert.ToInt32(parameters[3].Value);
        Counts = Convert.ToInt32(parameters[4].Value);

        return jsonreturn;
    }
    #endregion

    #region 概算汇总表详细列表新增
    /// <summary>
    /// 概算汇总表-某个部门详细数据
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public String GetDeclareDepartmentDetailed(DataRow Row)
    {
        // Follows the same flow as GetDeclareDepartmentSummary, with two extra inputs: the
        // department and the role list.
        ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;

        SqlParameter[] parameters = {
					new SqlParameter("@PlanId", SqlDbType.NVarChar,-1),
					new SqlParameter("@DepCode", SqlDbType.NVarChar,36),
					new SqlParameter("@RoleCode",SqlDbType.NVarChar,36),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@PageCount", SqlDbType.Int,4),
					new SqlParameter("@Counts", SqlDbType.Int,4)
            };
        parameters[0].Value = Row["PlanId"].ToString();
        parameters[1].Value = Row["DepCode"].ToString();
        // The role list loses its quotes for the parameter, so "'R1','R2'" is passed as R1,R2.
        parameters[2].Value = Bp.LoginRoles.Replace("'", "");
        parameters[3].Value = Convert.ToInt32(Row["rows"]);
        parameters[4].Value = Convert.ToInt32(Row["page"]);
        parameters[5].Direction = ParameterDirection.Output;
        parameters[6].Direction = ParameterDirection.Output;

        DbHelperSQLP db1 = new DbHelperSQLP(PubConstant.PrivateConnectionString);
        DataSet ds = db1.RunProcedure("Proc_Tb_Budget_DeclareDepartmentDetailedTable", parameters, "RetDataSet");



        string jsonreturn = JSONHelper.ToEasyUiGrid(ds);

        PageCount = Convert.ToInt32(parameters[5].Value);
        Counts = Convert.ToInt32(parameters[6].Value);

        return jsonreturn;
    }
    #endregion

    #region 概算汇总表-副总部门汇总数据
    /// <summary>
    /// 概算汇总表-副总部门汇总数据
    /// </summary>
    /// <param name="Row"></param>
    /// <returns></returns>
    public String GetExecutiveDirectorDepartmentSummaryTable(DataRow Row)
    {
        // Uses the same parameter order and output handling as GetDeclareDepartmentSummary, with a
        // different procedure.
        ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;

        SqlParameter[] parameters = {
					new SqlParameter("@PlanId", SqlDbType.NVarChar,-1),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
					new SqlParameter("@PageCount", SqlDbType.Int,4),
					new SqlParameter("@Counts", SqlDbType.Int,4)
            };
        parameters[0].Value = Row["PlanId"].ToString();
        parameters[1].Value = Convert.ToInt32(Row["rows"]);
        parameters[2].Value = Convert.ToInt32(Row["page"]);
        parameters[3].Direction = ParameterDirection.Output;
        parameters[4].Direction = ParameterDirection.Output;

        DbHelperSQLP db1 = new DbHelperSQLP(PubConstant.PrivateConnectionString);
        DataSet ds = db1.RunProcedure("Proc_Tb_Budget_ExecutiveDirectorDepartmentSummaryTable", parameters, "RetDataSet");



        string jsonreturn = JSONHelper.ToEasyUiGrid(ds);

        PageCount = Convert.ToInt32(parameters[3].Value);
        Counts = Convert.ToInt32(parameters[4].Value);

        return jsonreturn;
    }
    #endregion

    #endregion
}
}
