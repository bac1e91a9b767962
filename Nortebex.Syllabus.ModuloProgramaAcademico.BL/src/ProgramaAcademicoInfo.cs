/*
 * Read-only view of one academic program, fetched by integer id or by Guid through the DataPortal
 * and the factory named in ObjectFactory. Scalar values are auto-properties filled at fetch time,
 * many of them with internal setters so only this assembly assigns them. The centres, resolutions
 * and requirements lists are not part of that fetch: each loads on first read through its own
 * fetch keyed by the inherited Id, then stays in the field manager.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoInfo;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoInfo : SyReadOnlyRootBase<ProgramaAcademicoInfo>
    {
        #region PropertyInfos

        #region Centros

        /// <summary>
        /// Backs the Centro property with the read-only centre list, whereas ProgramaAcademico
        /// holds the editable centre collection.
        /// </summary>
        private static PropertyInfo<ProgramaAcademicoCentroList> CentrosProperty = RegisterProperty<ProgramaAcademicoCentroList>(c => c.Centro);
        
        		public ProgramaAcademicoCentroList Centro
        		{
        			get
                    {
                        // The first read of Centro issues GetProgramaAcademicoCentrosList(Id) and
                        // later reads reuse the stored list, so Id must already hold the fetched
                        // program's value.
                        if (!FieldManager.FieldExists(CentrosProperty))
                        {
                            LoadProperty(CentrosProperty,
                                         ProgramaAcademicoCentroList.GetProgramaAcademicoCentrosList(Id));
                        }
                        return GetProperty(CentrosProperty);
                    }        		
        		}
        
        #endregion

        #region Resoluciones

        /// <summary>
        /// Same list type and fetcher as ProgramaAcademico.Resoluciones, so both views load
        /// resolutions the same way.
        /// </summary>
        private static PropertyInfo<ProgramaAcademicoResolucions> Resolucionesproperty = RegisterProperty<ProgramaAcademicoResolucions>(c => c.Resoluciones);
        
        		public ProgramaAcademicoResolucions Resoluciones
        		{
        			get
                    {
                        if (!FieldManager.FieldExists(Resolucionesproperty))
                        {
                            LoadProperty(Resolucionesproperty,
                                         ProgramaAcademicoResolucions.GetProgramaAcademicoResoluciones(Id));
                        }
                        return GetProperty(Resolucionesproperty);
                    }        		
        		}

        #endregion

        #region Requisitos

        /// <summary>
        /// Same list type and fetcher as ProgramaAcademico.Requisitos, loaded the same lazy way.
        /// </summary>
        private static PropertyInfo<ProgramaAcademicoRequisitos> Requisitosproperty = RegisterProperty<ProgramaAcademicoRequisitos>(c => c.Requisitos);
        
        		public ProgramaAcademicoRequisitos Requisitos
        		{
        			get
                    {
                        if (!FieldManager.FieldExists(Requisitosproperty))
                        {
                            LoadProperty(Requisitosproperty,
                                         ProgramaAcademicoRequisitos.GetProgramaAcademicoRequisitos(Id));
                        }
                        return GetProperty(Requisitosproperty);
                    }        		
        		}

        #endregion
		
		#endregion

        #region Propiedades

        #region ProgramaAcademico
        
        /// <summary>
        /// Unlike most properties below, these setters are public, so any caller can overwrite the
        /// fetched values on this instance.
        /// </summary>
        public string Nombre { get; set; }
        public string Codigo { get; set; }
        public DateTime FechaCaducidad { get; set; }
        public int ModalidadId { get; set; }
        public int NivelAcademicoId { get; set; }
        public int UnidadOperativaId { get; set; }
        public DateTime FechaAprobacion { get; set; }
        public DateTime FechaInicio { get; set; }
        public string Titulo { get; set; }
        public int PeriodoId { get; set; }
        public int UnidadesAprobacion { get; set; }
        public int NumeroPeriodo { get; set; }
        /// <summary>
        /// Display names of the related catalog entries; their setters are internal.
        /// </summary>
        public string ModalidadNombre { get; internal set; }
        public string NivelAcademicoNombre { get; internal set; }
        public string UnidadOperativaNombre { get; internal set; }
        public int SistemaEstudioId { get; set; }
        public string SistemaEstudioNombre { get; set; }
        public string SistemaEstudioCodigo { get; set; }
        public int FormaAprobacionId { get; set; }
        public string FormaAprobacionNombre { get; set; }
        public string FormaAprobacionCodigo { get; set; }
        public string CodigoPantallaUsar { get; set; }
        
        #endregion
  
        #region Catalogos

        #region Guid

        /// <summary>
        /// Guids of the program and related entries kept alongside the integer ids above; the
        /// second GetProgramaAcademicoInfo overload looks a program up by Guid.
        /// </summary>
        public System.Guid Guid { get; internal set; }
        
        #endregion
        
        #region ModalidadGuid
        
        public System.Guid ModalidadGuid { get; internal set; }
        
        #endregion
        
        #region ResponsableGuid
        
        public System.Guid ResponsableGuid { get; internal set; }
        
        #endregion
        
        #region NivelAcademicoGuid
        
        public System.Guid NivelAcademicoGuid { get; internal set; }
        
        #endregion
        
        #region SistemaEstudioGuid
        
        public System.Guid SistemaEstudioGuid { get; internal set; }
        
        #endregion
        
        #region UnidadAcademicaGuid
        
        public System.Guid UnidadAcademicaGuid { get; internal set; }
        
        #endregion
        
        #endregion

        #region Competencias

        public string Compentencias { get; internal set; }
        
        #endregion
        
        #region PerfilProfesional

        public string Perfil { get; internal set; }
        
        #endregion
        
        #region PorcetajeMinimoAsistencia

        /// <summary>
        /// Double here, while ProgramaAcademico stores its minimum percentages as int within 0
        /// through 100.
        /// </summary>
        public double PorcetajeMinimoAsistencia { get; internal set; }
        
        #endregion

        #region PorcetajeMinimoCuantitativa

        public double PorcetajeMinimoCuantitativa { get; internal set; }
        
        #endregion

		#region Responsable
		
		public string RespNombre { get; internal set; }
		
		#endregion

        #region PeriodoAcademico

        public string Periodo { get; internal set; }

        #endregion
        
        #region PeriodoGuid

        public System.Guid PeriodoGuid { get; internal set; }

        #endregion

        #region Objeto Main

        public int VersionRegistro { get; internal set; }

        #endregion

        #endregion

        /// <summary>
        /// Both overloads wrap their key in SingleCriteria, so the factory can tell an int lookup
        /// from a Guid lookup by the key type.
        /// </summary>
        public static ProgramaAcademicoInfo GetProgramaAcademicoInfo(int id)
        {
            return DataPortal.Fetch<ProgramaAcademicoInfo>(new SingleCriteria<ProgramaAcademicoInfo, int>(id));
        }

        public static ProgramaAcademicoInfo GetProgramaAcademicoInfo(System.Guid guid_id)
        {
            return DataPortal.Fetch<ProgramaAcademicoInfo>(new SingleCriteria<ProgramaAcademicoInfo, System.Guid>(guid_id));
        }

        #region factory methods

        private ProgramaAcademicoInfo()
        { /* require use of factory methods */ }

        #endregion
    }
}
