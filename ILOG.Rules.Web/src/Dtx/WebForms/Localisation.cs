/*
 * Each text is a read-only static property that returns a fixed Spanish literal, so the current
 * culture never changes which words are shown. A few of the texts are composite format strings
 * with a {0} placeholder. FormatString fills in such a placeholder with string.Format, and the
 * current culture then only decides how an argument such as a number is written. Some of the texts
 * are used by other shown classes: the property grid texts, the problem list labels and the search
 * wrap message.
 */
using System.Globalization;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    /// <summary>
    /// Texts of the decision table editor shown to the user, in Spanish.
    /// </summary>
    internal static class Localisation
    {
        /// <summary>
        /// The insert texts come in after/before pairs, for action columns here and for condition
        /// columns below, and the rows follow the same pattern.
        /// </summary>
        internal static string AddActionColumnAfter
        {
            get { return "Insertar columna de acción después"; }
        }

        internal static string AddActionColumnBefore
        {
            get { return "Insertar columna de acción antes"; }
        }

        internal static string AddCondition
        {
            get { return "Añadir condición"; }
        }

        internal static string AddConditionColumnAfter
        {
            get { return "Insertar columna de condición después"; }
        }

        internal static string AddConditionColumnBefore
        {
            get { return "Insertar columna de condición antes"; }
        }

        /// <summary>
        /// WebDTResources also uses this text as the display name of the AllowPaging table
        /// property, so changing it renames that property in the property grid.
        /// </summary>
        internal static string AllowPaging
        {
            get { return "Paginar la tabla"; }
        }

        internal static string AnchorToHandler
        {
            get { return "Controlador del editor de tablas de decisión de ILOG."; }
        }

        internal static string AppendCondition
        {
            get { return "Añadir condición al final"; }
        }

        /// <summary>
        /// This is a composite format whose {0} needs an argument. Calling FormatString with no
        /// argument makes string.Format throw a FormatException instead of leaving the brace in
        /// place.
        /// </summary>
        internal static string BalPanel_Load_RuleName
        {
            get { return "Regla {0}"; }
        }

        internal static string BrowserNotSupportedText
        {
            get { return "Este navegador no permite editar tablas de decisión."; }
        }

        internal static string BrowserNotSupportedTitle
        {
            get { return "Navegador no compatible"; }
        }

        internal static string CancelTooltip
        {
            get { return "Cancelar"; }
        }

        internal static string Close
        {
            get { return "Cerrar"; }
        }

        internal static string Collapse
        {
            get { return "Contraer"; }
        }

        internal static string DefautRuleViewTitle
        {
            get { return "Regla"; }
        }

        internal static string DeleteActionColumn
        {
            get { return "Eliminar columna de acción"; }
        }

        internal static string DeleteCondition
        {
            get { return "Eliminar condición"; }
        }

        internal static string DeleteConditionColumnn
        {
            get { return "Eliminar columna de condición"; }
        }

        internal static string DeleteRowTooltip
        {
            get { return "Eliminar fila"; }
        }

        /// <summary>
        /// DocumentSaving, DocumentSaved and DocumentSavedError are the progress, success and
        /// failure texts of a save. None of them has a placeholder.
        /// </summary>
        internal static string DocumentSaved
        {
            get { return "Tabla de decisión guardada."; }
        }

        internal static string DocumentSavedError
        {
            get { return "No se pudo guardar la tabla de decisión."; }
        }

        internal static string DocumentSaving
        {
            get { return "Guardando la tabla de decisión..."; }
        }

        internal static string EditValue
        {
            get { return "Editar valor"; }
        }

        internal static string ElseCondition
        {
            get { return "Insertar fila «en otro caso»"; }
        }

        /// <summary>
        /// ProblemListResources sends this text to the client as its ErrorText label. Warning and
        /// Information fill its other two labels in the same way.
        /// </summary>
        internal static string Error
        {
            get { return "Error"; }
        }

        internal static string ErrorDialogEditBarValidate
        {
            get { return "El texto no es válido para esta celda."; }
        }

        internal static string Expand
        {
            get { return "Expandir"; }
        }

        internal static string Information
        {
            get { return "Información"; }
        }

        internal static string InternalError
        {
            get { return "Error interno del servidor."; }
        }

        internal static string InvalidFormat
        {
            get { return "El valor no tiene un formato válido."; }
        }

        internal static string IsDisabled
        {
            get { return "(desactivada)"; }
        }

        internal static string Loading
        {
            get { return "Cargando..."; }
        }

        internal static string NoError
        {
            get { return "Sin errores."; }
        }

        internal static string NoResponseFromServer
        {
            get { return "El servidor no responde."; }
        }

        /// <summary>
        /// WebDTResources also uses this text as the display name of the PageSize table property.
        /// </summary>
        internal static string Page
        {
            get { return "Página"; }
        }

        /// <summary>
        /// {0} takes the page number. For example, FormatString with 3 gives "Ir a la página 3".
        /// </summary>
        internal static string PagerGoToPageToolTip
        {
            get { return "Ir a la página {0}"; }
        }

        internal static string PagerNext
        {
            get { return "Página siguiente"; }
        }

        internal static string PagerPrevious
        {
            get { return "Página anterior"; }
        }

        internal static string PreConditionsName
        {
            get { return "Precondiciones"; }
        }

        internal static string PreConditionsUpdated
        {
            get { return "Precondiciones actualizadas."; }
        }

        internal static string ProblemListColumn
        {
            get { return "Columna"; }
        }

        internal static string ProblemListDescription
        {
            get { return "Descripción"; }
        }

        internal static string ProblemListLine
        {
            get { return "Fila"; }
        }

        internal static string Properties
        {
            get { return "Propiedades"; }
        }

        internal static string PropertyEdit
        {
            get { return "Editando propiedad"; }
        }

        internal static string PropertyInvalidValue
        {
            get { return "Valor de propiedad no válido"; }
        }

        internal static string ReadOnly
        {
            get { return "Solo lectura"; }
        }

        internal static string Redo
        {
            get { return "Rehacer"; }
        }

        internal static string RowAfterTooltip
        {
            get { return "Insertar fila después"; }
        }

        internal static string RowBeforeTooltip
        {
            get { return "Insertar fila antes"; }
        }

        internal static string Search
        {
            get { return "Buscar"; }
        }

        internal static string SearchNext
        {
            get { return "Buscar siguiente"; }
        }

        internal static string SearchPrevious
        {
            get { return "Buscar anterior"; }
        }

        /// <summary>
        /// SearchNextCommand adds this text as a message when stepping past the last match wraps
        /// the match index back to 0.
        /// </summary>
        internal static string SearchResetEnd
        {
            get { return "La búsqueda ha llegado al final y vuelve a empezar."; }
        }

        internal static string ServerCacheErrorText
        {
            get { return "La sesión de edición se perdió en el servidor; la tabla se volverá a cargar."; }
        }

        internal static string ServerCacheErrorTitle
        {
            get { return "Sesión perdida"; }
        }

        internal static string ServerConnectionFailedText
        {
            get { return "No se pudo conectar con el servidor."; }
        }

        internal static string ServerConnectionFailedTitle
        {
            get { return "Error de conexión"; }
        }

        /// <summary>
        /// ProblemListResources sends this text to the client as its ShowMeText label, next to the
        /// gotopage icon url.
        /// </summary>
        internal static string ShowMe
        {
            get { return "Mostrar"; }
        }

        internal static string ShowProblemList
        {
            get { return "Mostrar la lista de problemas"; }
        }

        internal static string ShowRuleView
        {
            get { return "Mostrar la regla de la fila"; }
        }

        internal static string SortDown
        {
            get { return "Ordenar descendente"; }
        }

        internal static string SortUp
        {
            get { return "Ordenar ascendente"; }
        }

        /// <summary>
        /// The status bar words are lowercase singular and plural nouns with no placeholder.
        /// Whoever shows a count has to choose the form and write the number in front of it.
        /// </summary>
        internal static string StatusBarError
        {
            get { return "error"; }
        }

        internal static string StatusBarErrors
        {
            get { return "errores"; }
        }

        internal static string StatusBarWarning
        {
            get { return "aviso"; }
        }

        internal static string StatusBarWarnings
        {
            get { return "avisos"; }
        }

        internal static string TaskListTitle
        {
            get { return "Problemas"; }
        }

        /// <summary>
        /// {0} takes the searched text. The «» quotes belong to the format, so the argument must
        /// not carry its own quotes.
        /// </summary>
        internal static string TextNotFound
        {
            get { return "No se encontró «{0}»."; }
        }

        internal static string Undo
        {
            get { return "Deshacer"; }
        }

        /// <summary>
        /// The px unit follows the placeholder, so the argument is the bare number. For example,
        /// 400 gives "...como 400px.".
        /// </summary>
        internal static string Utilities_SetOverflow_InvalidRange
        {
            get { return "Tamaño no válido; se espera un valor como {0}px."; }
        }

        internal static string ValidateTooltip
        {
            get { return "Validar"; }
        }

        internal static string ValidationFailed
        {
            get { return "Validación fallida"; }
        }

        internal static string Warning
        {
            get { return "Aviso"; }
        }

        /// <summary>
        /// Formats a text of this class with its arguments ({0}, {1}, ...) in the current culture.
        /// </summary>
        internal static string FormatString(this string format, params object[] args)
        {
            // This is an extension on string, so a call reads as
            // Localisation.TextNotFound.FormatString(pattern). Because CurrentCulture is used, a
            // decimal argument such as 1.5 is written as "1,5" under a Spanish culture.
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
