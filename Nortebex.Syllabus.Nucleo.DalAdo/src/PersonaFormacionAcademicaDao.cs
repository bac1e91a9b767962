/*
 * Maps academic degree records of a person to and from PersonaFormacionAcademica under the fac_
 * prefix. The constructor names the insert, update, delete and read procedures. LoadFields fills
 * the object from a row, keeping the optional specialty and abbreviation as null when their
 * columns are NULL. CommonSaveParameters sends the same fields back, with the main-degree flag
 * written as "S"/"N".
 */
using System;
using System.Text;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class PersonaFormacionAcademicaDao : GenericDaoBase
    {
        public PersonaFormacionAcademicaDao(IDatabase db)
            : base(db)
        {

            SetParameterPrefix("fac_");
            
            SetAddProcedureName("PKG_SGA_FORMACION_ACADEMICA.PRC_INS_FORMACION_ACADEMICA");       
            SetUpdateProcedureName("PKG_SGA_FORMACION_ACADEMICA.PRC_ACT_FORMACION_ACADEMICA");
            SetDeleteProcedureName("PKG_SGA_FORMACION_ACADEMICA.PRC_ELI_FORMACION_ACADEMICA");

            RegisterQuery<PersonaFormacionAcademica>("PKG_SGA_FORMACION_ACADEMICA.PRC_OBT_FORMACION_ACADEMICAS");

        }

        #region Metodos Load
        /// <summary>
        /// The organization id comes from an ent_ column, so the row joins the degree with its
        /// issuing organization.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, PersonaFormacionAcademica obj)
        {
            obj.OrganizacionId = Convert.ToInt32(sdr.GetValue("ent_id_org"));
            obj.Nombre = sdr.GetString("fac_nombre_titulo");
            // When the column is NULL, GetValue gives null, so EspecialidadId stays null instead
            // of becoming 0. A non-null value such as 12 is converted to 12.
            if (sdr.GetValue("fac_especialidad") != null) 
            {
                obj.EspecialidadId = Convert.ToInt32(sdr.GetValue("fac_especialidad")); 
            }
            else
            {
                obj.EspecialidadId = null;
            }
            
            
            // GradoAcademicoId and GradoCiclo have no null check, so a NULL in either column
            // becomes 0.
            obj.GradoAcademicoId = Convert.ToInt32(sdr.GetValue("fac_grado_academico"));
            // PuntajeGrado is kept as text, as the column holds it.
            obj.PuntajeGrado = sdr.GetString("fac_puntaje_graduacion");
            obj.GradoCiclo = Convert.ToInt32(sdr.GetValue("fac_grado_ciclo"));
            if(sdr.GetValue("fac_abr_titulo") != null)
            {
                // Abrebiatura follows the same NULL-to-null rule as EspecialidadId.
                obj.Abrebiatura = Convert.ToInt32(sdr.GetValue("fac_abr_titulo")); 
            }
            else 
            { 
                obj.Abrebiatura = null; 
            }
            // Only an exact "S" marks the degree as the main one; any other value gives false.
            if (sdr.GetString("fac_titulo_principal") == "S") obj.Principal = true; else obj.Principal = false;

        }
        #endregion


        #region Metodos Save

        /// <summary>
        /// Writes back the fields that LoadFields reads.
        /// </summary>
        private void CommonSaveParameters(PersonaFormacionAcademica obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ent_id_org", obj.OrganizacionId);
            _db.AddParameterWithValue(comando, "ec_fac_nombre_titulo", obj.Nombre);
            // EspecialidadId and Abrebiatura are passed as they are, null included, unlike
            // EstudianteDao, which replaces non-positive ids with null.
            _db.AddParameterWithValue(comando, "en_fac_especialidad", obj.EspecialidadId);
            _db.AddParameterWithValue(comando, "en_fac_grado_academico", obj.GradoAcademicoId);
            _db.AddParameterWithValue(comando, "en_fac_puntaje_graduacion", obj.PuntajeGrado);
            _db.AddParameterWithValue(comando, "en_fac_grado_ciclo", obj.GradoCiclo);
            _db.AddParameterWithValue(comando, "en_fac_abr_titulo", obj.Abrebiatura);
            // The boolean is written as "S"/"N", matching the check in LoadFields.
            if (obj.Principal) _db.AddParameterWithValue(comando, "ec_fac_titulo_principal", "S");
            else _db.AddParameterWithValue(comando, "ec_fac_titulo_principal", "N");
             
        }

 
        #endregion

    } 

}
