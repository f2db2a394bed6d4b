/*
 * Maps a personnel change record to stored-procedure parameters. The record holds before and after
 * values for department, post, grade, company, contract, insurance and several dates. SQLParamters
 * sets the procedure and name list for the chosen operation, then adds every entity field as a
 * parameter in every case. The Insert and Update lists name the same set in the same order. For a
 * filter, GetFilterFields builds a condition on IID plus any SQLEx text from the same entity.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;

namespace RuleDataAchieve.Personnel
{
	/// <summary>
	///个人异动信息;index:IID
	/// </summary>
	public class RDAPersonnelChange
	{

		 /// <summary>
		 /// Backing field read by SQLParamters through Item and directly by GetFilterFields, so
		 /// both see whatever entity was last assigned.
		 /// </summary>
		 private DBComTables.Personnel.TbPersonnelChange mItem = null;


		public RDAPersonnelChange()
		{
			// A new wrapper starts with an empty entity, so callers can fill fields on Item
			// straight away.
			Item = new DBComTables.Personnel.TbPersonnelChange();
		}
		/// <summary>
		/// 个人异动信息实体
		/// </summary>
         public TbPersonnelChange Item
		{
            get { return mItem; }
			set { mItem = value; }
		}

		/// <summary>
		/// 得到SQL参数对象
		/// </summary>
		/// <param name="Type">SQL操作类型枚举</param>
		/// <returns>SQL参数对象</returns>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sb = new StringBuilder(@"");
			DbParamters p = new DbParamters();
			string attr = "";

			// Only the command text, command type and name list depend on the operation. The long
			// list of Add calls after the switch runs for every value.
			switch (Type)
			{
				//添加
				case DbParamtersEnum.Insert:
					{
						p.CommandText = "Proc_Personnel_Change_Insert";
						p.CommandType = CommandType.StoredProcedure;
						// Every name here has a matching Add after the switch, spelled without the
						// @. Adding a column means changing this list, the Update list and the Add
						// calls together.
						p.ProcParamters = "@IID,@UserFilesCode,@UserName,@DepName,@RoleName,@ChangeType,@ChangeDate,@PayLevelName,@AfterLevelName,@BeforeDepart,@AfterDepart,@BeforeRole,@AfterRole,@BeforeJobLevel,@AfterJobLevel,@BeforeOrganCode,@AfterOrganCode,@BeforeCommID,@AfterCommID,@BeforeRoleCode,@AfterRoleCode,@ChangeReason,@BeforeWorkFormat,@AfterWorkFormat,@BeforeRegisteredTypeCode,@AfterRegisteredTypeCode,@BeforeInsuranceStruct,@AfterInsuranceStruct,@BeforePaperCode,@AfterPaperCode,@BeforeEntryDate,@AfterEntryDate,@BeforeDimissionDate,@AfterDimissionDate,@BeforePreferentialPolicyCode,@AfterPreferentialPolicyCode,@DimissionReason,@BeforeFormalDate,@AfterFormalDate,@BeforeClassRoleLevel,@AfterClassRoleLevel,@BusinessPerson,@BusinessPersonCode,@DeployType,@DeployCode,@MoveDate,@RetirementDate,@PensionDate,@SickleaveStartDate,@SickleaveEndDate,@RegisterDate,@EarlyretirementDate,@EarlyretirementStartDate,@DeathDate,@DeathHandleDate,@WithoutpayDate,@ContractStopDate,@Salary";
					}
					break;
				//修改
				case DbParamtersEnum.Update:
					{
						p.CommandText = "Proc_Personnel_Change_Update";
						p.CommandType = CommandType.StoredProcedure;
						// Identical to the Insert list, IID included, so the same entity can be
						// sent for either operation.
						p.ProcParamters = "@IID,@UserFilesCode,@UserName,@DepName,@RoleName,@ChangeType,@ChangeDate,@PayLevelName,@AfterLevelName,@BeforeDepart,@AfterDepart,@BeforeRole,@AfterRole,@BeforeJobLevel,@AfterJobLevel,@BeforeOrganCode,@AfterOrganCode,@BeforeCommID,@AfterCommID,@BeforeRoleCode,@AfterRoleCode,@ChangeReason,@BeforeWorkFormat,@AfterWorkFormat,@BeforeRegisteredTypeCode,@AfterRegisteredTypeCode,@BeforeInsuranceStruct,@AfterInsuranceStruct,@BeforePaperCode,@AfterPaperCode,@BeforeEntryDate,@AfterEntryDate,@BeforeDimissionDate,@AfterDimissionDate,@BeforePreferentialPolicyCode,@AfterPreferentialPolicyCode,@DimissionReason,@BeforeFormalDate,@AfterFormalDate,@BeforeClassRoleLevel,@AfterClassRoleLevel,@BusinessPerson,@BusinessPersonCode,@DeployType,@DeployCode,@MoveDate,@RetirementDate,@PensionDate,@SickleaveStartDate,@SickleaveEndDate,@RegisterDate,@EarlyretirementDate,@EarlyretirementStartDate,@DeathDate,@DeathHandleDate,@WithoutpayDate,@ContractStopDate,@Salary";
					}
					break;
				//移除
				case DbParamtersEnum.Delete:
					{
						p.CommandText = "Proc_Personnel_Change_Delete";
						p.CommandType = CommandType.StoredProcedure;
						// Delete keys on IID alone; the other fields are still added to the
						// collection.
						p.ProcParamters = "@IID";
					}
					break;
				//过滤筛选
				case DbParamtersEnum.Filter:
					{
						p.CommandText = "Proc_Personnel_Change_Filter";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@SQLEx";
						// The condition is built from the current Item, so IID and SQLEx must be
						// set before asking for a filter.
						attr = this.GetFilterFields();
						p.Add("SQLEx", attr, 1000);
					}
					break;
				case DbParamtersEnum.UpdateState:
					// UpdateState sets no procedure, so the returned object holds only the field
					// parameters.
					break;

			}
			//系统默认ID
			p.Add("IID",Item.IID,SqlDbType.Int);
			//编号
			p.Add("UserFilesCode",Item.UserFilesCode,20);
			//姓名
			p.Add("UserName",Item.UserName,20);
			//部门
			p.Add("DepName",Item.DepName,20);
			//岗位
			p.Add("RoleName",Item.RoleName,20);
			//异动类型
			p.Add("ChangeType",Item.ChangeType,20);
			//异动日期
			p.Add("ChangeDate",Item.ChangeDate,SqlDbType.DateTime);
			//异考核级别
			p.Add("PayLevelName",Item.PayLevelName,20);
			//异动后级别
			p.Add("AfterLevelName",Item.AfterLevelName,50);
			//之前部门
			p.Add("BeforeDepart",Item.BeforeDepart,50);
			//异动后部门
			p.Add("AfterDepart",Item.AfterDepart,50);
			//之前岗位
			p.Add("BeforeRole",Item.BeforeRole,50);
			//异动后岗位
			p.Add("AfterRole",Item.AfterRole,50);
			//之前职等
			p.Add("BeforeJobLevel",Item.BeforeJobLevel,50);
			//异动后职等
			p.Add("AfterJobLevel",Item.AfterJobLevel,50);
			//之前职级
			p.Add("BeforeOrganCode",Item.BeforeOrganCode,50);
			//异动后职级
			p.Add("AfterOrganCode",Item.AfterOrganCode,50);
			//异动前公司
			p.Add("BeforeCommID",Item.BeforeCommID,50);
			//异动后公司
			p.Add("AfterCommID",Item.AfterCommID,50);
			//之前角色分类
			p.Add("BeforeRoleCode",Item.BeforeRoleCode,50);
			//异动后角色分类
			p.Add("AfterRoleCode",Item.AfterRoleCode,50);
			//异动原因
			p.Add("ChangeReason",Item.ChangeReason,SqlDbType.Text);
			//异动前工时形态
			p.Add("BeforeWorkFormat",Item.BeforeWorkFormat,50);
			//异动后工时形态
			p.Add("AfterWorkFormat",Item.AfterWorkFormat,50);
			//异动前 合同类型
			p.Add("BeforeRegisteredTypeCode",Item.BeforeRegisteredTypeCode,50);
			//异动后 合同类型
			p.Add("AfterRegisteredTypeCode",Item.AfterRegisteredTypeCode,50);
			//异动前 保险方案
			p.Add("BeforeInsuranceStruct",Item.BeforeInsuranceStruct,50);
			//异动后 保险方案
			p.Add("AfterInsuranceStruct",Item.AfterInsuranceStruct,50);
			//异动前 户籍类型
			p.Add("BeforePaperCode",Item.BeforePaperCode,50);
			//异动后 户籍类型
			p.Add("AfterPaperCode",Item.AfterPaperCode,50);
			//异动前 入职日期
			p.Add("BeforeEntryDate",Item.BeforeEntryDate,50);
			//异动后 入职日期
			p.Add("AfterEntryDate",Item.AfterEntryDate,50);
			//异动前 离职日期
			p.Add("BeforeDimissionDate",Item.BeforeDimissionDate,50);
			//异动后 离职日期
			p.Add("AfterDimissionDate",Item.AfterDimissionDate,50);
			//异动前 优惠政策
			p.Add("BeforePreferentialPolicyCode",Item.BeforePreferentialPolicyCode,50);
			//异动后 优惠政策
			p.Add("AfterPreferentialPolicyCode",Item.AfterPreferentialPolicyCode,50);
			//离职原因
			p.Add("DimissionReason",Item.DimissionReason,50);
			//异动前转正日期
			p.Add("BeforeFormalDate",Item.BeforeFormalDate,50);
			//异动后转正日期
			p.Add("AfterFormalDate",Item.AfterFormalDate,50);
			//异动前专业职等
			p.Add("BeforeClassRoleLevel",Item.BeforeClassRoleLevel,50);
			//异动后专业职等
			p.Add("AfterClassRoleLevel",Item.AfterClassRoleLevel,50);
			//经办人姓名
			p.Add("BusinessPerson",Item.BusinessPerson,50);
			//经办人编号
			p.Add("BusinessPersonCode",Item.BusinessPersonCode,30);
			//调配类别
			p.Add("DeployType",Item.DeployType,100);
			//调配原因
			p.Add("DeployCode",Item.DeployCode,20);
			//调动日期
			p.Add("MoveDate",Item.MoveDate,SqlDbType.DateTime);
			//退休日期
			p.Add("RetirementDate",Item.RetirementDate,SqlDbType.DateTime);
			//复职日期
			p.Add("PensionDate",Item.PensionDate,SqlDbType.DateTime);
			//病假开始日期
			p.Add("SickleaveStartDate",Item.SickleaveStartDate,SqlDbType.DateTime);
			//病假截止日期
			p.Add("SickleaveEndDate",Item.SickleaveEndDate,SqlDbType.DateTime);
			//公司登记日
			p.Add("RegisterDate",Item.RegisterDate,SqlDbType.DateTime);
			//提前退休日期
			p.Add("EarlyretirementDate",Item.EarlyretirementDate,SqlDbType.DateTime);
			//提前退休起始日期
			p.Add("EarlyretirementStartDate",Item.EarlyretirementStartDate,SqlDbType.DateTime);
			//死亡日期
			p.Add("DeathDate",Item.DeathDate,SqlDbType.DateTime);
			//死亡后抚恤金处理日期
			p.Add("DeathHandleDate",Item.DeathHandleDate,SqlDbType.DateTime);
			//无薪假截止日
			p.Add("WithoutpayDate",Item.WithoutpayDate,SqlDbType.DateTime);
			//非定期合同停止日
			p.Add("ContractStopDate",Item.ContractStopDate,SqlDbType.DateTime);
			//异动后薪资
			p.Add("Salary",Item.Salary,SqlDbType.Money);
			// By the time this returns, the collection holds every entity field, whichever
			// operation was chosen. The standalone dates, such as MoveDate and DeathDate, go as
			// DateTime, ChangeReason as Text and Salary as Money. The before and after entry,
			// dimission and formal dates use the numeric overload with 50, like the text fields
			// around them.
			return p;
		}


		/// <summary>
		/// 获得条件字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder sb = new StringBuilder(@"");
			//系统默认ID
			if (mItem.IID!= 0)
			{
			    // IID 0 adds no key condition. IID 42 gives " And IID='42'", with the leading And
			    // so further conditions can follow.
			    sb.Append(" And IID='" + mItem.IID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				// Any SQLEx text follows the IID condition unchanged. With IID 0 and no SQLEx, the
				// method returns an empty string.
				sb.Append(mItem.SQLEx.ToString());
			}
			return sb.ToString();
		}
     }
}
