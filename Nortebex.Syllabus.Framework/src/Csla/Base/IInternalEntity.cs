namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Define que una entidad va ha tener metodos internos disponibles solo dentro de x assembly o en assemblies amigables
    /// Este assembly no tiene privilegios para invocarlos
    /// </summary>
    internal interface IInternalEntity : IEntity
    {
        /// <summary>
        /// Limpia el id generado en la base de datos cuando la entidad es de tipo child
        /// <see cref="EntidadAdministracion{T}.ClearId(Security.Bases.IEntidadAdministracion)"/>
        /// </summary>
        /// <param name="value">valor a establecer para el id</param>
        void SetId(int value);
    }
}
