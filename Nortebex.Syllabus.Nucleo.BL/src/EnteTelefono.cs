using System;
using Csla;
using Csla.Core;
using Csla.Data;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Nucleo.BL.Entes;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion de la Entidad EnteTelefono
    /// </summary>
    [Serializable]
    public class EnteTelefono : BusinessBase<EnteTelefono>
    {
        #region Atributos

        /// <summary>
        /// Each PropertyInfo is registered once per type; Id is not marked with the integer
        /// identifier validation that OperadoraId and TipoId carry.
        /// </summary>
        private static PropertyInfo<int> IdProperty = RegisterProperty<int>(_ => _.Id);
        private static PropertyInfo<int> OperadoraIdProperty = RegisterProperty<int>(_ => _.OperadoraId);
        private static PropertyInfo<int> TipoIdProperty = RegisterProperty<int>(_ => _.TipoId);
        private static PropertyInfo<string> NumeroProperty = RegisterProperty<string>(_ => _.Numero);
        /// <summary>
        /// Extension is nullable, so a phone without an extension keeps null instead of zero.
        /// </summary>
        private static PropertyInfo<int?> ExtensionProperty = RegisterProperty<int?>(_ => _.Extension);

        #endregion Atributos

        #region Propiedades
        /// <summary>
        /// Obtiene o establece el Id de la entidad EnteTelefono
        /// </summary>
        public int Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el Id de la Operadora
        /// </summary>
        [IdentificadorEnteroValido]
        public int OperadoraId
        {
            get { return GetProperty(OperadoraIdProperty); }
            set { SetProperty(OperadoraIdProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el Id del Tipo
        /// </summary>
        [IdentificadorEnteroValido]
        public int TipoId
        {
            get { return GetProperty(TipoIdProperty); }
            set { SetProperty(TipoIdProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el Número de Teléfono de la Persona
        /// </summary>  
        [NumeroTelefono]
        public string Numero
        {
            get { return GetProperty(NumeroProperty); }
            set { SetProperty(NumeroProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece el Número de Extensión
        /// </summary>        
        [NumeroTelefono]
        public int? Extension
        {
            get { return GetProperty(ExtensionProperty); }
            set { SetProperty(ExtensionProperty, value); }
        }
        #endregion Propiedades
        #region Reglas Comunes
        /// <summary>
        /// Método que añade las reglas de negocio necesarias para el objeto EnteTelefono.
        /// </summary>

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
        }

        #endregion        
        #region Constructores
        /// <summary>
        /// Constructor para la creación de una nueva instancia de la entidad EnteTelefono.
        /// </summary>
        private EnteTelefono()
        {

        }

        /// <summary>
        /// Creates the phone as a child object, so it has no data portal root of its own and is
        /// saved through its owning ente.
        /// </summary>
        public static EnteTelefono NewEnteTelefono()
        {
            return DataPortal.CreateChild<EnteTelefono>();
        }

        /// <summary>
        /// Constructor para LCD
        /// </summary>
        public EnteTelefono(string numero, int operadora, int extension, int tipo)
        {

            // LoadProperty sets values without running business rules or marking the object dirty,
            // so an object built here is not validated until a rule check is run.
            LoadProperty(NumeroProperty, numero);
            LoadProperty(OperadoraIdProperty, operadora);
            // The int argument is widened to int?, so this constructor never leaves Extension
            // null; zero is stored as zero.
            LoadProperty(ExtensionProperty, extension);
            LoadProperty(TipoIdProperty, tipo);
        }

        #endregion

        #region Insercion
        /// <summary>
        /// Insercion del telefono como hijo del ente.
        /// </summary>
        /// <param name="ente2"></param>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void Child_Insert(IEnte ente2)
        {
        }

        /// <summary>
        /// Modificacion del telefono como hijo del ente.
        /// </summary>
        /// <param name="ente2"></param>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void Child_Update(IEnte ente2)
        {
        }
        #endregion
    }
}
