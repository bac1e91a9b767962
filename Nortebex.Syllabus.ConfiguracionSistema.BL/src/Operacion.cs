namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Operación pendiente sobre un ámbito de una actividad del calendario
    /// (<see cref="CalendarioActividadAmbito"/>); el procedimiento de actualización la recibe por
    /// su
    /// nombre en em_operacion.
    /// </summary>
    public enum Operacion
    {
        /// <summary>
        /// El ámbito está como se leyó de la base de datos.
        /// </summary>
        EstadoOriginal,

        /// <summary>
        /// El ámbito se agregó a la actividad y aún no está guardado.
        /// </summary>
        Nuevo,

        /// <summary>
        /// El ámbito guardado se quitó de la actividad; al guardarla se elimina.
        /// </summary>
        Eliminado
    }
}
