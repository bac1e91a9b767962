/*
 * Bundles a grid panel, a PotencialMallaMatriculacion and a JavaScript object name so they can
 * travel together as one argument. Every property has a private setter, so the three values are
 * fixed once the constructor has run.
 */
using System;
using Ext.Net;
using Nortebex.Syllabus.Matricula.BL;
namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class CargaPotencialParams
    {
        /// <summary>
        /// No argument is checked, so null values are stored exactly as passed in.
        /// </summary>
        public CargaPotencialParams(GridPanel grillaMalla, PotencialMallaMatriculacion potencialMatricula, string objectJavaScript) 
        {
            GrillaMalla = grillaMalla;
            PotencialMatricula = potencialMatricula;
            ObjectJavaScript = objectJavaScript;
        }

        private GridPanel _GrillaMalla;
        public GridPanel GrillaMalla
        {
            get { return _GrillaMalla; }
            private set { _GrillaMalla = value; }
        }

        private PotencialMallaMatriculacion _PotencialMatricula;
        public PotencialMallaMatriculacion PotencialMatricula
        {
            get { return _PotencialMatricula; }
            private set { _PotencialMatricula = value; }
        }

        private String _ObjectJavaScript;
        public String ObjectJavaScript
        {
            get { return _ObjectJavaScript; }
            private set { _ObjectJavaScript = value; }
        }
    }
}
