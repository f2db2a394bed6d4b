/*
 * Runs a family of SQL Server stored procedures named for incident statistics, one public method
 * per procedure, all inside the partial class VelneRo. Each method fills a new
 * KernelDev.DataAccess.DbParamters object with the procedure name, the StoredProcedure command
 * type, a comma-separated list of @-prefixed parameter names and one Add call per value, then
 * passes it to DAccess.Excute and calls Dispose. The Corp methods take a comm id string, two date
 * pairs, a type code, a class id and a user code. The Comm methods add building, region, source,
 * warranty, place and IsTousu values to that set. No method returns anything or reads results
 * back, so callers see only database side effects and any exception Excute raises.
 */
using System;
using System.Data;

namespace BusinessRule
{
        public partial class VelneRo
        {
            /// <summary>
            /// Runs the Corp InsUpdateCoordinationHappen procedure with eight arguments. Every
            /// value is passed through as received, with no null, empty or range check here. An
            /// empty strCommIDs or a reversed date pair therefore reaches the procedure unchanged,
            /// and the procedure alone decides how to handle it.
            /// </summary>
            public void HSPR_Incident_CorpNewStatistics_InsUpdateCoordinationHappen(string strCommIDs, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, Int32 iClassID, string UserCode)
            {
                // The parameter object is created fresh on each call, so no parameter values carry
                // over from one method call to the next through this object.
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // CommandText holds the procedure name, and it is the only line that differs among
                // the five Corp InsUpdate methods.
                objP.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_InsUpdateCoordinationHappen";
                // StoredProcedure is the ADO.NET command type that makes CommandText a procedure
                // name rather than a SQL statement.
                objP.CommandType = CommandType.StoredProcedure;
                // These names match the Add calls below one for one and in the same order, each
                // with an @ prefix. The two lists are kept in step, so adding or renaming an
                // argument means editing both.
                objP.ProcParamters = "@CommIDs,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@ClassID,@UserCode";
                // The comm id string is sent as a single NVarChar value. Whatever list format it
                // carries is read by the procedure, since nothing here splits or trims it.
                objP.Add("CommIDs", strCommIDs, SqlDbType.NVarChar);
                // IncidentDate1/2 and MainEndDate1/2 are sent as given, and nothing here orders or
                // checks them. DateTime is a value type, so these can never be null.
                // default(DateTime) still lies below the range SqlDbType.DateTime accepts.
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                // ClassID is an Int32 sent as Int. Zero or a negative value is passed on as is.
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                // The third argument is the number 50 rather than a SqlDbType. An int literal
                // other than 0 does not convert implicitly to an enum, so this call binds to a
                // different Add overload than the lines above it.
                objP.Add("UserCode", UserCode, 50);
                // Nothing returned by Excute is read back. The method gives its caller no row
                // count or status.
                DAccess.Excute(objP);
                // Dispose runs only when Excute returns normally. There is no try/finally, so an
                // exception from Excute propagates to the caller and this call is skipped.
                Dispose();
            }

            /// <summary>
            /// Identical in arguments and bindings to the CoordinationHappen method above; only the
            /// procedure name changes.
            /// </summary>
            public void HSPR_Incident_CorpNewStatistics_InsUpdateDispatchingFinish(string strCommIDs, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, Int32 iClassID, string UserCode)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // The procedure name is the only thing that sets this method apart from the other
                // Corp InsUpdate methods.
                objP.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_InsUpdateDispatchingFinish";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommIDs,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@ClassID,@UserCode";
                objP.Add("CommIDs", strCommIDs, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                // As in every Corp method, the user code goes through the int-taking Add overload
                // with 50 instead of a SqlDbType.
                objP.Add("UserCode", UserCode, 50);
                DAccess.Excute(objP);
                // As above, this call is skipped whenever Excute throws.
                Dispose();
            }

            /// <summary>
            /// Same eight-argument Corp call, this time aimed at the CoordinationFinish procedure.
            /// </summary>
            public void HSPR_Incident_CorpNewStatistics_InsUpdateCoordinationFinish(string strCommIDs, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, Int32 iClassID, string UserCode)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // Only this name differs from the two Corp methods before it.
                objP.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_InsUpdateCoordinationFinish";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommIDs,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@ClassID,@UserCode";
                objP.Add("CommIDs", strCommIDs, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("UserCode", UserCode, 50);
                // The method runs one procedure per call, and nothing here batches or chains it
                // with the other Corp methods.
                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Same eight-argument Corp call, aimed at the ScheduleFinish procedure.
            /// </summary>
            public void HSPR_Incident_CorpNewStatistics_InsUpdateScheduleFinish(string strCommIDs, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, Int32 iClassID, string UserCode)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // The parameter list on the next line but one is byte-for-byte the same as in the
                // other Corp InsUpdate methods.
                objP.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_InsUpdateScheduleFinish";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommIDs,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@ClassID,@UserCode";
                objP.Add("CommIDs", strCommIDs, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("UserCode", UserCode, 50);
                DAccess.Excute(objP);
                // Dispose is called on this instance, not on objP, after the single Excute call.
                Dispose();
            }

            /// <summary>
            /// Final Corp InsUpdate variant, aimed at the LateFinish procedure with the same eight
            /// arguments.
            /// </summary>
            public void HSPR_Incident_CorpNewStatistics_InsUpdateLateFinish(string strCommIDs, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, Int32 iClassID, string UserCode)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // The procedure name is the only difference from the four Corp methods above.
                objP.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_InsUpdateLateFinish";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommIDs,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@ClassID,@UserCode";
                objP.Add("CommIDs", strCommIDs, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("UserCode", UserCode, 50);
                // Executes the LateFinish procedure with the values bound above, in the order
                // given by ProcParamters.
                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Runs the Corp Update procedure with no arguments. No Add calls are made, so only the
            /// command text and type reach Excute.
            /// </summary>
            public void HSPR_Incident_CorpNewStatistics_Update()
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                objP.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_Update";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "";
                // Since no values are bound, the procedure receives nothing from the caller, and
                // the method takes no input.
                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Sends two decimal counts and the user code to the Corp Summary procedure. Unlike the
            /// other methods, the parameter names keep the d prefix of the C# arguments.
            /// </summary>
            public void HSPR_Incident_CorpNewStatistics_Summary(decimal dDispatchingNum, decimal dConformityNum, string UserCode)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                objP.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_Summary";
                objP.CommandType = CommandType.StoredProcedure;
                // @dDispatchingNum and @dConformityNum carry the d prefix, and the Add calls below
                // use the same prefixed names so the two stay matched.
                objP.ProcParamters = "@dDispatchingNum,@dConformityNum,@UserCode";
                // Decimal is given with no precision or scale on this call. The value is handed to
                // Add exactly as the caller passed it.
                objP.Add("dDispatchingNum", dDispatchingNum, SqlDbType.Decimal);
                objP.Add("dConformityNum", dConformityNum, SqlDbType.Decimal);
                // As in the Corp InsUpdate methods, the user code uses the overload that takes 50
                // rather than a SqlDbType.
                objP.Add("UserCode", UserCode, 50);
                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Calls the Comm delete procedure with the user code as its only argument. What it
            /// removes is decided inside the procedure from that one value.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_Delete(string UserCode)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_Delete";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@UserCode";
                // Here UserCode is typed as NVarChar through the SqlDbType overload, unlike the
                // Corp methods, which pass 50.
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);

                // The delete runs as one call, and no other procedure in this class is invoked
                // from here.
                DAccess.Excute(objP);
                Dispose();
            }

            public void HSPR_Incident_CommNewStatistics_Ins(string CommIDs, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_Ins";
                objP.CommandType = CommandType.StoredProcedure;
                // The fourteen names match the Add order below. UserCode comes before ClassID
                // here, the reverse of the Corp methods, so copying a line between the two groups
                // needs care.
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                // The argument named CommIDs is bound under the name CommID, which matches the
                // @CommID entry in the list above.
                objP.Add("CommID", CommIDs, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                // BuildSNum and RegionSNum are Int32 values sent as Int. They cannot be null, so a
                // caller must always supply some integer, zero included.
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                // strIsTousu is sent as NVarChar text, not as a bit or int. Any string value,
                // including an empty one, reaches the procedure unchanged.
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                // Runs the insert once. Nothing from the call is returned, so the caller cannot
                // tell whether a row was added.
                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Same fourteen-argument Comm call as the Ins method, aimed at the DispatchingHappen
            /// procedure. Here the first argument is already named CommID.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_InsUpdateDispatchingHappen(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateDispatchingHappen";
                objP.CommandType = CommandType.StoredProcedure;
                // This list is identical in every Comm method, so a new parameter needs adding to
                // all of them and to their Add calls.
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                // The single comm id is bound here. Whatever format the caller uses, it is sent
                // without change.
                objP.Add("CommID", CommID, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Comm variant for the CoordinationHappen procedure, with the same arguments and
            /// bindings as DispatchingHappen above.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_InsUpdateCoordinationHappen(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // Only this procedure name separates this method from its Comm neighbours.
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateCoordinationHappen";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                objP.Add("CommID", CommID, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Comm variant for the DispatchingFinish procedure. It shares the fourteen-value
            /// binding used throughout this group.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_InsUpdateDispatchingFinish(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // Procedure name for this variant, and the only line that differs from the method
                // above.
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateDispatchingFinish";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                objP.Add("CommID", CommID, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Comm variant for the CoordinationFinish procedure, with the same fourteen values in
            /// the same order.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_InsUpdateCoordinationFinish(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // Only this name changes compared with the other Comm InsUpdate methods.
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateCoordinationFinish";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                objP.Add("CommID", CommID, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Comm variant for the ScheduleFinish procedure. Its inputs match the other Comm
            /// methods exactly.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_InsUpdateScheduleFinish(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // This name selects the ScheduleFinish procedure, and everything else is shared
                // with the surrounding methods.
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateScheduleFinish";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                objP.Add("CommID", CommID, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Comm variant for the LateFinish procedure, bound the same way as the rest of the
            /// group.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_InsUpdateLateFinish(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // Only the procedure name distinguishes this method from its Comm siblings.
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateLateFinish";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                objP.Add("CommID", CommID, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Comm variant for the InsUpdateIncidentHapperNum procedure, with the same fourteen
            /// arguments as the other Comm methods.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_InsUpdateIncidentHapperNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // The spelling of this name has to match the procedure in the database exactly, so
                // it is kept as it stands.
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateIncidentHapperNum";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                objP.Add("CommID", CommID, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                DAccess.Excute(objP);
                Dispose();
            }

            /// <summary>
            /// Last Comm variant, for the InsUpdateIncidentHapperDispNum procedure. It uses the
            /// same fourteen-argument binding as the rest.
            /// </summary>
            public void HSPR_Incident_CommNewStatistics_InsUpdateIncidentHapperDispNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, Int32 iClassID, Int32 BuildSNum, Int32 RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
            {
                KernelDev.DataAccess.DbParamters objP = new KernelDev.DataAccess.DbParamters();
                // This name differs from the previous method's only by Disp before Num, so the two
                // are easy to confuse when editing.
                objP.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateIncidentHapperDispNum";
                objP.CommandType = CommandType.StoredProcedure;
                objP.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
                objP.Add("CommID", CommID, SqlDbType.NVarChar);
                objP.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
                objP.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
                objP.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
                objP.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
                objP.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
                objP.Add("UserCode", UserCode, SqlDbType.NVarChar);
                objP.Add("ClassID", iClassID, SqlDbType.Int);
                objP.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                objP.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                objP.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
                objP.Add("Warranty", Warranty, SqlDbType.NVarChar);
                objP.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
                objP.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);

                // Runs the procedure once with the bound values, and nothing is read back.
                DAccess.Excute(objP);
                // Called only when Excute returns without throwing, as in every other method here.
                Dispose();
            }


        }
    }
