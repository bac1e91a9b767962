/*
 * Read-only summary of one student: identification type and number, the four name parts, and the
 * Encontrado flag, plus display names built from those parts. The setters are internal, so only
 * code in this assembly fills the values. An instance comes either as a root object through
 * GetDatosBasicos or from the current row of a reader through GetEstudianteInfo.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL.Entes;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// The ObjectFactory attribute makes the CSLA data portal send fetches to the factory named in
    /// this string, which is why the class has no data-access methods of its own.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=EstudianteInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstudianteInfo : SyReadOnlyChildBase<EstudianteInfo>, IEnteInfo
    {
        #region [ Propiedades ]

        public int TipoIdentificacionId { get; internal set; }

        public string Identificacion { get; internal set; }

        public string PrimerNombre { get; internal set; }

        public string SegundoNombre { get; internal set; }

        public string PrimerApellido { get; internal set; }

        public string SegundoApellido { get; internal set; }
        
        public bool Encontrado { get; internal set; }

        #endregion


        #region [ Propiedades de Lectura ]

        public string Nombres
        {
            get
            {
                // string.Format writes a null part as empty, so a missing SegundoNombre leaves a
                // trailing space: "N1" and null give "N1 ".
                return string.Format("{0} {1}", PrimerNombre, SegundoNombre);
            }
        }

        public string Apellidos
        {
            get
            {
                return string.Format("{0} {1}", PrimerApellido, SegundoApellido);
            }
        }

        public string NombreCompleto
        {
            get
            {
                // Surnames come first, then given names: "P1", "P2", "N1", "N2" give "P1 P2 N1
                // N2". Empty parts leave double spaces.
                return string.Format("{0} {1} {2} {3}", PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre);
            }
        }

        #endregion


        #region [ Metodos ]

        public override string ToString()
        {
            return NombreCompleto;
        }

        #endregion


        #region [ Metodos Factory ]
        //Metodos de lectura
        public static EstudianteInfo GetDatosBasicos(int identificador)
        {
            // Fetches one student as a root object keyed by identificador.
            return Csla.DataPortal.Fetch<EstudianteInfo>(new SingleCriteria<EstudianteInfo, int>(identificador));
        }

        //Metodos de lectura Hijo
        internal static EstudianteInfo GetEstudianteInfo(SafeDataReader dataReader)
        {
            // Reads only the reader's current row. The caller must already have called Read and
            // still owns the reader.
            EstudianteInfo estudianteInfo = DataPortal.FetchChild<EstudianteInfo>(dataReader);
            return estudianteInfo;
        }

        #endregion
    }
}
