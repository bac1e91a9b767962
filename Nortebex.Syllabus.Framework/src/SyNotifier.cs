/*
 * INotifier implementation whose ProcessDelivery returns immediately without using its data.
 */
namespace Nortebex.Syllabus.Framework
{
    public class SyNotifier : INotifier
    {
        public void ProcessDelivery(NotifierData data)
        {
        }
    }
}
