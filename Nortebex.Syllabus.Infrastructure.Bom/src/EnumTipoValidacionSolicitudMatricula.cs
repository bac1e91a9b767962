namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Tipo de validación que se aplica a una solicitud de matrícula.
    /// </summary>
    public enum EnumTipoValidacionSolicitudMatricula
    {
        /// <summary>
        /// Se valida por créditos.
        /// </summary>
        Credit,

        /// <summary>
        /// Se valida por el valor común de la parametrización.
        /// </summary>
        CommonValue
    }
}
