namespace Nortebex.Syllabus.Framework.Web {
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recompile su proyecto de VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Recursos {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Recursos() {
        }
        
        /// <summary>
        ///   Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nortebex.Syllabus.Framework.Web.Recursos", typeof(Recursos).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Reemplaza la propiedad CurrentUICulture del subproceso actual para todas las
        ///   búsquedas de recursos mediante esta clase de recurso fuertemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Texto está mal formado.
        /// </summary>
        public static string CadenaValidaMensajeGenerio {
            get {
                return ResourceManager.GetString("CadenaValidaMensajeGenerio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Cédula no válida.
        /// </summary>
        public static string CedulaMensajeGenerio {
            get {
                return ResourceManager.GetString("CedulaMensajeGenerio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Valor máximo no válido.
        /// </summary>
        public static string DecimalValorMaximoMensajeGenerico {
            get {
                return ResourceManager.GetString("DecimalValorMaximoMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Valor no válido.
        /// </summary>
        public static string DecimalValorMayorMensajeGenerico {
            get {
                return ResourceManager.GetString("DecimalValorMayorMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Valor mínimo no válido.
        /// </summary>
        public static string DecimalValorMinimoMensajeGenerico {
            get {
                return ResourceManager.GetString("DecimalValorMinimoMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Valor máximo no válido.
        /// </summary>
        public static string EnteroValorMaximoMensajeGenerico {
            get {
                return ResourceManager.GetString("EnteroValorMaximoMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Valor mínimo no válido.
        /// </summary>
        public static string EnteroValorMinimoMensajeGenerico {
            get {
                return ResourceManager.GetString("EnteroValorMinimoMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El nombre amigable no se ha establecido correctamente. Por favor, verifique que disponde del atributo NombreAmigable en todas las instancias de las vistas que utilizan .
        /// </summary>
        public static string ErrorNombreAmigableEstablecidoIncorrectamente {
            get {
                return ResourceManager.GetString("ErrorNombreAmigableEstablecidoIncorrectamente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El valor proporcionado no es válido.
        /// </summary>
        public static string ExpresionRegularMensajeGenerico {
            get {
                return ResourceManager.GetString("ExpresionRegularMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Valor no válido.
        /// </summary>
        public static string FechaFuturaMensajeGenerico {
            get {
                return ResourceManager.GetString("FechaFuturaMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Valor no válido.
        /// </summary>
        public static string FechaPasadaMensajeGenerico {
            get {
                return ResourceManager.GetString("FechaPasadaMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Campo sin datos no válido
        ///                  .
        /// </summary>
        public static string ListaNoVaciaMensajeGenerico {
            get {
                return ResourceManager.GetString("ListaNoVaciaMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Campo demasiado largo.
        /// </summary>
        public static string MaximoLongitudCadenaMensajeGenerico {
            get {
                return ResourceManager.GetString("MaximoLongitudCadenaMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Campo debe estar en mayúsculas.
        /// </summary>
        public static string MayusculasMensajeGenerico {
            get {
                return ResourceManager.GetString("MayusculasMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a no se puede recibir el Mensaje.
        /// </summary>
        public static string Mensaje {
            get {
                return ResourceManager.GetString("Mensaje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Campo demasiado corto.
        /// </summary>
        public static string MinimaLongitudCadenaMensajeGenerico {
            get {
                return ResourceManager.GetString("MinimaLongitudCadenaMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No  existen resultados para la búsqueda.
        /// </summary>
        public static string NoExisteDatosBusqueda {
            get {
                return ResourceManager.GetString("NoExisteDatosBusqueda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se encuentra autorizado para llamar este servicio.
        /// </summary>
        public static string NoAutorizado {
            get {
                return ResourceManager.GetString("NoAutorizado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a La entidad usuario no fue encontrada.
        /// </summary>
        public static string NoEncontrado {
            get {
                return ResourceManager.GetString("NoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Campo fuera del rango permitido.
        /// </summary>
        public static string RangoMensajeGenerio {
            get {
                return ResourceManager.GetString("RangoMensajeGenerio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Debe ingresar todos los datos de rango.
        /// </summary>
        public static string RangoParametrosIncompletos {
            get {
                return ResourceManager.GetString("RangoParametrosIncompletos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Campo requerido.
        /// </summary>
        public static string RequeridoMensajeGenerico {
            get {
                return ResourceManager.GetString("RequeridoMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Ingreso inválido de ruc.
        /// </summary>
        public static string RucMensajeGenerico {
            get {
                return ResourceManager.GetString("RucMensajeGenerico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No.
        /// </summary>
        public static string ValorSoN {
            get {
                return ResourceManager.GetString("ValorSoN", resourceCulture);
            }
        }
    }
}
