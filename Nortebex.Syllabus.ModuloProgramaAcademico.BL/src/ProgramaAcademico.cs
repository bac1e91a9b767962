/*
 * Editable root for an academic program. Each scalar field is a registered CSLA property,
 * validated by its attributes and by the rules added in AddBusinessRules. The centres,
 * requirements and resolutions lists load lazily on first read: empty for a new object, fetched by
 * Id otherwise. Any change inside a child list raises ChildChanged, whose handler rechecks the
 * rules of all three list properties, so the handler is attached in Initialize and again after
 * deserialization. Instances come only from the static factories through the DataPortal, routed by
 * the ObjectFactory attribute. TiempoVigencia and Editable are computed on each read and never
 * stored.
 */
using System;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Serialization;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademico;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademico : SyEditableRootBase<ProgramaAcademico>, IVersionable
    {
        #region Atributos

        #region NivelAcademicoId
		
		/// <summary>
		/// Registered with RegisterProperty so GetProperty and SetProperty go through CSLA's field
		/// manager; SetProperty marks the object dirty and checks the rules attached to the
		/// property, and the other registered fields below behave the same way.
		/// </summary>
		private static PropertyInfo<int> NivelAcademicoIdProperty = RegisterProperty<int>(e => e.NivelAcademicoId);
		[Requerido]
		[IdentificadorEnteroValido]
		public int NivelAcademicoId
		{
			get { return GetProperty(NivelAcademicoIdProperty); }
			set { SetProperty(NivelAcademicoIdProperty, value); }
		}
        
        #endregion

        #region Titulo
		
		private static PropertyInfo<string> TituloProperty = RegisterProperty<string>(e => e.Titulo);
		[Requerido]
		[Nombre]
		public string Titulo
		{
			get { return GetProperty(TituloProperty); }
			set { SetProperty(TituloProperty, value); }
		}
        
        #endregion
        
        #region UnidadOperativaId
		
		private static PropertyInfo<int> UnidadOperativaIdProperty = RegisterProperty<int>(e => e.UnidadOperativaId);
		[IdentificadorEnteroValido]
		[Requerido]
		public int UnidadOperativaId
		{
			get { return GetProperty(UnidadOperativaIdProperty); }
			set { SetProperty(UnidadOperativaIdProperty, value); }
		}
        
        #endregion

        #region TiempoVigencia
        
        /// <summary>
        /// Computed from the approval and expiry dates on every read; with no backing field and no
        /// setter it is never stored or validated itself.
        /// </summary>
        public string TiempoVigencia
        {
            get { return CalcularTiempoDuracion(); }
        }
        
        #endregion
        
        #region Nombre
		
		private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(e => e.Nombre);
		[Requerido]
		[Nombre]
		public string Nombre
		{
			get { return GetProperty(NombreProperty); }
			set { SetProperty(NombreProperty, value); }
		}
        
        #endregion
        
        #region Codigo
		
		private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(e => e.Codigo);
		[Requerido]
		[CodigoEntidad]
		public string Codigo
		{
			get { return GetProperty(CodigoProperty); }
			set { SetProperty(CodigoProperty, value); }
		}
        
        #endregion
        
        #region ModalidadId
		
		private static PropertyInfo<int> ModalidadIdProperty = RegisterProperty<int>(e => e.ModalidadId);
		[IdentificadorEnteroValido]
		[Requerido]
		public int ModalidadId
		{
			get { return GetProperty(ModalidadIdProperty); }
			set { SetProperty(ModalidadIdProperty, value); }
		}
        
        #endregion
        
        #region FechaInicioActividades
		
		/// <summary>
		/// Nullable, unlike the other two dates, so the comparison in
		/// FechaAprobacionAndFechaInicioActividades is lifted: when this value is null that
		/// comparison is false and the rule passes.
		/// </summary>
		private static PropertyInfo<DateTime?> FechaInicioActividadesProperty = RegisterProperty<DateTime?>(e => e.FechaInicioActividades);
		[Requerido]
		[FechaValida]
		public DateTime? FechaInicioActividades
		{
			get { return GetProperty(FechaInicioActividadesProperty); }
			set { SetProperty(FechaInicioActividadesProperty, value); }
		}
        
        #endregion

        #region EnteEmisorId
		
		private static PropertyInfo<int> EnteEmisorIdProperty = RegisterProperty<int>(e => e.EnteEmisorId);
		[IdentificadorEnteroValido]
		[Requerido]
		public int EnteEmisorId
		{
			get { return GetProperty(EnteEmisorIdProperty); }
			set { SetProperty(EnteEmisorIdProperty, value); }
		}
        
        #endregion
        
        #region TiempoDuracion
		
		private static PropertyInfo<int> TiempoDuracionProperty = RegisterProperty<int>(e => e.TiempoDuracion);
		[Requerido]
		[Rango(1, 1000)]
		public int TiempoDuracion
		{
			get { return GetProperty(TiempoDuracionProperty); }
			set { SetProperty(TiempoDuracionProperty, value); }
		}
        
        #endregion
        
        #region CreditosAcademicos
		
		/// <summary>
		/// No attributes here; the 1 to 1000 bound comes from VerificarTotalCreditos, registered in
		/// AddBusinessRules.
		/// </summary>
		private static PropertyInfo<int?> CreditosAcademicosProperty = RegisterProperty<int?>(e => e.CreditosAcademicos);
		
		
		public int? CreditosAcademicos
		{
			get { return GetProperty(CreditosAcademicosProperty); }
			set { SetProperty(CreditosAcademicosProperty, value); }
		}
        
        #endregion
        
        #region FechaAprobacion
		
		/// <summary>
		/// Non-nullable, like FechaCaducidad; the pair drives TiempoVigencia and the ordering rule
		/// FechaAprobacionAndFechaCaducidad, which runs when either date changes.
		/// </summary>
		private static PropertyInfo<DateTime> FechaAprobacionProperty = RegisterProperty<DateTime>(e => e.FechaAprobacion);
		[Requerido]
		[FechaValida]
		public DateTime FechaAprobacion
		{
			get { return GetProperty(FechaAprobacionProperty); }
			set { SetProperty(FechaAprobacionProperty, value); }
		}
        
        #endregion

        #region FechaCaducidad
		
		private static PropertyInfo<DateTime> FechaCaducidadProperty = RegisterProperty<DateTime>(e => e.FechaCaducidad);
		[Requerido]
		[FechaValida]
		public DateTime FechaCaducidad
		{
			get { return GetProperty(FechaCaducidadProperty); }
			set { SetProperty(FechaCaducidadProperty, value); }
		}
        
        #endregion
        
        #region Competencia
		
		private static PropertyInfo<string> CompetenciaProperty = RegisterProperty<string>(e => e.Competencia);
		[MaximaLongitudCadena(3999)]
		[Requerido]
		public string Competencia
		{
			get { return GetProperty(CompetenciaProperty); }
			set { SetProperty(CompetenciaProperty, value); }
		}
        
        #endregion

        #region PerfilProfesional

        private static PropertyInfo<string> PerfilProfesionalProperty = RegisterProperty<string>(e => e.PerfilProfesional);
        [Requerido]
        [MaximaLongitudCadena(3999)]
        public string PerfilProfesional
        {
            get { return GetProperty(PerfilProfesionalProperty); }
            set { SetProperty(PerfilProfesionalProperty, value); }
        }

        #endregion

        #region PorcentajeMinimoAsistencias
		
		/// <summary>
		/// Stored as a whole-number percentage limited to 0 through 100, while
		/// ProgramaAcademicoInfo exposes its percentages as double.
		/// </summary>
		private static PropertyInfo<int> PorcentajeMinimoAsistenciasProperty = RegisterProperty<int>(e => e.PorcentajeMinimoAsistencias);
		[Rango(0, 100)]
		public int PorcentajeMinimoAsistencias
		{
			get { return GetProperty(PorcentajeMinimoAsistenciasProperty); }
			set { SetProperty(PorcentajeMinimoAsistenciasProperty, value); }
		}
        
        #endregion
        
        #region PorcentajeMinimoNotaCuantitativa
		
		private static PropertyInfo<int> PorcentajeMinimoNotaCuantitativaProperty = RegisterProperty<int>(e => e.PorcentajeMinimoNotaCuantitativa);
		[Rango(0, 100)]
		public int PorcentajeMinimoNotaCuantitativa
		{
			get { return GetProperty(PorcentajeMinimoNotaCuantitativaProperty); }
			set { SetProperty(PorcentajeMinimoNotaCuantitativaProperty, value); }
		}
        
        #endregion

        #region VersionRegistro
		
		private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(e => e.VersionRegistro);
		
		public int VersionRegistro
		{
			get { return GetProperty(VersionRegistroProperty); }
			set { SetProperty(VersionRegistroProperty, value); }
		}

        #endregion

        #region UnidadAcademica

        #region Responsable

        private static PropertyInfo<string> ResponsableProperty = RegisterProperty<string>(e => e.Responsable);
        [Requerido]
        public string Responsable
        {
            get { return GetProperty(ResponsableProperty); }
            set { SetProperty(ResponsableProperty, value); }
        }
        
        #endregion

        #endregion

        #region SistemaEstudio

        #region SistemaEstudioId

        private static PropertyInfo<int> SistemaEstudioIdProperty = RegisterProperty<int>(e => e.SistemaEstudioId);
        [IdentificadorEnteroValido]
        [Requerido]
        public int SistemaEstudioId
        {
            get { return GetProperty(SistemaEstudioIdProperty); }
            set { SetProperty(SistemaEstudioIdProperty, value); }
        }

        #endregion

        #endregion

        #region Periodo

        #region PeriodoId
        
        private static PropertyInfo<int> PeriodoProperty = RegisterProperty<int>(e => e.Periodo);
        [IdentificadorEnteroValido]
        [Requerido]
        public int Periodo
        {
            get { return GetProperty(PeriodoProperty); }
            set { SetProperty(PeriodoProperty, value); }
        }

        #endregion

        #endregion

        /// <summary>
        /// True only when ProgramaAcademicoCmd.VerificarUsado returns false for this object's Id.
        /// Nothing is cached, so each read runs that command again and callers reading it
        /// repeatedly pay for every call.
        /// </summary>
        public bool Editable
        {
            get
            {
                return !ProgramaAcademicoCmd.VerificarUsado(ReadProperty(IdProperty));
            }
        }

        #endregion

        #region Listas

        #region Centros
        
        /// <summary>
        /// Lazy: the first read stores either an empty new list or the stored rows fetched by Id,
        /// using LoadProperty, which neither marks the parent dirty nor runs rules; later reads
        /// return that same instance.
        /// </summary>
        private static PropertyInfo<ProgramaAcademicoCentros> CentrosProperty = RegisterProperty<ProgramaAcademicoCentros>(e => e.Centros);
        [ListaNoVacia]
        public ProgramaAcademicoCentros Centros
		{
			get
            {
                if (!FieldManager.FieldExists(CentrosProperty))
                {
                    // IsNew chooses the source because a new object has no stored Id to fetch by.
                    if (IsNew)
                        LoadProperty(CentrosProperty,
                                     ProgramaAcademicoCentros.NewProgramaAcademicoCentros());
                    else
                        LoadProperty(CentrosProperty,
                                     ProgramaAcademicoCentros.GetProgramaAcademicoCentros(ReadProperty(IdProperty)));
                }
                return GetProperty(CentrosProperty);
            }
		}
        #endregion

        #region Requisitos
      
        /// <summary>
        /// Same lazy pattern as Centros, for the requirements list.
        /// </summary>
        private static PropertyInfo<ProgramaAcademicoRequisitos> Requisitosproperty = RegisterProperty<ProgramaAcademicoRequisitos>(e => e.Requisitos);
        [ListaNoVacia]
        public ProgramaAcademicoRequisitos Requisitos
        {
            get
            {
                if (!FieldManager.FieldExists(Requisitosproperty))
                {
                    if (IsNew)
                        LoadProperty(Requisitosproperty,
                                     ProgramaAcademicoRequisitos.NewProgramaAcademicoRequisitos());
                    else
                        LoadProperty(Requisitosproperty,
                                     ProgramaAcademicoRequisitos.GetProgramaAcademicoRequisitos(ReadProperty(IdProperty)));
                }
                return GetProperty(Requisitosproperty);
            }
        }
        
        #endregion

        #region Resoluciones

        /// <summary>
        /// Same lazy pattern again, for the resolutions list; ProgramaAcademicoInfo uses the same
        /// fetcher.
        /// </summary>
        private static PropertyInfo<ProgramaAcademicoResolucions> Resolucionesproperty =
            RegisterProperty<ProgramaAcademicoResolucions>(e => e.Resoluciones);
        [ListaNoVacia]
        public ProgramaAcademicoResolucions Resoluciones
        {
            get
            {
                if (!FieldManager.FieldExists(Resolucionesproperty))
                {
                    if (IsNew)
                        LoadProperty(Resolucionesproperty,
                                     ProgramaAcademicoResolucions.NewProgramaAcademicoResoluciones());
                    else
                        LoadProperty(Resolucionesproperty,
                                     ProgramaAcademicoResolucions.GetProgramaAcademicoResoluciones(ReadProperty(IdProperty)));    
                }
                return GetProperty(Resolucionesproperty);
            }
        }

        #endregion
        #endregion

        #region GET Codigo existe

        /// <summary>
        /// Delegates to VerificaCampoDuplicadoCmd with the program table, its id column and its
        /// code column, plus the code and the given id; VerificarCodigo treats a true result as a
        /// code already in use.
        /// </summary>
        public static bool ExisteCodigo(string codigo, int estudioId)
        {
            return VerificaCampoDuplicadoCmd.Execute("TSGA_PROGRAMA_ACADEMICO", "pra_id", "pra_codigo", codigo, estudioId);
        }

        #endregion

        #region CalcularTiempoDuracion

        /// <summary>
        /// Only year and month are used, days are ignored, so 2020-01-31 to 2020-02-01 counts as
        /// one month.
        /// </summary>
        private string CalcularTiempoDuracion()
        {
            DateTime date1 = this.ReadProperty(FechaAprobacionProperty);
            DateTime date2 = this.ReadProperty(FechaCaducidadProperty);
            int year1 = date1.Year;
            int year2 = date2.Year;
            int month1 = date1.Month;
            int month2 = date2.Month;

            int yearDif = year2 - year1;
            int monthDif = month2 - month1;

            // Borrow a year when the expiry month is earlier: 2015-03 to 2020-01 gives 5 years and
            // -2 months, which becomes 4 years and 10 months and prints as "4 años 10 meses".
            if (monthDif < 0)
            {
                yearDif--;
                monthDif += 12;
            }

            string tiempoTotal = "";

            // Equal months print years only, even when that is zero: 2020-05 to 2020-05 gives "0
            // años".
            if (monthDif == 0)
            {
                tiempoTotal = string.Concat(yearDif, " años");
            }
            else if (monthDif > 0 && yearDif > 0)
            {
                tiempoTotal = string.Concat(yearDif, " años ", monthDif, " meses");
            }
            else if (monthDif > 0 && yearDif == 0)
            {
                // Under a year: 2018-06 to 2018-09 gives 0 years and 3 months, printed as "3
                // meses".
                tiempoTotal = string.Concat(monthDif, " meses");
            }

            // When the year difference ends negative with a nonzero month difference, no branch
            // matches and the empty string is returned; for example, 2020-05 to 2020-02 gives -1
            // year and 9 months.
            return tiempoTotal;
        }

        #endregion

        #region Reglas de negocio

        #region Reglas

        /// <summary>
        /// base.AddBusinessRules runs first, so the inherited rules are registered before the ones
        /// below.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // The same ordering check is attached to both dates so the broken rule can appear on
            // whichever date the user edits.
            ValidationRules.AddRule<ProgramaAcademico>(FechaAprobacionAndFechaCaducidad, FechaAprobacionProperty);
            ValidationRules.AddRule<ProgramaAcademico>(FechaAprobacionAndFechaCaducidad, FechaCaducidadProperty);
            // The dependency works both ways, so changing either date rechecks the other's rules,
            // and a message left on the untouched date clears once the pair is valid again.
            ValidationRules.AddDependentProperty(FechaAprobacionProperty, FechaCaducidadProperty, true);
            // Attached only to FechaAprobacion; through the dependency above it also reruns when
            // FechaCaducidad changes, but nothing here makes a change to FechaInicioActividades
            // alone rerun it.
            ValidationRules.AddRule<ProgramaAcademico>(FechaAprobacionAndFechaInicioActividades, FechaAprobacionProperty);
            ValidationRules.AddRule<ProgramaAcademico>(VerificarCodigo,CodigoProperty);
            ValidationRules.AddRule<ProgramaAcademico>(VerificarTotalCreditos, CreditosAcademicosProperty);
        }

        /// <summary>
        /// Fails only when approval is strictly after expiry, so equal dates pass; the text set on
        /// e.Description becomes the broken-rule message.
        /// </summary>
        private static bool FechaAprobacionAndFechaCaducidad<T>(T target, Csla.Validation.RuleArgs e) where T : ProgramaAcademico
        {
            if (target.ReadProperty(FechaAprobacionProperty) > target.ReadProperty(FechaCaducidadProperty))
            {
                e.Description = Recursos.BL.Mensajes.FechaAprobacionFechaCaducidad;
                return false;
            }
            target.CalcularTiempoDuracion();
            return true;
        }

        /// <summary>
        /// Strict comparison again: approval on the same day as the start of activities passes.
        /// </summary>
        private static bool FechaAprobacionAndFechaInicioActividades<T>(T target, Csla.Validation.RuleArgs e) where T : ProgramaAcademico
        {
            if (target.ReadProperty(FechaAprobacionProperty) >
                target.ReadProperty(FechaInicioActividadesProperty))
            {
                e.Description = Recursos.BL.Mensajes.FechaAprobacionFechaInicioActividades;
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// A null or empty code passes here. Otherwise the code is checked through ExisteCodigo
        /// with this object's Id as the second argument, and only a hit fails the rule.
        /// </summary>
        private static bool VerificarCodigo<T>(T target, Csla.Validation.RuleArgs e) where T : ProgramaAcademico
        {
            if (string.IsNullOrEmpty(target.Codigo))
                return true;
            if (!ExisteCodigo(target.Codigo, target.Id))
                return true;
            e.Description = Recursos.BL.Mensajes.CodigoExiste;
            return false;
        }

        /// <summary>
        /// Accepts 1 through 1000 inclusive: 0 and 1001 fail and 1000 passes. A null value passes,
        /// because both lifted comparisons with null are false.
        /// </summary>
        private static bool VerificarTotalCreditos<T>(T target, Csla.Validation.RuleArgs e) where T : ProgramaAcademico
        {
            if (target.ReadProperty(CreditosAcademicosProperty) <= 0 ||
                target.ReadProperty(CreditosAcademicosProperty) > 1000)
            {
                e.Description = Recursos.BL.Mensajes.VerifiqueCreditosAcademicos;
                return false;
            } 
            return true;
        }

        #endregion

        #endregion

        /// <summary>
        /// Attaches the handler for instances built in this process; OnDeserialized covers copies
        /// that arrive through serialization.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Suscribirse a los eventos ChildChanged desde la lista de hijos
            ChildChanged += ProgramaAcademico_ChildChanged;
        }
        

        // OnDeserialized debe tratarse como si se estuviera construyendo un objeto.
        // Esto se debe a que no se ejecuta el constructor para inicializar el objeto.
        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            base.OnDeserialized(context);
            // Suscribirse a los eventos ChildChanged (NO se deserializan con la clase.)
            ChildChanged += ProgramaAcademico_ChildChanged;
        }

        #region ProgramaAcademico_ChildChanged

        /// <summary>
        /// Every child change rechecks all three list properties, not just the list that changed,
        /// so list-level rules such as those declared by the ListaNoVacia attributes reflect
        /// additions and removals in any child.
        /// </summary>
        void ProgramaAcademico_ChildChanged(object sender, ChildChangedEventArgs e)
        {
            ValidationRules.CheckRules(Resolucionesproperty);
            ValidationRules.CheckRules(CentrosProperty);
            ValidationRules.CheckRules(Requisitosproperty);
        }

        #endregion

        #region factory methods
        
        /// <summary>
        /// DataPortal.Create builds the object, and the factory type named in the ObjectFactory
        /// attribute handles create, fetch and delete.
        /// </summary>
        public static ProgramaAcademico NewProgramaAcademico()
        {
            return DataPortal.Create<ProgramaAcademico>();
        }

        /// <summary>
        /// The integer id is wrapped in SingleCriteria and handed to the factory named by
        /// ObjectFactory.
        /// </summary>
        public static ProgramaAcademico GetProgramaAcademico(int id)
        {
            return DataPortal.Fetch<ProgramaAcademico>(new SingleCriteria<ProgramaAcademico, int>(id));
        }

        /// <summary>
        /// Deletes by id without loading the object first.
        /// </summary>
        public static void DeleteProgramaAcademico(int id)
        {
            DataPortal.Delete(new SingleCriteria<ProgramaAcademico, int>(id));
        }

        private ProgramaAcademico()
        { /* require use of factory methods */ }

        #endregion
    }
}
