using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Serialization;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de Estados de Componente Registro Académico
    /// </summary>
    [System.Serializable]
    [Csla.Server.ObjectFactory("Object=EstadosComponenteRegistroAcademicoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstadosComponenteRegistroAcademicoList : SyReadOnlyRootListBase<EstadosComponenteRegistroAcademicoList, EstadosComponenteRegistroAcademicoInfo>, IPagedList<EstadosComponenteRegistroAcademicoInfo>
    {


        #region Factory método estático

        /// <summary>
        /// Devuelve Estado de Componente Registro Académico por código
        /// </summary>
        /// <param name="codigoEstado">Código del estado</param>
        public static EstadosComponenteRegistroAcademicoInfo Get(string codigoEstado)
        {

            EstadosComponenteRegistroAcademicoList list = DataPortal.Fetch<EstadosComponenteRegistroAcademicoList>(new SingleCriteria<EstadosComponenteRegistroAcademicoList, string>(codigoEstado));
            // Only the first match is returned; null is returned when the code matches nothing.
            if (list.Count > 0)
                return list.Items[0];
            return null;
        }

        /// <summary>
        /// Devuelve el estado aprobada de actas de un componente de registro académicio
        /// </summary>
        public static EstadosComponenteRegistroAcademicoInfo GetAprobada()
        {

            // Relies on a state with the literal code "APROBADA"; if it is absent, null is
            // returned.
            return Get("APROBADA");
        }

        /// <summary>
        /// Devuelve la lista con todos los estados de un componente de registro académico
        /// </summary>
        public static EstadosComponenteRegistroAcademicoList Get()
        {

            // A null code is passed to request every state rather than a single one.
            return DataPortal.Fetch<EstadosComponenteRegistroAcademicoList>(new SingleCriteria<EstadosComponenteRegistroAcademicoList,
                string>(null));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        private EstadosComponenteRegistroAcademicoList()
        { }
        #endregion

        /// <summary>
        /// Plain auto-property required by IPagedList; nothing shown here assigns it, so it stays 0
        /// unless set elsewhere.
        /// </summary>
        public int TotalResultSetCount
        {
            get;
            set;
        }

        
    }
}
