using System;
using System.Data.Objects.SqlClient;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Command that reports whether a program with the given structure fields already exists; the
    /// ObjectFactory attribute sends execution to the named factory.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoConEstructuraCmd;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoConEstructuraCmd : SyCommandBase<ProgramaAcademicoConEstructuraCmd>
    {
        public Boolean _result;
        public Boolean Result { get { return _result; } }
        
        /// <summary>
        /// Verifica si los parametros ingresados son o no igual a algun programa academico existente
        /// </summary>
        /// <param name="unidadAcademicaId"></param>
        /// <param name="nivelAcademicoId"></param>
        /// <param name="modalidadId"></param>
        /// <param name="nombre"></param>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public static Boolean Execute(int? unidadAcademicaId,int? nivelAcademicoId, int? modalidadId, String nombre, String codigo)
        {
            ProgramaAcademicoConEstructuraCmd cmd = new ProgramaAcademicoConEstructuraCmd(unidadAcademicaId,nivelAcademicoId, modalidadId, nombre, codigo);
            // Must read Result from the returned instance, since DataPortal.Execute may return a
            // new object.
            cmd = DataPortal.Execute<ProgramaAcademicoConEstructuraCmd>(cmd);
            return cmd.Result;
        }

        /// <summary>
        /// Null unidad, nivel or modalidad ids are passed through as null; how they are matched is
        /// decided by the factory.
        /// </summary>
        public int? _UnidadAcademicaId { get; set; }
        public int? _NivelAcademicoId { get; set; }
        public int? _ModalidadId { get; set; }
      
        public String _Nombre { get; set; }
        public String _Codigo { get; set; }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="unidadAcademicaId"></param>
        /// <param name="nivelAcademicoId"></param>
        /// <param name="modalidadId"></param>
        /// <param name="nombre"></param>
        /// <param name="codigo"></param>
        private ProgramaAcademicoConEstructuraCmd(int? unidadAcademicaId,int? nivelAcademicoId, int? modalidadId, String nombre, String codigo)
        {
            _NivelAcademicoId = nivelAcademicoId;
            _UnidadAcademicaId = unidadAcademicaId;
            _ModalidadId = modalidadId;
            _Nombre = nombre;
            _Codigo = codigo;
        }
    }
}
