using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;


namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    //Datos en memoria
    /// <summary>
    ///	Objeto critetio <see cref="Actividad" />
    /// </summary>
    /// <remarks>
    ///	<para>
    /// Nombre de la tabla o entidad: Actividad.
    ///	</para>
    ///	<para>
    ///	Descripción de la tabla o entidad: Entidad que mantiene los datos de las actividades.
    /// </para>
    ///	<para>
    ///	Propiedades del objeto:
    /// <list type="number">
    ///		<listheader>
    ///			<term>Propiedad</term>
    ///			<description>Descripción </description>
    ///		</listheader>
    ///		<item>
    ///			<term>Descripcion</term>
    ///			<description>Descripción de la actividad.</description>
    ///		</item>
    /// </list>
    /// </para>
    ///	<para>
    ///	Correspondiente a:
    ///	<code>
    ///	Syllabus.ConfiguracionSistema
    ///		Application.ConfiguracionSistema
    ///			Actividad
    ///             Actividad
    ///	</code>
    /// </para>
    /// </remarks>
    [Serializable]
    public class ActividadCriterio : SyCriteriaBase<ActividadCriterio>
    {

        #region Variables


        #endregion

        #region Atributos

        private int _actividadServicioId;
        /// <summary>
        /// Plain int with no validation, so zero or a negative value passes through unchanged.
        /// </summary>
        public int ActividadServicioId
        {
            get { return _actividadServicioId; }
            set { _actividadServicioId = value; }
        }

        /// <summary>
        /// The constructor always initializes this to an empty list, but the public setter can
        /// still replace it with null, so consumers should not assume it is non-null.
        /// </summary>
        private List<ContextoCriteria> _ambitos;
        public List<ContextoCriteria> Ambitos
        {
            get { return _ambitos; }
            set { _ambitos = value; }
        }

        #endregion

        #region Constructores

        public ActividadCriterio()
        {
            // Starts empty so callers can Add context pairs without a null check; an empty list
            // means no context pairs are given.
            Ambitos = new List<ContextoCriteria>();
        }

        #endregion
    }

    /// <summary>
    /// Marked Serializable because ActividadCriterio is and holds a list of these, so serializing
    /// a criterion that contains entries requires this type to be serializable as well.
    /// </summary>
    [Serializable]
    public class ContextoCriteria
    {
        #region Atributos

        /// <summary>
        /// Nothing prevents null, an empty name or the same name appearing twice in one list.
        /// </summary>
        private string _variableNegocio;
        public string VariableNegocio
        {
            get { return _variableNegocio; }
            set { _variableNegocio = value; }
        }

        private int _valor;
        public int Valor
        {
            get { return _valor; }
            set { _valor = value; }
        }

        #endregion

        #region Constructores

        public ContextoCriteria()
        {
        }

        #endregion
    }
}
