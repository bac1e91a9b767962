/*
 * Persists Windows Workflow instances for the runtime by overriding WorkflowPersistenceService and
 * sending each read and write to SPPersistenciaFlujoTrabajo. Saving serializes the root activity
 * together with its status, blocked flag, info, next timer and an ownership timeout. Loading
 * fetches those bytes and restores the activity. Most store calls carry _serviceId, a Guid created
 * per service object, as the owner. With the constructor's settings, idle instances are unloaded
 * and ownership never expires.
 */
using System;
using Nortebex.Syllabus.Framework.Workflow.Persistence;
using System.Data;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Runtime.Hosting;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;
using Oracle.DataAccess;



namespace Nortebex.Syllabus.Framework.Workflow.Services
{
    public class ServicioPersistenciaOracle : WorkflowPersistenceService
		{
           public static readonly TimeSpan MaxInterval = new TimeSpan(30, 0, 0, 0);


        #region Miembros de Campo

        /// <summary>
        /// Returned by UnloadOnIdle; the constructor sets it to true, so the runtime persists and
        /// unloads each instance once it goes idle.
        /// </summary>
        private bool unloadOnIdle;
       
        /// <summary>
        /// Set to TimeSpan.MaxValue by the constructor, and OwnershipTimeout turns that into
        /// DateTime.MaxValue.
        /// </summary>
        private readonly TimeSpan instanceOwnershipDuration;
        /// <summary>
        /// Created once per service object and passed to the store calls for saving, loading and
        /// unlocking.
        /// </summary>
        private readonly Guid _serviceId;

        #endregion


        #region Propiedades

        private DateTime OwnershipTimeout
        {
            get
            {
                // Checked first because UtcNow plus TimeSpan.MaxValue overflows DateTime and
                // throws; a one-hour duration would instead yield UtcNow plus one hour.
                if (instanceOwnershipDuration == TimeSpan.MaxValue)
                {
                    return DateTime.MaxValue;
                }
                return DateTime.UtcNow + instanceOwnershipDuration;
            }
        }

        #endregion

        #region Constructores

        public ServicioPersistenciaOracle() : base()
        {
           unloadOnIdle = true;
           instanceOwnershipDuration = TimeSpan.MaxValue;
           _serviceId = Guid.NewGuid();
        }

        #endregion

        #region Métodos

        protected override void SaveCompletedContextActivity(Activity activity)
        {
          // The context Guid is read as an object, turned into text and parsed back, so g holds
          // the ActivityContextGuidProperty value.
          Guid g = new Guid(activity.GetValue(Activity.ActivityContextGuidProperty).ToString());
          byte[] activityByte = GetDefaultSerializedForm(activity);
          SPPersistenciaFlujoTrabajo.InsertarInstanciaCompleta(g, activityByte, this._serviceId);
        }

        protected override void SaveWorkflowInstanceState(Activity rootActivity, bool unlock)
        {
            if (rootActivity == null)
            {
                throw new ArgumentNullException("rootActivity");
            }

            InstanciaWorkflowDTO instanciaWorkflow = new InstanciaWorkflowDTO();
            instanciaWorkflow.InstanceId = new Guid(rootActivity.GetValue(Activity.ActivityContextGuidProperty).ToString());
            instanciaWorkflow.Status = GetWorkflowStatus(rootActivity);
            instanciaWorkflow.IsBlocked = GetIsBlocked(rootActivity);
            instanciaWorkflow.Info = GetSuspendOrTerminateInfo(rootActivity);
            instanciaWorkflow.StateId = (Guid)rootActivity.GetValue(Activity.ActivityContextGuidProperty);
            instanciaWorkflow.Unlock = unlock;
            // Only running instances keep their state in this first save; completed or terminated
            // ones store an empty array here and get their full form further down.
            if ((instanciaWorkflow.Status != WorkflowStatus.Completed) && (instanciaWorkflow.Status != WorkflowStatus.Terminated))
            {
               instanciaWorkflow.StateInstance = GetDefaultSerializedForm(rootActivity);
            }
            else
            {
               instanciaWorkflow.StateInstance = new byte[0];
            }

            // Guarda la fecha del próximo evento de temporizador del workflow
            TimerEventSubscription nextTimer = ((TimerEventSubscriptionCollection)rootActivity.GetValue(TimerEventSubscriptionCollection.TimerCollectionProperty)).Peek();
            if (nextTimer == null)
            {
               instanciaWorkflow.NextTimer = null;
            }
            else
            {
               instanciaWorkflow.NextTimer = nextTimer.ExpiresAt;
            }

            SPPersistenciaFlujoTrabajo.GuardarInstanciaWorkflow(instanciaWorkflow.InstanceId, instanciaWorkflow.StateInstance, (Int32)instanciaWorkflow.Status, Convert.ToInt32(instanciaWorkflow.Unlock), Convert.ToInt32(instanciaWorkflow.IsBlocked), instanciaWorkflow.Info, this._serviceId, OwnershipTimeout, instanciaWorkflow.NextTimer);

            // Runs after GuardarInstanciaWorkflow, so finished instances are also recorded with
            // their full serialized form, keyed by StateId rather than _serviceId.
            if ((instanciaWorkflow.Status == WorkflowStatus.Completed) || (instanciaWorkflow.Status == WorkflowStatus.Terminated))
            {
               instanciaWorkflow.StateInstance = GetDefaultSerializedForm(rootActivity);
               SPPersistenciaFlujoTrabajo.InsertarInstanciaCompleta(instanciaWorkflow.InstanceId, instanciaWorkflow.StateInstance, instanciaWorkflow.StateId);
            }
        }

        protected override Activity LoadCompletedContextActivity(Guid scopeId, Activity outerActivity)
        {
            // SaveCompletedContextActivity writes completed context activities, but they cannot be
            // read back here; every request throws.
            throw new System.NotSupportedException();
        }

        protected override Activity LoadWorkflowInstanceState(Guid instanceId)
        {
			// Sends the owner id and the ownership timeout along with the instance id, and the
			// returned bytes are restored with no outer activity.
			byte[] bytesWorkflow = SPPersistenciaFlujoTrabajo.RecuperarInstanciaWorkflow(instanceId, this._serviceId, OwnershipTimeout);
           
			Activity workflowGuardado = WorkflowPersistenceService.RestoreFromDefaultSerializedForm(bytesWorkflow, null);
			return workflowGuardado;
        }

        protected override bool UnloadOnIdle(Activity activity)
        {
            return unloadOnIdle;
        }

        protected override void UnlockWorkflowInstanceState(Activity rootActivity)
        {

          // The instance id comes from WorkflowEnvironment, not from rootActivity.
          SPPersistenciaFlujoTrabajo.DesbloquearInstanciaWorkflow(WorkflowEnvironment.WorkflowInstanceId,this._serviceId);
        }

       #endregion
		
		}

}
