/*
 * Builds the stored-procedure parameter set for a vehicle record held in Item. SQLParamters
 * chooses insert, update or delete by VoitureCode, a filter query, or a GetMaxNum query. Both
 * queries take the condition fragment that GetFilterFields makes from VoitureCode and the entity's
 * SQLEx text. After the switch, all twenty vehicle fields are added for every kind, so even a
 * Delete set carries them.
 */
namespace RuleDataAchieve.Material
{
    public class RDAMaterialVoiture
    {
        /// <summary>
        /// Entity read by both methods. The constructor sets it, so it is non-null unless a caller
        /// assigns null through Item.
        /// </summary>
        private DBComTables.Material.TbMaterialVoiture mItem;

        /// <summary>
        /// 初始化对象实例
        /// </summary>
        public RDAMaterialVoiture()
        {
            this.Item = new DBComTables.Material.TbMaterialVoiture();
        }

        /// <summary>
        /// 获取和设置对象属性
        /// </summary>
        public DBComTables.Material.TbMaterialVoiture Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        /// <summary>
		/// 车辆信息
		/// </summary>
        /// <param name="Type">数据库参数实体类型</param>
		public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
		{
			System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters DBM = new KernelDev.DataAccess.DbParamters();

            string tmpStr = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					#region 新增车辆信息
                    DBM.CommandText = "Proc_Material_Voiture_Insert";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Twenty names, matching in order the twenty field adds after the switch;
					// Update repeats this list exactly.
					DBM.ProcParamters = "@VoitureCode,@VoitureName,@VoitureDriver,@VoitureType,@VoitureColor,@EngineSign,@CarcaseSign,@VoitureModel,@GrossWeight,@CheckLoad,@CarryingCapacity,@PermitPerson,@BuyDate,@RegisterDate,@CertificateDate,@OwnerAdress,@ParkingSign,@Memo,@State,@CarBrand";
					#endregion
					break;
				case DbParamtersEnum.Update:
					#region 更新车辆信息
                    DBM.CommandText = "Proc_Material_Voiture_Update";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@VoitureCode,@VoitureName,@VoitureDriver,@VoitureType,@VoitureColor,@EngineSign,@CarcaseSign,@VoitureModel,@GrossWeight,@CheckLoad,@CarryingCapacity,@PermitPerson,@BuyDate,@RegisterDate,@CertificateDate,@OwnerAdress,@ParkingSign,@Memo,@State,@CarBrand";
					#endregion
					break;
				case DbParamtersEnum.Delete:
					#region 删除车辆信息
                    DBM.CommandText = "Proc_Material_Voiture_Delete";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete is keyed by VoitureCode only.
					DBM.ProcParamters = "@VoitureCode";
					#endregion
					break;
				case DbParamtersEnum.Filter:
					#region 查车辆信息 
                    DBM.CommandText = "Proc_Material_Voiture_Filter";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
					DBM.ProcParamters = "@SQLEx";
					tmpStr = GetFilterFields();
                    DBM.Add("SQLEx", tmpStr, 1000);
					#endregion
					break;
                case DbParamtersEnum.GetMaxNum:
                    #region 查车辆信息最大值编号获取
                    DBM.CommandText = "Proc_Material_Voiture_GetMaxNum";
                    DBM.CommandType = System.Data.CommandType.StoredProcedure;
                    DBM.ProcParamters = "@SQLEx";
                    tmpStr = GetFilterFields();
                    // GetMaxNum gets the same filter fragment as Filter, so VoitureCode and SQLEx
                    // on the entity shape both queries alike.
                    DBM.Add("SQLEx", tmpStr, 1000);
                    #endregion
                    break;
                // UpdateState sets no command text; only the field parameters are returned.
                case DbParamtersEnum.UpdateState:
					break;
			}
            DBM.Add("VoitureCode", mItem.VoitureCode, 20);
            DBM.Add("VoitureName", mItem.VoitureName, 30);
            DBM.Add("VoitureDriver", mItem.VoitureDriver, 20);
            DBM.Add("VoitureType", mItem.VoitureType, 20);
            DBM.Add("VoitureColor", mItem.VoitureColor, 20);
            DBM.Add("EngineSign", mItem.EngineSign, 40);
            DBM.Add("CarcaseSign", mItem.CarcaseSign, 40);
            DBM.Add("VoitureModel", mItem.VoitureModel, 20);
            DBM.Add("GrossWeight", mItem.GrossWeight, 20);
            DBM.Add("CheckLoad", mItem.CheckLoad, 20);
            DBM.Add("CarryingCapacity", mItem.CarryingCapacity, 20);
            DBM.Add("PermitPerson", mItem.PermitPerson, 20);
            // The three dates go as SmallDateTime and Memo as NText; the other fields use the
            // numeric-argument overload.
            DBM.Add("BuyDate", mItem.BuyDate, System.Data.SqlDbType.SmallDateTime);
            DBM.Add("RegisterDate", mItem.RegisterDate, System.Data.SqlDbType.SmallDateTime);
            DBM.Add("CertificateDate", mItem.CertificateDate, System.Data.SqlDbType.SmallDateTime);
            DBM.Add("OwnerAdress", mItem.OwnerAdress, 100);
            DBM.Add("ParkingSign", mItem.ParkingSign, 20);
            DBM.Add("Memo", mItem.Memo, System.Data.SqlDbType.NText);
            DBM.Add("State", mItem.State, 10);
            DBM.Add("CarBrand", mItem.CarBrand, 50);

			return DBM;
		}
        /// <summary>
        /// 获取查询参数
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            if (mItem.VoitureCode != null)
            {
                // Quotes are doubled, so v'9 gives And VoitureCode='v''9'; a null code adds no
                // clause.
                SQLEx.Append(" And VoitureCode='" + mItem.VoitureCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as is; the result is empty when both values are null.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
