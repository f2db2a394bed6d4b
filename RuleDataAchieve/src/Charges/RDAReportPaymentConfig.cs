/*
 * Builds the stored-procedure call for a TbReportPaymentConfig record. The caller sets Item, then
 * SQLParamters picks the procedure name and parameter-name list for the operation kind and adds
 * all fifteen config fields from Item. Insert, Update and InsUpdate send the same fifteen names,
 * and Delete sends only @CfgID. Filter and GetMaxNum also add an SQLEx text from GetFilterFields,
 * which combines a CfgID condition with Item.SQLEx.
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
    /// 单据设计项
    /// </summary>
    public class RDAReportPaymentConfig
    {
        /// <summary>
        /// Holds the config values. The constructor fills it with a new record, so the methods see
        /// null only if Item is set to null.
        /// </summary>
        private TbReportPaymentConfig mItem = null;

        public RDAReportPaymentConfig()
        {
           mItem = new TbReportPaymentConfig();
        }

        public TbReportPaymentConfig Item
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
                        Paramters.CommandText = "Proc_Report_PaymentConfig_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Fifteen names, in the same order as the Add calls after the switch.
                        Paramters.ProcParamters = "@CfgID,@CommID,@Content,@SearchDay,@ChargeDay,@PrintDay,@PagerType,@PagerWidth,@PagerHeight,@PerPage,@IsPiling,@IsThisMonth,@Commands,@Phone,@SpecialNote";
                    break;
                    // 修改一条记录
                    case DbParamtersEnum.Update:
                        Paramters.CommandText = "Proc_Report_PaymentConfig_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@CfgID,@CommID,@Content,@SearchDay,@ChargeDay,@PrintDay,@PagerType,@PagerWidth,@PagerHeight,@PerPage,@IsPiling,@IsThisMonth,@Commands,@Phone,@SpecialNote";
                    break;
                    // 删除一条记录
                    case DbParamtersEnum.Delete:
                        Paramters.CommandText = "Proc_Report_PaymentConfig_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@CfgID";
                    break;
                    // 过滤查询
                    case DbParamtersEnum.Filter:
                        Paramters.CommandText = "Proc_Report_PaymentConfig_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";                        
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;
                    // 取最大号
                    case DbParamtersEnum.GetMaxNum:
                        Paramters.CommandText = "Proc_Report_PaymentConfig_GetMaxNum";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // GetMaxNum lists @CommID before @SQLEx, but SQLEx is added to the
                        // collection first and CommID after the switch.
                        Paramters.ProcParamters = "@CommID,@SQLEx";
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.InsUpdate:
                    Paramters.CommandText = "Proc_Report_PaymentConfig_InsUpdate";
                    Paramters.CommandType = CommandType.StoredProcedure;
					// InsUpdate reuses the Insert and Update list unchanged and adds no SQLEx.
					Paramters.ProcParamters = "@CfgID,@CommID,@Content,@SearchDay,@ChargeDay,@PrintDay,@PagerType,@PagerWidth,@PagerHeight,@PerPage,@IsPiling,@IsThisMonth,@Commands,@Phone,@SpecialNote";
					break;
	}

              Paramters.Add("CfgID", Item.CfgID, SqlDbType.BigInt );
              Paramters.Add("CommID", Item.CommID, SqlDbType.Int   );
              Paramters.Add("Content", Item.Content, 400 );
              // SearchDay, ChargeDay and PrintDay are passed as strings sized 20, not as dates or
              // integers.
              Paramters.Add("SearchDay", Item.SearchDay, 20);
              Paramters.Add("ChargeDay", Item.ChargeDay, 20);
              Paramters.Add("PrintDay", Item.PrintDay, 20);
              Paramters.Add("PagerType", Item.PagerType, 20 );
              // The pager size and per-page count go as Int. The two flags IsPiling and
              // IsThisMonth go as SmallInt.
              Paramters.Add("PagerWidth", Item.PagerWidth, SqlDbType.Int );
              Paramters.Add("PagerHeight", Item.PagerHeight, SqlDbType.Int );
              Paramters.Add("PerPage", Item.PerPage, SqlDbType.Int );
              Paramters.Add("IsPiling", Item.IsPiling , SqlDbType.SmallInt);
              Paramters.Add("IsThisMonth", Item.IsThisMonth, SqlDbType.SmallInt );
              // Commands is sized 1000, Phone 300 and SpecialNote 100. Content above is sized 400.
              Paramters.Add("Commands", Item.Commands, 1000 );
              Paramters.Add("Phone", Item.Phone, 300 );
              Paramters.Add("SpecialNote", Item.SpecialNote, 100 );
                        return Paramters;

        }

        //构造过滤条件
		private string GetFilterFields()
        {
            StringBuilder ConStr = new StringBuilder("");
            // A zero CfgID adds no condition. CfgID 5 with SQLEx " And CommID=2" yields " And
            // CfgID='5' And CommID=2". A null SQLEx is skipped, so with both unset the filter text
            // is empty.
            if (mItem.CfgID != 0)
            {
                ConStr.Append(" And CfgID='" + mItem.CfgID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                ConStr.Append(mItem.SQLEx.ToString());
            }

            return ConStr.ToString();
        }
    }


}
