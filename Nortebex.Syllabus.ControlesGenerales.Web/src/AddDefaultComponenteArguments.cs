/*
 * Holds a matricula request detail and a success flag that starts false.
 */
using System;
using Nortebex.Syllabus.Matricula.BL;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class AddDefaultComponenteArguments
    {
        public SolicitudMatriculaDetalle detalle;
        public Boolean Succes = false;

    }
}
