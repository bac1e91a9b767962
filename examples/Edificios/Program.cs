/*
 * Runs one create, read, update and delete round trip for a building with one classroom and one
 * resource, through the business objects. Each Save returns the saved object, so the variable is
 * reassigned and later steps use the stored Id and version. The final fetch shows whether the
 * delete took effect.
 */
using System;
using System.Linq;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.DependencyResolution;

namespace Nortebex.Syllabus.Ejemplos
{
    /// <summary>
    /// Crea, busca, edita y elimina un edificio con su aula por medio de los objetos de negocio,
    /// contra la base de datos que db/setup deja en marcha.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            DependencyRegistrar.EnsureDependenciesRegistered();

            // La sede y el responsable se toman de un edificio que ya existe.
            Edificio existente = Edificio.GetEdificio(EdificioLookup.GetEdificioLookup().First().Id);

            Edificio edificio = Edificio.NewEdificio();
            edificio.NombreEdificio = "BLOQUE DE EJEMPLO";
            edificio.SedeId = existente.SedeId;
            edificio.Numero = 500;
            edificio.Pisos = 3;
            edificio.NumeroAulas = 1;
            edificio.ResponsableId = existente.ResponsableId;
            edificio.Responsable = existente.Responsable;

            EdificioAula aula = EdificioAula.NewEdificioAula();
            aula.Nombre = "AULA MAGNA";
            aula.AulaNumero = 1;
            aula.NumeroAula = 1;
            aula.Capacidad = 120;
            aula.NumeroPiso = 1;
            // First() throws InvalidOperationException when a lookup returns no rows, so every
            // lookup used here needs at least one entry.
            aula.TipoAulaId = TipoAulaLookup.GetNameValueList().First().Id;
            aula.Estado = EstadoAulaLookup.GetEstadoLookup().First().Id;
            AulaRecurso recurso = AulaRecurso.New();
            recurso.RecursoTipoId = RecursoLookup.GetRecursoLookup().First().Id;
            recurso.Cantidad = 2;
            aula.Recursos.Add(recurso);
            edificio.Aulas.Add(aula);

            // Save throws a ValidationException if any broken rule remains on the building or its
            // children.
            edificio = edificio.Save();
            Console.WriteLine("Creado: {0} {1} (id {2}), {3} aula(s)", edificio.Codigo, edificio.NombreEdificio, edificio.Id, edificio.Aulas.Count);

            Edificio encontrado = Edificio.GetEdificio(edificio.Id);
            Console.WriteLine("Encontrado: {0}, sede {1}, aula {2}", encontrado.NombreEdificio, encontrado.SedeId, encontrado.Aulas[0].Nombre);

            encontrado.NombreEdificio = "BLOQUE DE EJEMPLO RENOVADO";
            encontrado.Pisos = 4;
            encontrado = encontrado.Save();
            Console.WriteLine("Editado: {0}, {1} pisos, versión {2}", encontrado.NombreEdificio, encontrado.Pisos, encontrado.VersionRegistro);

            // Delete only marks the root as deleted and dirty; the Save that follows runs the
            // delete and skips the validity check.
            encontrado.Delete();
            encontrado.Save();
            Console.WriteLine("Eliminado: {0}", Edificio.GetEdificio(edificio.Id) == null ? "ya no existe" : "todavía existe");
        }
    }
}
