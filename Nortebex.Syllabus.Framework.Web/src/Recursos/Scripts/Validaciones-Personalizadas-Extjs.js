// Reglas de validación del cliente, con los nombres que dan los atributos de validación de
// Nortebex.Syllabus.Framework.Validations. Un valor vacío solo lo rechaza Required.
var xVal = window.xVal || {};
xVal.Rules = xVal.Rules || {};
(function (r) {
    function vacio(v) { return v === null || v === undefined || String(v) === ""; }
    function entero(v) { return /^-?\d+$/.test(String(v)); }
    r.Required = function (v) { return !vacio(v) && String(v).replace(/\s+/g, "") !== ""; };
    r.StringLength = function (v, p) { return vacio(v) || String(v).length <= p.MaximumLength; };
    r.MinimaLongitudCadena = function (v, p) { return vacio(v) || String(v).length >= p.MinLength; };
    r.RegEx = function (v, p) { return vacio(v) || new RegExp(p.Pattern).test(String(v)); };
    r.Mayusculas = function (v) { return vacio(v) || String(v) === String(v).toUpperCase(); };
    r.EnteroValorMaximo = function (v, p) { return vacio(v) || (entero(v) && parseInt(v, 10) <= p.Maximo); };
    r.EnteroValorMinimo = function (v, p) { return vacio(v) || (entero(v) && parseInt(v, 10) >= p.Minimo); };
    r.Range = function (v, p) {
        var n = parseFloat(v);
        if (vacio(v) || (vacio(p.min) && vacio(p.max))) { return true; }
        return !isNaN(n) && (vacio(p.min) || n >= parseFloat(p.min)) && (vacio(p.max) || n <= parseFloat(p.max));
    };
    // Cédula ecuatoriana: diez dígitos y el último, dígito verificador del módulo 10.
    r.ValidacionCedula = function (v) {
        var c = String(v);
        if (vacio(v)) { return true; }
        if (!/^\d{10}$/.test(c)) { return false; }
        var suma = 0;
        for (var i = 0; i < 9; i++) {
            var d = parseInt(c.charAt(i), 10);
            if (i % 2 === 0) { d = d * 2; if (d > 9) { d -= 9; } }
            suma += d;
        }
        var digito = (Math.floor(suma / 10) + 1) * 10 - suma;
        var verificador = parseInt(c.charAt(9), 10);
        return (digito === 10 && verificador === 0) || digito === verificador;
    };
})(xVal.Rules);
window.xVal = xVal;
