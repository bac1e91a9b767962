using Csla.Validation;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// OrganizacionApoyo: reglas escritas a mano que completan la clase.
    /// </summary>
    public partial class OrganizacionApoyo
    {
        /// <summary>
        /// Valida la identificación principal según el código de su tipo: "CED" como cédula y
        /// "RUC" como RUC; los demás tipos pasan. Sin tipo o sin número no valida: lo reporta
        /// Requerido.
        /// </summary>
        private static bool ValidarCedula<T>(T target, RuleArgs e) where T : OrganizacionApoyo
        {
            int tipoId = target.ReadProperty(TipoIdentificacionPrincipalIdProperty);
            string identificacion = target.ReadProperty(IdentificacionPrincipalProperty);
            if (tipoId <= 0 || string.IsNullOrEmpty(identificacion))
            {
                return true;
            }

            string codigo = GetItemCodigoCmd.Execute(tipoId).Codigo;
            if (codigo == "CED")
            {
                e.Description = Mensajes.CedulaNoValida;
                return new CedulaAttribute().IsValid(identificacion);
            }
            if (codigo == "RUC")
            {
                e.Description = Mensajes.RUCNoValido;
                return new RucAttribute().IsValid(identificacion);
            }
            return true;
        }
    }
}
