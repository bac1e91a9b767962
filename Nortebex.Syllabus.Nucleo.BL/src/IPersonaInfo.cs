#region Referencias

using System;
using System.Collections.Generic;

#endregion

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define el contrato de lo que necesita una persona  
    /// para realizar el logueo de identidad con el portal. Estos
    /// son los datos minimos que puede consultar. Esto es útil
    /// en los procesos donde se quiera obtener solo información limitada
    /// pero relevantes de una persona. Además en estos métodos 
    /// se busca que se puedan retornar solo personas activas.
    /// </summary>
    public interface IPersonaInfo
    {
        #region Propiedades

        /// <summary>
        /// Id de la persona que se quiere consultar.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Tipo de identificación de la persona.
        /// </summary>
        int TipoIdentificacionId { get; }

        /// <summary>
        /// Identificación de la persona. Número.
        /// </summary>
        string Identificacion { get; }

        /// <summary>
        /// Primer nombre de la persona.
        /// </summary>
        string PrimerNombre { get; }
        
        /// <summary>
        /// segundo nombre de la persona.
        /// </summary>
        string SegundoNombre { get; }

        /// <summary>
        /// Primer apellido de la persona.
        /// </summary>
        string PrimerApellido { get; }

        /// <summary>
        /// Segundo apellido de la persona.
        /// </summary>
        string SegundoApellido { get; }

        /// <summary>
        /// Género de la persona.
        /// </summary>
        string Genero { get; }

        /// <summary>
        /// Estado civil de la persona.
        /// </summary>
        string EstadoCivil { get; }

        /// <summary>
        /// Fecha de nacimiento de la persona.
        /// </summary>
        DateTime FechaNacimiento { get; }

        /// <summary>
        /// Nacionalidad de la persona.
        /// </summary>
        string Nacionalidad { get; }

        /// <summary>
        /// Tells whether the person holds the role with the given code, as listed in Roles through
        /// IPersonaRolInfo.Codigo.
        /// </summary>
        bool IsRol(string codigo);

        #endregion

        #region Colecciones

        /// <summary>
        /// Teléfonos asociados a la persona.
        /// </summary>
        List<IPersonaTelefonoInfo> Telefonos { get; }

        /// <summary>
        /// Correos asociados a la persona.
        /// </summary>
        List<IPersonaCorreoInfo> Correos { get; }

        /// <summary>
        /// Roles asociados a la persona.
        /// </summary>
        List<IPersonaRolInfo> Roles { get; }

        /// <summary>
        /// Direcciones asociadas a la persona.
        /// </summary>
        List<IPersonaDireccionInfo> Direcciones { get; }
        #endregion

    }
}
