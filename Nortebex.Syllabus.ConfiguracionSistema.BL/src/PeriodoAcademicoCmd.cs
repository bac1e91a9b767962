using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Verificación de un período académico (PRC_VER_PER_ACADEMICO): el resultado es verdadero
    /// cuando el procedimiento devuelve un valor mayor que cero.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PeriodoAcademicoCmd;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class PeriodoAcademicoCmd : SyCommandBase<PeriodoAcademicoCmd>
    {
        /// <summary>
        /// Lo asigna el acceso a datos al ejecutar el comando.
        /// </summary>
        internal bool _result;

        /// <summary>
        /// Identificador del período académico que se verifica.
        /// </summary>
        public int Parametro { get; private set; }

        public PeriodoAcademicoCmd(int parametro)
        {
            Parametro = parametro;
        }
    }
}
