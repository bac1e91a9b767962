/*
 * An editable child that links an account to a system. SistemaId and EstadoId are CSLA-registered
 * properties, checked by their attributes and by the rules added here. Estado, Guid, GuidSistema,
 * Nombre and VersionRegistro are plain auto-properties that never pass through SetProperty. New
 * children come from NewCuentaSistema and loaded ones from GetCuentaSistema reading a
 * SafeDataReader. The ObjectFactory attribute sends both to the named factory. Equality and
 * hashing rest on Id alone.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Validations;
using Csla.Validation;
using Csla.Data;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=CuentaSistema;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public partial class CuentaSistema : SyEditableChildBase<CuentaSistema>, IVersionable
    {


        private static PropertyInfo<int> SistemaIdProperty = RegisterProperty<int>(p => p.SistemaId);
        [IdentificadorEnteroValido]
        [Requerido]
        public int SistemaId
        {
            get { return GetProperty(SistemaIdProperty); }
            set { SetProperty(SistemaIdProperty, value); }
        }

        /// <summary>
        /// Estado Txt que no (necesita set) el usuario, se utilizara para campo txt server side
        /// Para obtener el EstadoId relacionar con CumEstados
        /// </summary>
        public string Estado { get; internal set; }

        private static PropertyInfo<int> EstadoIdProperty = RegisterProperty<int>(p => p.EstadoId);
        /// <summary>
        /// EstadoId en valor int que necesita seter el cliente
        /// </summary>
        public int EstadoId
        {
            get { return GetProperty(EstadoIdProperty); }
            set { SetProperty(EstadoIdProperty, value); }
        }

        public Guid Guid { get; internal set; }

        public Guid GuidSistema { get; internal set; }

        public string Nombre { get; set; }


        #region Reglas

        /// <summary>
        /// Calls the base first so that its rules stay in place. It then ties SetCodigoNombre to
        /// EstadoIdProperty, so that rule runs whenever EstadoId changes through SetProperty or its
        /// rules are checked.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule<CuentaSistema>(SetCodigoNombre, EstadoIdProperty);
        }

        #endregion

        #region Factory Methods
        public static CuentaSistema NewCuentaSistema()
        {
            return DataPortal.CreateChild<CuentaSistema>();
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as a parent list, can load a child from a
        /// data reader.
        /// </summary>
        internal static CuentaSistema GetCuentaSistema(SafeDataReader sdr)
        {
            return DataPortal.FetchChild<CuentaSistema>(sdr);
        }
        #endregion

        #region ctr
        private CuentaSistema() { /* require use of factory methods */ }
        #endregion

        /// <summary>
        /// Compares Id only. Two instances with the same Id are equal even when SistemaId or
        /// EstadoId differ, and other must not be null because other.Id is read.
        /// </summary>
        public override bool Equals(CuentaSistema other)
        {
            return this.Id == other.Id;
        }

        /// <summary>
        /// Returns Id itself, so objects that are equal under Equals share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id;
        }

        #region Implementacion de la interfaz IVersionable

        /// <summary>
        /// Plain auto-property that meets IVersionable. It is not registered with CSLA, unlike the
        /// PersonaTelefono version.
        /// </summary>
        public int VersionRegistro { get; set; }
        #endregion


    }
}
