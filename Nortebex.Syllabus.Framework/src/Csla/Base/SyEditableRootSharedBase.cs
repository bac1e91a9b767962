using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    ///   Base de negocio para crear un objeto raiz editable tipado.
    ///   Soporte para PermissionToken contra la base de datos de seguridad
    /// </summary>
    /// <typeparam name="T">Tipo de Objeto</typeparam>
    [Serializable]
    [NotAuthorize]
    public abstract class SyEditableRootSharedBase<T> : SyEditableRootBase<T>, ISharedClass<T>
        where T : SyBusinessBase<T>, IEntity
    {
        /// <summary>
        /// Public field and property both expose the same value; writing either changes what Save
        /// uses.
        /// </summary>
        public string _CodigoFuncionalidad;

        public string CodigoFuncionalidad
        {
            get { return _CodigoFuncionalidad; }
            set { _CodigoFuncionalidad = value; }
        }

        /// <summary>
        /// Stores the functionality code before saving so the save can carry it along.
        /// </summary>
        public T Save(string codigoFuncionalidad)
        {
            CodigoFuncionalidad = codigoFuncionalidad;
            return Save();
        }
    }
}
