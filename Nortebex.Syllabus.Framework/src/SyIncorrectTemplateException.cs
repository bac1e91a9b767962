/*
 * Exception whose constructors both set FriendlyMessage to the PlantillaNoEncontrada resource; the
 * one-argument form also keeps a technical message.
 */
namespace Nortebex.Syllabus.Framework
{
    using System;

    [Serializable]
    public class SyIncorrectTemplateException:SyException
    {
        public SyIncorrectTemplateException(string message)
            : base(message, Recursos.PlantillaNoEncontrada)
        {
        }

        public SyIncorrectTemplateException()
        {
            this.FriendlyMessage = Recursos.PlantillaNoEncontrada;
        }
    }
}
