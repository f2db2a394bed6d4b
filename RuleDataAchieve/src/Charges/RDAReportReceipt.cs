/*
 * Builds the stored-procedure call for a TbReportReceipt record. The caller sets Item, then
 * SQLParamters picks the procedure name and parameter-name list by operation kind and adds the
 * eleven record fields from Item. Filter, GetMaxNum and DeleteAll also add an SQLEx text from
 * GetFilterFields. DeleteMain instead names @CommID and @UserCode and adds no filter text.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 收据打印报表
    /// </summary>
    public class RDAReportReceipt
    {
        /// <summary>
        /// Record shared by SQLParamters and GetFilterFields. The constructor creates it empty.
        /// </summary>
        private TbReportReceipt mItem = null;

        public RDAReportReceipt()
        {
           mItem = new TbReportReceipt();
        }

        public TbReportReceipt Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
              StringBuilder ConStr  = new StringBuilder("");
              DbParamters Paramters  = new DbParamters();
              string strFilter = "";
			                    
              switch (Type)
              {
                    // 插入数据
                    case DbParamtersEnum.Insert:
                        Paramters.CommandText = "Proc_Report_Receipt_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Insert and Update share one list of eleven names, in the same order as
                        // the Add calls after the switch.
                        Paramters.ProcParamters = "@RepID,@CommID,@CustID,@RoomID,@PrintDate,@BillsSign,@PrintTimes,@UserCode,@IsEmpty,@Rowdata,@CommandData";
                    break;
                    // 修改一条记录
                    case DbParamtersEnum.Update:
                        Paramters.CommandText = "Proc_Report_Receipt_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@RepID,@CommID,@CustID,@RoomID,@PrintDate,@BillsSign,@PrintTimes,@UserCode,@IsEmpty,@Rowdata,@CommandData";
                    break;
                    // 删除一条记录
                    case DbParamtersEnum.Delete:
                        Paramters.CommandText = "Proc_Report_Receipt_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@RepID";
                    break;
                    // 过滤查询
                    case DbParamtersEnum.Filter:
                        Paramters.CommandText = "Proc_Report_Receipt_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";                        
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;
                    // 取最大号
                    case DbParamtersEnum.GetMaxNum:
                        Paramters.CommandText = "Proc_Report_Receipt_GetMaxNum";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // GetMaxNum uses the same filter text as Filter and also lists @CommID.
                        Paramters.ProcParamters = "@CommID,@SQLEx";
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;
                    case DbParamtersEnum.DeleteMain:
                        Paramters.CommandText = "Proc_Report_Receipt_DeleteMain";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // This DeleteMain differs from the one in RDAReportPayment, which passes a
                        // filter text. Here only the CommID and UserCode values are named.
                        Paramters.ProcParamters = "@CommID,@UserCode";
                    break;
                    case DbParamtersEnum.DeleteAll:
                        Paramters.CommandText = "Proc_Report_Receipt_DeleteAll";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";
                        // DeleteAll's filter is built from RepID and SQLEx, so with RepID 0 and a
                        // null SQLEx it is empty.
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;

    }

              Paramters.Add("RepID", Item.RepID, SqlDbType.BigInt );
              Paramters.Add("CommID", Item.CommID , SqlDbType.Int  );
              Paramters.Add("CustID", Item.CustID, SqlDbType.BigInt);
              Paramters.Add("RoomID", Item.RoomID, SqlDbType.BigInt );
              Paramters.Add("PrintDate", Item.PrintDate, SqlDbType.DateTime  );
              Paramters.Add("BillsSign", Item.BillsSign, 20);
              Paramters.Add("PrintTimes", Item.PrintTimes, SqlDbType.Int );
              // UserCode is sized 20 here, while RDAReportPayment sizes it 50.
              Paramters.Add("UserCode", Item.UserCode, 20);
              Paramters.Add("IsEmpty", Item.IsEmpty, SqlDbType.SmallInt );
              // Rowdata and CommandData are NText and take no size.
              Paramters.Add("Rowdata", Item.Rowdata, SqlDbType.NText  );
              Paramters.Add("CommandData", Item.CommandData, SqlDbType.NText );
                        return Paramters;

        }

        //构造过滤条件
		private string GetFilterFields()
        {
            StringBuilder ConStr = new StringBuilder("");
            // A nonzero RepID adds a quoted condition. RepID 77 with SQLEx " And UserCode='a1'"
            // yields " And RepID='77' And UserCode='a1'".
            if (mItem.RepID != 0)
            {
                ConStr.Append(" And RepID='" + mItem.RepID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as given. A null SQLEx is skipped, so ToString is never called
                // on null.
                ConStr.Append(mItem.SQLEx.ToString());
            }

            return ConStr.ToString();
        }
    }


}
