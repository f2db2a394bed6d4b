/*
 * Answers two grid requests for parking stop charges: a paged list and a total of Price. Operate
 * picks the method by OpType, and an unknown OpType returns an empty string. Both methods read
 * filters from Data's first row, adding a clause only when the column exists and has a value. Each
 * clause starts with " and", so it can follow any base condition. Free-text values pass through
 * SqlText and the community ID through StrToLong. The result is serialised with
 * JSONHelper.ToEasyUiGrid.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.SessionState;
using BusinessRule;
using Newtonsoft.Json.Linq;

namespace Libraries
{
    public class FeesParkingStopCharge : PubInfo
    {
        #region --1.接口方法

        /// <summary>
        /// Only the two listed operation names are handled; any other value falls through and
        /// returns "".
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            //1.接收参数           
            //2.根据操作类型，调不同的方法
            string strTmp = "";
            switch (OpType)
            {
                case "FeesParkingStopChargeFiter": strTmp = FeesParkingStopCharges(Data); break;
                case "LoadNum": strTmp = LoadDataSum(Data); break;
            }
            //3.返回数据
            return strTmp;
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example ab'c
        /// becomes ab''c; null or DBNull gives an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region --1.1 FeesParkingStopCharges  【收费列表】
        string FeesParkingStopCharges(DataTable Data)
        {
            // Only the first row is used as the filter set; an empty table throws
            // IndexOutOfRangeException.
            DataRow item = Data.Rows[0];
            string strStatus = "";
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            StringBuilder stb = new StringBuilder();
            //项目
            if (item.Table.Columns.Contains("CommIDs"))
            {
                if (!String.IsNullOrEmpty(item["CommIDs"].ToString()))
                {
                    // The ID goes through StrToLong and is formatted as a number, so it is not
                    // quoted.
                    stb.Append(string.Format(" and CommID = {0}", AppGlobal.StrToLong(item["CommIDs"].ToString())));
                }
            }
            //离店日期
            if (item.Table.Columns.Contains("LeaveTimeBegin") && item.Table.Columns.Contains("LeaveTimeEnd"))
            {
                // A range is applied only when both bounds are present; a single bound adds
                // nothing.
                if (!String.IsNullOrEmpty(item["LeaveTimeBegin"].ToString()) && !String.IsNullOrEmpty(item["LeaveTimeEnd"].ToString()))
                {
                    // Style 23 turns the time into yyyy-mm-dd text, so both bounds compare by
                    // whole day and are inclusive.
                    stb.Append(string.Format(" and CONVERT(varchar(100), LeaveTime, 23) between '{0}' and '{1}'", SqlText(item["LeaveTimeBegin"]), SqlText(item["LeaveTimeEnd"])));
                }
            }
            //创建时间
            if (item.Table.Columns.Contains("CreateTimeBegin") && item.Table.Columns.Contains("CreateTimeEnd"))
            {
                if (!String.IsNullOrEmpty(item["CreateTimeBegin"].ToString()) && !String.IsNullOrEmpty(item["CreateTimeEnd"].ToString()))
                {
                    stb.Append(string.Format(" and CONVERT(varchar(100), CreateTime, 23) between '{0}' and '{1}'", SqlText(item["CreateTimeBegin"]), SqlText(item["CreateTimeEnd"])));
                }
            }
            //入账状态
            if (item.Table.Columns.Contains("IsTurnoverTime"))
            {
                if (!String.IsNullOrEmpty(item["IsTurnoverTime"].ToString()))
                {
                    // "0" keeps rows with a non-empty AllinpayNumberStr and "1" keeps rows where
                    // it is empty; any other value adds no clause.
                    if (item["IsTurnoverTime"].ToString() == "0")
                    {
                        stb.Append(string.Format(" and len(AllinpayNumberStr)>0 "));
                    }
                    else if(item["IsTurnoverTime"].ToString() == "1")
                    {
                        stb.Append(string.Format(" and len(AllinpayNumberStr)=0 "));
                    }
                }
            }
            //通联流水
            if (item.Table.Columns.Contains("TurnoverTimeBegin") && item.Table.Columns.Contains("TurnoverTimeEnd"))
            {
                if (!String.IsNullOrEmpty(item["TurnoverTimeBegin"].ToString()) && !String.IsNullOrEmpty(item["TurnoverTimeEnd"].ToString()))
                {
                    // BETWEEN here compares AllinpayNumberStr as text, so ordering is by
                    // characters, not numbers.
                    stb.Append(string.Format(" and AllinpayNumberStr between '{0}' and '{1}'", SqlText(item["TurnoverTimeBegin"]), SqlText(item["TurnoverTimeEnd"])));
                }
            }
            Bp.LoginExcelSQL = stb.ToString();
            string table = "View_FeesParkingStopCharge";
            // page and rows are required columns; Convert.ToInt32 throws on non-numeric text, and
            // on DBNull for page.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, stb.ToString(), Convert.ToInt32(item["page"]), Convert.ToInt32(item["rows"].ToString()), "OrganName", 0, table, "ID");
            strStatus = JSONHelper.ToEasyUiGrid(ds);
            //3.返回数据
            return strStatus;
        }
        #endregion

        #region --1.2 LoadDataSum  【加载数据统计】
        /// <summary>
        /// Applies the same filters as the list, but returns one row with the summed Price instead
        /// of a page, and does not store the filter on Bp.
        /// </summary>
        string LoadDataSum(DataTable Data)
        {
            DataRow item = Data.Rows[0];
            string strStatus = "";
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            StringBuilder stb = new StringBuilder();
            //项目
            if (item.Table.Columns.Contains("CommIDs"))
            {
                if (!String.IsNullOrEmpty(item["CommIDs"].ToString()))
                {
                    stb.Append(string.Format(" and CommID = {0}", AppGlobal.StrToLong(item["CommIDs"].ToString())));
                }
            }
            //离店日期
            if (item.Table.Columns.Contains("LeaveTimeBegin") && item.Table.Columns.Contains("LeaveTimeEnd"))
            {
                if (!String.IsNullOrEmpty(item["LeaveTimeBegin"].ToString()) && !String.IsNullOrEmpty(item["LeaveTimeEnd"].ToString()))
                {
                    stb.Append(string.Format(" and CONVERT(varchar(100), LeaveTime, 23) between '{0}' and '{1}'", SqlText(item["LeaveTimeBegin"]), SqlText(item["LeaveTimeEnd"])));
                }
            }
            //创建时间
            if (item.Table.Columns.Contains("CreateTimeBegin") && item.Table.Columns.Contains("CreateTimeEnd"))
            {
                if (!String.IsNullOrEmpty(item["CreateTimeBegin"].ToString()) && !String.IsNullOrEmpty(item["CreateTimeEnd"].ToString()))
                {
                    stb.Append(string.Format(" and CONVERT(varchar(100), CreateTime, 23) between '{0}' and '{1}'", SqlText(item["CreateTimeBegin"]), SqlText(item["CreateTimeEnd"])));
                }
            }
            //入账状态
            if (item.Table.Columns.Contains("IsTurnoverTime"))
            {
                if (!String.IsNullOrEmpty(item["IsTurnoverTime"].ToString()))
                {
                    if (item["IsTurnoverTime"].ToString() == "0")
                    {
                        stb.Append(string.Format(" and len(AllinpayNumberStr)>0 "));
                    }
                    else if(item["IsTurnoverTime"].ToString() =="1")
                    {
                        stb.Append(string.Format(" and len(AllinpayNumberStr)=0 "));
                    }
                   
                }
            }
            //通联流水
            if (item.Table.Columns.Contains("TurnoverTimeBegin") && item.Table.Columns.Contains("TurnoverTimeEnd"))
            {
                if (!String.IsNullOrEmpty(item["TurnoverTimeBegin"].ToString()) && !String.IsNullOrEmpty(item["TurnoverTimeEnd"].ToString()))
                {
                    stb.Append(string.Format(" and AllinpayNumberStr between '{0}' and '{1}'", SqlText(item["TurnoverTimeBegin"]), SqlText(item["TurnoverTimeEnd"])));
                }
            }
            //调用方法 
            ds = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, 1, 1, "收费总金额", 0, "select isnull(sum(Price),0) as 收费总金额 FROM View_FeesParkingStopCharge where 1=1 " + stb, "收费总金额");
            //3.返回数据
            strStatus = JSONHelper.ToEasyUiGrid(ds);
            // Returns the one-row sum as grid JSON, in the same shape as the list.
            return strStatus;
        }
        #endregion
    }
}
