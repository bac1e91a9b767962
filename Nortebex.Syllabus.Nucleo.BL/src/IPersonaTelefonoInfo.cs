using System;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define los metodos necesarios para obtener información
    /// basica sobre los telefonos de una persona.
    /// </summary>
    public interface IPersonaTelefonoInfo
    {
        /// <summary>
        /// Read-only phone data; TipoTelefono and Operadora come both as display text and as Guid
        /// references.
        /// </summary>
        string TipoTelefono { get; }

        string Operadora { get; }

        string Numero { get; }

        Guid Guid { get; }

        int CodigoPais { get; }

        string CodigoArea { get; }

        int Extension { get; }

        Guid TipoTelefonoGuid { get; }

        Guid OperadoraGuid { get; }
    }
}
