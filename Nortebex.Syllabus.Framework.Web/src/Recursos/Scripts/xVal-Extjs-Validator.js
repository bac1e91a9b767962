// Validador del cliente de xVal: guarda las reglas que la página registra por campo
// ("Prefijo.Propiedad") y valida un valor con ellas; las funciones de cada regla están en
// xVal.Rules (Validaciones-Personalizadas-Extjs.js).
var xVal = window.xVal || {};
xVal.Rules = xVal.Rules || {};
xVal.Fields = xVal.Fields || {};

xVal.AttachValidator = function (prefijo, reglas) {
    for (var campo in reglas.Fields) {
        xVal.Fields[campo] = reglas.Fields[campo];
    }
};

// Mensaje de la regla si el valor la incumple, o null. Las reglas compuestas (atributos que
// agrupan otras) traen sus reglas internas en Parametros.ReglasInternas.
xVal.revisar = function (nombre, valor, parametros, mensaje) {
    var compuesta = parametros && parametros.Parametros;
    if (compuesta && compuesta.ReglasInternas) {
        for (var i = 0; i < compuesta.ReglasInternas.length; i++) {
            var interna = compuesta.ReglasInternas[i];
            var error = xVal.revisar(interna.Nombre, valor, interna.Parametros, interna.Mensaje);
            if (error !== null) {
                return error;
            }
        }
        return null;
    }
    var regla = xVal.Rules[nombre];
    if (regla && !regla(valor, parametros || {})) {
        return mensaje || xVal.Messages[nombre] || xVal.Messages.Defecto;
    }
    return null;
};

// Devuelve true si el valor cumple todas las reglas del campo, o el mensaje de la primera que
// incumple (forma de los validadores de campo de Ext).
xVal.validate = function (campo, valor) {
    var reglas = xVal.Fields[campo] || [];
    for (var i = 0; i < reglas.length; i++) {
        var error = xVal.revisar(reglas[i].RuleName, valor, reglas[i].RuleParameters, reglas[i].Message);
        if (error !== null) {
            return error;
        }
    }
    return true;
};
window.xVal = xVal;
