/*
 * Carries one record's values as fields behind properties, marked serializable. Internal members
 * make Id writable, and OrigenDato and Operacion visible, only inside this assembly; callers
 * outside it create instances through New.
 */
using System;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    [Serializable]
    public class CalendarioActividadAmbito
    {
        int id;
        int ambitoNegocioId;
        int valor;
        int versionRegistro;
        int variableNegocioId;
        string nombre;
        string codigoVariableNegocio;
        string origenDato;
        string variableNegocioNombre;
        Operacion operacion;
        /// <summary>
        /// Id has an internal setter, so code outside the assembly can only read it; a new instance
        /// holds 0 until code in the assembly assigns it.
        /// </summary>
        public int Id { get { return this.id; } internal set { this.id = value; } }
        public int AmbitoNegocioId { get { return this.ambitoNegocioId; } set { this.ambitoNegocioId = value; } }
        public int Valor { get { return this.valor; } set { this.valor = value; } }
        public int VersionRegistro { get { return this.versionRegistro; } set { this.versionRegistro = value; } }
        public int VariableNegocioId { get { return this.variableNegocioId; } set { this.variableNegocioId = value; } }
        public string Nombre { get { return this.nombre; } set { this.nombre = value; } }
        public string CodigoVariableNegocio { get { return this.codigoVariableNegocio; } set { this.codigoVariableNegocio = value; } }
        internal string OrigenDato { get { return this.origenDato; } set { this.origenDato = value; } }
        public string VariableNegocioNombre { get { return this.variableNegocioNombre; } set { this.variableNegocioNombre = value; } }
        internal Operacion Operacion { get { return this.operacion; } set { this.operacion = value; } }
        /// <summary>
        /// Callers outside the assembly cannot reach the internal constructor, so they use this
        /// method. It returns an instance with every int at 0 and every string and Operacion field
        /// null.
        /// </summary>
        public static CalendarioActividadAmbito New()
        {
            return new CalendarioActividadAmbito();
        }
        internal CalendarioActividadAmbito()
        {

        }
    }
}
