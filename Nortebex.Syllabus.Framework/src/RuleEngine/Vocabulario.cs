/*
 * Holds Spanish phrases naming the current enrollment, subject, student, service and calendar as
 * string constants shared inside the assembly.
 */
namespace Nortebex.Syllabus.Framework.RuleEngine
{
    internal class Vocabulario
    {
        internal const string MATRICULA = "la matricula actual";
        internal const string ASIGNATURA = "la asignatura actual";
        internal const string ESTUDIANTE = "el estudiante actual";
        internal const string SERVICIO = "el servicio actual";
        internal const string CALENDARIO = "el calendario actual";
    }
}
