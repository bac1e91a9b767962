namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene los codigos de los servicios web.
    /// </summary>
    public static class ConstantesWebServices
    {
        #region Servicios Web
        /// <summary>
        /// Web service identifier; callers match this exact string, so its spelling must stay as it
        /// is.
        /// </summary>
        public const string SolicutudMaticulaPagoWebService = "SolicitudMatricula.Pago";
        #endregion
    }
}
