/*
 * Bundles a business object's broken validation rules with its type and a readable class name.
 */
using Csla.Validation;
using System;

namespace Nortebex.Syllabus.Framework
{
    public class Error
    {
        public BrokenRulesCollection ReglasIncumplida { get; set; }
        public Type ObjetoNegocio { get; set; }
        public string NombreAmigableClase { get; set; }
    }
}
