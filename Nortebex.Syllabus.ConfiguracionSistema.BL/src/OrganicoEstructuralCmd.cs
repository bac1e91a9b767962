using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Comando que registra un elemento del orgánico estructural mediante su fábrica de objetos
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganicoEstructuralCmd;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class OrganicoEstructuralCmd : SyCommandBase<OrganicoEstructuralCmd>
    {
        /// <summary>
        /// Internal so that the object factory named in the attribute can set the result after it
        /// runs.
        /// </summary>
        internal bool _result;
        /// <summary>
        /// Método que ejecuta el comando usando los parámetros proporcionados.
        /// </summary>
        /// <param name="tipoCargoId">Identificador del tipo de cargo.</param>
        /// <param name="areaFormacionId">Identificador del área de formación.</param>
        /// <param name="unidadAcademicaId">Identificador de la unidad académica.</param>
        /// <param name="nivelAcademicoId">Identificador del nivel académico.</param>
        /// <param name="modalidadId">Identificador del tipo de modalidad.</param>
        /// <param name="programaAcademicoId">Identificador del programa académico.</param>
        /// <returns>Devuelve el valor True en el caso de que la operación se ejecute correctamente.</returns>
        public static bool Execute(int tipoCargoId, int? areaFormacionId, int? unidadAcademicaId, int? nivelAcademicoId, int? modalidadId, int? programaAcademicoId)
        {
            // Only the position type is required; the other ids are nullable and may be passed as
            // null when they do not apply.
            var osc = new OrganicoEstructuralCmd
            {
                TipoCargoId = tipoCargoId,
                AreaFormacionId = areaFormacionId,
                UnidadAcademicaId = unidadAcademicaId,
                NivelAcademicoId = nivelAcademicoId,
                ModalidadId = modalidadId,
                ProgramaAcademicoId = programaAcademicoId
            };

            // The data portal can return a different instance, so the result is read from the
            // returned object and not from the one built here.
            osc = Csla.DataPortal.Execute(osc);

            return osc.Result;
        }

        #region Propiedades
        /// <summary>
        /// Identificador del tipo de cargo
        /// </summary>
        internal int TipoCargoId { get; set; }
        /// <summary>
        /// Identificador del área de formación
        /// </summary>
        internal int? AreaFormacionId { get; set; }
        /// <summary>
        /// Identificador de la unidad académica
        /// </summary>
        internal int? UnidadAcademicaId { get; set; }
        /// <summary>
        /// Identificador del nivel académico
        /// </summary>
        internal int? NivelAcademicoId { get; set; }
        /// <summary>
        /// Identificador del tipo de modalidad
        /// </summary>
        internal int? ModalidadId { get; set; }
        /// <summary>
        /// Identificador del programa académico
        /// </summary>
        internal int? ProgramaAcademicoId { get; set; }

        private OrganicoEstructuralCmd()
        {
        }

        /// <summary>
        /// Resultado de la ejecución del comando
        /// </summary>
        public bool Result
        {
            get { return _result; }
        }
        #endregion
    }
}
