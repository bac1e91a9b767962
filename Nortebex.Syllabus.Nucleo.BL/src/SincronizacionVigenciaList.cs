/*
 * Batch activity that runs one stored procedure on the "SyllabusBatch" database and returns an
 * empty result. Its parameter and result classes carry no data.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using Nortebex.Syllabus.Framework.Dal;

    public class SincronizacionVigenciaActividad : IActividad<IActividadParametro, SincronizacionVigenciaResultado>
    {
        #region [ Metodos ]

        public SincronizacionVigenciaResultado Ejecutar(IActividadParametro parametro)
        {
            // Uses the named "SyllabusBatch" connection rather than the default one. The using
            // block disposes it after the call.
            using (var dba = DatabaseFactory.CreateDatabase("SyllabusBatch"))
            {
                var cmd = dba.CreateSPCommand("PKG_SGA_ACT_VIGENCIA.PRC_VIGENTE");
                dba.ExecuteNonQuery(cmd);
            }

            // The result has no members, so it only signals that the procedure finished. An
            // exception from the procedure propagates to the caller instead.
            var resultado = new SincronizacionVigenciaResultado();
            return resultado;
        }

        #endregion
    }

    /// <summary>
    /// Ejecutar never reads its parameter, so this class carries nothing.
    /// </summary>
    public class SincronizacionVigenciaParametro : IActividadParametro
    { }

    public class SincronizacionVigenciaResultado : IActividadResultado
    { }
}
