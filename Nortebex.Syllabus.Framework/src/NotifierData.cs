/*
 * Memberless class used as the argument type of ProcessDelivery.
 */
namespace Nortebex.Syllabus.Framework
{
    public class NotifierData
    {
    }
}
