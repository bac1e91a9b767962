/*
 * Holds the shared enumerations for the general controls: input kinds, session and window keys,
 * person roles, configuration filters and grid column kinds. Some members have explicit numbers.
 * The rest are numbered from 0 in declaration order, so reordering them changes any stored or
 * transmitted integer.
 */
using System.Web.UI;

using System.Linq.Expressions;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    #region [Comunes]
    /// <summary>
    /// The values are fixed explicitly, so an integer stored or sent for a field type keeps its
    /// meaning even if members are reordered.
    /// </summary>
    public enum jsiTipo
    {
        ComboBoxSimple = 0,

        ComboBoxSeleccionMultiple = 1,

        CheckBoxValorNumerico = 2,

        CheckBoxValorString = 3,

        TextField = 4,

        NumberField = 5
    }


    public enum EnumerableSolcitudesTramitesCreacion
    {
        tramiteId,

        programaAcademicoDatos,

        isPreseleccion,

        isWindow
    }

    #endregion


    #region [Matriculas,SistemaEstudios,PeriodoAcademico]

    public enum EnumTipoDetalle
    {
        COMPONENTE,

        OTROVALOR,

        TOTAL
    }
    #endregion


    #region [Usuario]
    public enum ManejadorSessionFichaBasicaClave
    {
        operacion,

        persona
    }

    public enum ManejadorSessionFichaPersonaSaveClave
    {
        Guardado,

        EntId
    }

    public enum VentanaConsumo
    {
        VentanaNuevaSolicitud,

        VentanaListadoSolictud,

        VentanaLegalizacionMatricula,

        VentanaAutorizacionCambioCentro,

        VentanaAnulacionComponentes,

        VentanaAnulacionMatricula,

        VentanaRegistroOnline,
    }

    /// <summary>
    /// The person search sends a member's name, trimmed and uppercased, as the role code (Docente
    /// becomes "DOCENTE"). Renaming a member therefore changes the code that is sent.
    /// </summary>
    public enum Roles
    {
        Todos,

        Docente,

        Usuario,

        Empleado,
    }


    public enum RolesUsuario
    {
        FiscalRevisor,

        Todos,
    }

#endregion


    public enum Configuraciones
    {
        Todos = 0,

        Configurados = 1

    }

    public enum ControlColumnTipo
    {
        Column = 0,

        CheckColumn = 1
    }



}
