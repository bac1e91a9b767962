namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Define las entidades del modelo de negocio que modelan los ejes funcionales de los formularios de registro.
    /// </summary>
    public abstract class Formularios
    {
        /// <summary>
        /// Define las diferentes operaciones o acciones de registro de las entidades del modelo.
        /// </summary>
        public enum Acciones
        {
            /// <summary>
            /// Numbering starts at 1, so a default 0 value matches no action.
            /// </summary>
            Nuevo =1,
            Modificar = 2,
            Eliminar = 3,
            Visualizar = 4,
            Historial = 5,
            Editar=6,
            Listar=7,
            NuevaVersion = 8,
            Limpiar = 9,
            Buscar=10,
            Guardar=11,
            Integrar=12,
            Validar=13,
            Legalizar=14,
            Autorizar=15,
            Anular=16,
            Cambiar=17,
            AnularMatricula=18,
            AnularComponente=19,
            EntregarRequisitos=20,
            EntregarMaterial=21,
            DevolverMaterial=22,
            UserClaveEva=23,
            HojaMaterial=24,
            VisualizarParalelo=25,
            VisualizarVariacionPrograma=26,
            GenerarReporte=27,
            Tramites=28,
            HistorialIngresoResultados=29,
            VisualizarHorario=30,
            /// <summary>
            /// Shares value 30 with VisualizarHorario, so converting 30 or calling ToString may
            /// give either name.
            /// </summary>
            EditarTramiteCambioEstado=30,
            VisualizaTramiteCambioEstado=31,
            VisualizarSolicitudMatricula=32,
            Cancelar=33, 
            Renovar=34,
        }
    }
}
