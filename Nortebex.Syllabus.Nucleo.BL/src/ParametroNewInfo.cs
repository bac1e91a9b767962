namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Csla;
    using Csla.Data;
    using Csla.Validation;

    using Framework.Csla;
    using Framework.Csla.Base;

    using Recursos.BL;

    /// <summary>
    /// Read-only parameter row. Setters are internal, so only this assembly fills it.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=ParametroNewInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ParametroNewInfo : SyReadOnlyChildBase<ParametroNewInfo>
    {
        #region CallMethods
        #region common

        /// <summary>
        /// Codigo del parametro
        /// </summary>
        public string Codigo { get; internal set; }

        /// <summary>
        /// La categoria del parametro
        /// </summary>
        public string Categoria { get; internal set; }

        /// <summary>
        /// El identificador de la categoria
        /// </summary>
        public int CategoriaId { get; internal set; }

        /// <summary>
        /// El tipo de dato
        /// </summary>
        public string TipoDato { get; internal set; }

        /// <summary>
        /// El identificador del tipodato
        /// </summary>
        public int TipoDatoId { get; internal set; }

        /// <summary>
        /// El nombre del parámetro
        /// </summary>
        public string Nombre { get; internal set; }

        /// <summary>
        /// La descripción del parámetro
        /// </summary>
        public string Descripcion { get; internal set; }

#pragma warning disable 109
        /// <summary>
        /// El valor del parametro
        /// </summary>
        internal new object Valor
        {
            // Valor is declared new with warning CS0109 suppressed. CS0109 is raised when new
            // hides nothing, so this compiles whether or not the base class has a Valor member.
            get { return _valor; }
            set { _valor = value; }
        }
#pragma warning restore 109
        /// <summary>
        /// Internal field, so code in this assembly can set the value without the property. It is
        /// typed object, and readers must cast it.
        /// </summary>
        internal object _valor;

        /// <summary>
        /// Indica si es editable el parámetro
        /// </summary>
        public bool EsEditable { get; internal set; }
        #endregion

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private so rows are built only through the factory.
        /// </summary>
        private ParametroNewInfo()
        { }

        /// <summary>
        /// Builds the row from the reader's current record. The caller positions the reader and
        /// keeps ownership of it.
        /// </summary>
        public static ParametroNewInfo GetAdmisionInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<ParametroNewInfo>(childData);
        }
        #endregion
    }
}
