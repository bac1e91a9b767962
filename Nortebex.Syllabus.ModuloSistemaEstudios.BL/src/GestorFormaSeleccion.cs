/*
 * Lists the educational components that a study-system group's selection forms allow for an
 * academic program. It can also group them into parent components with their integrated members.
 * Each selection-form condition is a text template: ReemplazarVariables fills in program data
 * before the condition is queried. The paged ObtenerComponentes keeps only components returned by
 * every condition, through UnirComponentes. The unpaged overload joins the form's own components
 * to the results of one combined condition query. GetComponentesPadre builds on the unpaged
 * result, or on a list passed in, and keeps a parent only if its single-row integrants match the
 * program's modality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;
using System.Transactions;
using Nortebex.Syllabus.Framework.Exceptions;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Clase GestorFormaSeleccion, presenta los diferentes métodos relacionados con componentes
    /// correspondientes a formas de selección. 
    /// </summary>
    public class GestorFormaSeleccion: IGestorFormaSeleccion
    {

        #region Métodos públicos:

        /// <summary>
        /// Método ObtenerComponentes, devuelve una lista de componentes correspondientes a formas de selección.
        /// </summary>
        /// <param name="grupo">Parámetro: grupo</param>
        /// <param name="programaAcademico">Parámetro: programaAcademico</param>
        /// <param name="start">Parámetro: start</param>
        /// <param name="limit">Parámetro: limit</param>
        /// <param name="total">Parámetro: total</param>
        public List<CondicionComponenteEducativoInfo> ObtenerComponentes(SistemaEstudioGrupoInfo grupo,
            ProgramaAcademicoInfo programaAcademico, int? start, int? limit, out int total)
        {
            // Every condition query returns all of its rows. Start and limit page the merged list
            // (20 rows by default).
            GrupoFormaSeleccionList grupoFormaSeleccionList;
            // Marks the first merge: while true, UnirComponentes takes the first condition's rows
            // as the starting set, and every later merge intersects with them.
            bool rc;
            List<CondicionComponenteEducativoInfo> listaComponentesEducativos;

            // Every selection form of the group is read, so conditions from all forms narrow one
            // shared result. If there are no forms or conditions, the result stays empty and total
            // is 0.
            grupoFormaSeleccionList = GrupoFormaSeleccionList.GetGrupoFormasSeleccionList(grupo.Id);

            rc = true;

            listaComponentesEducativos = new List<CondicionComponenteEducativoInfo>();

            CondicionComponenteEducativoCriteria condicionComponentesEducativos;
            CondicionComponenteEducativoList infoComponenteEducativoList;

            // One criteria object is reused for every query; only its Condicion text is replaced
            // on each pass.
            condicionComponentesEducativos = CondicionComponenteEducativoCriteria.NewCondicionComponenteEducativoCriteria();
            total = 0;

            foreach (GrupoFormaSeleccionInfo grupoFormaSeleccion in grupoFormaSeleccionList)
            {
                foreach (GrupoFormaSeleccionCondicionInfo condicion in grupoFormaSeleccion.CondicionList)
                {
                    condicionComponentesEducativos.Condicion = ReemplazarVariables(condicion.DetalleCondicion, programaAcademico);
                    // One page as large as the rows can be reads every row of the condition.
                    infoComponenteEducativoList = CondicionComponenteEducativoList.GetCondicionComponentesEducativos(condicionComponentesEducativos, 0, int.MaxValue);
                    // Comparar la lista devuelta por la condición con las lista dde componentes que ya lleva, por orquestación debe realizarse la unión 
                    listaComponentesEducativos = UnirComponentes(listaComponentesEducativos, infoComponenteEducativoList.ToList(), rc);
                    // After the first condition, a condition that returns no rows empties the
                    // list, and every later intersection keeps it empty.
                    rc = false;
                }
            }


            // The result is sorted by name after merging, so the order of the conditions does not
            // change the output order.
            // The total is the size of the merged list. A missing start becomes 0 and a missing
            // limit becomes 20.
            total = listaComponentesEducativos.Count;
            // Example: 45 merged components with start 40 and no limit skip 40 and take up to 20,
            // so 5 are returned and total is 45.
            List<CondicionComponenteEducativoInfo> result = listaComponentesEducativos.OrderBy(x => x.Nombre)
                .Skip(start.HasValue ? start.Value : 0).Take(limit.HasValue ? limit.Value : 20).ToList();

            return result;
        }

        /// <summary>
        /// Método ObtenerComponentes, devuelve una lista de componentes correspondientes a formas de selección.
        /// </summary>
        /// <param name="grupo">Parámetro: grupo</param>
        /// <param name="programaAcademico">Parámetro: programaAcademico</param>
        public List<CondicionComponenteEducativoInfo> ObtenerComponentes(SistemaEstudioGrupoInfo grupo,
            ProgramaAcademicoInfo programaAcademico)
        {
            // Only the group's first selection form is used here. First throws if the group has no
            // forms.
            GrupoFormaSeleccionInfo grupoFormaSeleccion = GrupoFormaSeleccionList.GetGrupoFormasSeleccionList(grupo.Id).First();

            List<string> condiciones = new List<string>();

            var sistemaEstudio = SistemaEstudioSimpleInfo.GetSistemaEstudioSimpleInfo(programaAcademico.SistemaEstudioId);
            // The approval form is matched by the study system's FormasAprobacionId, and its code
            // picks the filtering branch below.
            var formaAprobacion = FormaAprobacionList.GetFormaAprobacionList().Where(x => x.Id == sistemaEstudio.FormasAprobacionId).SingleOrDefault();
            var formaAprobacionAux = formaAprobacion.Codigo;

            foreach (GrupoFormaSeleccionCondicionInfo condicion in grupoFormaSeleccion.CondicionList)
            {
                condiciones.Add(ReemplazarVariables(condicion.DetalleCondicion, programaAcademico));
            }

            // All filled-in conditions go into one query, together with the approval code,
            // modality and academic level, instead of one query per condition.
            CondicionCriteria condicionCriteria = CondicionCriteria.New();
            condicionCriteria.Condiciones = condiciones.ToArray();
            condicionCriteria.CodigoFormaAprobacion = formaAprobacionAux;
            condicionCriteria.ModadlidadId = programaAcademico.ModalidadId;
            condicionCriteria.NivelAcademicoId = programaAcademico.NivelAcademicoId;

            var listaCondiciones = CondicionComponenteEducativoList.GetCondicionComponentesEducativos(condicionCriteria).ToList();

            // These are the components tied to the selection form itself. The modality checks
            // below decide which of them are kept.
            var listaCoeFs = CondicionComponenteEducativoList.GetComponentesEducativosFormaSeleccion(grupoFormaSeleccion.Id);
            var listaCoeFsFinal = new List<CondicionComponenteEducativoInfo>();

            //Busca por modalidad para no presentar CoeFs que no tiene. 
            if (formaAprobacionAux == "FA002")
            {
                // With approval code "FA002", a form component is kept only if it has the
                // program's academic level, no CoeIntegrado and non-null Creditos. Under the
                // presencial modality it also needs ModalidadPresencial above 0.
                if (programaAcademico.ModalidadId == ModalidadEstudioLookup.GetNameValueList().Where(x => x.Codigo == "PRESENCIAL").SingleOrDefault().Id)
                {
                    listaCoeFsFinal = listaCoeFs.Where(x => x.NivelAcademicoId == programaAcademico.NivelAcademicoId
                        && x.CoeIntegrado == null && x.Creditos!=null
                        && x.ModalidadPresencial > 0).ToList();
                }
                if (programaAcademico.ModalidadId == ModalidadEstudioLookup.GetNameValueList().Where(x => x.Codigo == "DISTANCIA").SingleOrDefault().Id)
                {
                    listaCoeFsFinal = listaCoeFs.Where(x => x.NivelAcademicoId == programaAcademico.NivelAcademicoId 
                        && x.CoeIntegrado == null && x.Creditos != null
                        && x.ModalidadDistancia > 0).ToList();
                }
            }
            else
            {
                // Any other approval code applies the same level, CoeIntegrado and modality tests
                // but drops the Creditos check. If the program's modality is neither PRESENCIAL
                // nor DISTANCIA, no form component is kept and only the query results are
                // returned.
                if (programaAcademico.ModalidadId == ModalidadEstudioLookup.GetNameValueList().Where(x => x.Codigo == "PRESENCIAL").SingleOrDefault().Id)
                {
                    listaCoeFsFinal = listaCoeFs.Where(x => x.NivelAcademicoId == programaAcademico.NivelAcademicoId
                         && x.CoeIntegrado == null 
                        && x.ModalidadPresencial > 0).ToList();
                }
                if (programaAcademico.ModalidadId == ModalidadEstudioLookup.GetNameValueList().Where(x => x.Codigo == "DISTANCIA").SingleOrDefault().Id)
                {
                    listaCoeFsFinal = listaCoeFs.Where(x => x.NivelAcademicoId == programaAcademico.NivelAcademicoId 
                        && x.CoeIntegrado == null 
                        && x.ModalidadDistancia > 0).ToList();
                }
            }

            // AddRange does not remove duplicates, so a component returned by both sources appears
            // twice in the sorted result.
            listaCoeFsFinal.AddRange(listaCondiciones);
            List<CondicionComponenteEducativoInfo> result = listaCoeFsFinal.OrderBy(x => x.Nombre).ToList();

            return result;
        }
       
        /// <summary>
        /// Método ReemplazarVariables, hace un reemplazo del detalle para condiciones.
        /// </summary>
        /// <param name="detalleCondicion">Parámetro: detalleCondicion</param>
        /// <param name="programaAcademico">Parámetro: programaAcademico</param>
        private string ReemplazarVariables(string detalleCondicion, ProgramaAcademicoInfo programaAcademico)
        {
            // String.Replace is case-sensitive and replaces every occurrence. Example: with
            // program Id 57, "$IdProgramaAcademico$" becomes "57" wherever it appears.
            detalleCondicion = detalleCondicion.Replace("$IdUnidadOperativa$", programaAcademico.UnidadOperativaId.ToString());
            detalleCondicion = detalleCondicion.Replace("$IdProgramaAcademico$", programaAcademico.Id.ToString());
            // The training-axis placeholder is always filled with the fixed value 1, whatever the
            // program.
            detalleCondicion = detalleCondicion.Replace("$IdEjeFormacion$", "1");

            return detalleCondicion;
        }

        /// <summary>
        /// Método UnirComponentes.
        /// </summary>
        /// <param name="destino">Parámetro: destino</param>
        /// <param name="origen">Parámetro: origen</param>
        /// <param name="opcInterseccion">Parámetro: opcInterseccion</param>
        private List<CondicionComponenteEducativoInfo> UnirComponentes(List<CondicionComponenteEducativoInfo> destino, 
            List<CondicionComponenteEducativoInfo> origen, bool opcInterseccion)
        {
            // The first call always arrives with an empty destino, so Union returns origen's rows
            // without duplicates. Later calls keep only rows present in both lists, using the
            // element type's equality.
            if (opcInterseccion)
                return destino.Count == 0 ? destino.Union(origen).ToList() :
                    destino.Intersect(origen).ToList();
            return destino.Intersect(origen).ToList();
        }
        
        #endregion

        /// <summary>
        /// Components with NumeroHijos above 0 become parents with integrant lists, and those with
        /// NumeroHijos 0 are copied as they are. The output lists accepted parents first, then the
        /// credit-only components. Each group keeps the name order given by ObtenerComponentes.
        /// </summary>
        public List<ComponentesDTO> GetComponentesPadre(SistemaEstudioGrupoInfo grupo, ProgramaAcademicoInfo programaAcademico)
        {
            bool acceso = true;
            List<ComponentesDTO> listaCondiciones = new List<ComponentesDTO>();
            var listaCondicionesQuery = ObtenerComponentes(grupo, programaAcademico);


            // A component with negative NumeroHijos matches neither filter and is left out.
            var listaCondicionesPadres = listaCondicionesQuery.Where(p => p.NumeroHijos > 0).ToList();
            var listaCondicionesSoloCreditos = listaCondicionesQuery.Where(p => p.NumeroHijos == 0).ToList();

            foreach (CondicionComponenteEducativoInfo padre in listaCondicionesPadres)
            {
                acceso = true;
                ComponentesDTO objCondicion = MapeaObjeto(padre);
                var listaIntegrantes = ComponenteIntegradorIntegranteEstructuraList.Get(padre.Id).ToList();
                // Integrant rows are grouped by their Id, so an integrant that has rows for
                // several modalities is handled once.
                var lstModalidadesId = listaIntegrantes.Select(coe1 => coe1.Id).ToList().Distinct();
                foreach  (int i in lstModalidadesId) 
                {
                    List<ComponenteIntegradorIntegranteEstructuraInfo> listaIntegrantesPorCoe = listaIntegrantes.Where(ex => ex.Id == i).ToList();
                    // An integrant with a single row must be in the program's modality. If not,
                    // the whole parent is dropped and the loop stops early. Integrants with two or
                    // more rows are accepted whatever their modalities. Example: program modality
                    // 1, integrant 10 with modalities 1 and 2, and integrant 11 with only modality
                    // 2. Integrant 10 is added, then 11 rejects the parent.
                    if (listaIntegrantesPorCoe.Count < 2)
                    {
                        if (listaIntegrantesPorCoe.First().ModalidadId != programaAcademico.ModalidadId)
                        {
                            acceso = false;
                            break;
                        }
                    }
                    // Only the first row of an integrant's group is copied, so its ModalidadId is
                    // that row's value.
                    ComponentesIntegradosDTO objIntegrado = MapeaObjetoIntegrado(listaIntegrantesPorCoe.First());
                    objCondicion.Integrantes.Add(objIntegrado);
                }
                

                if (acceso)
                {
                    listaCondiciones.Add(objCondicion);
                }

            }
            
            // Credit-only components are added without any modality check.
            if (listaCondicionesSoloCreditos.Count > 0)
            {
                listaCondiciones.AddRange(listaCondicionesSoloCreditos.Select(MapeaObjeto));

            }
            List<ComponentesDTO> result = listaCondiciones;

            return result;

        }
        /// <summary>
        /// Works like the overload above but starts from a component list the caller supplies, so
        /// no selection-form conditions are queried. Integrant structures are still read for each
        /// parent.
        /// </summary>
        public List<ComponentesDTO> GetComponentesPadre(List<CondicionComponenteEducativoDTO> listaCoes, ProgramaAcademicoInfo programaAcademico)
        {
            bool acceso = true;
            List<ComponentesDTO> listaCondiciones = new List<ComponentesDTO>();
            

            var listaCondicionesPadres = listaCoes.Where(p => p.NumeroHijos > 0).ToList();
            var listaCondicionesSoloCreditos = listaCoes.Where(p => p.NumeroHijos == 0).ToList();

            foreach (CondicionComponenteEducativoDTO padre in listaCondicionesPadres)
            {
                acceso = true;
                ComponentesDTO objCondicion = MapeaObjeto(padre);
                var listaIntegrantes = ComponenteIntegradorIntegranteEstructuraList.Get(padre.Id).ToList();
                var lstModalidadesId = listaIntegrantes.Select(coe1 => coe1.Id).ToList().Distinct();
                foreach (int i in lstModalidadesId)
                {
                    List<ComponenteIntegradorIntegranteEstructuraInfo> listaIntegrantesPorCoe = listaIntegrantes.Where(ex => ex.Id == i).ToList();
                    if (listaIntegrantesPorCoe.Count < 2)
                    {
                        if (listaIntegrantesPorCoe.First().ModalidadId != programaAcademico.ModalidadId)
                        {
                            acceso = false;
                            break;
                        }
                    }
                    ComponentesIntegradosDTO objIntegrado = MapeaObjetoIntegrado(listaIntegrantesPorCoe.First());
                    objCondicion.Integrantes.Add(objIntegrado);
                }


                if (acceso)
                {
                    listaCondiciones.Add(objCondicion);
                }

            }

            if (listaCondicionesSoloCreditos.Count > 0)
            {
                listaCondiciones.AddRange(listaCondicionesSoloCreditos.Select(MapeaObjeto));

            }
            List<ComponentesDTO> result = listaCondiciones;

            return result;

        }
        /// <summary>
        /// Metodo que Mapea un obj Info 1 to 1 
        /// </summary>
        private ComponentesDTO MapeaObjeto(CondicionComponenteEducativoInfo obj)
        {
            // Copies only identity, name and credits. Parent integrants are added afterwards by
            // GetComponentesPadre.
            var result = new ComponentesDTO() { Id = obj.Id, Codigo = obj.Codigo, 
                Nombre = obj.Nombre, Creditos = obj.Creditos };
            return result;
        }
        private ComponentesDTO MapeaObjeto(CondicionComponenteEducativoDTO obj)
        {
            var result = new ComponentesDTO()
            {
                Id = obj.Id,
                Codigo = obj.Codigo,
                Nombre = obj.Nombre,
                Creditos = obj.Creditos
            };
            return result;
        }
        /// <summary>
        /// Copies the integrant's modality along with its identity and credits, so callers can see
        /// which modality each accepted integrant row came from.
        /// </summary>
        private ComponentesIntegradosDTO MapeaObjetoIntegrado(ComponenteIntegradorIntegranteEstructuraInfo integrantes)
        {
            var result = new ComponentesIntegradosDTO() { 
                Id = integrantes.Id, 
                Codigo = integrantes.Codigo, 
                Nombre = integrantes.Nombre,
                ModalidadId = integrantes.ModalidadId, 
                Creditos = integrantes.Creditos };
            return result;
        }

    }

}
