namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase utilizada para validar los diferentes tipos de identificaciones
    /// </summary>
    public class ValidadorIdentificacion
    {
        #region Atributos y Propiedades

        private IManejador objCedula;
        private IManejador objDni;
        private IManejador objRuc;
        private IManejador objPasaporte;
        private IManejador objExcepciones;

        #endregion

        #region Constructores y Finalizadores

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ValidadorIdentificacion"/>.
        /// </summary>
        public ValidadorIdentificacion()
        {
            objCedula = new ManejadorCedula();
            objDni = new ManejadorDNI();
            objRuc = new ManejadorRUC();
            objPasaporte = new ManejadorPasaporte();
            objExcepciones = new ManejadorIdentificacionExcepciones();

            // The chain order is cedula, DNI, RUC, passport, then exceptions; each handler passes
            // requests it does not take to the next one, so the exceptions handler is reached
            // last.
            objCedula.setSuccessor(objDni);

            objDni.setSuccessor(objRuc);

            objRuc.setSuccessor(objPasaporte);

            objPasaporte.setSuccessor(objExcepciones);
        }

        #endregion

        #region Metodos con Logica de Negocio

        /// <summary>
        /// Valida la identificacion ingresada
        /// </summary>
        /// <param name="tipo">El tipo de identificación.</param>
        /// <param name="identificacion">La identificacion.</param>
        /// <returns>Respuesta con el resultado de la validacion de la identificacion</returns>
        public ManejadorvalidacionResponse ValidaIdentificacion(string tipo, string identificacion)
        {

            // The whole chain runs twice with the same input; only the second result is returned.
            objCedula.HandleRequest(tipo, identificacion);
            return  objCedula.HandleRequest(tipo, identificacion);
        }

        #endregion
    }
}
