/*
 * Maps a TbServiceHouseInfo entity onto DbParamters for the Proc_Service_HouseInfo_* stored
 * procedures. SQLParamters picks the procedure and its @-name list by operation. It then appends
 * all thirty-four house fields, whatever the operation. For Filter, GetFilterFields builds an
 * SQLEx fragment from InfoID and SQLEx, and that fragment is added first, before the field
 * parameters.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Service;
using DBComTables.Common;
namespace RuleDataAchieve.Service
{
    public class RDAServiceHouseInfo
    {
        /// <summary>
        /// Shared by Item and GetFilterFields. The constructor creates an entity, but the setter
        /// accepts null, which makes SQLParamters throw NullReferenceException on its first read.
        /// </summary>
        private TbServiceHouseInfo mItem;

        public RDAServiceHouseInfo()
        {
            Item = new TbServiceHouseInfo();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbServiceHouseInfo Item
        {
            get
            {
                return this.mItem;
            }
            set
            {
                this.mItem = value;
            }
        }

        /// <summary>
        /// 操作参数集
        /// </summary>
        /// <param name="Type">参数类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            // Insert and Update use the same thirty-four-name list, written in the same order as
            // the Add calls below. Keep the list and the Add calls in step when you add or rename
            // a field, including the lower-case buildArea. Delete keys on @InfoID only.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Service_HouseInfo_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID,@InfoType,@IssueDate,@SourceSign,@Province,@City,@Address,@RequireType,@HouseModel,@PropertyRight,@HouseAge,@HouseArea,@HouseExposure,@HouseFloor,@AllFloor,@buildArea,@UseArea,@FitmentInfo,@Purpose,@HouseEstablishment,@CommEstablishment,@TrafficInfo,@OtherInfo,@Rent,@PaymentMode,@HousePrice,@HousePaymentMode,@DeliveryDate,@SeeDate,@ContactName,@ContactTel,@Remark,@RegPassword,@IsAuditing";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Service_HouseInfo_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID,@InfoType,@IssueDate,@SourceSign,@Province,@City,@Address,@RequireType,@HouseModel,@PropertyRight,@HouseAge,@HouseArea,@HouseExposure,@HouseFloor,@AllFloor,@buildArea,@UseArea,@FitmentInfo,@Purpose,@HouseEstablishment,@CommEstablishment,@TrafficInfo,@OtherInfo,@Rent,@PaymentMode,@HousePrice,@HousePaymentMode,@DeliveryDate,@SeeDate,@ContactName,@ContactTel,@Remark,@RegPassword,@IsAuditing";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Service_HouseInfo_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Service_HouseInfo_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Only Filter computes this fragment, and because it is added here, SQLEx
                    // comes before InfoID in the collection.
                    string Filter = GetFilterFields();
                    Paramters.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every operation gets all thirty-four fields, so Delete and Filter also carry the
            // full house record.
            Paramters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            Paramters.Add("InfoType", Item.InfoType, 10);
            Paramters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            Paramters.Add("SourceSign", Item.SourceSign, 20);
            Paramters.Add("Province", Item.Province, 20);
            Paramters.Add("City", Item.City, 20);
            Paramters.Add("Address", Item.Address, 100);
            Paramters.Add("RequireType", Item.RequireType, 10);
            Paramters.Add("HouseModel", Item.HouseModel, 10);
            Paramters.Add("PropertyRight", Item.PropertyRight, 20);
            Paramters.Add("HouseAge", Item.HouseAge, 20);
            // The three area fields (HouseArea, buildArea, UseArea) are typed BigInt. HouseFloor,
            // AllFloor and HouseAge instead go through the integer overload with 20.
            Paramters.Add("HouseArea", Item.HouseArea, SqlDbType.BigInt);
            Paramters.Add("HouseExposure", Item.HouseExposure, 20);
            Paramters.Add("HouseFloor", Item.HouseFloor, 20);
            Paramters.Add("AllFloor", Item.AllFloor, 20);
            Paramters.Add("buildArea", Item.buildArea, SqlDbType.BigInt);
            Paramters.Add("UseArea", Item.UseArea, SqlDbType.BigInt);
            Paramters.Add("FitmentInfo", Item.FitmentInfo, 50);
            Paramters.Add("Purpose", Item.Purpose, 20);
            Paramters.Add("HouseEstablishment", Item.HouseEstablishment, 200);
            Paramters.Add("CommEstablishment", Item.CommEstablishment, 200);
            Paramters.Add("TrafficInfo", Item.TrafficInfo, 50);
            Paramters.Add("OtherInfo", Item.OtherInfo, 100);
            // Rent and HousePrice are both passed as SqlDbType.Decimal, while their payment-mode
            // texts use the integer overload with 10 and 20.
            Paramters.Add("Rent", Item.Rent, SqlDbType.Decimal);
            Paramters.Add("PaymentMode", Item.PaymentMode, 10);
            Paramters.Add("HousePrice", Item.HousePrice, SqlDbType.Decimal);
            Paramters.Add("HousePaymentMode", Item.HousePaymentMode, 20);
            // DeliveryDate and SeeDate use the integer overload (50 and 20), whereas IssueDate
            // above is typed DateTime.
            Paramters.Add("DeliveryDate", Item.DeliveryDate, 50);
            Paramters.Add("SeeDate", Item.SeeDate, 20);
            Paramters.Add("ContactName", Item.ContactName, 20);
            Paramters.Add("ContactTel", Item.ContactTel, 20);
            // Remark is the only NText field in this set. IsAuditing is passed as NChar.
            Paramters.Add("Remark", Item.Remark, SqlDbType.NText);
            Paramters.Add("RegPassword", Item.RegPassword, 20);
            Paramters.Add("IsAuditing", Item.IsAuditing, SqlDbType.NChar);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");
            // InfoID 0 adds no condition. For example, InfoID 1001 with SQLEx null gives " And
            // InfoID='1001'", and with both absent the result is an empty string.
            if (mItem.InfoID != 0)
            {
                SQLStr.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            return SQLStr.ToString();
        }

    }
}
