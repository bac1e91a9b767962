/*
 * Builds and fills the Ext.Net grids, stores and tree controls behind a student's enrolment
 * request screen. Cargar lays a computed enrolment potential out as a matrix: one grid row per
 * level, leading columns for grouped credit distributions, then shared component slots. It writes
 * each component's Row and Column and each grouped distribution's column and row bounds back onto
 * those objects before binding them to their stores, so SetJsonReader must give the component
 * store the matching record fields. The other static helpers bind per-group progress with a total
 * row, pick progress columns by approval method, list blocked mandatory components, and send a
 * part and schedule tree to the client through queued scripts. The only state shared between calls
 * is the static field list and the template instance it is built from.
 */
using Ext.Net;
using CommonServiceLocator;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Acciones = Nortebex.Syllabus.Framework.Web.UI.Formularios.Acciones;
using Nortebex.Syllabus.Matricula.BL;
using Nortebex.Syllabus.ModuloComponenteEducativo.BL;
using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;
using Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>Manejador del User Interfaz para la matriculación</summary>
    public class ManejadorUISolicitudMatricula
    {
        /// <summary>Ancho de la columday id componente</summary>
        public const int AnchoItems = 130;

        /// <summary>Ancho de las columnas de grupo</summary>
        public const int AnchoGroupsItems = 80;

        /// <summary>Ancho de la columna header nombre</summary>
        public const int AnchoNivel = 35;

        /// <summary>Ancho de la columna total de cracditos</summary>
        public const int AnchoTotalcreditos = 60;

        /// <summary>
        /// Template instance that only serves as the target of the GetName lambdas below. Static
        /// field initializers run in textual order, so it is assigned before the field list is
        /// built.
        /// </summary>
        private static readonly PotencialMallaMatriculacionComponente InstancePotencial =new PotencialMallaMatriculacionComponente();
        
        /// <summary>
        /// Record fields for the components store, named through GetName so they follow the
        /// property names of PotencialMallaMatriculacionComponente. Ids and flags get Int or
        /// Boolean types, and the rest keep the default type. RequisitosIds is marked complex, so
        /// its structured value is kept as a whole. Row and Column are listed because Cargar writes
        /// them onto each component before binding.
        /// </summary>
        public static System.Collections.Generic.List<RecordField> ListaRecordsFieldsPotencial = new List<RecordField>()
        {
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Id)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Nombre)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Codigo)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Estado),RecordFieldType.Int),
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.EstadoNombre)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.VariacionGrupoSistemaEstudioId)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Nivel)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.NivelVisualizacion)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.NumeroCreditos)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Reprobaciones)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.ComponenteEducativoId),RecordFieldType.Int) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.EtiquetaOfertaComponenteId),RecordFieldType.Int) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.GrupoSistemaEstudioId),RecordFieldType.Int) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.DentroEstructuraCurricular),RecordFieldType.Boolean) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.GrupoSistemaEstudioCodigo)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.GrupoSistemaEstudioNombre)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.GrupoSistemaEstudioColor)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.ResponsableNombre)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.TipoResponsableNombre)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.ResponsableId), RecordFieldType.Int) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.EstaEnOferta),RecordFieldType.Boolean) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.EstaAprobado),RecordFieldType.Boolean) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.DentroPotencialEstudiante),RecordFieldType.Boolean) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Column)) ,
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Row)) ,
            new RecordField(){Name = UtilidadesGenerales.GetName(()=>InstancePotencial.RequisitosIds),IsComplex = true},
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.PuedeTomarEstudiante),RecordFieldType.Boolean),
            new RecordField(UtilidadesGenerales.GetName(()=>InstancePotencial.Agrupado),RecordFieldType.Boolean)
        };

        /// <summary>
        /// Segura la lectura del los campos del json
        /// </summary>
        /// <param name="store">Stre</param>
        public static void SetJsonReader(Store store)
        {
            // Builds a new reader on each call. The store's Reader collection is appended to, so
            // calling this twice on the same store adds a second reader.
            var jsonreader = new JsonReader();
            // Clearing first leaves the reader with exactly the shared field list.
            jsonreader.Fields.Clear();
            jsonreader.Fields.AddRange(ListaRecordsFieldsPotencial);
            // Records are keyed by the component's Id property.
            jsonreader.IDProperty = UtilidadesGenerales.GetName(() => InstancePotencial.Id);
            // With this set to false, the store does not skip the Id of newly added records.
            store.SkipIdForNewRecords = false;
            store.Reader.Add(jsonreader);


        }

        /// <summary>
        /// Muestra la malla de matriculacion basada en un potencial de calculo
        /// </summary>
        /// <param name="params">Parametros para su ubicación en la UI</param>
        /// <param name="stoComponentes">Store de los componentes</param>
        /// <param name="storeDistribusionCreditos">Store con los creditos</param>
        /// <param name="storeMalla">La matriz de componentes basados en los niveles y los grupos</param>
        public static void Cargar(CargaPotencialParams @params, Store stoComponentes, Store storeDistribusionCreditos, Store storeMalla)
        {
            // The matrix is rebuilt from scratch on every call. Grid columns and store fields are
            // cleared before new ones are added, so slots from a previously loaded potential do
            // not remain.
            @params.GrillaMalla.ColumnModel.Columns.Clear();

            storeMalla.RemoveFields();

            // Levels in descending Id order. This deferred query supplies the row bounds of the
            // grouped columns and drives the walk over levels. The final row order is set later by
            // PreOrdenarPotencial.
            var sortednivel = @params.PotencialMatricula.Niveles.OrderByDescending(ord => ord.Id);

            // Names of the column slots already created. Each level restarts its numbering, so
            // this list makes sure a slot's store field and grid column are created only once.
            var items = new List<Field>();
            // Collects one row per level that has at least one component.
            var listRows = new List<StoreMallaDTO>();  

            // Fixed fields every row carries. The column_N fields are added as slots are created.
            storeMalla.AddField(new RecordField("Nivel", RecordFieldType.String));
            storeMalla.AddField(new RecordField("NivelNombre"));
            storeMalla.AddField(new RecordField("Row", RecordFieldType.Int));

            var  collectioncolumns = @params.GrillaMalla.ColumnModel.Columns;

            // Hidden, locked column holding the numeric level id.
            collectioncolumns.Add(new Column
            {
                DataIndex = "Nivel",
                Width = AnchoNivel,
                Hideable = false,
                MenuDisabled = true,
                Locked = true,
                Hidden = true,
                Sortable = false
            });

            // Visible level column bound to NivelNombre, which is filled from the level's
            // NombreRomano.
            var column = new Column
            {
                Header = Textos.Nivel.ToUpper(),
                Fixed = true,
                DataIndex = "NivelNombre",
                Width = AnchoNivel,
                Hideable = false,
                MenuDisabled = true,
                Sortable = false
            };
            // Renderer names are JavaScript function names that the page resolves on the client.
            column.Renderer.Fn = "ucComunComponenteCredito.setTextNivel";

            @params.GrillaMalla.ColumnModel.Columns.Add(column);

            // Counts the grouped distributions. After the loop it equals the number of leading
            // group columns, and every level's component slots start right after it.
            var columnnumber = 0;
            // Only grouped distributions get a column, in name order. Example: grouped
            // distributions named A and B get column_1 and column_2, with ColumnGroup 1 and 2.
            foreach (var distribucion in @params.PotencialMatricula.DistribucionCreditos.Where(whr => whr.Agrupado).OrderBy(orb => orb.Nombre))
            {
                columnnumber++;
                var namefield = "column_" + columnnumber;
                var item = items.Where(whf => whf.Nombre == namefield).SingleOrDefault();
                if (item == null)
                {
                    // The default value is the slot number as text, so a row that sets no value
                    // for this field still carries its column number.
                    storeMalla.AddField(new RecordField { Name = namefield, Type = RecordFieldType.String, DefaultValue = columnnumber.ToString() });

                    var columngroup = new Column
                                  {
                                      Header = "",
                                      DataIndex = namefield,
                                      Width = AnchoGroupsItems,
                                      Hideable = false,
                                      MenuDisabled = true,
                                      Sortable = false
                                  };
                    columngroup.Renderer.Fn = "ucComunComponenteCredito.setGroupComponente";


                    @params.GrillaMalla.ColumnModel.Columns.Add(columngroup);

                    // Written back onto the distribution object, which is later bound to
                    // storeDistribusionCreditos.
                    distribucion.ColumnGroup = columnnumber;

                    // Every grouped column spans from the lowest to the highest level id. The
                    // Count check falls back to 0 on an empty level list, because Max and Min
                    // throw on an empty sequence. Example: levels 1 to 5 give MinRowRender 1 and
                    // MaxRowRender 5.
                    distribucion.MaxRowRender = sortednivel.Count() > 0 ? sortednivel.Max(mx => mx.Id) : 0;

                    distribucion.MinRowRender = sortednivel.Count() > 0 ? sortednivel.Min(mn => mn.Id) : 0;

                    // Counts the components the student can take that belong to this distribution.
                    // A component belongs either through its variation id, or through its group id
                    // when it lies outside the curricular structure.
                    distribucion.NroComponentesOfertados = @params.PotencialMatricula.Componentes.Where(whr => whr.PuedeTomarEstudiante && (whr.VariacionGrupoSistemaEstudioId == distribucion.Id || (whr.GrupoSistemaEstudioId == distribucion.Id && !whr.DentroEstructuraCurricular))).Count();


                   
                    items.Add(new Field { Nombre = namefield });
                }
            }


            // Walks the levels from the highest id down, placing that level's components into
            // slots.
            foreach (PotencialMallaMatriculacionNiveles itemnivel in sortednivel)
            {
                // Every component shown at this level, grouped or not.
                var componentesnivel = @params.PotencialMatricula.Componentes.Where(whr => whr.NivelVisualizacion == itemnivel.Id);

                // Total adds up the credits of every component of the level, including grouped
                // ones that get no slot of their own. Row and Nivel both hold the level id.
                var rowComponentesDto = new StoreMallaDTO()
                                            {
                                                Nivel = itemnivel.Id,
                                                NivelNombre = itemnivel.NombreRomano,
                                                Row = itemnivel.Id,
                                                Total = componentesnivel.Sum(sm => sm.NumeroCreditos)
                                            } ;


                // Slot numbering restarts for each level right after the group columns, so levels
                // share column_N slots and the slot count matches the widest level. Example: with
                // 2 group columns, a level with 3 components uses column_3 to column_5, and a
                // level with 2 uses column_3 and column_4 again.
                var columnitem = columnnumber;



                // Levels with an id of zero or below are laid out straight by group code and then
                // name, without going through the distributions.
                if (itemnivel.Id <= 0)
                {

                    foreach (PotencialMallaMatriculacionComponente itemcomponente in componentesnivel.Where(wrh => !wrh.Agrupado).OrderBy(orb => orb.GrupoSistemaEstudioCodigo).ThenBy(orb => orb.Nombre))
                    {

                        columnitem++;
                        var namefield = "column_" + columnitem;
                        var item = items.Where(whf => whf.Nombre == namefield).SingleOrDefault();
                        // A slot name seen before means its store field and grid column already
                        // exist, so only the component's position is set.
                        if (item == null)
                        {
                            storeMalla.AddField(new RecordField { Name = namefield, Type = RecordFieldType.String, DefaultValue = columnitem.ToString() });

                            
                            var columncomponente = new Column
                            {
                                Header = "",
                                DataIndex = namefield,
                                Width = AnchoItems,
                                Hideable = false,
                                MenuDisabled = true,
                                Sortable = false
                            };
                            
                            // Component renderers are looked up on the client object named by
                            // ObjectJavaScript, while the level and group columns use fixed
                            // function names.
                            columncomponente.Renderer.Fn = string.Format("{0}.setTextComponente", @params.ObjectJavaScript);

                            @params.GrillaMalla.ColumnModel.Columns.Add(columncomponente);


                            items.Add(new Field { Nombre = namefield });
                        }
                        // Row is the level id, matching the Row field of the matrix row built
                        // above.
                        itemcomponente.Row = rowComponentesDto.Nivel;

                        itemcomponente.Column = columnitem;
                    }

                }
                else
                {

                    // For positive levels, components are placed one non-grouped distribution at a
                    // time, in name order, so each distribution's components sit side by side
                    // within the row.
                    foreach (PotencialMallaMatriculacionGrupos itemcredito in @params.PotencialMatricula.DistribucionCreditos.Where(whr => !whr.Agrupado).OrderBy(orb => orb.Nombre))
                    {

                        // Only non-grouped components whose variation id matches this
                        // distribution, with takeable ones first and then by name. A component of
                        // a positive level that matches no non-grouped distribution gets no Row or
                        // Column here.
                        foreach (PotencialMallaMatriculacionComponente itemcomponente in componentesnivel.Where(wrh => !wrh.Agrupado && wrh.VariacionGrupoSistemaEstudioId == itemcredito.Id).OrderByDescending(torb => torb.PuedeTomarEstudiante).ThenBy(orb => orb.Nombre))
                        {
                          

                            columnitem++;
                            var namefield = "column_" + columnitem;
                            var item = items.Where(whf => whf.Nombre == namefield).SingleOrDefault();
                            if (item == null)
                            {
                                storeMalla.AddField(new RecordField { Name = namefield, Type = RecordFieldType.String, DefaultValue = columnitem.ToString() });


                                var columncomponente = new Column
                                {
                                    Header = "",
                                    DataIndex = namefield,
                                    Width = AnchoItems,
                                    Hideable = false,
                                    MenuDisabled = true,
                                    Sortable = false
                                };

                                columncomponente.Renderer.Fn = string.Format("{0}.setTextComponente", @params.ObjectJavaScript);

                                @params.GrillaMalla.ColumnModel.Columns.Add(columncomponente);

                                items.Add(new Field { Nombre = namefield });
                            }


                            itemcomponente.Row = rowComponentesDto.Nivel;

                            itemcomponente.Column = columnitem;

                        }


                    }
                }

                // A level without components produces no row, although its id still counts toward
                // the row bounds of the grouped columns.
                if (componentesnivel.Count() > 0)
                {
                    listRows.Add(rowComponentesDto);
                }

            }

            // Bound after the loop, so the ColumnGroup, row bounds and offered counts written
            // above are included.
            storeDistribusionCreditos.DataSource = @params.PotencialMatricula.DistribucionCreditos;
            storeDistribusionCreditos.DataBind();

            // Components are bound after the loops, so each one already carries the Row and Column
            // assigned above.
            stoComponentes.DataSource = @params.PotencialMatricula.Componentes;
            stoComponentes.DataBind();

            // Applies the rebuilt column model before the matrix store is bound to it.
            @params.GrillaMalla.Reconfigure();

            // Rows were collected from the highest level down. PreOrdenarPotencial puts the
            // positive levels in ascending order and moves the rest to the end.
            storeMalla.DataSource = PreOrdenarPotencial(listRows);

            storeMalla.DataBind();


        }

        /// <summary>
        /// Verifica si el usuario tiene autorización para ejecutar las acciones.
        /// </summary>
        /// <param name="gridCommand">Store del gird</param>
        /// <param name="accion">Accion a ejecutar</param>
        /// <param name="resource">El recurso donde se ejecuta la acción</param>
        public static void setControlSeguridad(GridCommand gridCommand, Acciones accion, string resource)
        {
            // The authorization service is resolved through the common service locator on each
            // call.
            var authorization = ServiceLocator.Current.GetInstance<IAuthorization>();
            // Only these three actions can leave the command enabled.
            bool visibilityCrearEditar = (accion == Acciones.Nuevo || accion == Acciones.Editar || accion == Acciones.Renovar);
            // True when the user holds at least one of the create, update or delete permissions on
            // the resource.
            bool visibilityEliminar = (authorization.Authorize(ActionCreate.Instance, resource) || authorization.Authorize(ActionUpdate.Instance, resource)) || authorization.Authorize(ActionDelete.Instance, resource);
            // The command is enabled only when both conditions hold. Example: Editar with only the
            // delete permission leaves it enabled. Any other action disables it, whatever the
            // permissions.
            gridCommand.Disabled = !visibilityCrearEditar || !visibilityEliminar;
        }

        /// <summary>
        /// Asigna un avance por grupocredito 
        /// </summary>
        /// <param name="distribucioncredito">Credito por sistema de estudios académicos</param>
        /// <param name="stoGrupoAvance"> Store del grupo Avance </param>
        public static void EstablecerAvanceGrupoCreditor(List<PotencialMallaMatriculacionGrupos> distribucioncredito, Store stoGrupoAvance)
        {
            //Se realiza un clon de la lista
            var distribuCloned = new List<PotencialMallaMatriculacionGrupos>();
            // A new list ordered by name. The caller's list is not reordered or extended, although
            // the element objects are shared.
            distribuCloned.AddRange(distribucioncredito.OrderBy(orb => orb.Nombre).ToList());

            // Synthetic total row with Id 0 and Porcentaje fixed at 100. It sums Avance,
            // Aprobados, CreditosAcademico and Pendiente over every group. Example: groups with 10
            // and 5 approved give Aprobados 15. An empty input yields only this row, with zero
            // sums.
            var total = new PotencialMallaMatriculacionGrupos
                            {
                                Id = 0,
                                Nombre = Textos.Total,
                                Codigo = Textos.Creditos,
                                Porcentaje = 100,
                                Avance = distribuCloned.Sum(sm => sm.Avance),
                                Aprobados = distribuCloned.Sum(sm => sm.Aprobados),
                                CreditosAcademico = distribuCloned.Sum(sm => sm.CreditosAcademico),
                                Pendiente = distribuCloned.Sum(sm => sm.Pendiente),
                                EsTotal = true
                            };

            // Appended last, so it follows the groups sorted by name.
            distribuCloned.Add(total);

            // The store receives the copied list, total row included.
            stoGrupoAvance.DataSource = distribuCloned;

            stoGrupoAvance.DataBind();

        }

        /// <summary>
        /// Muestra las columnas del grupo avance
        /// </summary>
        /// <param name="matricula">Matricula académica</param>
        /// <param name="gridPanel">grilla en donde se mostrarán los niveles de avance</param>
        public static void MuestraColumnasAvance(SolicitudMatricula matricula, GridPanel gridPanel)
        {
            //Metodo de aprobación por créditos
            if (matricula.SistemaEstudio.FormaAprobacionCodigo == "FA002")
            {
                // Both branches clear the grid and rebuild four columns: name, a second column,
                // approved and pending. In this branch the second column binds Color with the
                // colorbarra renderer at width 50.
                gridPanel.ColumnModel.Columns.Clear();

                Column column1 = new Column
                {
                    DataIndex = "Nombre",
                    Header = Textos.Grupo,
                    Hideable = false,
                    MenuDisabled = true,
                    Locked = true,
                    Hidden = false,
                    Width = 180,
                    Sortable = false
                };
                // Renderer names are JavaScript function names resolved on the page.
                column1.Renderer.Fn = "nombre";


                Column columnCredAprob = new Column
                {
                    DataIndex = "Color",
                    Header = Textos.Avance,
                    Hideable = false,
                    MenuDisabled = true,
                    Locked = true,
                    Hidden = false,
                    Width = 50,
                    Sortable = false
                };
                columnCredAprob.Renderer.Fn = "colorbarra";

                Column columnAprobado = new Column
                {
                    DataIndex = "Aprobados",
                    Header = Textos.Aprobados,
                    Hideable = false,
                    MenuDisabled = true,
                    Locked = true,
                    Hidden = false,
                    Width = AnchoTotalcreditos,
                    Sortable = false
                };
                columnAprobado.Renderer.Fn = "aprobados";

                Column columnPendiente = new Column
                {
                    DataIndex = "Pendiente",
                    Header = Textos.Pendientes,
                    Hideable = false,
                    MenuDisabled = true,
                    Locked = true,
                    Hidden = false,
                    Width = AnchoTotalcreditos,
                    Sortable = false
                };
                columnPendiente.Renderer.Fn = "pendientes";

                // The order of these Add calls is the left-to-right column order.
                gridPanel.ColumnModel.Columns.Add(column1);
                gridPanel.ColumnModel.Columns.Add(columnCredAprob);
                gridPanel.ColumnModel.Columns.Add(columnAprobado);
                gridPanel.ColumnModel.Columns.Add(columnPendiente);

                // Reconfigure makes the grid use the replaced column set.
                gridPanel.Reconfigure();
            }
            else//Metodo de aprobación Promedio
            {
                // Any approval code other than the one tested above ends up here, where the second
                // column shows Avance as a percentage.
                gridPanel.ColumnModel.Columns.Clear();

                Column column1 = new Column
                {
                    DataIndex = "Nombre",
                    Header = Textos.Grupo,
                    Hideable = false,
                    MenuDisabled = true,
                    Locked = true,
                    Hidden = false,
                    Width = 180,
                    Sortable = false
                };
                column1.Renderer.Fn = "nombre";


                // Unlike the other branch, this column binds Avance with the porcentajeComponentes
                // renderer at the group column width.
                Column columnAvance = new Column
                {
                    DataIndex = "Avance",
                    Header = Textos.Porcentaje,
                    Hideable = false,
                    MenuDisabled = true,
                    Locked = true,
                    Hidden = false,
                    Width = AnchoGroupsItems,
                    Sortable = false
                };
                columnAvance.Renderer.Fn = "porcentajeComponentes";

                Column columnAprobado = new Column
                {
                    DataIndex = "Aprobados",
                    Header = Textos.Aprobados,
                    Hideable = false,
                    MenuDisabled = true,
                    Locked = true,
                    Hidden = false,
                    Width = AnchoTotalcreditos,
                    Sortable = false
                };
                columnAprobado.Renderer.Fn = "aprobados";

                Column columnPendiente = new Column
                {
                    DataIndex = "Pendiente",
                    Header = Textos.Pendientes,
                    Hideable = false,
                    MenuDisabled = true,
                    Locked = true,
                    Hidden = false,
                    Width = AnchoTotalcreditos,
                    Sortable = false
                };
                columnPendiente.Renderer.Fn = "pendientes";

                gridPanel.ColumnModel.Columns.Add(column1);
                gridPanel.ColumnModel.Columns.Add(columnAvance);
                gridPanel.ColumnModel.Columns.Add(columnAprobado);
                gridPanel.ColumnModel.Columns.Add(columnPendiente);

                // Same reconfigure step as the other branch, after the four columns are in place.
                gridPanel.Reconfigure();
            }
        }

        /// <summary>
        /// Muestra los componentes obligatorios que no se pueden matricular
        /// </summary>
        /// <param name="solicitud">Solicitud de matricula el estudiante</param>
        /// <param name="StoreComponentesObligatorios">Store de los componentes obligatorios</param>
        public static void MuestraComponentesObligatorios(SolicitudMatricula solicitud,Store StoreComponentesObligatorios)
        {
            // One DTO per impeded component id, carrying only the component's name.
            List<ComponentesObligatoriosDTO> ldto = new List<ComponentesObligatoriosDTO>();
            foreach (int componentes in solicitud.ComponentesConImpedimentos)
            {
                // Each id is looked up separately through ComponenteEducativoInfo.Get, one call
                // per component.
                var componenteEducativoInfo = ComponenteEducativoInfo.Get(componentes);
                var dto = new ComponentesObligatoriosDTO { ComponenteEducativoNombre = componenteEducativoInfo.Nombre };
                
                ldto.Add(dto);
            }
            
            // The store is bound before the script is queued, so its data is in place when the
            // client message runs.
            StoreComponentesObligatorios.DataSource = ldto;
            StoreComponentesObligatorios.DataBind();

            // The ClientID is inserted without quotes, so the client function receives the store's
            // script variable rather than a string.
            ExtNet.AddScript(string.Format("Matricula.showMsgComponentesObligatorios({0});", StoreComponentesObligatorios.ClientID));
        }


        /// <summary>
        /// Carga los horarios con sus requisitos
        /// </summary>
        /// <param name="cltHorario">Arbol que controla los horarios</param>
        /// <param name="stoRequisitos">Store para cargar los requisitos</param>
        /// <param name="solicitud">Solicitud de matriculación</param>
        /// <param name="paralelo">Paralelo del componente</param>
        /// <param name="potencialComponenteId">Indentificador del potencial componente</param>
        public static void CargaHorariosRequisitos(TreeGrid cltHorario, Store stoRequisitos, SolicitudMatricula solicitud, OfertaComponenteParaleloInfo paralelo, string potencialComponenteId)
        {
            //Cargar los horarios
            var rootList = new List<NodeRoot<NodeChildComponenteParaleloHorarios>>();

            // Single root node whose text is not shown. The visible nodes are its children.
            var root = new NodeRoot<NodeChildComponenteParaleloHorarios> { Text = "RootNotVisible" };
            // The list wrapping the root is what gets serialized for the client tree.
            rootList.Add(root);

            //Cuando es integrador los componentes que se integran se deben de sacar del componente oferta paralelo info
            if (paralelo.EtiquetaOfertaComponente.EsIntegrador())
            {
                // Integrated offer: one node per integrated component, each holding the parts of
                // its matching parallel.
                foreach (var componentesIntegrados in paralelo.EtiquetaOfertaComponente.ComponentesIntegrados)
                {
                    // Node text combines the Integrador label with the integrated component's
                    // name.
                    var integradoNode = new NodeChildComponenteParaleloHorarios(string.Format("{0}: {1}", Textos.Integrador, componentesIntegrados.ComponenteEducativoNombre));
                    integradoNode.expanded = true;
                    integradoNode.iconCls = string.Format("icon-{0}", Icon.BookOpenList.ToString().ToLower());
                    root.children.Add(integradoNode);
                    // Solo los paralelos iguales al paralelo seleccionado.
                    var lstParaleloIntegrado = componentesIntegrados.Paralelos.Where(whr => whr.ParaleloId == paralelo.ParaleloId);
                    foreach (var parale in lstParaleloIntegrado)
                    {
                        //Agrupar las partes
                        foreach (var grpParale in parale.Partes.GroupBy(grp => grp.ParteId))
                        {
                            // Each group holds the entries that share a ParteId and becomes one
                            // part node under the integrated component.
                            AddParteyHorarios(integradoNode.children, grpParale);
                        }
                    }
                }
            }
            else
            {

                // Plain offer: the parts of the selected parallel, grouped by ParteId, go straight
                // under the root.
                foreach (var grpParale in paralelo.Partes.GroupBy(grp => grp.ParteId))
                {
                    AddParteyHorarios(root.children, grpParale);
                }
            }

            // Clears the tree's existing nodes before the new ones are sent. The queued scripts
            // run on the client in the order they are added.
            ResourceManager.AddInstanceScript(string.Format("{0}.removeAll();", cltHorario.ClientID));

            // The whole node list is serialized to JSON and passed to the tree's initChildren.
            ResourceManager.AddInstanceScript(string.Format("{0}.initChildren({1});", cltHorario.ClientID, JSON.Serialize(rootList)));
            //store requisitos 
            ResourceManager.AddInstanceScript(string.Format("{0}.loadData(ucComunComponenteCredito.getRequisitos({1}));", stoRequisitos.ClientID, JSON.Serialize(potencialComponenteId)));
        }

        
        /// <summary>
        /// Builds one part node from a group of part entries sharing a ParteId, fills it with
        /// schedule nodes and appends it to the given children list.
        /// </summary>
        private static void AddParteyHorarios(List<NodeChildComponenteParaleloHorarios> rootnode, IGrouping<int, ComponenteParaleloParteInfo> partes)
        {
            // The part's display name comes from the first entry in the group.
            var partefirst = partes.FirstOrDefault();

            if (partefirst == null) return;

            var parteNode = new NodeChildComponenteParaleloHorarios(string.Format("{0}: {1}", Textos.Parte, partefirst.ParteNombre));
            parteNode.expanded = true;
            parteNode.iconCls = string.Format("icon-{0}", Icon.BookOpenList.ToString().ToLower());
            // Stored on the part node so every schedule child can copy it.
            parteNode.ParteNombre = partefirst.ParteNombre;

            //Los horarios en donde el horario mostrado en el reporte debe estar vigente para poder matricular
            foreach (var partes1 in partes)
				if (partes1.HorarioGestionAcademica != null && partes1.HorarioGestionAcademica.Horario != null && partes1.HorarioGestionAcademica.Horario.Vigente)
                {
                    // Within a current schedule, only details flagged Vigente become nodes.
                    IEnumerable<DocenteHorarioDetalleInfo> lstdetalle = partes1.HorarioGestionAcademica.Horario.DetallesHorario.Where(whr => whr.Vigente);

                    foreach (DocenteHorarioDetalleInfo horario in lstdetalle)
                    {
                        // Each child copies teacher, room and centre from the part entry, and day,
                        // date range and hours from the detail. Dates and times go through the
                        // setter methods rather than plain fields.
                        var childHorario = new NodeChildComponenteParaleloHorarios(Textos.Horario);
                        childHorario.DocenteNombre = partes1.HorarioGestionAcademica.DocenteNombres;
                        childHorario.AulaNombre = partes1.HorarioGestionAcademica.AulaNombre;
                        childHorario.CentroUniversitarioNombre = partes1.HorarioGestionAcademica.CentroUniversitarioNombre;
                        childHorario.ParteNombre = parteNode.ParteNombre;
                        childHorario.expanded = true;
                        childHorario.iconCls = string.Format("icon-{0}", Icon.Monitor.ToString().ToLower());
                        childHorario.SetFechaDesde(horario.FechaInicio);
                        childHorario.DiaNombre = horario.DiaNombre;
                        childHorario.SetFechahasta(horario.FechaFin);
                        childHorario.SetHoraInicio(horario.HoraInicio);
                        childHorario.SetHoraFin(horario.HoraFin);

                        parteNode.children.Add(childHorario);
                    }

                }
            // The part node is added even when no schedule passes the filters, so such a part
            // shows with no children.
            rootnode.Add(parteNode);
        }

        /// <summary>
        /// Obtiene el command para el potencial obtenido
        /// </summary>
        /// <param name="encodeComponente">Componente del potencial codificado en json</param>
        /// <returns>Potencial malla matriculación componente</returns>
        public static PotencialMallaMatriculacionComponente GetPotencialComponenteFromJson(string encodeComponente)
        {
            // Parses the JSON sent for one component. Only the keys read below are used.
            var jsonObjComponente = JObject.Parse(encodeComponente);

            // ComponenteEducativoId and Nivel go to the constructor, and the other listed keys are
            // copied into properties. Properties not listed, such as the flags, Row, Column and
            // RequisitosIds, keep what the constructor gives them.
            var component = new PotencialMallaMatriculacionComponente(jsonObjComponente["ComponenteEducativoId"].Value<int>(), jsonObjComponente["Nivel"].Value<int>())
                                {
                                    Nombre = jsonObjComponente["Nombre"].Value<string>(),
                                    Codigo = jsonObjComponente["Codigo"].Value<string>(),
                                    VariacionGrupoSistemaEstudioId = jsonObjComponente["VariacionGrupoSistemaEstudioId"].Value<int>(),
                                    GrupoSistemaEstudioId = jsonObjComponente["GrupoSistemaEstudioId"].Value<int>(),
                                    EtiquetaOfertaComponenteId = jsonObjComponente["EtiquetaOfertaComponenteId"].Value<int>(),
                                    NumeroCreditos = jsonObjComponente["NumeroCreditos"].Value<int>(),
                                    GrupoSistemaEstudioColor = jsonObjComponente["GrupoSistemaEstudioColor"].Value<string>(),
                                    Reprobaciones = jsonObjComponente["Reprobaciones"].Value<int>(),
                                    GrupoSistemaEstudioCodigo = jsonObjComponente["GrupoSistemaEstudioCodigo"].Value<string>(),
                                    ResponsableId = jsonObjComponente["ResponsableId"].Value<int>(),
                                    ResponsableNombre = jsonObjComponente["ResponsableNombre"].Value<string>(),
                                    TipoResponsableNombre = jsonObjComponente["TipoResponsableNombre"].Value<string>()
                                };

            return component;
        }

        /// <summary>
        /// Manda al final los componentes con Rows ingualesa cero
        /// </summary>
        /// <param name="listBasic">Lista de componentes sin registro</param>
        /// <returns>Listado de registros ordenado</returns>
        public static List<StoreMallaDTO> PreOrdenarPotencial(List<StoreMallaDTO> listBasic)
        {
            // Rows with a positive Row come first, in ascending order. Rows with Row zero or below
            // follow in their incoming order. Example: incoming rows 3, 2, 1, 0 come out as 1, 2,
            // 3, 0.
            var ordelRow = new List<StoreMallaDTO>();
            ordelRow.AddRange(listBasic.Where(whr => whr.Row > 0).OrderBy(orb => orb.Row).ToList());
            ordelRow.AddRange(listBasic.Where(whr => whr.Row <= 0).ToList());
            return ordelRow;
        }

        /// <summary>
        /// Holds only a slot name. Cargar keeps a list of these to remember which column_N slots
        /// already have a store field and grid column.
        /// </summary>
        internal class Field
        {
            public string Nombre { get; set; }
        }
    }
}
