using System;
using Csla;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Metadatos de solo lectura de la configuración de un atributo extendido, los que lleva
    /// <see cref="EstudianteAtributoExtendido.Metadato"/>.
    /// </summary>
    /// <remarks>
    /// Ningún código recupera ni lee estos metadatos; la clase da el tipo de la propiedad.
    /// </remarks>
    [Serializable]
    public class AtributoConfiguracionInfo : ReadOnlyBase<AtributoConfiguracionInfo>
    {
        private AtributoConfiguracionInfo()
        {
        }
    }
}
