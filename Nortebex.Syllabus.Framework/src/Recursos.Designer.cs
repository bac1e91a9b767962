namespace Nortebex.Syllabus.Framework {
    using System;
    
    
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Recursos {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Recursos() {
        }
        
        /// <summary>
        ///   Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nortebex.Syllabus.Framework.Recursos", typeof(Recursos).Assembly);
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
        ///   Busca una cadena traducida similar a Cédula no válida.
        /// </summary>
        public static string CedulaMensajeGenerio {
            get {
                return ResourceManager.GetString("CedulaMensajeGenerio", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Código
        /// </summary>
        public static string Codigo {
            get {
                return ResourceManager.GetString("Codigo", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a La cuenta del usuario se encuentra inactiva.
        /// </summary>
        public static string CuentaInactivaException {
            get {
                return ResourceManager.GetString("CuentaInactivaException", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a La cuenta ya se encuentra asignada.
        /// </summary>
        public static string CuentaYaAsignadaException {
            get {
                return ResourceManager.GetString("CuentaYaAsignadaException", resourceCulture);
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
        ///   Busca una cadena traducida similar a Descripción
        /// </summary>
        public static string Descripcion {
            get {
                return ResourceManager.GetString("Descripcion", resourceCulture);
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
        ///   Busca una cadena traducida similar a El registro fue modificado por otro usuario. Vuelva a cargar los datos e intente nuevamente.
        /// </summary>
        public static string ErrorDeConcurrencia {
            get {
                return ResourceManager.GetString("ErrorDeConcurrencia", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a El número de registros solicitado supera el máximo permitido.
        /// </summary>
        public static string ErrorDePaginacionMaximoValor {
            get {
                return ResourceManager.GetString("ErrorDePaginacionMaximoValor", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Se produjo un error al procesar la solicitud.
        /// </summary>
        public static string ErrorGenerico {
            get {
                return ResourceManager.GetString("ErrorGenerico", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a El elemento ya existe en la lista.
        /// </summary>
        public static string ErrorItemDuplicado {
            get {
                return ResourceManager.GetString("ErrorItemDuplicado", resourceCulture);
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
        ///   Busca una cadena traducida similar a Operación no permitida.
        /// </summary>
        public static string ErrorOperacionNoPermitida {
            get {
                return ResourceManager.GetString("ErrorOperacionNoPermitida", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a No tiene permisos para realizar esta operación.
        /// </summary>
        public static string ErrorSeguridad {
            get {
                return ResourceManager.GetString("ErrorSeguridad", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a No se encontró el tipo solicitado.
        /// </summary>
        public static string ErrorTipoNoEncontrado {
            get {
                return ResourceManager.GetString("ErrorTipoNoEncontrado", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a El usuario no existe.
        /// </summary>
        public static string ErrorUsuarioNoExiste {
            get {
                return ResourceManager.GetString("ErrorUsuarioNoExiste", resourceCulture);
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
        ///   Busca una cadena traducida similar a Campo demasiado corto.
        /// </summary>
        public static string MinimaLongitudCadenaMensajeGenerico {
            get {
                return ResourceManager.GetString("MinimaLongitudCadenaMensajeGenerico", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a No se puede eliminar: los datos están siendo utilizados por otro proceso.
        /// </summary>
        public static string NoEliminarDatosUtilizadosOtroProceso {
            get {
                return ResourceManager.GetString("NoEliminarDatosUtilizadosOtroProceso", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a No existe parametrización para la actividad
        /// </summary>
        public static string NoExisteParametrizacion {
            get {
                return ResourceManager.GetString("NoExisteParametrizacion", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a No existe el parámetro {0}.
        /// </summary>
        public static string NoExisteParametro {
            get {
                return ResourceManager.GetString("NoExisteParametro", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Nombre
        /// </summary>
        public static string Nombre {
            get {
                return ResourceManager.GetString("Nombre", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Nombre de usuario o contraseña incorrectos.
        /// </summary>
        public static string NombreUsuarioContraseñaIncorrecto {
            get {
                return ResourceManager.GetString("NombreUsuarioContraseñaIncorrecto", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a Pasaporte no válido.
        /// </summary>
        public static string PasaporteInvalido {
            get {
                return ResourceManager.GetString("PasaporteInvalido", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a No se encontró la plantilla.
        /// </summary>
        public static string PlantillaNoEncontrada {
            get {
                return ResourceManager.GetString("PlantillaNoEncontrada", resourceCulture);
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
        ///   Busca una cadena traducida similar a La sesión ha terminado.
        /// </summary>
        public static string SesionTermino {
            get {
                return ResourceManager.GetString("SesionTermino", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a El usuario ya tiene una sesión abierta.
        /// </summary>
        public static string SesionUnicaExcepcion {
            get {
                return ResourceManager.GetString("SesionUnicaExcepcion", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a La sesión ha expirado. Ingrese nuevamente.
        /// </summary>
        public static string SessionExpirada {
            get {
                return ResourceManager.GetString("SessionExpirada", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a {0} no válido.
        /// </summary>
        public static string ValidacionIdentificador {
            get {
                return ResourceManager.GetString("ValidacionIdentificador", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a {0} debe ser un porcentaje válido.
        /// </summary>
        public static string ValidacionPorcentaje {
            get {
                return ResourceManager.GetString("ValidacionPorcentaje", resourceCulture);
            }
        }

        /// <summary>
        ///   Busca una cadena traducida similar a {0} debe ser un valor monetario válido.
        /// </summary>
        public static string ValorMonetario {
            get {
                return ResourceManager.GetString("ValorMonetario", resourceCulture);
            }
        }
    }
}
