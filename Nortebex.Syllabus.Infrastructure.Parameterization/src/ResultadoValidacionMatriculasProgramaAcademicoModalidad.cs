#region Referencias


#endregion

namespace Nortebex.Syllabus.Infrastructure.Parameterization
{
    /// <summary>
    /// Cálculo del número de matrículas en base a los programas académicos que se parametriza
    /// </summary>
    public class ResultadoValidacionMatriculasProgramaAcademicoModalidad : IResultadoValidacion
    {

        #region Propiedades:
        /// <summary>
        /// Upper limit of academic programmes taken from the rule parameters, returned alongside
        /// the outcome.
        /// </summary>
        public int NumeroMaximoProgramasParametrizacion { set; get; }
        #endregion

        #region Miembros de IResultadoValidacion
        public bool Succes { get; set; }
        public string Message { get; set; }
        #endregion
    }
}
