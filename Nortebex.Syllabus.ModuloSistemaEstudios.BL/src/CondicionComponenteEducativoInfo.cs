using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Un componente educativo que cumple una condición. Dos instancias son iguales si tienen el
    /// mismo Id, así las listas de distintas condiciones se pueden intersecar.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CondicionComponenteEducativoInfo;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class CondicionComponenteEducativoInfo : SyReadOnlyChildBase<CondicionComponenteEducativoInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public int AreaFormacion { get; internal set; }
        public DateTime FechaCreacion { get; internal set; }
        public DateTime FechaCaducidad { get; internal set; }
        public int NivelAcademicoId { get; internal set; }
        public string Competencias { get; internal set; }
        public int Tipo { get; internal set; }

        /// <summary>
        /// Mayor que cero si el componente se oferta en modalidad a distancia.
        /// </summary>
        public int ModalidadDistancia { get; internal set; }

        /// <summary>
        /// Mayor que cero si el componente se oferta en modalidad presencial.
        /// </summary>
        public int ModalidadPresencial { get; internal set; }

        /// <summary>
        /// Número de integrantes; cero para un componente sin integrantes.
        /// </summary>
        public int NumeroHijos { get; internal set; }

        /// <summary>
        /// Id del componente integrador del que es parte, o null.
        /// </summary>
        public int? CoeIntegrado { get; internal set; }
        public int? Creditos { get; internal set; }

        public override bool Equals(object obj)
        {
            CondicionComponenteEducativoInfo other = obj as CondicionComponenteEducativoInfo;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        private CondicionComponenteEducativoInfo()
        { /* require use of factory methods */ }
    }
}
