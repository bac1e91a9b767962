/*
 * Declares a public class whose only member is an empty parameterless constructor.
 */
namespace Nortebex.Syllabus.ModuloEstructuraCurricularV2.DalAdo
{
    public class Class1
    {
        public Class1()
        { 
        
        }
    }
}
