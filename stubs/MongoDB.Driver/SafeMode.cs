// Stand-in for the legacy (1.x) API of MongoDB's C# driver: the write acknowledgement asked of
// the server.
namespace MongoDB.Driver
{
    public class SafeMode
    {
        public static readonly SafeMode True = new SafeMode();

        private SafeMode()
        {
        }
    }
}
