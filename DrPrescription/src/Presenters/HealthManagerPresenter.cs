/*
 * Presenter that sits between an IHealthManagerView and an IHealthManagerService. It forwards
 * register, lookup, list, insert, update and delete calls for medicines, patients, lab tests,
 * prescriptions, reports, albums, photos, add-ons and classification tables to the inherited
 * m_model, returning the model's results unchanged. Before forwarding, lookups by id return null
 * for an id of 0, lookups by name return null for blank text, and most write methods throw
 * ArgumentNullException on a null argument. A few lab-test and patient helpers instead load whole
 * lists through this class's own getters and filter, join or subtract them in memory with LINQ,
 * parking their arguments in public fields that the query lambdas read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using SpeedyMVP.Infrastructure.Models;
using SpeedyMVP.Infrastructure.Presenters;
using DrPrescription.Domain.Models;
using DrPrescription.Domain.Models.Services;
using DrPrescription.Views;



namespace DrPrescription.Presenters
{
	/// <summary>
	/// The generic arguments fix the view and model types. Every data method below reaches the
	/// model through the inherited m_model; none of them goes through m_iHealthManagerService.
	/// </summary>
	public class HealthManagerPresenter : PresenterBase<IHealthManagerView, IHealthManagerService>, IHealthManagerPresenter
	{
		/// <summary>
		/// Assigned in CreateModel to the same HealthManagerService instance that method returns;
		/// it stays null until CreateModel has run.
		/// </summary>
		private IHealthManagerService m_iHealthManagerService;
		/// <summary>
		/// Public scratch value written by GetProposedFieldsByTypeId and IsLabTestResultExist just
		/// before their LINQ filters run. The lambdas read this field rather than the method
		/// argument, so the value stays here after the call and is replaced by the next one.
		/// </summary>
		public int labTestTypeid;
        /// <summary>
        /// Written by IsLabTestResultExist, GetLabTestTypesForRefId and
        /// GetLabTestTypesNotUsedByRefId before their queries are evaluated. Their Where lambdas
        /// read it when the query runs, not when it is declared.
        /// </summary>
        public int labTestRefid;
        /// <summary>
        /// Set by GetFieldResult to its testresultid argument so that the FirstOrDefault filter can
        /// compare each FieldResult against it.
        /// </summary>
        public int testResultId;
        /// <summary>
        /// Set by GetFieldResult to its fieldid argument, alongside testResultId, for the same
        /// in-memory filter.
        /// </summary>
        public int fieldId;
		#region Constructor
		/// <summary>
		/// Hands the view to PresenterBase and sets nothing else. The four public fields start at
		/// 0, and the model field stays empty until CreateModel runs.
		/// </summary>
		public HealthManagerPresenter(IHealthManagerView cv) : base(cv)
		{
		}

		#endregion Constructor

		/// <summary>
		/// Builds a new HealthManagerService on each call and stores it in m_iHealthManagerService
		/// before returning it, so a repeated call replaces the stored instance with a fresh one.
		/// </summary>
		protected override IHealthManagerService CreateModel()
		{
			m_iHealthManagerService = new HealthManagerService();
			return m_iHealthManagerService;
		}
        
		/// <summary>
		/// Event-handler override with an empty body: whatever raises it, nothing is loaded or
		/// pushed to the view from this presenter at that point.
		/// </summary>
		protected override void m_view_ViewPrepared(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Forwards patientId with no zero check, unlike the by-id lookups further down, so 0
		/// reaches the model. The Patient built by the model is returned as is.
		/// </summary>
		public Patient GetPrescriptionsForRefByPatientId(int patientId)
		{
			return m_model.GetPrescriptionsForRefByPatientId (patientId);;
		}

		/// <summary>
		/// Same plain forwarding as the method above, with no zero screening; the model alone
		/// decides which prescriptions the returned Patient carries.
		/// </summary>
		public Patient GetPrescriptionsForLetterByPatientId(int patientId)
        {
            return m_model.GetPrescriptionsForLetterByPatientId(patientId); ;
        }

        /// <summary>
        /// Direct pass-through of patientId to the model, including 0 and negative values; the
        /// Patient result is not inspected or altered here.
        /// </summary>
        public Patient GetPrescriptionsForMedicinesByPatientId(int patientId)
        {
            return m_model.GetPrescriptionsForMedicinesByPatientId(patientId); ;
        }
        
         /// <summary>
         /// Passes the medicine straight to the model's register call. Unlike the insert, update
         /// and delete methods, it has no null check, so a null argument reaches the model as is.
         /// </summary>
         public void RegisterMedicine(Medicine Medicine)
        {
            m_model.RegisterMedicine(Medicine);
        }


        public Medicine GetMedicineById(int MedicineId)
        {
            // Zero is treated as "no medicine" and returns null without calling the model. Any
            // other id, negatives included, is forwarded, so 0 gives null while 7 gives whatever
            // m_model.GetMedicineById(7) returns.
            if (MedicineId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetMedicineById(MedicineId);
            }
            
        }

        public async Task<Medicine> GetMedicineByIdAsync(int MedicineId)
        {
            // Same zero rule as the synchronous lookup. For 0 the task completes with null at
            // once; otherwise the model's task is awaited, and its result, or its exception,
            // passes on to the caller.
            if (MedicineId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetMedicineByIdAsync(MedicineId);
            }
        }

        public Medicine GetMedicineByName(string MedicineSN)
        {
            // String.IsNullOrWhiteSpace catches null, the empty string and text made only of
            // spaces, tabs or line breaks, and returns null without a model call. Anything else,
            // such as " X ", goes to the model untrimmed.
            if (String.IsNullOrWhiteSpace(MedicineSN))
            {
                return null;
            }
            else
            {
                return m_model.GetMedicineByName(MedicineSN);
            }
            
        }

        public async Task<Medicine> GetMedicineByNameAsync(string MedicineSN)
        {
            // Async form of the name lookup with the same blank-name rule, so "" and "   " both
            // yield a completed task holding null.
            if (String.IsNullOrWhiteSpace(MedicineSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetMedicineByNameAsync(MedicineSN);
            }
        }

        public IList<Medicine> GetMedicines()
        {
            // Returns the list reference the model hands back, without copying, sorting or
            // filtering it, so a caller that edits it edits that same object.
            return m_model.GetMedicines();
        }

        public async Task<IList<Medicine>> GetMedicinesAsync()
        {
            // The awaited list is returned as is. An exception from the model's task surfaces when
            // the caller awaits this method's task.
            return await m_model.GetMedicinesAsync();
        }
        public virtual void DeleteMedicineViaUOW(Medicine Medicine)
        {
            // A null medicine is rejected with ArgumentNullException naming "Medicine" before the
            // model sees it. This ViaUOW form returns nothing, while DeleteMedicine below passes
            // back the model's int.
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }
            
            m_model.DeleteMedicineViaUOW(Medicine);
        }
        
        /// <summary>
        /// Virtual, so a subclass may replace the guard or the forwarding. The int returned is the
        /// model's result unchanged; the presenter gives it no meaning and checks nothing about it.
        /// </summary>
        public virtual int DeleteMedicine(Medicine Medicine)
        {
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }
            
            return m_model.DeleteMedicine(Medicine);
        }
 
        public virtual void InsertMedicineViaUOW(Medicine Medicine)
        {
            // Null guard before the unit-of-work insert. There is no return value, so the caller
            // learns of success only by the absence of an exception.
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            m_model.InsertMedicineViaUOW(Medicine);
        }
        
        public virtual void InsertMedicinesViaUOW(IList<Medicine> Medicines)
        {
            // Only the list reference is guarded. An empty list, or one holding null entries, is
            // forwarded without inspection, and the model decides what happens to each element.
            if (Medicines == null)
            {
                throw new ArgumentNullException("Medicines");
            }

            m_model.InsertMedicinesViaUOW(Medicines);
        }
        
        public virtual int InsertMedicine(Medicine Medicine)
        {
            // Same null guard as the ViaUOW insert; the return value is the model's int result,
            // passed through untouched.
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            return m_model.InsertMedicine(Medicine);
        }

        public virtual async Task<int> InsertMedicineAsync(Medicine Medicine)
        {
            // Because the method is async, the ArgumentNullException is captured in the returned
            // task rather than thrown at the call. A caller sees it only on await or when reading
            // Result.
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            return await m_model.InsertMedicineAsync(Medicine);
        }

        public virtual void UpdateMedicineViaUOW(Medicine Medicine)
        {
            // Null guard, then forward. Nothing here checks that the medicine already exists, so
            // how an update of an unknown item behaves is up to the model.
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            m_model.UpdateMedicineViaUOW(Medicine);
        }

        public virtual int UpdateMedicine(Medicine Medicine)
        {
            // Same as UpdateMedicineViaUOW, except that the model's int result is handed back to
            // the caller.
            if (Medicine == null)
            {
                throw new ArgumentNullException("Medicine");
            }

            return m_model.UpdateMedicine(Medicine);
        }
           /// <summary>
        /// Register OtherRef.
        /// </summary>
        public void RegisterOtherRef(OtherRef OtherRef)
        {
            // Register forwards without the null guard used by the other write methods in this
            // section, so a null OtherRef reaches the model.
            m_model.RegisterOtherRef(OtherRef);
        }

        /// <summary>
        /// Get OtherRef By Id.
        /// </summary>
        public OtherRef GetOtherRefById(int OtherRefId)
        {
            // Id 0 returns null with no model call. For example, GetOtherRefById(0) is null, while
            // GetOtherRefById(-1) still goes to the model, since only zero is screened.
            if (OtherRefId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetOtherRefById(OtherRefId);
            }
            
        }
        /// <summary>
        /// Get Async OtherRef By Id.
        /// </summary>

        public async Task<OtherRef> GetOtherRefByIdAsync(int OtherRefId)
        {
            // Awaitable version of the zero-id rule; no model task is started when OtherRefId is
            // 0.
            if (OtherRefId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetOtherRefByIdAsync(OtherRefId);
            }
        }

        /// <summary>
        /// Get OtherRef By Name.
        /// </summary>
        public OtherRef GetOtherRefByName(string OtherRefSN)
        {
            // Blank names (null, empty or whitespace only) end here as null. Other names go to the
            // model exactly as typed, with no trimming or case change.
            if (String.IsNullOrWhiteSpace(OtherRefSN))
            {
                return null;
            }
            else
            {
                return m_model.GetOtherRefByName(OtherRefSN);
            }
            
        }
        /// <summary>
        /// Get Async OtherRef By Name.
        /// </summary>

        public async Task<OtherRef> GetOtherRefByNameAsync(string OtherRefSN)
        {
            // Blank-name rule as in the synchronous lookup; the null comes back in an already
            // completed task.
            if (String.IsNullOrWhiteSpace(OtherRefSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetOtherRefByNameAsync(OtherRefSN);
            }
        }
        /// <summary>
        /// Get OtherRefs.
        /// </summary>     
        public IList<OtherRef> GetOtherRefs()
        {
           
            // The model's full list, returned as the same reference with no filtering.
            return m_model.GetOtherRefs();
        }
        /// <summary>
        /// Get OtherRefs Async
        /// </summary>     
        public async Task<IList<OtherRef>> GetOtherRefsAsync()
        {
            // Awaits the model's list task and returns its result unchanged.
            return await m_model.GetOtherRefsAsync();
        }
        /// <summary>
        /// Delete OtherRef Via UnitOfWork
        /// </summary>
        public virtual void DeleteOtherRefViaUOW(OtherRef OtherRef)
        {
            // The ArgumentNullException carries the parameter name "OtherRef", so its message
            // points at the argument. The model is called only for a non-null reference.
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            
            m_model.DeleteOtherRefViaUOW(OtherRef);
        }
        
        /// <summary>
        /// Delete OtherRef
        /// </summary>
        public virtual int DeleteOtherRef(OtherRef OtherRef)
        {
            // After the null check, returns the model's int; the presenter does not inspect it.
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }
            
            return m_model.DeleteOtherRef(OtherRef);
        }
        
        /// <summary>
        /// Insert OtherRef Via UnitOfWork
        /// </summary>
        public virtual void InsertOtherRefViaUOW(OtherRef OtherRef)
        {
            // Guarded insert through the unit-of-work path. Nothing is returned, so success shows
            // only as the absence of an exception.
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }

            m_model.InsertOtherRefViaUOW(OtherRef);
        }
        
        public virtual void InsertOtherRefsViaUOW(IList<OtherRef> OtherRefs)
        {
            // A null list throws, but an empty list is still forwarded, so whether that amounts to
            // doing nothing is decided by the model.
            if (OtherRefs == null)
            {
                throw new ArgumentNullException("OtherRefs");
            }

            m_model.InsertOtherRefsViaUOW(OtherRefs);
        }
        
        /// <summary>
        /// Insert OtherRef
        /// </summary>
        public virtual int InsertOtherRef(OtherRef OtherRef)
        {
            // Null guard, then the model's insert result is returned unchanged.
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }

            return m_model.InsertOtherRef(OtherRef);
        }
        /// <summary>
        /// Insert OtherRef Async
        /// </summary>
        public virtual async Task<int> InsertOtherRefAsync(OtherRef OtherRef)
        {
            // The async state machine turns the null-argument exception into a faulted task, which
            // is observed on await rather than at the call.
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }

            return await m_model.InsertOtherRefAsync(OtherRef);
        }

        /// <summary>
        /// Update OtherRef Via UnitOfWork
        /// </summary>
        public virtual void UpdateOtherRefViaUOW(OtherRef OtherRef)
        {
            // Update through the unit-of-work path after the null check; returns nothing.
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }

            m_model.UpdateOtherRefViaUOW(OtherRef);
        }

        /// <summary>
        /// Update OtherRef 
        /// </summary>
        public virtual int UpdateOtherRef(OtherRef OtherRef)
        {
            // Update that returns the model's int after the null check.
            if (OtherRef == null)
            {
                throw new ArgumentNullException("OtherRef");
            }

            return m_model.UpdateOtherRef(OtherRef);
        }
       /// <summary>
        /// Register MedicineType.
        /// </summary>
        public void RegisterMedicineType(MedicineType MedicineType)
        {
            // Register without a null check, like the other Register methods in this class.
            m_model.RegisterMedicineType(MedicineType);
        }

        /// <summary>
        /// Get MedicineType By Id.
        /// </summary>
        public MedicineType GetMedicineTypeById(int MedicineTypeId)
        {
            // 0 means absent here too: GetMedicineTypeById(0) gives null without a model call, and
            // any other id is looked up.
            if (MedicineTypeId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetMedicineTypeById(MedicineTypeId);
            }
            
        }
        /// <summary>
        /// Get Async MedicineType By Id.
        /// </summary>

        public async Task<MedicineType> GetMedicineTypeByIdAsync(int MedicineTypeId)
        {
            // Async lookup with the zero short-circuit; the model is awaited only for non-zero
            // ids.
            if (MedicineTypeId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetMedicineTypeByIdAsync(MedicineTypeId);
            }
        }

        /// <summary>
        /// Get MedicineType By Name.
        /// </summary>
        public MedicineType GetMedicineTypeByName(string MedicineTypeSN)
        {
            // Null, "" or whitespace-only names return null immediately; any other string is
            // passed on unchanged.
            if (String.IsNullOrWhiteSpace(MedicineTypeSN))
            {
                return null;
            }
            else
            {
                return m_model.GetMedicineTypeByName(MedicineTypeSN);
            }
            
        }
        /// <summary>
        /// Get Async MedicineType By Name.
        /// </summary>

        public async Task<MedicineType> GetMedicineTypeByNameAsync(string MedicineTypeSN)
        {
            // Async name lookup; a blank name returns a completed task holding null, and the model
            // is never reached for it.
            if (String.IsNullOrWhiteSpace(MedicineTypeSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetMedicineTypeByNameAsync(MedicineTypeSN);
            }
        }
        /// <summary>
        /// Get MedicineTypes.
        /// </summary>     
        public IList<MedicineType> GetMedicineTypes()
        {
           
            // Parameterless overload. Unlike the lang overload below, it passes no language value
            // to the model.
            return m_model.GetMedicineTypes();
        }
        /// <summary>
        /// Get MedicineTypes Async
        /// </summary>     
        public async Task<IList<MedicineType>> GetMedicineTypesAsync()
        {
            // Async twin of the parameterless list; the awaited result is returned untouched.
            return await m_model.GetMedicineTypesAsync();
        }
        /// <summary>
        /// Get MedicineTypes for language.
        /// </summary>
        public IList<MedicineType> GetMedicineTypes(int lang)
        {
            // lang is forwarded as given, with no range or zero check, so 0, negatives or any
            // other integer reach the model.
            return m_model.GetMedicineTypes(lang);
        }
        /// <summary>
        /// Get MedicineTypes for language Async
        /// </summary>
        public async Task<IList<MedicineType>> GetMedicineTypesAsync(int lang)
        {
            // Async twin of the lang overload, with the same unchecked forwarding of lang.
            return await m_model.GetMedicineTypesAsync(lang);
        }
        /// <summary>
        /// Delete MedicineType Via UnitOfWork
        /// </summary>
        public virtual void DeleteMedicineTypeViaUOW(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                // The exception names "MedicineType"; the unit-of-work delete is never called for
                // null.
                throw new ArgumentNullException("MedicineType");
            }
            
            m_model.DeleteMedicineTypeViaUOW(MedicineType);
        }
        
        /// <summary>
        /// Delete MedicineType
        /// </summary>
        public virtual int DeleteMedicineType(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                // After the same guard, the model's int result is passed back to the caller as is.
                throw new ArgumentNullException("MedicineType");
            }
            
            return m_model.DeleteMedicineType(MedicineType);
        }
        
        /// <summary>
        /// Insert MedicineType Via UnitOfWork
        /// </summary>
        public virtual void InsertMedicineTypeViaUOW(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                // Guarded unit-of-work insert with no return value.
                throw new ArgumentNullException("MedicineType");
            }

            m_model.InsertMedicineTypeViaUOW(MedicineType);
        }
        
        public virtual void InsertMedicineTypesViaUOW(IList<MedicineType> MedicineTypes)
        {
            if (MedicineTypes == null)
            {
                // A null list throws; list contents, including null elements, are not checked.
                throw new ArgumentNullException("MedicineTypes");
            }

            m_model.InsertMedicineTypesViaUOW(MedicineTypes);
        }
        
        /// <summary>
        /// Insert MedicineType
        /// </summary>
        public virtual int InsertMedicineType(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                // Null guard, then the model's int from the insert is returned unchanged.
                throw new ArgumentNullException("MedicineType");
            }

            return m_model.InsertMedicineType(MedicineType);
        }
        /// <summary>
        /// Insert MedicineType Async
        /// </summary>
        public virtual async Task<int> InsertMedicineTypeAsync(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                // For a null argument the returned task is faulted rather than an exception being
                // thrown immediately, because the method is async.
                throw new ArgumentNullException("MedicineType");
            }

            return await m_model.InsertMedicineTypeAsync(MedicineType);
        }

        /// <summary>
        /// Update MedicineType Via UnitOfWork
        /// </summary>
        public virtual void UpdateMedicineTypeViaUOW(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                // Update through the unit-of-work path, reached only for a non-null item.
                throw new ArgumentNullException("MedicineType");
            }

            m_model.UpdateMedicineTypeViaUOW(MedicineType);
        }

        /// <summary>
        /// Update MedicineType 
        /// </summary>
        public virtual int UpdateMedicineType(MedicineType MedicineType)
        {
            if (MedicineType == null)
            {
                // Guard, then the model's int result.
                throw new ArgumentNullException("MedicineType");
            }

            return m_model.UpdateMedicineType(MedicineType);
        }
       /// <summary>
        /// Register MedicineData.
        /// </summary>
        public void RegisterMedicineData(MedicineData MedicineData)
        {
            // Unguarded register forwarding; null is passed to the model as is.
            m_model.RegisterMedicineData(MedicineData);
        }

        /// <summary>
        /// Get MedicineData By Id.
        /// </summary>
        public MedicineData GetMedicineDataById(int MedicineDataId)
        {
            // A zero id returns null without contacting the model. For example, 0 gives null and
            // 12 gives the model's result for 12.
            if (MedicineDataId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetMedicineDataById(MedicineDataId);
            }
            
        }
        /// <summary>
        /// Get Async MedicineData By Id.
        /// </summary>

        public async Task<MedicineData> GetMedicineDataByIdAsync(int MedicineDataId)
        {
            // Async lookup with the same zero rule; non-zero ids are awaited on the model.
            if (MedicineDataId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetMedicineDataByIdAsync(MedicineDataId);
            }
        }

        /// <summary>
        /// Get MedicineData By Name.
        /// </summary>
        public MedicineData GetMedicineDataByName(string MedicineDataSN)
        {
            // Blank names return null here; other names go to the model untrimmed.
            if (String.IsNullOrWhiteSpace(MedicineDataSN))
            {
                return null;
            }
            else
            {
                return m_model.GetMedicineDataByName(MedicineDataSN);
            }
            
        }
        /// <summary>
        /// Get Async MedicineData By Name.
        /// </summary>

        public async Task<MedicineData> GetMedicineDataByNameAsync(string MedicineDataSN)
        {
            // Async name lookup with the blank-name short-circuit.
            if (String.IsNullOrWhiteSpace(MedicineDataSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetMedicineDataByNameAsync(MedicineDataSN);
            }
        }
        /// <summary>
        /// Get MedicineDatas.
        /// </summary>     
        public IList<MedicineData> GetMedicineDatas()
        {
           
            // Returns the model's MedicineData list unchanged.
            return m_model.GetMedicineDatas();
        }
        /// <summary>
        /// Get MedicineDatas Async
        /// </summary>     
        public async Task<IList<MedicineData>> GetMedicineDatasAsync()
        {
            // Awaited list returned as is.
            return await m_model.GetMedicineDatasAsync();
        }
        /// <summary>
        /// Delete MedicineData Via UnitOfWork
        /// </summary>
        public virtual void DeleteMedicineDataViaUOW(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                // Throws for null with parameter name "MedicineData" before any model call.
                throw new ArgumentNullException("MedicineData");
            }
            
            m_model.DeleteMedicineDataViaUOW(MedicineData);
        }
        
        /// <summary>
        /// Delete MedicineData
        /// </summary>
        public virtual int DeleteMedicineData(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                // Same guard; the model's int is returned without interpretation.
                throw new ArgumentNullException("MedicineData");
            }
            
            return m_model.DeleteMedicineData(MedicineData);
        }
        
        /// <summary>
        /// Insert MedicineData Via UnitOfWork
        /// </summary>
        public virtual void InsertMedicineDataViaUOW(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                // Guarded unit-of-work insert; returns nothing.
                throw new ArgumentNullException("MedicineData");
            }

            m_model.InsertMedicineDataViaUOW(MedicineData);
        }
        
        public virtual void InsertMedicineDatasViaUOW(IList<MedicineData> MedicineDatas)
        {
            if (MedicineDatas == null)
            {
                // Only null is refused. An empty list goes through, and the elements themselves
                // are not examined.
                throw new ArgumentNullException("MedicineDatas");
            }

            m_model.InsertMedicineDatasViaUOW(MedicineDatas);
        }
        
        /// <summary>
        /// Insert MedicineData
        /// </summary>
        public virtual int InsertMedicineData(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("MedicineData");
            }

            return m_model.InsertMedicineData(MedicineData);
        }
        /// <summary>
        /// Insert MedicineData Async
        /// </summary>
        public virtual async Task<int> InsertMedicineDataAsync(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                // The null check's exception is stored in the task by the async method and
                // surfaces on await.
                throw new ArgumentNullException("MedicineData");
            }

            return await m_model.InsertMedicineDataAsync(MedicineData);
        }

        /// <summary>
        /// Update MedicineData Via UnitOfWork
        /// </summary>
        public virtual void UpdateMedicineDataViaUOW(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("MedicineData");
            }

            m_model.UpdateMedicineDataViaUOW(MedicineData);
        }

        /// <summary>
        /// Update MedicineData 
        /// </summary>
        public virtual int UpdateMedicineData(MedicineData MedicineData)
        {
            if (MedicineData == null)
            {
                // Update returning the model's int after the guard.
                throw new ArgumentNullException("MedicineData");
            }

            return m_model.UpdateMedicineData(MedicineData);
        }

		#region Field

		public void RegisterField(Field Field)
		{
			// Register passes the Field through unguarded.
			m_model.RegisterField(Field);
		}



		/// <summary>
		/// Get Field By Id.
		/// </summary>
		public Field GetFieldById(int FieldId)
		{
			// A zero FieldId returns null directly; non-zero ids, negatives included, are looked
			// up by the model.
			if (FieldId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetFieldById(FieldId);
			}

		}

		public async Task<Field> GetFieldByIdAsync(int FieldId)
		{
			// Async lookup; for 0 the completed task carries null and the model is skipped.
			if (FieldId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetFieldByIdAsync(FieldId);
			}
		}



		/// <summary>
		/// Get Field By Name.
		/// </summary>
		public Field GetFieldByName(string FieldSN)
		{
			// Null, empty or whitespace-only names yield null without a model call.
			if (String.IsNullOrWhiteSpace(FieldSN))
			{
				return null;
			}
			else
			{
				return m_model.GetFieldByName(FieldSN);
			}

		}
		/// <summary>
		/// Get Async Field By Name.
		/// </summary>

		public async Task<Field> GetFieldByNameAsync(string FieldSN)
		{
			// Async twin of the name lookup with the same blank-name rule.
			if (String.IsNullOrWhiteSpace(FieldSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetFieldByNameAsync(FieldSN);
			}
		}




		/// <summary>
		/// Get Fields.
		/// </summary>     
		public IList<Field> GetFields()
		{

			// The model's full field list, returned as the same reference.
			return m_model.GetFields();
		}
		/// <summary>
		/// Get Fields Async
		/// </summary>     
		public async Task<IList<Field>> GetFieldsAsync()
		{
			// Awaits and returns the model's field list.
			return await m_model.GetFieldsAsync();
		}

        /// <summary>
        /// Keeps the LabTestTypeField rows whose LabTestTypeId equals the argument. Example: fields
        /// with type ids 3, 4 and 3 and an argument of 3 give the first and third. No match yields
        /// an empty list, never null.
        /// </summary>
        public IList<LabTestTypeField> GetProposedFieldsByTypeId(int labtesttypeid)
        {
            // This must come first, because the Where lambda below reads labTestTypeid, not the
            // parameter. ToList then runs the filter at once, so later writes to the field do not
            // change the returned list.
            labTestTypeid = labtesttypeid;
            // The full field list is loaded from the model on each call and filtered in memory.
            return GetLabTestTypeFields().Where(t => t.LabTestTypeId == labTestTypeid).ToList();
        }

        /// <summary>
        /// Reports whether any TestResult matches both the type and the lab test ref, returning the
        /// first match's TestResultId through testResultid, or 0 when there is none. Example:
        /// results (ref 5, type 2, id 9) and (ref 5, type 3, id 11) with arguments 2 and 5 give
        /// true and 9.
        /// </summary>
        public bool IsLabTestResultExist(int labtesttypeid, int labtestref, out int testResultid)
        {
            int val = 0;
            // Both fields are set before the query because the filter lambdas read them when
            // evaluated.
            labTestTypeid = labtesttypeid;
            labTestRefid = labtestref;
             // Count() > 0 forces a full pass over the loaded list. When it succeeds, the next
             // line calls GetTestResults again, so the model is asked for the whole list twice.
             if (GetTestResults().Where(t => t.LabTestRefId == labTestRefid && t.LabTestTypeId == labTestTypeid).Count() > 0)
             {
                   // FirstOrDefault takes the earliest matching result in the freshly loaded list.
                   // If several results share the same ref and type, the one the model lists first
                   // supplies the id.
                   testResultid = val = GetTestResults().Where(t => t.LabTestRefId == labTestRefid && t.LabTestTypeId == labTestTypeid).FirstOrDefault().TestResultId;
                    return true;
             }
             else
             {
                 // An out parameter must be assigned on every path, so the no-match branch sets 0
                 // before returning false.
                 testResultid = 0;
                return false;
             }
        }

        /// <summary>
        /// Finds the FieldResult whose TestResultId and FieldId both match, or null when none does.
        /// Note the argument order: fieldid comes first. For example, GetFieldResult(4, 9) picks
        /// the first result with TestResultId 9 and FieldId 4.
        /// </summary>
        public FieldResult GetFieldResult(int fieldid,int testresultid)
        {
            testResultId = testresultid;
            fieldId = fieldid;

            // The lambda compares against the two fields assigned above. FirstOrDefault runs the
            // query immediately over the full list loaded from the model.
            return GetFieldResults().Where(t => t.TestResultId == testResultId && t.FieldId == fieldId).
                    FirstOrDefault();
          
        }


        /// <summary>
        /// Joins one ref's test results to the lab test types on LabTestTypeId. Each matching pair
        /// becomes a new LabTestType holding only the id, Name, Description and Symbol; other
        /// properties keep their defaults. Two results of type 2 yield two copies, and results with
        /// no matching type are dropped.
        /// </summary>
        public IList<LabTestType> GetLabTestTypesForRefId(int labtestref)
        {
            labTestRefid = labtestref;
            // Deferred query: it is evaluated during the Join below and reads labTestRefid at that
            // moment.
            IEnumerable<TestResult> firstResult = GetTestResults().Where(t => t.LabTestRefId == labTestRefid);
            IList<LabTestType> secondResult = GetLabTestTypes();
            // Anonymous types compare by property name and value, so these single-property keys
            // match exactly when the two LabTestTypeId values are equal. Example: results for ref
            // 5 with types 2 and 3, against types 1, 2 and 3, give copies of types 2 and 3.
            return firstResult
                .Join(secondResult,
                    testResult => new { testResult.LabTestTypeId },
                    labTestType => new { labTestType.LabTestTypeId },
                    (testResult, labTestType) => new LabTestType
                    {
                        LabTestTypeId = labTestType.LabTestTypeId,
                        Name = labTestType.Name,
                        Description = labTestType.Description,
                        Symbol = labTestType.Symbol                        
                    }
                ).ToList();
        }

        /// <summary>
        /// Starts from every LabTestType and removes those used by the ref's test results, leaving
        /// the types not yet recorded for that ref. Example: types 1, 2 and 3 with ref 5 using type
        /// 2 leave 1 and 3, provided LabTestTypeComparer matches the copies built below with the
        /// originals.
        /// </summary>
        public IList<LabTestType> GetLabTestTypesNotUsedByRefId(int labtestref)
        {
            labTestRefid = labtestref;
            // Same filtered, deferred sequence as in GetLabTestTypesForRefId, reading labTestRefid
            // when the join is materialised.
            IEnumerable<TestResult> firstResult = GetTestResults().Where(t => t.LabTestRefId == labTestRefid);
            IList<LabTestType> secondResult = GetLabTestTypes();
            // Builds fresh LabTestType objects, not the instances in secondResult. Excluding them
            // therefore depends entirely on LabTestTypeComparer rather than on reference identity.
            IEnumerable<LabTestType> resultA = firstResult
                .Join(secondResult,
                    testResult => new { testResult.LabTestTypeId },
                    labTestType => new { labTestType.LabTestTypeId },
                    (testResult, labTestType) => new LabTestType
                    {
                        LabTestTypeId = labTestType.LabTestTypeId,
                        Name = labTestType.Name,
                        Description = labTestType.Description,
                        Symbol = labTestType.Symbol
                    }
                );
            // Except keeps the distinct elements of secondResult that LabTestTypeComparer finds
            // absent from the joined list, so duplicate types also collapse. ToArray returns a
            // fixed-size array behind the IList type, so calling Add or Remove on it throws
            // NotSupportedException.
            return   secondResult.Except(resultA.ToList(), new LabTestTypeComparer()).ToArray();
        }

		/// <summary>
		/// Delete Field Via UnitOfWork
		/// </summary>
		public virtual void DeleteFieldViaUOW(Field Field)
		{
			if (Field == null)
			{
				// Throws with parameter name "Field"; the unit-of-work delete runs only for a
				// non-null field.
				throw new ArgumentNullException("Field");
			}

			m_model.DeleteFieldViaUOW(Field);
		}

		/// <summary>
		/// Delete Field
		/// </summary>
		public virtual int DeleteField(Field Field)
		{
			if (Field == null)
			{
				// Same guard, then the model's int is returned as is.
				throw new ArgumentNullException("Field");
			}

			return m_model.DeleteField(Field);
		}

		/// <summary>
		/// Insert Field Via UnitOfWork
		/// </summary>
		public virtual void InsertFieldViaUOW(Field Field)
		{
			if (Field == null)
			{
				// Guarded unit-of-work insert; returns nothing.
				throw new ArgumentNullException("Field");
			}

			m_model.InsertFieldViaUOW(Field);
		}

		public virtual void InsertFieldsViaUOW(IList<Field> Fields)
		{
			if (Fields == null)
			{
				// A null list throws; an empty list or null entries are forwarded unchecked.
				throw new ArgumentNullException("Fields");
			}

			m_model.InsertFieldsViaUOW(Fields);
		}

		/// <summary>
		/// Insert Field
		/// </summary>
		public virtual int InsertField(Field Field)
		{
			if (Field == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("Field");
			}

			return m_model.InsertField(Field);
		}
		/// <summary>
		/// Insert Field Async
		/// </summary>
		public virtual async Task<int> InsertFieldAsync(Field Field)
		{
			if (Field == null)
			{
				// The async method stores the null-argument exception in its task, so the caller
				// sees it on await.
				throw new ArgumentNullException("Field");
			}

			return await m_model.InsertFieldAsync(Field);
		}

		/// <summary>
		/// Update Field Via UnitOfWork
		/// </summary>
		public virtual void UpdateFieldViaUOW(Field Field)
		{
			if (Field == null)
			{
				// Unit-of-work update, reached only for a non-null field.
				throw new ArgumentNullException("Field");
			}

			m_model.UpdateFieldViaUOW(Field);
		}

		/// <summary>
		/// Update Field 
		/// </summary>
		public virtual int UpdateField(Field Field)
		{
			if (Field == null)
			{
				// Update returning the model's int after the guard.
				throw new ArgumentNullException("Field");
			}

			return m_model.UpdateField(Field);
		}
		#endregion Field

		#region FieldResult
		public void RegisterFieldResult(FieldResult FieldResult)
		{
			// Register forwards the FieldResult with no null check.
			m_model.RegisterFieldResult(FieldResult);
		}



		/// <summary>
		/// Get FieldResult By Id.
		/// </summary>
		public FieldResult GetFieldResultById(int FieldResultId)
		{
			// An id of 0 returns null without a model call; any other id is looked up.
			if (FieldResultId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetFieldResultById(FieldResultId);
			}

		}

		public async Task<FieldResult> GetFieldResultByIdAsync(int FieldResultId)
		{
			// Async form of the zero-id rule; the model is awaited only for non-zero ids.
			if (FieldResultId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetFieldResultByIdAsync(FieldResultId);
			}
		}



		/// <summary>
		/// Get FieldResult By Name.
		/// </summary>
		public FieldResult GetFieldResultByName(string FieldResultSN)
		{
			// Blank names short-circuit to null; others are passed as typed.
			if (String.IsNullOrWhiteSpace(FieldResultSN))
			{
				return null;
			}
			else
			{
				return m_model.GetFieldResultByName(FieldResultSN);
			}

		}
		/// <summary>
		/// Get Async FieldResult By Name.
		/// </summary>

		public async Task<FieldResult> GetFieldResultByNameAsync(string FieldResultSN)
		{
			// Async name lookup with the same blank-name rule.
			if (String.IsNullOrWhiteSpace(FieldResultSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetFieldResultByNameAsync(FieldResultSN);
			}
		}




		/// <summary>
		/// Get FieldResults.
		/// </summary>     
		public IList<FieldResult> GetFieldResults()
		{

			// Also the data source of GetFieldResult, which scans this whole list in memory for
			// one match, so each GetFieldResult call costs one full load.
			return m_model.GetFieldResults();
		}
		/// <summary>
		/// Get FieldResults Async
		/// </summary>     
		public async Task<IList<FieldResult>> GetFieldResultsAsync()
		{
			// Awaits the model and returns its list.
			return await m_model.GetFieldResultsAsync();
		}



		/// <summary>
		/// Delete FieldResult Via UnitOfWork
		/// </summary>
		public virtual void DeleteFieldResultViaUOW(FieldResult FieldResult)
		{
			if (FieldResult == null)
			{
				// Null is refused with parameter name "FieldResult" before the unit-of-work
				// delete.
				throw new ArgumentNullException("FieldResult");
			}

			m_model.DeleteFieldResultViaUOW(FieldResult);
		}

		/// <summary>
		/// Delete FieldResult
		/// </summary>
		public virtual int DeleteFieldResult(FieldResult FieldResult)
		{
			if (FieldResult == null)
			{
				// Guard, then the model's int.
				throw new ArgumentNullException("FieldResult");
			}

			return m_model.DeleteFieldResult(FieldResult);
		}

		/// <summary>
		/// Insert FieldResult Via UnitOfWork
		/// </summary>
		public virtual void InsertFieldResultViaUOW(FieldResult FieldResult)
		{
			if (FieldResult == null)
			{
				// Guarded unit-of-work insert without a return value.
				throw new ArgumentNullException("FieldResult");
			}

			m_model.InsertFieldResultViaUOW(FieldResult);
		}

		public virtual void InsertFieldResultsViaUOW(IList<FieldResult> FieldResults)
		{
			if (FieldResults == null)
			{
				// Only the list reference is checked, not its elements or its length.
				throw new ArgumentNullException("FieldResults");
			}

			m_model.InsertFieldResultsViaUOW(FieldResults);
		}

		/// <summary>
		/// Insert FieldResult
		/// </summary>
		public virtual int InsertFieldResult(FieldResult FieldResult)
		{
			if (FieldResult == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("FieldResult");
			}

			return m_model.InsertFieldResult(FieldResult);
		}
		/// <summary>
		/// Insert FieldResult Async
		/// </summary>
		public virtual async Task<int> InsertFieldResultAsync(FieldResult FieldResult)
		{
			if (FieldResult == null)
			{
				// In this async method the null check produces a faulted task rather than an
				// immediate throw.
				throw new ArgumentNullException("FieldResult");
			}

			return await m_model.InsertFieldResultAsync(FieldResult);
		}

		/// <summary>
		/// Update FieldResult Via UnitOfWork
		/// </summary>
		public virtual void UpdateFieldResultViaUOW(FieldResult FieldResult)
		{
			if (FieldResult == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("FieldResult");
			}

			m_model.UpdateFieldResultViaUOW(FieldResult);
		}

		/// <summary>
		/// Update FieldResult 
		/// </summary>
		public virtual int UpdateFieldResult(FieldResult FieldResult)
		{
			if (FieldResult == null)
			{
				// Update returning the model's int after the guard.
				throw new ArgumentNullException("FieldResult");
			}

			return m_model.UpdateFieldResult(FieldResult);
		}
		#endregion FieldResult

		#region TestResult
		public void RegisterTestResult(TestResult TestResult)
		{
			// Register forwards the TestResult without a null check.
			m_model.RegisterTestResult(TestResult);
		}



		/// <summary>
		/// Get TestResult By Id.
		/// </summary>
		public TestResult GetTestResultById(int TestResultId)
		{
			// 0 returns null immediately; for example, GetTestResultById(0) never touches the
			// model, while GetTestResultById(3) does.
			if (TestResultId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetTestResultById(TestResultId);
			}

		}

		public async Task<TestResult> GetTestResultByIdAsync(int TestResultId)
		{
			// Async lookup with the zero short-circuit.
			if (TestResultId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetTestResultByIdAsync(TestResultId);
			}
		}



		/// <summary>
		/// Get TestResult By Name.
		/// </summary>
		public TestResult GetTestResultByName(string TestResultSN)
		{
			// Blank names return null; others go to the model unchanged.
			if (String.IsNullOrWhiteSpace(TestResultSN))
			{
				return null;
			}
			else
			{
				return m_model.GetTestResultByName(TestResultSN);
			}

		}
		/// <summary>
		/// Get Async TestResult By Name.
		/// </summary>

		public async Task<TestResult> GetTestResultByNameAsync(string TestResultSN)
		{
			// Async twin of the name lookup.
			if (String.IsNullOrWhiteSpace(TestResultSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetTestResultByNameAsync(TestResultSN);
			}
		}




		/// <summary>
		/// Get TestResults.
		/// </summary>     
		public IList<TestResult> GetTestResults()
		{

			// Source list for IsLabTestResultExist, GetLabTestTypesForRefId and
			// GetLabTestTypesNotUsedByRefId. They filter it in memory, so each of their calls
			// loads the full list at least once, and IsLabTestResultExist may load it twice.
			return m_model.GetTestResults();
		}
		/// <summary>
		/// Get TestResults Async
		/// </summary>     
		public async Task<IList<TestResult>> GetTestResultsAsync()
		{
			// Awaits the model's list and returns it.
			return await m_model.GetTestResultsAsync();
		}



		/// <summary>
		/// Delete TestResult Via UnitOfWork
		/// </summary>
		public virtual void DeleteTestResultViaUOW(TestResult TestResult)
		{
			if (TestResult == null)
			{
				// Throws with parameter name "TestResult" when null; otherwise deletes through the
				// unit-of-work path.
				throw new ArgumentNullException("TestResult");
			}

			m_model.DeleteTestResultViaUOW(TestResult);
		}

		/// <summary>
		/// Delete TestResult
		/// </summary>
		public virtual int DeleteTestResult(TestResult TestResult)
		{
			if (TestResult == null)
			{
				// Guard, then the model's int result.
				throw new ArgumentNullException("TestResult");
			}

			return m_model.DeleteTestResult(TestResult);
		}

		/// <summary>
		/// Insert TestResult Via UnitOfWork
		/// </summary>
		public virtual void InsertTestResultViaUOW(TestResult TestResult)
		{
			if (TestResult == null)
			{
				// Guarded unit-of-work insert.
				throw new ArgumentNullException("TestResult");
			}

			m_model.InsertTestResultViaUOW(TestResult);
		}

		public virtual void InsertTestResultsViaUOW(IList<TestResult> TestResults)
		{
			if (TestResults == null)
			{
				// A null list throws; empty lists and null elements are forwarded.
				throw new ArgumentNullException("TestResults");
			}

			m_model.InsertTestResultsViaUOW(TestResults);
		}

		/// <summary>
		/// Insert TestResult
		/// </summary>
		public virtual int InsertTestResult(TestResult TestResult)
		{
			if (TestResult == null)
			{
				// Null guard, then the insert result from the model.
				throw new ArgumentNullException("TestResult");
			}

			return m_model.InsertTestResult(TestResult);
		}
		/// <summary>
		/// Insert TestResult Async
		/// </summary>
		public virtual async Task<int> InsertTestResultAsync(TestResult TestResult)
		{
			if (TestResult == null)
			{
				// The null-argument exception lives in the returned task and surfaces on await.
				throw new ArgumentNullException("TestResult");
			}

			return await m_model.InsertTestResultAsync(TestResult);
		}

		/// <summary>
		/// Update TestResult Via UnitOfWork
		/// </summary>
		public virtual void UpdateTestResultViaUOW(TestResult TestResult)
		{
			if (TestResult == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("TestResult");
			}

			m_model.UpdateTestResultViaUOW(TestResult);
		}

		/// <summary>
		/// Update TestResult 
		/// </summary>
		public virtual int UpdateTestResult(TestResult TestResult)
		{
			if (TestResult == null)
			{
				// Update returning the model's int.
				throw new ArgumentNullException("TestResult");
			}

			return m_model.UpdateTestResult(TestResult);
		}
		#endregion TestResult

         

		#region Patient
		public void RegisterPatient(Patient Patient)
		{
            // Register forwards the Patient with no null check.
            m_model.RegisterPatient(Patient);
        }

         

        /// <summary>
        /// Get Patient By Id.
        /// </summary>
        public Patient GetPatientById(int PatientId)
		{
			// An id of 0 returns null without a model call; any other PatientId, negatives
			// included, is looked up.
			if (PatientId == 0)
            {
                return null;
            }
            else
            {
			return m_model.GetPatientById(PatientId);
		}
           
        }

        public async Task<Patient> GetPatientByIdAsync(int PatientId)
		{
            // Async lookup with the zero short-circuit; the task completes with null for 0.
            if (PatientId == 0)
            {
                return null;
            }
            else
            {
			return await m_model.GetPatientByIdAsync(PatientId);
		}
        }

         

        /// <summary>
        /// Get Patient By Name.
        /// </summary>
        public Patient GetPatientByName(string PatientSN)
        {
            // Null, empty or whitespace-only names return null; other names go to the model
            // untrimmed.
            if (String.IsNullOrWhiteSpace(PatientSN))
            {
                return null;
            }
            else
            {
                return m_model.GetPatientByName(PatientSN);
            }
            
        }
        /// <summary>
        /// Get Async Patient By Name.
        /// </summary>

        public async Task<Patient> GetPatientByNameAsync(string PatientSN)
        {
            // Async name lookup with the same blank-name rule.
            if (String.IsNullOrWhiteSpace(PatientSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetPatientByNameAsync(PatientSN);
            }
        }

        /// <summary>
        /// Get Patients Graph.
        /// </summary>     
        public IList<Patient> GetPatientsGraph()
        {
           
            // Source of GetPatientGraph below, which filters this list in memory.
            return m_model.GetPatientsGraph();
        }
        /// <summary>
        /// Get Patients Graph Async
        /// </summary>     
        public async Task<ICollection<Patient>> GetPatientsGraphAsync()
        {
            // Unlike its synchronous partner, the awaited result is typed ICollection<Patient>, so
            // callers get no index access without converting it.
            return await m_model.GetPatientsGraphAsync();
        }

        /// <summary>
        /// Loads the whole graph list and returns the first patient with a matching PatientId, or
        /// null. Unlike GetPatientById there is no zero short-circuit: GetPatientGraph(0) still
        /// loads everything and returns null only if no patient has id 0.
        /// </summary>
        public Patient GetPatientGraph(int patientid)
        {
            return GetPatientsGraph().Where(m => m.PatientId == patientid).FirstOrDefault();
        }

        /// <summary>
        /// Get Patients.
        /// </summary>     
        public IList<Patient> GetPatients()
        {

            // Plain patient list, separate from the graph variants above; which related data each
            // one carries is decided by the model.
            return m_model.GetPatients();
        }

		public IList<Patient> GetPatientsWithPatientAlbumGraph()
        {
			// Returns the model's list as is, without filtering.
			return m_model.GetPatientsWithPatientAlbumGraph();
        }

        /// <summary>
        /// Get Patients Async
        /// </summary>     
        public async Task<IList<Patient>> GetPatientsAsync()
        {
            // Awaits the model's patient list and returns it unchanged.
            return await m_model.GetPatientsAsync();
        }

        /// <summary>
        /// Delete Patient Via UnitOfWork
        /// </summary>
        public virtual void DeletePatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                // Throws with parameter name "Patient" before the unit-of-work delete when given
                // null.
                throw new ArgumentNullException("Patient");
            }
            
            m_model.DeletePatientViaUOW(Patient);
        }
        
        /// <summary>
        /// Delete Patient
        /// </summary>
        public virtual int DeletePatient(Patient Patient)
        {
            if (Patient == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("Patient");
            }
            
            return m_model.DeletePatient(Patient);
        }
        
		/// <summary>
		/// Insert Patient Via UnitOfWork
		/// </summary>
		public virtual void InsertPatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("Patient");
            }

            m_model.InsertPatientViaUOW(Patient);
        }
        
        public virtual void InsertPatientsViaUOW(IList<Patient> Patients)
        {
            if (Patients == null)
            {
                // A null list throws; contents are not checked.
                throw new ArgumentNullException("Patients");
            }

            m_model.InsertPatientsViaUOW(Patients);
        }
        
		/// <summary>
		/// Insert Patient
		/// </summary>
		public virtual int InsertPatient(Patient Patient)
        {
            if (Patient == null)
            {
                // Null guard, then the model's insert result; this section has no async insert.
                throw new ArgumentNullException("Patient");
            }

            return m_model.InsertPatient(Patient);
        }
        
		/// <summary>
		/// Update Patient Via UnitOfWork
		/// </summary>
		public virtual void UpdatePatientViaUOW(Patient Patient)
        {
            if (Patient == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("Patient");
            }

            m_model.UpdatePatientViaUOW(Patient);
        }

		/// <summary>
		/// Update Patient 
		/// </summary>
		public virtual int UpdatePatient(Patient Patient)
        {
            if (Patient == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("Patient");
            }

            return m_model.UpdatePatient(Patient);
        }
        #endregion Patient


		#region HealthProfessional
		public void RegisterHealthProfessional(HealthProfessional HealthProfessional)
		{
			// Register forwards with no null check.
			m_model.RegisterHealthProfessional(HealthProfessional);
		}



		/// <summary>
		/// Get HealthProfessional By Id.
		/// </summary>
		public HealthProfessional GetHealthProfessionalById(int HealthProfessionalId)
		{
			// An id of 0 returns null; other ids are passed to the model.
			if (HealthProfessionalId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetHealthProfessionalById(HealthProfessionalId);
			}

		}

		public async Task<HealthProfessional> GetHealthProfessionalByIdAsync(int HealthProfessionalId)
		{
			// Async lookup; the model is awaited only for non-zero ids.
			if (HealthProfessionalId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetHealthProfessionalByIdAsync(HealthProfessionalId);
			}
		}



		/// <summary>
		/// Get HealthProfessional By Name.
		/// </summary>
		public HealthProfessional GetHealthProfessionalByName(string HealthProfessionalSN)
		{
			// Blank names give null without a model call.
			if (String.IsNullOrWhiteSpace(HealthProfessionalSN))
			{
				return null;
			}
			else
			{
				return m_model.GetHealthProfessionalByName(HealthProfessionalSN);
			}

		}
		/// <summary>
		/// Get Async HealthProfessional By Name.
		/// </summary>

		public async Task<HealthProfessional> GetHealthProfessionalByNameAsync(string HealthProfessionalSN)
		{
			// Async name lookup with the blank-name rule.
			if (String.IsNullOrWhiteSpace(HealthProfessionalSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetHealthProfessionalByNameAsync(HealthProfessionalSN);
			}
		}




		/// <summary>
		/// Get HealthProfessionals.
		/// </summary>     
		public IList<HealthProfessional> GetHealthProfessionals()
		{

			// Returns the model's list unchanged.
			return m_model.GetHealthProfessionals();
		}
		/// <summary>
		/// Get HealthProfessionals Async
		/// </summary>     
		public async Task<IList<HealthProfessional>> GetHealthProfessionalsAsync()
		{
			// Awaits and returns the model's list.
			return await m_model.GetHealthProfessionalsAsync();
		}



		/// <summary>
		/// Delete HealthProfessional Via UnitOfWork
		/// </summary>
		public virtual void DeleteHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
			{
				// Throws with parameter name "HealthProfessional" for null.
				throw new ArgumentNullException("HealthProfessional");
			}

			m_model.DeleteHealthProfessionalViaUOW(HealthProfessional);
		}

		/// <summary>
		/// Delete HealthProfessional
		/// </summary>
		public virtual int DeleteHealthProfessional(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
			{
				// Guard, then the model's int.
				throw new ArgumentNullException("HealthProfessional");
			}

			return m_model.DeleteHealthProfessional(HealthProfessional);
		}

		/// <summary>
		/// Insert HealthProfessional Via UnitOfWork
		/// </summary>
		public virtual void InsertHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
			{
				// Guarded unit-of-work insert.
				throw new ArgumentNullException("HealthProfessional");
			}

			m_model.InsertHealthProfessionalViaUOW(HealthProfessional);
		}

		public virtual void InsertHealthProfessionalsViaUOW(IList<HealthProfessional> HealthProfessionals)
		{
			if (HealthProfessionals == null)
			{
				// Null list refused; an empty list is forwarded.
				throw new ArgumentNullException("HealthProfessionals");
			}

			m_model.InsertHealthProfessionalsViaUOW(HealthProfessionals);
		}

		/// <summary>
		/// Insert HealthProfessional
		/// </summary>
		public virtual int InsertHealthProfessional(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("HealthProfessional");
			}

			return m_model.InsertHealthProfessional(HealthProfessional);
		}


		/// <summary>
		/// Update HealthProfessional Via UnitOfWork
		/// </summary>
		public virtual void UpdateHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("HealthProfessional");
			}

			m_model.UpdateHealthProfessionalViaUOW(HealthProfessional);
		}

		/// <summary>
		/// Update HealthProfessional 
		/// </summary>
		public virtual int UpdateHealthProfessional(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
			{
				// Update returning the model's int.
				throw new ArgumentNullException("HealthProfessional");
			}

			return m_model.UpdateHealthProfessional(HealthProfessional);
		}
		#endregion HealthProfessional

		#region Clinic
		public void RegisterClinic(Clinic Clinic)
		{
			// Register forwards the Clinic without a null check.
			m_model.RegisterClinic(Clinic);
		}



		/// <summary>
		/// Get Clinic By Id.
		/// </summary>
		public Clinic GetClinicById(int ClinicId)
		{
			// ClinicId 0 returns null immediately; any other value is looked up.
			if (ClinicId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetClinicById(ClinicId);
			}

		}

		public async Task<Clinic> GetClinicByIdAsync(int ClinicId)
		{
			// Async lookup with the zero short-circuit.
			if (ClinicId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetClinicByIdAsync(ClinicId);
			}
		}



		/// <summary>
		/// Get Clinic By Name.
		/// </summary>
		public Clinic GetClinicByName(string ClinicSN)
		{
			// Blank names return null; others pass as typed.
			if (String.IsNullOrWhiteSpace(ClinicSN))
			{
				return null;
			}
			else
			{
				return m_model.GetClinicByName(ClinicSN);
			}

		}
		/// <summary>
		/// Get Async Clinic By Name.
		/// </summary>

		public async Task<Clinic> GetClinicByNameAsync(string ClinicSN)
		{
			// Async twin of the name lookup.
			if (String.IsNullOrWhiteSpace(ClinicSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetClinicByNameAsync(ClinicSN);
			}
		}




		/// <summary>
		/// Get Clinics.
		/// </summary>     
		public IList<Clinic> GetClinics()
		{

			// The model's clinic list, returned as the same reference.
			return m_model.GetClinics();
		}
		/// <summary>
		/// Get Clinics Async
		/// </summary>     
		public async Task<IList<Clinic>> GetClinicsAsync()
		{
			// Awaits and returns the model's list.
			return await m_model.GetClinicsAsync();
		}



		/// <summary>
		/// Delete Clinic Via UnitOfWork
		/// </summary>
		public virtual void DeleteClinicViaUOW(Clinic Clinic)
		{
			if (Clinic == null)
			{
				// Throws with parameter name "Clinic" for null before the unit-of-work delete.
				throw new ArgumentNullException("Clinic");
			}

			m_model.DeleteClinicViaUOW(Clinic);
		}

		/// <summary>
		/// Delete Clinic
		/// </summary>
		public virtual int DeleteClinic(Clinic Clinic)
		{
			if (Clinic == null)
			{
				// Guard, then the model's int.
				throw new ArgumentNullException("Clinic");
			}

			return m_model.DeleteClinic(Clinic);
		}

		/// <summary>
		/// Insert Clinic Via UnitOfWork
		/// </summary>
		public virtual void InsertClinicViaUOW(Clinic Clinic)
		{
			if (Clinic == null)
			{
				// Guarded unit-of-work insert.
				throw new ArgumentNullException("Clinic");
			}

			m_model.InsertClinicViaUOW(Clinic);
		}

		public virtual void InsertClinicsViaUOW(IList<Clinic> Clinics)
		{
			if (Clinics == null)
			{
				// Only the list reference is guarded.
				throw new ArgumentNullException("Clinics");
			}

			m_model.InsertClinicsViaUOW(Clinics);
		}

		/// <summary>
		/// Insert Clinic
		/// </summary>
		public virtual int InsertClinic(Clinic Clinic)
		{
			if (Clinic == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("Clinic");
			}

			return m_model.InsertClinic(Clinic);
		}

		/// <summary>
		/// Update Clinic Via UnitOfWork
		/// </summary>
		public virtual void UpdateClinicViaUOW(Clinic Clinic)
		{
			if (Clinic == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("Clinic");
			}

			m_model.UpdateClinicViaUOW(Clinic);
		}

		/// <summary>
		/// Update Clinic 
		/// </summary>
		public virtual int UpdateClinic(Clinic Clinic)
		{
			if (Clinic == null)
			{
				// Update returning the model's int.
				throw new ArgumentNullException("Clinic");
			}

			return m_model.UpdateClinic(Clinic);
		}
		#endregion Clinic

		#region HealthProfessionalSpeciality
		public void RegisterHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality)
		{
			// Register forwards without a null check.
			m_model.RegisterHealthProfessionalSpeciality(HealthProfessionalSpeciality);
		}

		

		/// <summary>
		/// Get HealthProfessionalSpeciality By Id.
		/// </summary>
		public HealthProfessionalSpeciality GetHealthProfessionalSpecialityById(int HealthProfessionalSpecialityId)
		{
			// 0 returns null without a model call; other ids go through.
			if (HealthProfessionalSpecialityId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetHealthProfessionalSpecialityById(HealthProfessionalSpecialityId);
			}

		}

		public async Task<HealthProfessionalSpeciality> GetHealthProfessionalSpecialityByIdAsync(int HealthProfessionalSpecialityId)
		{
			// Async form of the zero-id rule.
			if (HealthProfessionalSpecialityId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetHealthProfessionalSpecialityByIdAsync(HealthProfessionalSpecialityId);
			}
		}

		

		/// <summary>
		/// Get HealthProfessionalSpeciality By Name.
		/// </summary>
		public HealthProfessionalSpeciality GetHealthProfessionalSpecialityByName(string HealthProfessionalSpecialitySN)
		{
			// Blank names short-circuit to null.
			if (String.IsNullOrWhiteSpace(HealthProfessionalSpecialitySN))
			{
				return null;
			}
			else
			{
				return m_model.GetHealthProfessionalSpecialityByName(HealthProfessionalSpecialitySN);
			}

		}
		/// <summary>
		/// Get Async HealthProfessionalSpeciality By Name.
		/// </summary>

		public async Task<HealthProfessionalSpeciality> GetHealthProfessionalSpecialityByNameAsync(string HealthProfessionalSpecialitySN)
		{
			// Async name lookup with the same rule.
			if (String.IsNullOrWhiteSpace(HealthProfessionalSpecialitySN))
			{
				return null;
			}
			else
			{
				return await m_model.GetHealthProfessionalSpecialityByNameAsync(HealthProfessionalSpecialitySN);
			}
		}

		

		/// <summary>
		/// Get HealthProfessionalSpecialitys.
		/// </summary>     
		public IList<HealthProfessionalSpeciality> GetHealthProfessionalSpecialitys()
		{

			// Parameterless list, which passes no language value to the model.
			return m_model.GetHealthProfessionalSpecialitys();
		}
		/// <summary>
		/// Get HealthProfessionalSpecialitys Async
		/// </summary>     
		public async Task<IList<HealthProfessionalSpeciality>> GetHealthProfessionalSpecialitysAsync()
		{
			// Async twin of the parameterless list.
			return await m_model.GetHealthProfessionalSpecialitysAsync();
		}
		/// <summary>
		/// Get HealthProfessionalSpecialitys for language.
		/// </summary>
		public IList<HealthProfessionalSpeciality> GetHealthProfessionalSpecialities(int lang)
		{
			// Note the different spelling from the parameterless list above. lang is forwarded
			// unchecked, so any integer, including 0, reaches the model.
			return m_model.GetHealthProfessionalSpecialities(lang);
		}
		/// <summary>
		/// Get HealthProfessionalSpecialitys for language Async
		/// </summary>
		public async Task<IList<HealthProfessionalSpeciality>> GetHealthProfessionalSpecialitiesAsync(int lang)
		{
			// Async version of the lang overload, also without checks on lang.
			return await m_model.GetHealthProfessionalSpecialitiesAsync(lang);
		}


		/// <summary>
		/// Delete HealthProfessionalSpeciality Via UnitOfWork
		/// </summary>
		public virtual void DeleteHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality)
		{
			if (HealthProfessionalSpeciality == null)
			{
				// Throws with parameter name "HealthProfessionalSpeciality" for null.
				throw new ArgumentNullException("HealthProfessionalSpeciality");
			}

			m_model.DeleteHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality);
		}

		/// <summary>
		/// Delete HealthProfessionalSpeciality
		/// </summary>
		public virtual int DeleteHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality)
		{
			if (HealthProfessionalSpeciality == null)
			{
				// Guard, then the model's int.
				throw new ArgumentNullException("HealthProfessionalSpeciality");
			}

			return m_model.DeleteHealthProfessionalSpeciality(HealthProfessionalSpeciality);
		}

		/// <summary>
		/// Insert HealthProfessionalSpeciality Via UnitOfWork
		/// </summary>
		public virtual void InsertHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality)
		{
			if (HealthProfessionalSpeciality == null)
			{
				// Guarded unit-of-work insert.
				throw new ArgumentNullException("HealthProfessionalSpeciality");
			}

			m_model.InsertHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality);
		}

		public virtual void InsertHealthProfessionalSpecialitysViaUOW(IList<HealthProfessionalSpeciality> HealthProfessionalSpecialitys)
		{
			if (HealthProfessionalSpecialitys == null)
			{
				// A null list throws; elements are not inspected.
				throw new ArgumentNullException("HealthProfessionalSpecialitys");
			}

			m_model.InsertHealthProfessionalSpecialitysViaUOW(HealthProfessionalSpecialitys);
		}

		/// <summary>
		/// Insert HealthProfessionalSpeciality
		/// </summary>
		public virtual int InsertHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality)
		{
			if (HealthProfessionalSpeciality == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("HealthProfessionalSpeciality");
			}

			return m_model.InsertHealthProfessionalSpeciality(HealthProfessionalSpeciality);
		}

		/// <summary>
		/// Update HealthProfessionalSpeciality Via UnitOfWork
		/// </summary>
		public virtual void UpdateHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality HealthProfessionalSpeciality)
		{
			if (HealthProfessionalSpeciality == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("HealthProfessionalSpeciality");
			}

			m_model.UpdateHealthProfessionalSpecialityViaUOW(HealthProfessionalSpeciality);
		}

		/// <summary>
		/// Update HealthProfessionalSpeciality 
		/// </summary>
		public virtual int UpdateHealthProfessionalSpeciality(HealthProfessionalSpeciality HealthProfessionalSpeciality)
		{
			if (HealthProfessionalSpeciality == null)
			{
				// Update returning the model's int.
				throw new ArgumentNullException("HealthProfessionalSpeciality");
			}

			return m_model.UpdateHealthProfessionalSpeciality(HealthProfessionalSpeciality);
		}
		#endregion HealthProfessionalSpeciality

		#region HealthProfessionalSpecialityTranslation
		public void RegisterHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation)
		{
			// Register forwards the translation without a null check.
			m_model.RegisterHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation);
		}

		

		/// <summary>
		/// Get HealthProfessionalSpecialityTranslation By Id.
		/// </summary>
		public HealthProfessionalSpecialityTranslation GetHealthProfessionalSpecialityTranslationById(int HealthProfessionalSpecialityTrId)
		{
			// An id of 0 returns null; any other id is looked up by the model.
			if (HealthProfessionalSpecialityTrId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetHealthProfessionalSpecialityTranslationById(HealthProfessionalSpecialityTrId);
			}

		}

		public async Task<HealthProfessionalSpecialityTranslation> GetHealthProfessionalSpecialityTranslationByIdAsync(int HealthProfessionalSpecialityTrId)
		{
			// Async lookup with the zero short-circuit.
			if (HealthProfessionalSpecialityTrId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetHealthProfessionalSpecialityTranslationByIdAsync(HealthProfessionalSpecialityTrId);
			}
		}

		
		
		/// <summary>
		/// Get HealthProfessionalSpecialityTranslation By Name.
		/// </summary>
		public HealthProfessionalSpecialityTranslation GetHealthProfessionalSpecialityTranslationByName(string HealthProfessionalSpecialityTrSN)
		{
			// Blank names give null without a model call.
			if (String.IsNullOrWhiteSpace(HealthProfessionalSpecialityTrSN))
			{
				return null;
			}
			else
			{
				return m_model.GetHealthProfessionalSpecialityTranslationByName(HealthProfessionalSpecialityTrSN);
			}

		}
		/// <summary>
		/// Get Async HealthProfessionalSpecialityTranslation By Name.
		/// </summary>

		public async Task<HealthProfessionalSpecialityTranslation> GetHealthProfessionalSpecialityTrByNameAsync(string HealthProfessionalSpecialityTrSN)
		{
			// This method's own name shortens Translation to Tr, while the model call keeps the
			// full name, so searches should try both spellings. A blank name returns null.
			if (String.IsNullOrWhiteSpace(HealthProfessionalSpecialityTrSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetHealthProfessionalSpecialityTranslationByNameAsync(HealthProfessionalSpecialityTrSN);
			}
		}
		
		
		/// <summary>
		/// Get HealthProfessionalSpecialitysTranslation.
		/// </summary>     
		public IList<HealthProfessionalSpecialityTranslation> GetHealthProfessionalSpecialitysTranslation()
		{

			// Full translation list from the model, unfiltered.
			return m_model.GetHealthProfessionalSpecialitysTranslation();
		}
		/// <summary>
		/// Get HealthProfessionalSpecialitysTranslation Async
		/// </summary>     
		public async Task<IList<HealthProfessionalSpecialityTranslation>> GetHealthProfessionalSpecialitysTranslationAsync()
		{
			// Awaits and returns the model's translation list.
			return await m_model.GetHealthProfessionalSpecialitysTranslationAsync();
		}
		/// <summary>
		/// Get HealthProfessionalSpecialitysTranslation for language.
		/// </summary>
		public IList<HealthProfessionalSpecialityTranslation> GetHealthProfessionalSpecialitiesTranslation(int lang)
		{
			// lang is passed through with no validation.
			return m_model.GetHealthProfessionalSpecialitiesTranslation(lang);
		}
		/// <summary>
		/// Get HealthProfessionalSpecialitysTranslation for language Async
		/// </summary>
		public async Task<IList<HealthProfessionalSpecialityTranslation>> GetHealthProfessionalSpecialitiesTranslationAsync(int lang)
		{
			// Async twin of the lang overload.
			return await m_model.GetHealthProfessionalSpecialitiesTranslationAsync(lang);
		}

		
		/// <summary>
		/// Delete HealthProfessionalSpecialityTranslation Via UnitOfWork
		/// </summary>
		public virtual void DeleteHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation)
		{
			if (HealthProfessionalSpecialityTranslation == null)
			{
				// Throws with parameter name "HealthProfessionalSpecialityTranslation" when null.
				throw new ArgumentNullException("HealthProfessionalSpecialityTranslation");
			}

			m_model.DeleteHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation);
		}

		/// <summary>
		/// Delete HealthProfessionalSpecialityTranslation
		/// </summary>
		public virtual int DeleteHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation)
		{
			if (HealthProfessionalSpecialityTranslation == null)
			{
				// Guard, then the model's int.
				throw new ArgumentNullException("HealthProfessionalSpecialityTranslation");
			}

			return m_model.DeleteHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation);
		}

		/// <summary>
		/// Insert HealthProfessionalSpecialityTranslation Via UnitOfWork
		/// </summary>
		public virtual void InsertHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation)
		{
			if (HealthProfessionalSpecialityTranslation == null)
			{
				// Guarded unit-of-work insert.
				throw new ArgumentNullException("HealthProfessionalSpecialityTranslation");
			}

			m_model.InsertHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation);
		}

		public virtual void InsertHealthProfessionalSpecialitysTranslationViaUOW(IList<HealthProfessionalSpecialityTranslation> HealthProfessionalSpecialitysTranslation)
		{
			if (HealthProfessionalSpecialitysTranslation == null)
			{
				// Only a null list is refused.
				throw new ArgumentNullException("HealthProfessionalSpecialitysTranslation");
			}

			m_model.InsertHealthProfessionalSpecialitysTranslationViaUOW(HealthProfessionalSpecialitysTranslation);
		}

		/// <summary>
		/// Insert HealthProfessionalSpecialityTranslation
		/// </summary>
		public virtual int InsertHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation)
		{
			if (HealthProfessionalSpecialityTranslation == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("HealthProfessionalSpecialityTranslation");
			}

			return m_model.InsertHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation);
		}
		

		/// <summary>
		/// Update HealthProfessionalSpecialityTranslation Via UnitOfWork
		/// </summary>
		public virtual void UpdateHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation)
		{
			if (HealthProfessionalSpecialityTranslation == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("HealthProfessionalSpecialityTranslation");
			}

			m_model.UpdateHealthProfessionalSpecialityTranslationViaUOW(HealthProfessionalSpecialityTranslation);
		}

		/// <summary>
		/// Update HealthProfessionalSpecialityTranslation 
		/// </summary>
		public virtual int UpdateHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation HealthProfessionalSpecialityTranslation)
		{
			if (HealthProfessionalSpecialityTranslation == null)
			{
				// Update returning the model's int.
				throw new ArgumentNullException("HealthProfessionalSpecialityTranslation");
			}

			return m_model.UpdateHealthProfessionalSpecialityTranslation(HealthProfessionalSpecialityTranslation);
		}

		#endregion HealthProfessionalSpecialityTranslation

		#region LabTestType

		public void RegisterLabTestType(LabTestType LabTestType)
		{
			// Register forwards the LabTestType without a null check.
			m_model.RegisterLabTestType(LabTestType);
		}



		/// <summary>
		/// Get LabTestType By Id.
		/// </summary>
		public LabTestType GetLabTestTypeById(int LabTestTypeId)
		{
			// LabTestTypeId 0 returns null; other ids go to the model.
			if (LabTestTypeId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetLabTestTypeById(LabTestTypeId);
			}

		}

		public async Task<LabTestType> GetLabTestTypeByIdAsync(int LabTestTypeId)
		{
			// Async lookup with the zero short-circuit.
			if (LabTestTypeId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetLabTestTypeByIdAsync(LabTestTypeId);
			}
		}



		/// <summary>
		/// Get LabTestType By Name.
		/// </summary>
		public LabTestType GetLabTestTypeByName(string LabTestTypeSN)
		{
			// Blank names return null immediately.
			if (String.IsNullOrWhiteSpace(LabTestTypeSN))
			{
				return null;
			}
			else
			{
				return m_model.GetLabTestTypeByName(LabTestTypeSN);
			}

		}
		/// <summary>
		/// Get Async LabTestType By Name.
		/// </summary>

		public async Task<LabTestType> GetLabTestTypeByNameAsync(string LabTestTypeSN)
		{
			// Async name lookup with the same rule.
			if (String.IsNullOrWhiteSpace(LabTestTypeSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetLabTestTypeByNameAsync(LabTestTypeSN);
			}
		}




		/// <summary>
		/// Get LabTestTypes.
		/// </summary>     
		public IList<LabTestType> GetLabTestTypes()
		{

			// Also the type list used by GetLabTestTypesForRefId and
			// GetLabTestTypesNotUsedByRefId, so whatever the model returns here decides which
			// types those helpers can produce.
			return m_model.GetLabTestTypes();
		}
		/// <summary>
		/// Get LabTestTypes Async
		/// </summary>     
		public async Task<IList<LabTestType>> GetLabTestTypesAsync()
		{
			// Awaits and returns the model's list.
			return await m_model.GetLabTestTypesAsync();
		}



		/// <summary>
		/// Delete LabTestType Via UnitOfWork
		/// </summary>
		public virtual void DeleteLabTestTypeViaUOW(LabTestType LabTestType)
		{
			if (LabTestType == null)
			{
				// Throws with parameter name "LabTestType" for null.
				throw new ArgumentNullException("LabTestType");
			}

			m_model.DeleteLabTestTypeViaUOW(LabTestType);
		}

		/// <summary>
		/// Delete LabTestType
		/// </summary>
		public virtual int DeleteLabTestType(LabTestType LabTestType)
		{
			if (LabTestType == null)
			{
				// Guard, then the model's int.
				throw new ArgumentNullException("LabTestType");
			}

			return m_model.DeleteLabTestType(LabTestType);
		}

		/// <summary>
		/// Insert LabTestType Via UnitOfWork
		/// </summary>
		public virtual void InsertLabTestTypeViaUOW(LabTestType LabTestType)
		{
			if (LabTestType == null)
			{
				// Guarded unit-of-work insert.
				throw new ArgumentNullException("LabTestType");
			}

			m_model.InsertLabTestTypeViaUOW(LabTestType);
		}

		public virtual void InsertLabTestTypesViaUOW(IList<LabTestType> LabTestTypes)
		{
			if (LabTestTypes == null)
			{
				// Null list refused; contents are forwarded unchecked.
				throw new ArgumentNullException("LabTestTypes");
			}

			m_model.InsertLabTestTypesViaUOW(LabTestTypes);
		}

		/// <summary>
		/// Insert LabTestType
		/// </summary>
		public virtual int InsertLabTestType(LabTestType LabTestType)
		{
			if (LabTestType == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("LabTestType");
			}

			return m_model.InsertLabTestType(LabTestType);
		}


		/// <summary>
		/// Update LabTestType Via UnitOfWork
		/// </summary>
		public virtual void UpdateLabTestTypeViaUOW(LabTestType LabTestType)
		{
			if (LabTestType == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("LabTestType");
			}

			m_model.UpdateLabTestTypeViaUOW(LabTestType);
		}

		/// <summary>
		/// Update LabTestType 
		/// </summary>
		public virtual int UpdateLabTestType(LabTestType LabTestType)
		{
			if (LabTestType == null)
			{
				// Update returning the model's int.
				throw new ArgumentNullException("LabTestType");
			}

			return m_model.UpdateLabTestType(LabTestType);
		}
		#endregion LabTestType

		#region LabTestTypeField
		public void RegisterLabTestTypeField(LabTestTypeField LabTestTypeField)
		{
			// Register forwards without a null check.
			m_model.RegisterLabTestTypeField(LabTestTypeField);
		}



		/// <summary>
		/// Get LabTestTypeField By Id.
		/// </summary>
		public LabTestTypeField GetLabTestTypeFieldById(int LabTestTypeFieldId)
		{
			// 0 returns null; any other id is looked up.
			if (LabTestTypeFieldId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetLabTestTypeFieldById(LabTestTypeFieldId);
			}

		}

		public async Task<LabTestTypeField> GetLabTestTypeFieldByIdAsync(int LabTestTypeFieldId)
		{
			// Async lookup with the zero short-circuit.
			if (LabTestTypeFieldId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetLabTestTypeFieldByIdAsync(LabTestTypeFieldId);
			}
		}



		/// <summary>
		/// Get LabTestTypeField By Name.
		/// </summary>
		public LabTestTypeField GetLabTestTypeFieldByName(string LabTestTypeFieldSN)
		{
			// Blank names give null.
			if (String.IsNullOrWhiteSpace(LabTestTypeFieldSN))
			{
				return null;
			}
			else
			{
				return m_model.GetLabTestTypeFieldByName(LabTestTypeFieldSN);
			}

		}
		/// <summary>
		/// Get Async LabTestTypeField By Name.
		/// </summary>

		public async Task<LabTestTypeField> GetLabTestTypeFieldByNameAsync(string LabTestTypeFieldSN)
		{
			// Async twin of the name lookup.
			if (String.IsNullOrWhiteSpace(LabTestTypeFieldSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetLabTestTypeFieldByNameAsync(LabTestTypeFieldSN);
			}
		}




		/// <summary>
		/// Get LabTestTypeFields.
		/// </summary>     
		public IList<LabTestTypeField> GetLabTestTypeFields()
		{

			// Source list for GetProposedFieldsByTypeId, which filters it in memory by
			// LabTestTypeId.
			return m_model.GetLabTestTypeFields();
		}
		/// <summary>
		/// Get LabTestTypeFields Async
		/// </summary>     
		public async Task<IList<LabTestTypeField>> GetLabTestTypeFieldsAsync()
		{
			// Awaits and returns the model's list.
			return await m_model.GetLabTestTypeFieldsAsync();
		}



		/// <summary>
		/// Delete LabTestTypeField Via UnitOfWork
		/// </summary>
		public virtual void DeleteLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField)
		{
			if (LabTestTypeField == null)
			{
				// Throws with parameter name "LabTestTypeField" for null.
				throw new ArgumentNullException("LabTestTypeField");
			}

			m_model.DeleteLabTestTypeFieldViaUOW(LabTestTypeField);
		}

		/// <summary>
		/// Delete LabTestTypeField
		/// </summary>
		public virtual int DeleteLabTestTypeField(LabTestTypeField LabTestTypeField)
		{
			if (LabTestTypeField == null)
			{
				// Guard, then the model's int.
				throw new ArgumentNullException("LabTestTypeField");
			}

			return m_model.DeleteLabTestTypeField(LabTestTypeField);
		}

		/// <summary>
		/// Insert LabTestTypeField Via UnitOfWork
		/// </summary>
		public virtual void InsertLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField)
		{
			if (LabTestTypeField == null)
			{
				// Guarded unit-of-work insert.
				throw new ArgumentNullException("LabTestTypeField");
			}

			m_model.InsertLabTestTypeFieldViaUOW(LabTestTypeField);
		}

		public virtual void InsertLabTestTypeFieldsViaUOW(IList<LabTestTypeField> LabTestTypeFields)
		{
			if (LabTestTypeFields == null)
			{
				// Only the list reference is checked.
				throw new ArgumentNullException("LabTestTypeFields");
			}

			m_model.InsertLabTestTypeFieldsViaUOW(LabTestTypeFields);
		}

		/// <summary>
		/// Insert LabTestTypeField
		/// </summary>
		public virtual int InsertLabTestTypeField(LabTestTypeField LabTestTypeField)
		{
			if (LabTestTypeField == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("LabTestTypeField");
			}

			return m_model.InsertLabTestTypeField(LabTestTypeField);
		}


		/// <summary>
		/// Update LabTestTypeField Via UnitOfWork
		/// </summary>
		public virtual void UpdateLabTestTypeFieldViaUOW(LabTestTypeField LabTestTypeField)
		{
			if (LabTestTypeField == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("LabTestTypeField");
			}

			m_model.UpdateLabTestTypeFieldViaUOW(LabTestTypeField);
		}

		/// <summary>
		/// Update LabTestTypeField 
		/// </summary>
		public virtual int UpdateLabTestTypeField(LabTestTypeField LabTestTypeField)
		{
			if (LabTestTypeField == null)
			{
				// Update returning the model's int.
				throw new ArgumentNullException("LabTestTypeField");
			}

			return m_model.UpdateLabTestTypeField(LabTestTypeField);
		}
		#endregion LabTestTypeField

		#region LabTestRef
		/// <summary>
		/// Register LabTestRef.
		/// </summary>
		public void RegisterLabTestRef(LabTestRef LabTestRef)
		{
			// Register forwards without a null check.
			m_model.RegisterLabTestRef(LabTestRef);
		}



		/// <summary>
		/// Get LabTestRef By Id.
		/// </summary>
		public LabTestRef GetLabTestRefById(int LabTestRefId)
		{
			// LabTestRefId 0 returns null without a model call.
			if (LabTestRefId == 0)
			{
				return null;
			}
			else
			{
				return m_model.GetLabTestRefById(LabTestRefId);
			}

		}

		public async Task<LabTestRef> GetLabTestRefByIdAsync(int LabTestRefId)
		{
			// Async lookup with the zero short-circuit.
			if (LabTestRefId == 0)
			{
				return null;
			}
			else
			{
				return await m_model.GetLabTestRefByIdAsync(LabTestRefId);
			}
		}



		/// <summary>
		/// Get LabTestRef By Name.
		/// </summary>
		public LabTestRef GetLabTestRefByName(string LabTestRefSN)
		{
			// Blank names return null; others go through untrimmed.
			if (String.IsNullOrWhiteSpace(LabTestRefSN))
			{
				return null;
			}
			else
			{
				return m_model.GetLabTestRefByName(LabTestRefSN);
			}

		}
		/// <summary>
		/// Get Async LabTestRef By Name.
		/// </summary>

		public async Task<LabTestRef> GetLabTestRefByNameAsync(string LabTestRefSN)
		{
			// Async name lookup with the same rule.
			if (String.IsNullOrWhiteSpace(LabTestRefSN))
			{
				return null;
			}
			else
			{
				return await m_model.GetLabTestRefByNameAsync(LabTestRefSN);
			}
		}




		/// <summary>
		/// Get LabTestRefs.
		/// </summary>     
		public IList<LabTestRef> GetLabTestRefs()
		{

			// Returns the model's list unchanged.
			return m_model.GetLabTestRefs();
		}
		/// <summary>
		/// Get LabTestRefs Async
		/// </summary>     
		public async Task<IList<LabTestRef>> GetLabTestRefsAsync()
		{
			// Awaits and returns the model's list.
			return await m_model.GetLabTestRefsAsync();
		}



		/// <summary>
		/// Delete LabTestRef Via UnitOfWork
		/// </summary>
		public virtual void DeleteLabTestRefViaUOW(LabTestRef LabTestRef)
		{
			if (LabTestRef == null)
			{
				// Throws with parameter name "LabTestRef" for null.
				throw new ArgumentNullException("LabTestRef");
			}

			m_model.DeleteLabTestRefViaUOW(LabTestRef);
		}

		/// <summary>
		/// Delete LabTestRef
		/// </summary>
		public virtual int DeleteLabTestRef(LabTestRef LabTestRef)
		{
			if (LabTestRef == null)
			{
				// Guard, then the model's int.
				throw new ArgumentNullException("LabTestRef");
			}

			return m_model.DeleteLabTestRef(LabTestRef);
		}

		/// <summary>
		/// Insert LabTestRef Via UnitOfWork
		/// </summary>
		public virtual void InsertLabTestRefViaUOW(LabTestRef LabTestRef)
		{
			if (LabTestRef == null)
			{
				// Guarded unit-of-work insert.
				throw new ArgumentNullException("LabTestRef");
			}

			m_model.InsertLabTestRefViaUOW(LabTestRef);
		}

		public virtual void InsertLabTestRefsViaUOW(IList<LabTestRef> LabTestRefs)
		{
			if (LabTestRefs == null)
			{
				// Null list refused; an empty one is forwarded.
				throw new ArgumentNullException("LabTestRefs");
			}

			m_model.InsertLabTestRefsViaUOW(LabTestRefs);
		}

		/// <summary>
		/// Insert LabTestRef
		/// </summary>
		public virtual int InsertLabTestRef(LabTestRef LabTestRef)
		{
			if (LabTestRef == null)
			{
				// Null guard, then the model's insert result.
				throw new ArgumentNullException("LabTestRef");
			}

			return m_model.InsertLabTestRef(LabTestRef);
		}


		/// <summary>
		/// Update LabTestRef Via UnitOfWork
		/// </summary>
		public virtual void UpdateLabTestRefViaUOW(LabTestRef LabTestRef)
		{
			if (LabTestRef == null)
			{
				// Unit-of-work update after the guard.
				throw new ArgumentNullException("LabTestRef");
			}

			m_model.UpdateLabTestRefViaUOW(LabTestRef);
		}

		/// <summary>
		/// Update LabTestRef 
		/// </summary>
		public virtual int UpdateLabTestRef(LabTestRef LabTestRef)
		{
			if (LabTestRef == null)
			{
				// Update returning the model's int.
				throw new ArgumentNullException("LabTestRef");
			}

			return m_model.UpdateLabTestRef(LabTestRef);
		}

        /// <summary>
        /// Get LabTestRef Graph By Id.
        /// </summary>
        public LabTestRef GetLabTestRefsGraph(int labtestrefid)
        {
            // Unlike GetLabTestRefById, this has no zero short-circuit, so an id of 0 reaches the
            // model and the result depends on it.
            return m_model.GetLabTestRefsGraph(labtestrefid);
        }
        /// <summary>
        /// Get Async LabTestRef Graph By Id.
        /// </summary>
        public async Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid)
        {
            // Async graph lookup, also without a zero check.
            return await m_model.GetLabTestRefsGraphAsync(labtestrefid);
        }

        #endregion LabTestRef

        #region Prescription
        public void RegisterPrescription(Prescription Prescription)
        {
            // Register forwards the Prescription without a null check.
            m_model.RegisterPrescription(Prescription);
        }



        /// <summary>
        /// Get Prescription By Id.
        /// </summary>
        public Prescription GetPrescriptionById(int PrescriptionId)
        {
            // PrescriptionId 0 returns null; any other id is looked up.
            if (PrescriptionId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetPrescriptionById(PrescriptionId);
            }

        }

        public async Task<Prescription> GetPrescriptionByIdAsync(int PrescriptionId)
        {
            // Async lookup with the zero short-circuit.
            if (PrescriptionId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetPrescriptionByIdAsync(PrescriptionId);
            }
        }



        /// <summary>
        /// Get Prescription By Name.
        /// </summary>
        public Prescription GetPrescriptionByName(string PrescriptionSN)
        {
            // Blank names give null without a model call.
            if (String.IsNullOrWhiteSpace(PrescriptionSN))
            {
                return null;
            }
            else
            {
                return m_model.GetPrescriptionByName(PrescriptionSN);
            }

        }
        /// <summary>
        /// Get Async Prescription By Name.
        /// </summary>

        public async Task<Prescription> GetPrescriptionByNameAsync(string PrescriptionSN)
        {
            // Async twin of the name lookup.
            if (String.IsNullOrWhiteSpace(PrescriptionSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetPrescriptionByNameAsync(PrescriptionSN);
            }
        }




        /// <summary>
        /// Get Prescriptions.
        /// </summary>     
        public IList<Prescription> GetPrescriptions()
        {

            // Returns the model's prescription list unchanged.
            return m_model.GetPrescriptions();
        }
        /// <summary>
        /// Get Prescriptions Async
        /// </summary>     
        public async Task<IList<Prescription>> GetPrescriptionsAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetPrescriptionsAsync();
        }

        public Album GetAlbumAssociatedToPrescriptionId(int PrescriptionId)
        {
            // The id is forwarded with no zero check, unlike GetPrescriptionById, so 0 reaches the
            // model.
            return m_model.GetAlbumAssociatedToPrescriptionId(PrescriptionId);
        }


        /// <summary>
        /// Delete Prescription Via UnitOfWork
        /// </summary>
        public virtual void DeletePrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                // Throws with parameter name "Prescription" for null.
                throw new ArgumentNullException("Prescription");
            }

            m_model.DeletePrescriptionViaUOW(Prescription);
        }

        /// <summary>
        /// Delete Prescription
        /// </summary>
        public virtual int DeletePrescription(Prescription Prescription)
        {
            if (Prescription == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("Prescription");
            }

            return m_model.DeletePrescription(Prescription);
        }

        /// <summary>
        /// Insert Prescription Via UnitOfWork
        /// </summary>
        public virtual void InsertPrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("Prescription");
            }

            m_model.InsertPrescriptionViaUOW(Prescription);
        }

        public virtual void InsertPrescriptionsViaUOW(IList<Prescription> Prescriptions)
        {
            if (Prescriptions == null)
            {
                // Only a null list is refused.
                throw new ArgumentNullException("Prescriptions");
            }

            m_model.InsertPrescriptionsViaUOW(Prescriptions);
        }

        /// <summary>
        /// Insert Prescription
        /// </summary>
        public virtual int InsertPrescription(Prescription Prescription)
        {
            if (Prescription == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("Prescription");
            }

            return m_model.InsertPrescription(Prescription);
        }


        /// <summary>
        /// Update Prescription Via UnitOfWork
        /// </summary>
        public virtual void UpdatePrescriptionViaUOW(Prescription Prescription)
        {
            if (Prescription == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("Prescription");
            }

            m_model.UpdatePrescriptionViaUOW(Prescription);
        }

        /// <summary>
        /// Update Prescription 
        /// </summary>
        public virtual int UpdatePrescription(Prescription Prescription)
        {
            if (Prescription == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("Prescription");
            }

            return m_model.UpdatePrescription(Prescription);
        }
        #endregion Prescription


        #region MedReport
        public void RegisterMedReport(MedReport MedReport)
        {
            // Register forwards the MedReport without a null check.
            m_model.RegisterMedReport(MedReport);
        }



        /// <summary>
        /// Get MedReport By Id.
        /// </summary>
        public MedReport GetMedReportById(int MedReportId)
        {
            // MedReportId 0 returns null immediately.
            if (MedReportId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetMedReportById(MedReportId);
            }

        }

        public async Task<MedReport> GetMedReportByIdAsync(int MedReportId)
        {
            // Async lookup with the zero short-circuit.
            if (MedReportId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetMedReportByIdAsync(MedReportId);
            }
        }



        /// <summary>
        /// Get MedReport By Name.
        /// </summary>
        public MedReport GetMedReportByName(string MedReportSN)
        {
            // Blank names return null.
            if (String.IsNullOrWhiteSpace(MedReportSN))
            {
                return null;
            }
            else
            {
                return m_model.GetMedReportByName(MedReportSN);
            }

        }
        /// <summary>
        /// Get Async MedReport By Name.
        /// </summary>

        public async Task<MedReport> GetMedReportByNameAsync(string MedReportSN)
        {
            // Async name lookup with the same rule.
            if (String.IsNullOrWhiteSpace(MedReportSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetMedReportByNameAsync(MedReportSN);
            }
        }




        /// <summary>
        /// Get MedReports.
        /// </summary>     
        public IList<MedReport> GetMedReports()
        {

            // Returns the model's list unchanged.
            return m_model.GetMedReports();
        }
        /// <summary>
        /// Get MedReports Async
        /// </summary>     
        public async Task<IList<MedReport>> GetMedReportsAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetMedReportsAsync();
        }

		public Album GetAlbumAssociatedToMedReportId(int MedReportId)
        {
			// No zero check here, unlike GetMedReportById, so any id, 0 included, reaches the
			// model.
			return m_model.GetAlbumAssociatedToMedReportId(MedReportId);
        }


        /// <summary>
        /// Delete MedReport Via UnitOfWork
        /// </summary>
        public virtual void DeleteMedReportViaUOW(MedReport MedReport)
        {
            if (MedReport == null)
            {
                // Throws with parameter name "MedReport" for null.
                throw new ArgumentNullException("MedReport");
            }

            m_model.DeleteMedReportViaUOW(MedReport);
        }

        /// <summary>
        /// Delete MedReport
        /// </summary>
        public virtual int DeleteMedReport(MedReport MedReport)
        {
            if (MedReport == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("MedReport");
            }

            return m_model.DeleteMedReport(MedReport);
        }

        /// <summary>
        /// Insert MedReport Via UnitOfWork
        /// </summary>
        public virtual void InsertMedReportViaUOW(MedReport MedReport)
        {
            if (MedReport == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("MedReport");
            }

            m_model.InsertMedReportViaUOW(MedReport);
        }

        public virtual void InsertMedReportsViaUOW(IList<MedReport> MedReports)
        {
            if (MedReports == null)
            {
                // A null list throws; its elements are not checked.
                throw new ArgumentNullException("MedReports");
            }

            m_model.InsertMedReportsViaUOW(MedReports);
        }

        /// <summary>
        /// Insert MedReport
        /// </summary>
        public virtual int InsertMedReport(MedReport MedReport)
        {
            if (MedReport == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("MedReport");
            }

            return m_model.InsertMedReport(MedReport);
        }


        /// <summary>
        /// Update MedReport Via UnitOfWork
        /// </summary>
        public virtual void UpdateMedReportViaUOW(MedReport MedReport)
        {
            if (MedReport == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("MedReport");
            }

            m_model.UpdateMedReportViaUOW(MedReport);
        }

        /// <summary>
        /// Update MedReport 
        /// </summary>
        public virtual int UpdateMedReport(MedReport MedReport)
        {
            if (MedReport == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("MedReport");
            }

            return m_model.UpdateMedReport(MedReport);
        }
        #endregion MedReport


        #region Album
        public void RegisterAlbum(Album Album)
        {
            // Register forwards the Album without a null check.
            m_model.RegisterAlbum(Album);
        }



        /// <summary>
        /// Get Album By Id.
        /// </summary>
        public Album GetAlbumById(int AlbumId)
        {
            // AlbumId 0 returns null; other ids go to the model.
            if (AlbumId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetAlbumById(AlbumId);
            }

        }

        public async Task<Album> GetAlbumByIdAsync(int AlbumId)
        {
            // Async lookup with the zero short-circuit.
            if (AlbumId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetAlbumByIdAsync(AlbumId);
            }
        }



        /// <summary>
        /// Get Album By Name.
        /// </summary>
        public Album GetAlbumByName(string AlbumSN)
        {
            // Blank names give null.
            if (String.IsNullOrWhiteSpace(AlbumSN))
            {
                return null;
            }
            else
            {
                return m_model.GetAlbumByName(AlbumSN);
            }

        }
        /// <summary>
        /// Get Async Album By Name.
        /// </summary>

        public async Task<Album> GetAlbumByNameAsync(string AlbumSN)
        {
            // Async twin of the name lookup.
            if (String.IsNullOrWhiteSpace(AlbumSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetAlbumByNameAsync(AlbumSN);
            }
        }




        /// <summary>
        /// Get Albums.
        /// </summary>     
        public IList<Album> GetAlbums()
        {

            // Returns the model's album list unchanged.
            return m_model.GetAlbums();
        }
        /// <summary>
        /// Get Albums Async
        /// </summary>     
        public async Task<IList<Album>> GetAlbumsAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetAlbumsAsync();
        }



        /// <summary>
        /// Delete Album Via UnitOfWork
        /// </summary>
        public virtual void DeleteAlbumViaUOW(Album Album)
        {
            if (Album == null)
            {
                // Throws with parameter name "Album" for null.
                throw new ArgumentNullException("Album");
            }

            m_model.DeleteAlbumViaUOW(Album);
        }

        /// <summary>
        /// Delete Album
        /// </summary>
        public virtual int DeleteAlbum(Album Album)
        {
            if (Album == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("Album");
            }

            return m_model.DeleteAlbum(Album);
        }

        /// <summary>
        /// Insert Album Via UnitOfWork
        /// </summary>
        public virtual void InsertAlbumViaUOW(Album Album)
        {
            if (Album == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("Album");
            }

            m_model.InsertAlbumViaUOW(Album);
        }

        public virtual void InsertAlbumsViaUOW(IList<Album> Albums)
        {
            if (Albums == null)
            {
                // Only the list reference is guarded.
                throw new ArgumentNullException("Albums");
            }

            m_model.InsertAlbumsViaUOW(Albums);
        }

        /// <summary>
        /// Insert Album
        /// </summary>
        public virtual int InsertAlbum(Album Album)
        {
            if (Album == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("Album");
            }

            return m_model.InsertAlbum(Album);
        }


        /// <summary>
        /// Update Album Via UnitOfWork
        /// </summary>
        public virtual void UpdateAlbumViaUOW(Album Album)
        {
            if (Album == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("Album");
            }

            m_model.UpdateAlbumViaUOW(Album);
        }

        /// <summary>
        /// Update Album 
        /// </summary>
        public virtual int UpdateAlbum(Album Album)
        {
            if (Album == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("Album");
            }

            return m_model.UpdateAlbum(Album);
        }
        #endregion Album

        #region Photo
        public void RegisterPhoto(Photo Photo)
        {
            // Register forwards the Photo without a null check.
            m_model.RegisterPhoto(Photo);
        }



        /// <summary>
        /// Get Photo By Id.
        /// </summary>
        public Photo GetPhotoById(int PhotoId)
        {
            // PhotoId 0 returns null without a model call.
            if (PhotoId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetPhotoById(PhotoId);
            }

        }

        public async Task<Photo> GetPhotoByIdAsync(int PhotoId)
        {
            // Async lookup with the zero short-circuit.
            if (PhotoId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetPhotoByIdAsync(PhotoId);
            }
        }



        /// <summary>
        /// Get Photo By Name.
        /// </summary>
        public Photo GetPhotoByName(string PhotoSN)
        {
            // Blank names return null.
            if (String.IsNullOrWhiteSpace(PhotoSN))
            {
                return null;
            }
            else
            {
                return m_model.GetPhotoByName(PhotoSN);
            }

        }
        /// <summary>
        /// Get Async Photo By Name.
        /// </summary>

        public async Task<Photo> GetPhotoByNameAsync(string PhotoSN)
        {
            // Async name lookup with the same rule.
            if (String.IsNullOrWhiteSpace(PhotoSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetPhotoByNameAsync(PhotoSN);
            }
        }




        /// <summary>
        /// Get Photos.
        /// </summary>     
        public IList<Photo> GetPhotos()
        {

            // Returns the model's photo list unchanged.
            return m_model.GetPhotos();
        }
        /// <summary>
        /// Get Photos Async
        /// </summary>     
        public async Task<IList<Photo>> GetPhotosAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetPhotosAsync();
        }



        /// <summary>
        /// Delete Photo Via UnitOfWork
        /// </summary>
        public virtual void DeletePhotoViaUOW(Photo Photo)
        {
            if (Photo == null)
            {
                // Throws with parameter name "Photo" for null.
                throw new ArgumentNullException("Photo");
            }

            m_model.DeletePhotoViaUOW(Photo);
        }

        /// <summary>
        /// Delete Photo
        /// </summary>
        public virtual int DeletePhoto(Photo Photo)
        {
            if (Photo == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("Photo");
            }

            return m_model.DeletePhoto(Photo);
        }

        /// <summary>
        /// Insert Photo Via UnitOfWork
        /// </summary>
        public virtual void InsertPhotoViaUOW(Photo Photo)
        {
            if (Photo == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("Photo");
            }

            m_model.InsertPhotoViaUOW(Photo);
        }

        public virtual void InsertPhotosViaUOW(IList<Photo> Photos)
        {
            if (Photos == null)
            {
                // Null list refused; an empty one is forwarded.
                throw new ArgumentNullException("Photos");
            }

            m_model.InsertPhotosViaUOW(Photos);
        }

        /// <summary>
        /// Insert Photo
        /// </summary>
        public virtual int InsertPhoto(Photo Photo)
        {
            if (Photo == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("Photo");
            }

            return m_model.InsertPhoto(Photo);
        }


        /// <summary>
        /// Update Photo Via UnitOfWork
        /// </summary>
        public virtual void UpdatePhotoViaUOW(Photo Photo)
        {
            if (Photo == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("Photo");
            }

            m_model.UpdatePhotoViaUOW(Photo);
        }

        /// <summary>
        /// Update Photo 
        /// </summary>
        public virtual int UpdatePhoto(Photo Photo)
        {
            if (Photo == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("Photo");
            }

            return m_model.UpdatePhoto(Photo);
        }
        #endregion Photo

        #region AddOn
        /// <summary>
        /// Register AddOn.
        /// </summary>
        public void RegisterAddOn(AddOn AddOn)
        {
            // Register forwards the AddOn without a null check.
            m_model.RegisterAddOn(AddOn);
        }

        /// <summary>
        /// Get AddOn By Id.
        /// </summary>
        public AddOn GetAddOnById(int AddOnId)
        {
            // AddOnId 0 returns null; any other id is looked up.
            if (AddOnId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetAddOnById(AddOnId);
            }
            
        }
        /// <summary>
        /// Get Async AddOn By Id.
        /// </summary>

        public async Task<AddOn> GetAddOnByIdAsync(int AddOnId)
        {
            // Async lookup with the zero short-circuit.
            if (AddOnId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetAddOnByIdAsync(AddOnId);
            }
        }

        /// <summary>
        /// Get AddOn By Name.
        /// </summary>
        public AddOn GetAddOnByName(string AddOnSN)
        {
            // Blank names give null without a model call.
            if (String.IsNullOrWhiteSpace(AddOnSN))
            {
                return null;
            }
            else
            {
                return m_model.GetAddOnByName(AddOnSN);
            }
            
        }
        /// <summary>
        /// Get Async AddOn By Name.
        /// </summary>

        public async Task<AddOn> GetAddOnByNameAsync(string AddOnSN)
        {
            // Async twin of the name lookup.
            if (String.IsNullOrWhiteSpace(AddOnSN))
            {
                return null;
            }
            else
            {
                return await m_model.GetAddOnByNameAsync(AddOnSN);
            }
        }

		 /// <summary>
        /// Get AddOn By Product Id.
        /// </summary>
        public AddOn GetAddOnByProductId(string AddOnProductId)
        {
            // The product id is text, so it gets the blank-string rule rather than the zero rule:
            // null, "" or "  " return null, and anything else reaches the model unchanged.
            if (String.IsNullOrWhiteSpace(AddOnProductId))
            {
                return null;
            }
            else
            {
                return m_model.GetAddOnByProductId(AddOnProductId);
            }

        }
        /// <summary>
        /// Get Async AddOn By Product Id.
        /// </summary>

        public async Task<AddOn> GetAddOnByProductIdAsync(string AddOnProductId)
        {
            // Async form of the product-id lookup with the same blank-string rule.
            if (String.IsNullOrWhiteSpace(AddOnProductId))
            {
                return null;
            }
            else
            {
                return await m_model.GetAddOnByProductIdAsync(AddOnProductId);
            }
        }

		/// <summary>
        /// Get AddOns.
        /// </summary>     
        public IList<AddOn> GetAddOns()
        {
           
            // Returns the model's add-on list unchanged.
            return m_model.GetAddOns();
        }
        /// <summary>
        /// Get AddOns Async
        /// </summary>     
        public async Task<IList<AddOn>> GetAddOnsAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetAddOnsAsync();
        }
        /// <summary>
        /// Delete AddOn Via UnitOfWork
        /// </summary>
        public virtual void DeleteAddOnViaUOW(AddOn AddOn)
        {
            if (AddOn == null)
            {
                // Throws with parameter name "AddOn" for null.
                throw new ArgumentNullException("AddOn");
            }
            
            m_model.DeleteAddOnViaUOW(AddOn);
        }
        
        /// <summary>
        /// Delete AddOn
        /// </summary>
        public virtual int DeleteAddOn(AddOn AddOn)
        {
            if (AddOn == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("AddOn");
            }
            
            return m_model.DeleteAddOn(AddOn);
        }
        
        /// <summary>
        /// Insert AddOn Via UnitOfWork
        /// </summary>
        public virtual void InsertAddOnViaUOW(AddOn AddOn)
        {
            if (AddOn == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("AddOn");
            }

            m_model.InsertAddOnViaUOW(AddOn);
        }
        
        public virtual void InsertAddOnsViaUOW(IList<AddOn> AddOns)
        {
            if (AddOns == null)
            {
                // Only the list reference is guarded.
                throw new ArgumentNullException("AddOns");
            }

            m_model.InsertAddOnsViaUOW(AddOns);
        }
        
        /// <summary>
        /// Insert AddOn
        /// </summary>
        public virtual int InsertAddOn(AddOn AddOn)
        {
            if (AddOn == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("AddOn");
            }

            return m_model.InsertAddOn(AddOn);
        }
        

        /// <summary>
        /// Update AddOn Via UnitOfWork
        /// </summary>
        public virtual void UpdateAddOnViaUOW(AddOn AddOn)
        {
            if (AddOn == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("AddOn");
            }

            m_model.UpdateAddOnViaUOW(AddOn);
        }

        /// <summary>
        /// Update AddOn 
        /// </summary>
        public virtual int UpdateAddOn(AddOn AddOn)
        {
            if (AddOn == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("AddOn");
            }

            return m_model.UpdateAddOn(AddOn);
        }
        #endregion AddOn
        #region BloodPressureClassification
        /// <summary>
        /// Register BloodPressureClassification.
        /// </summary>
        public void RegisterBloodPressureClassification(BloodPressureClassification BloodPressureClassification)
        {
            // Register forwards without a null check; this section offers no lookup by name.
            m_model.RegisterBloodPressureClassification(BloodPressureClassification);
        }

        /// <summary>
        /// Get BloodPressureClassification By Id.
        /// </summary>
        public BloodPressureClassification GetBloodPressureClassificationById(int BloodPressureClassificationId)
        {
            // An id of 0 returns null; other ids are passed to the model.
            if (BloodPressureClassificationId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetBloodPressureClassificationById(BloodPressureClassificationId);
            }
            
        }
        /// <summary>
        /// Get Async BloodPressureClassification By Id.
        /// </summary>

        public async Task<BloodPressureClassification> GetBloodPressureClassificationByIdAsync(int BloodPressureClassificationId)
        {
            // Async lookup with the zero short-circuit.
            if (BloodPressureClassificationId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetBloodPressureClassificationByIdAsync(BloodPressureClassificationId);
            }
        }


        /// <summary>
        /// Get BloodPressureClassifications.
        /// </summary>     
        public IList<BloodPressureClassification> GetBloodPressureClassifications()
        {
           
            // Returns the model's classification list unchanged.
            return m_model.GetBloodPressureClassifications();
        }
        /// <summary>
        /// Get BloodPressureClassifications Async
        /// </summary>     
        public async Task<IList<BloodPressureClassification>> GetBloodPressureClassificationsAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetBloodPressureClassificationsAsync();
        }
        /// <summary>
        /// Delete BloodPressureClassification Via UnitOfWork
        /// </summary>
        public virtual void DeleteBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                // Throws with parameter name "BloodPressureClassification" for null.
                throw new ArgumentNullException("BloodPressureClassification");
            }
            
            m_model.DeleteBloodPressureClassificationViaUOW(BloodPressureClassification);
        }
        
        /// <summary>
        /// Delete BloodPressureClassification
        /// </summary>
        public virtual int DeleteBloodPressureClassification(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("BloodPressureClassification");
            }
            
            return m_model.DeleteBloodPressureClassification(BloodPressureClassification);
        }
        
        /// <summary>
        /// Insert BloodPressureClassification Via UnitOfWork
        /// </summary>
        public virtual void InsertBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("BloodPressureClassification");
            }

            m_model.InsertBloodPressureClassificationViaUOW(BloodPressureClassification);
        }
        
        public virtual void InsertBloodPressureClassificationsViaUOW(IList<BloodPressureClassification> BloodPressureClassifications)
        {
            if (BloodPressureClassifications == null)
            {
                // A null list throws; its elements are forwarded unchecked.
                throw new ArgumentNullException("BloodPressureClassifications");
            }

            m_model.InsertBloodPressureClassificationsViaUOW(BloodPressureClassifications);
        }
        
        /// <summary>
        /// Insert BloodPressureClassification
        /// </summary>
        public virtual int InsertBloodPressureClassification(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("BloodPressureClassification");
            }

            return m_model.InsertBloodPressureClassification(BloodPressureClassification);
        }
        

        /// <summary>
        /// Update BloodPressureClassification Via UnitOfWork
        /// </summary>
        public virtual void UpdateBloodPressureClassificationViaUOW(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("BloodPressureClassification");
            }

            m_model.UpdateBloodPressureClassificationViaUOW(BloodPressureClassification);
        }

        /// <summary>
        /// Update BloodPressureClassification 
        /// </summary>
        public virtual int UpdateBloodPressureClassification(BloodPressureClassification BloodPressureClassification)
        {
            if (BloodPressureClassification == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("BloodPressureClassification");
            }

            return m_model.UpdateBloodPressureClassification(BloodPressureClassification);
        }

        #endregion BloodPressureClassification
        #region HeightClassification
        /// <summary>
        /// Register HeightClassification.
        /// </summary>
        public void RegisterHeightClassification(HeightClassification HeightClassification)
        {
            // Register forwards the HeightClassification without a null check.
            m_model.RegisterHeightClassification(HeightClassification);
        }

        /// <summary>
        /// Get HeightClassification By Id.
        /// </summary>
        public HeightClassification GetHeightClassificationById(int HeightClassificationId)
        {
            // HeightClassificationId 0 returns null without a model call.
            if (HeightClassificationId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetHeightClassificationById(HeightClassificationId);
            }
            
        }
        /// <summary>
        /// Get Async HeightClassification By Id.
        /// </summary>

        public async Task<HeightClassification> GetHeightClassificationByIdAsync(int HeightClassificationId)
        {
            // Async lookup with the zero short-circuit.
            if (HeightClassificationId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetHeightClassificationByIdAsync(HeightClassificationId);
            }
        }


        /// <summary>
        /// Get HeightClassifications.
        /// </summary>     
        public IList<HeightClassification> GetHeightClassifications()
        {
           
            // Returns the model's list unchanged.
            return m_model.GetHeightClassifications();
        }
        /// <summary>
        /// Get HeightClassifications Async
        /// </summary>     
        public async Task<IList<HeightClassification>> GetHeightClassificationsAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetHeightClassificationsAsync();
        }
        /// <summary>
        /// Delete HeightClassification Via UnitOfWork
        /// </summary>
        public virtual void DeleteHeightClassificationViaUOW(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                // Throws with parameter name "HeightClassification" for null.
                throw new ArgumentNullException("HeightClassification");
            }
            
            m_model.DeleteHeightClassificationViaUOW(HeightClassification);
        }
        
        /// <summary>
        /// Delete HeightClassification
        /// </summary>
        public virtual int DeleteHeightClassification(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("HeightClassification");
            }
            
            return m_model.DeleteHeightClassification(HeightClassification);
        }
        
        /// <summary>
        /// Insert HeightClassification Via UnitOfWork
        /// </summary>
        public virtual void InsertHeightClassificationViaUOW(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("HeightClassification");
            }

            m_model.InsertHeightClassificationViaUOW(HeightClassification);
        }
        
        public virtual void InsertHeightClassificationsViaUOW(IList<HeightClassification> HeightClassifications)
        {
            if (HeightClassifications == null)
            {
                // Only a null list is refused.
                throw new ArgumentNullException("HeightClassifications");
            }

            m_model.InsertHeightClassificationsViaUOW(HeightClassifications);
        }
        
        /// <summary>
        /// Insert HeightClassification
        /// </summary>
        public virtual int InsertHeightClassification(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("HeightClassification");
            }

            return m_model.InsertHeightClassification(HeightClassification);
        }
        

        /// <summary>
        /// Update HeightClassification Via UnitOfWork
        /// </summary>
        public virtual void UpdateHeightClassificationViaUOW(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("HeightClassification");
            }

            m_model.UpdateHeightClassificationViaUOW(HeightClassification);
        }

        /// <summary>
        /// Update HeightClassification 
        /// </summary>
        public virtual int UpdateHeightClassification(HeightClassification HeightClassification)
        {
            if (HeightClassification == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("HeightClassification");
            }

            return m_model.UpdateHeightClassification(HeightClassification);
        }

        #endregion HeightClassification
        #region SugarLevelClassification
        /// <summary>
        /// Register SugarLevelClassification.
        /// </summary>
        public void RegisterSugarLevelClassification(SugarLevelClassification SugarLevelClassification)
        {
            // Register forwards without a null check.
            m_model.RegisterSugarLevelClassification(SugarLevelClassification);
        }

        /// <summary>
        /// Get SugarLevelClassification By Id.
        /// </summary>
        public SugarLevelClassification GetSugarLevelClassificationById(int SugarLevelClassificationId)
        {
            // An id of 0 returns null; other ids go to the model.
            if (SugarLevelClassificationId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetSugarLevelClassificationById(SugarLevelClassificationId);
            }
            
        }
        /// <summary>
        /// Get Async SugarLevelClassification By Id.
        /// </summary>

        public async Task<SugarLevelClassification> GetSugarLevelClassificationByIdAsync(int SugarLevelClassificationId)
        {
            // Async lookup with the zero short-circuit.
            if (SugarLevelClassificationId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetSugarLevelClassificationByIdAsync(SugarLevelClassificationId);
            }
        }


        /// <summary>
        /// Get SugarLevelClassifications.
        /// </summary>     
        public IList<SugarLevelClassification> GetSugarLevelClassifications()
        {
           
            // Returns the model's list unchanged.
            return m_model.GetSugarLevelClassifications();
        }
        /// <summary>
        /// Get SugarLevelClassifications Async
        /// </summary>     
        public async Task<IList<SugarLevelClassification>> GetSugarLevelClassificationsAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetSugarLevelClassificationsAsync();
        }
        /// <summary>
        /// Delete SugarLevelClassification Via UnitOfWork
        /// </summary>
        public virtual void DeleteSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                // Throws with parameter name "SugarLevelClassification" for null.
                throw new ArgumentNullException("SugarLevelClassification");
            }
            
            m_model.DeleteSugarLevelClassificationViaUOW(SugarLevelClassification);
        }
        
        /// <summary>
        /// Delete SugarLevelClassification
        /// </summary>
        public virtual int DeleteSugarLevelClassification(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("SugarLevelClassification");
            }
            
            return m_model.DeleteSugarLevelClassification(SugarLevelClassification);
        }
        
        /// <summary>
        /// Insert SugarLevelClassification Via UnitOfWork
        /// </summary>
        public virtual void InsertSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("SugarLevelClassification");
            }

            m_model.InsertSugarLevelClassificationViaUOW(SugarLevelClassification);
        }
        
        public virtual void InsertSugarLevelClassificationsViaUOW(IList<SugarLevelClassification> SugarLevelClassifications)
        {
            if (SugarLevelClassifications == null)
            {
                // Only the list reference is checked.
                throw new ArgumentNullException("SugarLevelClassifications");
            }

            m_model.InsertSugarLevelClassificationsViaUOW(SugarLevelClassifications);
        }
        
        /// <summary>
        /// Insert SugarLevelClassification
        /// </summary>
        public virtual int InsertSugarLevelClassification(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("SugarLevelClassification");
            }

            return m_model.InsertSugarLevelClassification(SugarLevelClassification);
        }
        

        /// <summary>
        /// Update SugarLevelClassification Via UnitOfWork
        /// </summary>
        public virtual void UpdateSugarLevelClassificationViaUOW(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("SugarLevelClassification");
            }

            m_model.UpdateSugarLevelClassificationViaUOW(SugarLevelClassification);
        }

        /// <summary>
        /// Update SugarLevelClassification 
        /// </summary>
        public virtual int UpdateSugarLevelClassification(SugarLevelClassification SugarLevelClassification)
        {
            if (SugarLevelClassification == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("SugarLevelClassification");
            }

            return m_model.UpdateSugarLevelClassification(SugarLevelClassification);
        }

        #endregion SugarLevelClassification
        #region WeightClassification
        /// <summary>
        /// Register WeightClassification.
        /// </summary>
        public void RegisterWeightClassification(WeightClassification WeightClassification)
        {
            // Register forwards the WeightClassification without a null check.
            m_model.RegisterWeightClassification(WeightClassification);
        }

        /// <summary>
        /// Get WeightClassification By Id.
        /// </summary>
        public WeightClassification GetWeightClassificationById(int WeightClassificationId)
        {
            // WeightClassificationId 0 returns null immediately.
            if (WeightClassificationId == 0)
            {
                return null;
            }
            else
            {
                return m_model.GetWeightClassificationById(WeightClassificationId);
            }
            
        }
        /// <summary>
        /// Get Async WeightClassification By Id.
        /// </summary>

        public async Task<WeightClassification> GetWeightClassificationByIdAsync(int WeightClassificationId)
        {
            // Async lookup with the zero short-circuit.
            if (WeightClassificationId == 0)
            {
                return null;
            }
            else
            {
                return await m_model.GetWeightClassificationByIdAsync(WeightClassificationId);
            }
        }


        /// <summary>
        /// Get WeightClassifications.
        /// </summary>     
        public IList<WeightClassification> GetWeightClassifications()
        {
           
            // Returns the model's list unchanged.
            return m_model.GetWeightClassifications();
        }
        /// <summary>
        /// Get WeightClassifications Async
        /// </summary>     
        public async Task<IList<WeightClassification>> GetWeightClassificationsAsync()
        {
            // Awaits and returns the model's list.
            return await m_model.GetWeightClassificationsAsync();
        }
        /// <summary>
        /// Delete WeightClassification Via UnitOfWork
        /// </summary>
        public virtual void DeleteWeightClassificationViaUOW(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                // Throws with parameter name "WeightClassification" for null.
                throw new ArgumentNullException("WeightClassification");
            }
            
            m_model.DeleteWeightClassificationViaUOW(WeightClassification);
        }
        
        /// <summary>
        /// Delete WeightClassification
        /// </summary>
        public virtual int DeleteWeightClassification(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                // Guard, then the model's int.
                throw new ArgumentNullException("WeightClassification");
            }
            
            return m_model.DeleteWeightClassification(WeightClassification);
        }
        
        /// <summary>
        /// Insert WeightClassification Via UnitOfWork
        /// </summary>
        public virtual void InsertWeightClassificationViaUOW(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                // Guarded unit-of-work insert.
                throw new ArgumentNullException("WeightClassification");
            }

            m_model.InsertWeightClassificationViaUOW(WeightClassification);
        }
        
        public virtual void InsertWeightClassificationsViaUOW(IList<WeightClassification> WeightClassifications)
        {
            if (WeightClassifications == null)
            {
                // A null list throws; an empty one is forwarded.
                throw new ArgumentNullException("WeightClassifications");
            }

            m_model.InsertWeightClassificationsViaUOW(WeightClassifications);
        }
        
        /// <summary>
        /// Insert WeightClassification
        /// </summary>
        public virtual int InsertWeightClassification(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                // Null guard, then the model's insert result.
                throw new ArgumentNullException("WeightClassification");
            }

            return m_model.InsertWeightClassification(WeightClassification);
        }
        

        /// <summary>
        /// Update WeightClassification Via UnitOfWork
        /// </summary>
        public virtual void UpdateWeightClassificationViaUOW(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                // Unit-of-work update after the guard.
                throw new ArgumentNullException("WeightClassification");
            }

            m_model.UpdateWeightClassificationViaUOW(WeightClassification);
        }

        /// <summary>
        /// Update WeightClassification 
        /// </summary>
        public virtual int UpdateWeightClassification(WeightClassification WeightClassification)
        {
            if (WeightClassification == null)
            {
                // Update returning the model's int.
                throw new ArgumentNullException("WeightClassification");
            }

            return m_model.UpdateWeightClassification(WeightClassification);
        }

        #endregion WeightClassification

        public IList<WeightClassification> GetAllWeightAndHeightClassifications()
        {
            // Despite the name, the result is typed as a list of WeightClassification; it is the
            // model's list, returned without any merging or filtering here.
            return m_model.GetAllWeightAndHeightClassifications();
        }
    }
}
