/*
 * Entities with a required creation date and an optional, nullable expiry date.
 */
using System;

namespace Nortebex.Syllabus.Nucleo.BL
{
    public interface IEntityWithExpiration
    {
        DateTime FechaCreacion { get; set; }

        DateTime? FechaCaducidad { get; set; }
    }
}
