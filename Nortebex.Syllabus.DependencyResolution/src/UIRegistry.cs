using StructureMap;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Evaluacion.BL;
using Nortebex.Syllabus.ModuloOfertaAcademica.BL;
using Nortebex.Syllabus.Recursos.Web;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Infrastructure.Mapping;
using Nortebex.Syllabus.Infrastructure.Mapping.Impl;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class UIRegistry : Registry
    {
        public UIRegistry()
        {
            //REGISTRO EN LA UI DE LA CAPA DE PROCESO
            For<IRequisitoServicio>().Use(
                c => new GestorRequisitoServicio());

            //REGISTRO EN LA UI DEL REGISTRO ACADEMICO
            For<IServicioRegistroAcademico>().Use(
                c => new ServicioRegistroAcademico());

            //REGISTRO EN LA UI DE LA CAPA DE OFERTA
            For<IOfertaServicio>().
                Use(c => new GestorOfertaServicio());


            //MANEJADOR DE RECURSOS JAVASCRIPT , CSS , MANAGER
            For<AbstractManejadorRecursos>().
                Use(c => new NortebexSyllabusManager());

            // Each of these lambdas builds a fresh instance per resolution rather than sharing
            // one.
            For<AbstractManejadorValidaciones>().
                Use(c => new ManejadorValidaciones());

            For<IManejadorMensajes>().
                Use(c => new ManejadorMensajes());
            // Enables the list screens' controls by the user's permissions.
            For<IManejadorControles>().
                Use(c => new ManejadorControles());

            //FILAS JSON DE LAS GRILLAS A OBJETOS
            For<IMapperJson>().
                Use(c => new MapperJson());

        }
    }
}
