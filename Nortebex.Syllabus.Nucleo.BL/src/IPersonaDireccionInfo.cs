/*
 * Address data for a person: street lines, house number, number and reference, plus location
 * levels (country, province, canton, parish, residence zone), each held both as a string and as a
 * Guid. The address type likewise has an id, a name and a Guid.
 */
using System;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Define el contrato necesario para que
    /// una persona de el conjunto de datos
    /// mínimo requerido para una direccion
    /// </summary>
    public interface IPersonaDireccionInfo
    {
        string CallePrincipal { get; set; }

        string CalleSecundaria { get; set; }

        string NumeroCasa { get; set; }

        string Referencia { get; set; }

        int TipoDireccionId { get; set; }

        string TipoDireccionNombre { get; set; }

        int Id { get; set; }

        string  ZonaResidencia { get; set; }

        string Provincia { get; set; }

        string Parroquia { get; set; }

        string Pais { get; set; }

        string Canton { get; set; }

        string Numero { get; set; }

        /// <summary>
        /// Barrio is the only location level with no matching Guid property.
        /// </summary>
        string Barrio { get; set; }

        Guid Guid { get; set; }

        Guid CantonGuid { get; set; }

        Guid PaisGuid { get; set; }

        Guid ParroquiaGuid { get; set; }

        Guid ProvinciaGuid { get; set; }

        Guid ZonaResidenciaGuid { get; set; }

        Guid TipoDireccionGuid { get; set; }

    }
}
