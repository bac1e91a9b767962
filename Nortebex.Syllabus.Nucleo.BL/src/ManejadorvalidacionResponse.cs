/*
 * Plain holder pairing a message string with a boolean outcome, both freely settable.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel.DataAnnotations;


namespace Nortebex.Syllabus.Nucleo.BL
{
    public class ManejadorvalidacionResponse
    {

        public String mensaje { get; set; }
        public bool resulado { get; set; }

    }
}
