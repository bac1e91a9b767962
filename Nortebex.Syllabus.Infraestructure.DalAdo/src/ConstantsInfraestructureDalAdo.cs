/*
 * Holds the parameter names for an entity id input and a result-set output.
 */
namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    public static class ConstantsInfraestructureDalAdo
    {
        public const string DEF_ID_INPUT_PARAMETER_NAME = "en_id";

        public const string DEF_RESULT_SET_OUTPUT_PARAMETER_NAME = "sq_resultados";
    }
}
