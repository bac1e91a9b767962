// Mensajes por omisión de las reglas de validación del cliente (xVal), para las reglas que no
// traen mensaje propio.
var xVal = window.xVal || {};
xVal.Messages = {
    Required: "Campo requerido",
    StringLength: "Campo demasiado largo",
    MinimaLongitudCadena: "Campo demasiado corto",
    RegEx: "El valor proporcionado no es válido",
    Mayusculas: "Campo debe estar en mayúsculas",
    Range: "Campo fuera del rango permitido",
    EnteroValorMaximo: "Valor máximo no válido",
    EnteroValorMinimo: "Valor mínimo no válido",
    ValidacionCedula: "Cédula no válida",
    Defecto: "Valor no válido"
};
window.xVal = xVal;
