/*
 * Exercises the person and student business objects against the seeded database, in the "Programa"
 * collection so that the container is registered first. Helpers look up catalogue ids by code,
 * build a random cédula that passes the check-digit rule, and assemble an unsaved person with one
 * address, phone and email. Each test saves through the objects, reads back and compares. Several
 * tests take the seeded student through EstudianteSembrado, and some write to that student's rows.
 * The batch test goes straight to PostgreSQL through Npgsql to set up calendar rows, and
 * RegistroDinamico wraps an entity's dynamic properties as an editable root so the last test can
 * save them on their own.
 */
using System;
using System.Configuration;
using System.Linq;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Nucleo.BL;
using Npgsql;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// People and students, through the business objects down to the seeded database that
    /// scripts/test starts.
    /// </summary>
    [Collection("Programa")]
    public class B4_Personas
    {
        /// <summary>
        /// One generator is shared by CedulaNueva and the template name, so calls within a run draw
        /// from a single sequence.
        /// </summary>
        private static readonly Random Aleatorio = new Random();

        /// <summary>
        /// Returns the id that GetIdItemCmd gives for a code within a catalogue; the builders and
        /// assertions use it so they follow the seeded catalogue instead of hard-coded ids.
        /// </summary>
        internal static int Item(string codigo, string catalogo)
        {
            return GetIdItemCmd.Execute(codigo, catalogo);
        }

        /// <summary>
        /// A valid cédula of Pichincha (province 17, third digit below 6) that nobody has yet: six
        /// random digits and the check digit of the modulo-10 rule.
        /// </summary>
        internal static string CedulaNueva()
        {
            // "170" fixes province 17 and a third digit of 0, and Next(1000000) gives 0 to 999999
            // padded to six digits, so the body is always nine digits long.
            string cuerpo = "170" + Aleatorio.Next(1000000).ToString("000000");
            int suma = 0;
            // Under modulo 10, digits in even positions weigh 2 and odd ones weigh 1, and any
            // product above 9 loses 9; for 171003406 the sum is 2+7+2+0+0+3+8+0+(12-9)=25.
            for (int i = 0; i < 9; i++)
            {
                int producto = (cuerpo[i] - '0') * (i % 2 == 0 ? 2 : 1);
                suma += producto > 9 ? producto - 9 : producto;
            }
            // The check digit is 10 minus the last digit of the sum, and the outer modulo turns 10
            // into 0; a sum of 25 gives 5, hence 1710034065.
            return cuerpo + ((10 - suma % 10) % 10);
        }

        /// <summary>
        /// Builds an unsaved person filled enough to pass validation, with the given cédula and
        /// first surname, one home address, one mobile phone and one main email; ViveConId is left
        /// to the caller and nothing is saved here.
        /// </summary>
        internal static Persona NuevaPersona(string cedula, string primerApellido)
        {
            Persona persona = Persona.NewPersona();
            persona.TipoIdentificacion = Item("CED", "IDENTPRINC");
            persona.Identificacion = cedula;
            persona.TipoId = Item("PERSONA", "TIPOENTE");
            persona.NacionalidadId = Item("ECUATORIANA", "NACIONALID");
            persona.Genero = Item("F", "GENERO");
            persona.TipoSangreId = Item("APOS", "TIPOSANGRE");
            persona.DiscapacidadId = Item("NINGUNA", "DISCAPAC");
            persona.PrimerNombre = "ROSA";
            persona.SegundoNombre = "ELENA";
            persona.PrimerApellido = primerApellido;
            persona.SegundoApellido = "MENA";
            persona.FechaNacimiento = new DateTime(1999, 3, 8);

            PersonaDireccion direccion = PersonaDireccion.NewPersonaDireccion();
            direccion.Tipo = Item("DOMICILIO", "TIPODIRECC");
            direccion.PaisId = Item("ECU", "PAISES");
            direccion.ProvinciaId = Item("PICHINCHA", "PROVINCIA");
            direccion.CantonId = Item("QUITO", "CANTON");
            direccion.ParroquiaId = Item("CHAUPICRUZ", "PARROQUIA");
            direccion.ZonaResidenciaId = Item("URBANA", "ZONARESIDE");
            direccion.Barrio = "LA CAROLINA";
            direccion.CallePrincipal = "AV. SHYRIS";
            direccion.NumeroCasa = "N35-10";
            direccion.Referencia = "JUNTO AL ESTADIO";
            // The children go into the person's own lists, so a single Save of the person writes
            // them along with it.
            persona.Direcciones.Add(direccion);

            PersonaTelefono telefono = PersonaTelefono.NewPersonaTelefono();
            telefono.Tipo = Item("CELULAR", "TIPOTELEFO");
            telefono.Operadora = Item("MOVISTAR", "OPERADORAS");
            telefono.CodigoPais = "593";
            telefono.CodigoArea = "9";
            telefono.Numero = "99887766";
            persona.Telefonos.Add(telefono);

            PersonaCorreo correo = PersonaCorreo.NewPersonaCorreo();
            correo.CorreoElectronico = "rosa.mena@correo.ec";
            correo.CorreoTipo = Item("PRINCIPAL", "TIPOCORREO");
            persona.Correos.Add(correo);
            return persona;
        }

        [Fact]
        public void UnaPersonaSeGuardaConDireccionTelefonoYCorreoYSeLeeDeNuevo()
        {
            string cedula = CedulaNueva();
            Persona persona = NuevaPersona(cedula, "ALBÁN");
            persona.ViveConId = Item("PADRES", "VIVECON");
            Assert.True(persona.IsValid, persona.BrokenRulesCollection.ToString());
            // CSLA's Save returns the saved object, and reassigning it is what gives persona its
            // new Id.
            persona = persona.Save();

            Persona leida = Persona.GetPersona(persona.Id);
            Assert.Equal(cedula, leida.Identificacion);
            Assert.Equal("ALBÁN", leida.PrimerApellido);
            // Assert.Single checks that exactly one child came back and hands it over for the
            // field comparison.
            Assert.Equal("AV. SHYRIS", Assert.Single(leida.Direcciones).CallePrincipal);
            Assert.Equal("99887766", Assert.Single(leida.Telefonos).Numero);
            Assert.Equal("rosa.mena@correo.ec", Assert.Single(leida.Correos).CorreoElectronico);

            // This person has the same cédula as the stored one and a different surname; it is
            // expected to fail validation because the cédula is now taken.
            Persona repetida = NuevaPersona(cedula, "OTRA");
            Assert.False(repetida.IsValid);
            // NombresExisteCmd is given all four names, and only the surname differs in the false
            // case.
            Assert.True(NombresExisteCmd.Execute("ROSA", "ELENA", "ALBÁN", "MENA"));
            Assert.False(NombresExisteCmd.Execute("ROSA", "ELENA", "NADIE", "MENA"));

            // An update of another field keeps whom the person lives with.
            leida.SegundoNombre = "ELVIRA";
            // The returned object is discarded because the assertion re-reads the person from the
            // database by id.
            leida.Save();
            Assert.Equal(Item("PADRES", "VIVECON"), Persona.GetPersona(persona.Id).ViveConId);
        }

        [Fact]
        public void LaIdentificacionSeValidaSegunSuTipo()
        {
            var validador = new ValidadorIdentificacion();
            // 1710034065 passes the same modulo-10 check as CedulaNueva; changing its last digit
            // to 4 breaks it, and the failure must carry a message.
            Assert.True(validador.ValidaIdentificacion("CED", "1710034065").resulado);
            ManejadorvalidacionResponse mala = validador.ValidaIdentificacion("CED", "1710034064");
            Assert.False(mala.resulado);
            Assert.False(string.IsNullOrEmpty(mala.mensaje));
            // This cédula is also the seeded student's, the one EstudianteSembrado loads.
            Assert.True(IdentificacionExisteCmd.Execute("1710034065"));
        }

        /// <summary>
        /// Looks up the seeded student by cédula type, cédula and the ESTUDIANTE role; several
        /// tests take their person id from here.
        /// </summary>
        private static EstudianteSimpleInfo EstudianteSembrado()
        {
            PersonaCriterioBasico basico = PersonaCriterioBasico.Nuevo();
            basico.TipoIdentificacionId = Item("CED", "IDENTPRINC");
            basico.Identificacion = "1710034065";
            basico.CodigoRolPersona = "ESTUDIANTE";
            return EstudianteSimpleInfo.GetDatosBasicos(basico);
        }

        [Fact]
        public void ElEstudianteSembradoSeEncuentraPorIdentificacionYPorApellido()
        {
            EstudianteSimpleInfo estudiante = EstudianteSembrado();
            Assert.True(estudiante.Encontrado);
            Assert.Equal("Juan", estudiante.PrimerNombre);
            Assert.Equal("1710034065", Estudiante.GetEstudiante(estudiante.Id).Identificacion);

            PersonaCriterioAvanzado avanzado = PersonaCriterioAvanzado.Nuevo();
            avanzado.PrimerApellido = "PÉREZ";
            avanzado.CodigoRolPersona = "ESTUDIANTE";
            // Searches by surname and role with the paging arguments 0 and 10; a total of 1 means
            // the seed holds a single student with that surname.
            EstudianteList pagina = EstudianteList.GetEstudianteList(avanzado, 0, 10);
            Assert.Equal(1, pagina.TotalResultSetCount);
            Assert.Equal("1710034065", Assert.Single(pagina).Identificacion);

            // Whom the student lives with is read, so that an update sends it back.
            W3_FichaPersona.Consultar("UPDATE tsga_persona SET per_con_quien_vive = @p::integer WHERE ent_identificacion = '1710034065'",
                Item("SOLO", "VIVECON").ToString());
            // The column was set in the database directly, so this checks that Estudiante loads
            // it.
            Assert.Equal(Item("SOLO", "VIVECON"), Estudiante.GetEstudiante(estudiante.Id).ViveConId);
        }

        [Fact]
        public void ElEmpleadoSeLeeConSuTipoDeEnteYSusAnosDeServicio()
        {
            PersonaCriterioBasico basico = PersonaCriterioBasico.Nuevo();
            basico.TipoIdentificacionId = Item("CED", "IDENTPRINC");
            basico.Identificacion = "1712345675";
            basico.CodigoRolPersona = "EMPLEADO";
            // The seeded employee's basic data must carry the id of the PERSONA entity type.
            Assert.Equal(Item("PERSONA", "TIPOENTE"), EmpleadoInfo.GetDatosBasicos(basico).IdEnteTipo);

            // The seeded student's job began on 2022-03-01 and is still held.
            DateTime hoy = DateTime.Today;
            // Counts whole years since the start: the year difference, minus one while today is
            // still before March 1. In the third year after the start this gives 2 in February and
            // 3 from March on.
            int anos = hoy.Year - 2022 - (hoy < new DateTime(hoy.Year, 3, 1) ? 1 : 0);
            EmpleadoInformacionLaboralInfo empleo = Assert.Single(EmpleadoInformacionLaboralList.GetEmpleadoInformacionLaboralList(EstudianteSembrado().Id));
            // AnosServicio is a string, so the expected count is compared as text.
            Assert.Equal(anos.ToString(), empleo.AnosServicio);
        }

        [Fact]
        public void LosDatosSocioeconomicosSeGuardanYSeLeen()
        {
            // The socioeconomic record hangs on the seeded student's entity id.
            int estudianteId = EstudianteSembrado().Id;
            InfSocioEconomica informacion = InfSocioEconomica.NewInfSocioEconomica();
            informacion.EnteId = estudianteId;
            InfSEItem item = InfSEItem.NewInfSEItem();
            item.TipoId = 1;
            item.SubtipoId = 2;
            item.ValorEstimado = 15000;
            informacion.Items.Add(item);
            // Save returns the stored record, whose Id the re-read needs.
            informacion = informacion.Save();

            InfSocioEconomica leida = InfSocioEconomica.GetInfSocioEconomica(informacion.Id);
            Assert.Equal(estudianteId, leida.EnteId);
            Assert.Equal(15000, Assert.Single(leida.Items).ValorEstimado);
        }

        [Fact]
        public void ElProcesoPorLotesMarcaLasVigenciasConLaFechaDelSistema()
        {
            // Uses the SyllabusBatch connection string from the test configuration, and the rows
            // below are written straight to PostgreSQL.
            string cadena = ConfigurationManager.ConnectionStrings["SyllabusBatch"].ConnectionString;
            using (var conexion = new NpgsqlConnection(cadena))
            {
                conexion.Open();
                // One statement inserts a calendar for the MATRICULA service in period 2026-1,
                // plus two configuration rows for the service's lowest activity id: a past range
                // flagged S and a range from 2020 to 2099 flagged N. ExecuteScalar returns the
                // calendar id, which both rows share.
                object calendario = new NpgsqlCommand("WITH cal AS (INSERT INTO tsga_calendarizacion (cal_codigo, cal_nombre, cal_ser_id, cal_pac_id) "
                    + "SELECT 'B4', 'Vigencias', ser_id, (SELECT pac_id FROM tsga_periodo_academico WHERE pac_codigo = '2026-1') "
                    + "FROM tsga_servicio WHERE ser_codigo = 'MATRICULA' RETURNING cal_id, cal_ser_id) "
                    + "INSERT INTO tsga_cal_ase_configuracion (clc_cal_id, clc_ase_id, clc_fecha_desde, clc_fecha_hasta, clc_vigente) "
                    + "SELECT cal_id, (SELECT min(ase_id) FROM tsga_ser_actividad WHERE ase_ser_id = cal_ser_id), desde, hasta, vigente "
                    + "FROM cal, (VALUES (date '2019-01-01', date '2019-06-30', 'S'), (date '2020-01-01', date '2099-12-31', 'N')) "
                    + "AS v (desde, hasta, vigente) RETURNING clc_cal_id", conexion).ExecuteScalar();

                // The batch job under test runs with default parameters and must reverse both
                // flags.
                new SincronizacionVigenciaActividad().Ejecutar(new SincronizacionVigenciaParametro());

                // string_agg ordered by range start returns the flags as one string; "NS" means
                // the past range was turned off and the range holding today's date was turned on.
                var comando = new NpgsqlCommand("SELECT string_agg(clc_vigente, '' ORDER BY clc_fecha_desde) "
                    + "FROM tsga_cal_ase_configuracion WHERE clc_cal_id = @cal", conexion);
                comando.Parameters.AddWithValue("cal", calendario);
                Assert.Equal("NS", comando.ExecuteScalar());
            }
        }

        [Fact]
        public void UnaPlantillaDinamicaYElValorDeUnRegistroSeGuardanLeenEditanYEliminan()
        {
            PlantillaPropiedadDinamica plantilla = PlantillaPropiedadDinamica.NewPlantillaPropiedadDinamica();
            plantilla.CodigoEntidad = "TSGA_PERSONA";
            // A random suffix keeps the template name apart from names stored by earlier runs.
            plantilla.Nombre = "COLEGIO_" + Aleatorio.Next(1000000);
            plantilla.Etiqueta = "COLEGIO DE ORIGEN";
            plantilla.TipoValor = Item("TDTEXTO", "ATRTIPODAT");
            plantilla.CodigoTipoValor = "TDTEXTO";
            // The template is saved and then fetched again by id, so the edit below acts on a
            // stored object.
            plantilla = PlantillaPropiedadDinamica.GetPlantillaPropiedadDinamica(plantilla.Save().Id);
            plantilla.Etiqueta = "COLEGIO ANTERIOR";
            plantilla = plantilla.Save();
            // The template is read back through the entity's template list rather than by the
            // single-object fetch.
            PlantillaPropiedadDinamica leida = PlantillaPropiedadDinamicas.GetPlantillaPropiedadDinamicas("TSGA_PERSONA").GetItem(plantilla.Id);
            Assert.Equal("COLEGIO ANTERIOR", leida.Etiqueta);
            Assert.Equal("TDTEXTO", leida.CodigoTipoValor);

            // The values are stored against the seeded student's person id.
            int personaId = EstudianteSembrado().Id;
            RegistroDinamico registro = RegistroDinamico.Get(personaId);
            // The property is built from the template and also given its id, which the lookups
            // below filter on.
            PropiedadDinamica propiedad = PropiedadDinamica.NewPropiedadDinamica(plantilla);
            propiedad.IdPlantilla = plantilla.Id;
            propiedad.Valor = "COLEGIO MEJÍA";
            registro.PropiedadesDinamicas.Add(propiedad);
            registro.Save();
            // Each check fetches a fresh record so that it sees what the database holds.
            propiedad = RegistroDinamico.Get(personaId).PropiedadesDinamicas.Single(p => p.IdPlantilla == plantilla.Id);
            Assert.Equal("COLEGIO MEJÍA", propiedad.Valor);

            registro = RegistroDinamico.Get(personaId);
            registro.PropiedadesDinamicas.Single(p => p.IdPlantilla == plantilla.Id).Valor = "COLEGIO MONTÚFAR";
            registro.Save();
            registro = RegistroDinamico.Get(personaId);
            propiedad = registro.PropiedadesDinamicas.Single(p => p.IdPlantilla == plantilla.Id);
            Assert.Equal("COLEGIO MONTÚFAR", propiedad.Valor);
            // Removing the property from the list and saving deletes the stored value.
            registro.PropiedadesDinamicas.Remove(propiedad);
            registro.Save();
            Assert.DoesNotContain(RegistroDinamico.Get(personaId).PropiedadesDinamicas, p => p.IdPlantilla == plantilla.Id);

            // Delete only marks the template; Save carries out the deletion, after which GetItem
            // returns null.
            plantilla.Delete();
            plantilla.Save();
            Assert.Null(PlantillaPropiedadDinamicas.GetPlantillaPropiedadDinamicas("TSGA_PERSONA").GetItem(plantilla.Id));
        }
    }

    /// <summary>
    /// A record of an entity with dynamic properties, saving them as the entity's own save would:
    /// the database in LocalContext, then its children with the record's id.
    /// </summary>
    [Serializable]
    public class RegistroDinamico : SyEditableRootBase<RegistroDinamico>, IDinamico
    {
        /// <summary>
        /// Only the fetch loads Id, because the property has no setter.
        /// </summary>
        private static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id, "Id");
        private static readonly PropertyInfo<PropiedadDinamicas> PropiedadesProperty = RegisterProperty<PropiedadDinamicas>(c => c.PropiedadesDinamicas, "PropiedadesDinamicas");

        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public PropiedadDinamicas PropiedadesDinamicas
        {
            get { return GetProperty(PropiedadesProperty); }
        }

        /// <summary>
        /// This is the only factory, so a record is always fetched and never new, and Save
        /// therefore always reaches DataPortal_Update.
        /// </summary>
        public static RegistroDinamico Get(int id)
        {
            return DataPortal.Fetch<RegistroDinamico>(new SingleCriteria<RegistroDinamico, int>(id));
        }

        /// <summary>
        /// The data portal calls this method, and the child list is loaded with this record as its
        /// IDinamico owner.
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<RegistroDinamico, int> criteria)
        {
            LoadProperty(IdProperty, criteria.Value);
            LoadProperty(PropiedadesProperty, PropiedadDinamicas.GetPropiedadDinamicas(this));
        }

        protected override void DataPortal_Update()
        {
            // The database goes into LocalContext before UpdateChildren, because the children's
            // updates run within this call.
            ApplicationContext.LocalContext["Database"] = DatabaseFactory.CreateDatabase();
            // UpdateChildren hands the record's id to each child's update.
            FieldManager.UpdateChildren(ReadProperty(IdProperty));
        }
    }
}
