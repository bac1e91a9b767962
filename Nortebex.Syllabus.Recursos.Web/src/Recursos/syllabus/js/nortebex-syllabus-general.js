// Funciones generales de Nortebex Syllabus que llaman los scripts de los controles: mensajes,
// confirmaciones, direcciones y formato, sobre el DOM del navegador.
var Syllabus = window.Syllabus || {};
Syllabus.Js = Syllabus.Js || {};
var Sy = window.Sy || {};

Sy.showMsgAlerta = function (mensaje) { window.alert(mensaje); };
Sy.showMsgInformativo = function (mensaje) { window.alert(mensaje); };
Sy.showMsgError = function (mensaje) { window.alert(mensaje); };

// Ejecuta fn solo si el usuario acepta.
Sy.confirmarAceptarCancelarAlerta = function (mensaje, fn) {
    if (window.confirm(mensaje)) {
        fn();
    }
};

// Dirección absoluta de una ruta relativa a la raíz del sitio ("~/x.aspx", "/x.aspx" o "x.aspx").
Syllabus.Js.Url = {
    getAbsolutePath: function (url) {
        if (/^[a-z]+:\/\//i.test(url)) {
            return url;
        }
        return window.location.protocol + "//" + window.location.host + "/" + String(url).replace(/^~?\/+/, "");
    }
};

// Carga una página en un contenedor del portal (ManagerServiciosOnline.VisualizaPaginaContenedor):
// en el iframe con ese id, con el alto dado; sin él, la página reemplaza a la actual.
window.ChangeUrl = function (contenedor, url, alto, titulo) {
    var marco = document.getElementById(contenedor);
    if (marco && marco.tagName === "IFRAME") {
        marco.src = Syllabus.Js.Url.getAbsolutePath(url);
        marco.style.height = alto + "px";
        marco.title = titulo;
    } else {
        window.location.href = Syllabus.Js.Url.getAbsolutePath(url);
    }
};

// Filas de una grilla como JSON, para enviarlas en un parámetro extra.
Syllabus.Js.ExtraParamsGridPanel = function (registros) {
    var filas = [];
    for (var i = 0; i < (registros || []).length; i++) {
        filas.push(registros[i].data || registros[i]);
    }
    return JSON.stringify(filas);
};

// true si el nombre recorrido con for-in es un índice numérico.
Syllabus.Js.EsValidoIndexForEach = function (indice) {
    return /^\d+$/.test(String(indice));
};

Syllabus.Js.Render = {
    // Muestra el texto de la celda partido en varias líneas.
    textoWrap: function (valor) {
        var texto = valor === null || valor === undefined ? "" : String(valor);
        return '<div style="white-space:normal">' + texto.replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/>/g, "&gt;") + "</div>";
    }
};
window.Syllabus = Syllabus;
window.Sy = Sy;
