// Textos de Nortebex Syllabus para los scripts del cliente: Syllabus.Js.Recursos y su alias
// Sy.Recursos, con get('Clase.Clave'). Los textos son los de los recursos Mensajes y Textos.
var Syllabus = window.Syllabus || {};
Syllabus.Js = Syllabus.Js || {};
Syllabus.Js.Recursos = {
    Mensajes: {
        BuscadorBasicoDeberealizarlabusqueda: "Debe realizar la búsqueda.",
        DatosIncompletos: "Datos incompletos, revise la información ingresada.",
        EstaSeguroEliminar: "¿Está seguro de eliminar el registro?",
        Nohaingresadoinformacionacademica: "No ha ingresado información académica.",
        Nohaingresadounadireccion: "No ha ingresado una dirección.",
        Nohaingresadouncorreoelectronicoprincipal: "No ha ingresado un correo electrónico principal.",
        Nohaingresadountelefono: "No ha ingresado un teléfono.",
        Nohaseleccionadounregistro: "No ha seleccionado un registro.",
        NohayRegistros: "No hay registros."
    },
    Textos: {
        Buscar: "Buscar",
        Limpiar: "Limpiar"
    },
    // Texto de la clave "Clase.Clave"; la propia clave si no existe.
    get: function (clave) {
        var partes = clave.split(".");
        var clase = Syllabus.Js.Recursos[partes[0]];
        return clase && clase[partes[1]] !== undefined ? clase[partes[1]] : clave;
    }
};
var Sy = window.Sy || {};
Sy.Recursos = Syllabus.Js.Recursos;
window.Syllabus = Syllabus;
window.Sy = Sy;
