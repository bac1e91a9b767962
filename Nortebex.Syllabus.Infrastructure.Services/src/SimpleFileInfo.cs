/*
 * Holds a file name split into name and extension; Fullname and ToString join them again, so "a"
 * and ".txt" give "a.txt".
 */
namespace Nortebex.Syllabus.Infrastructure.Services
{
    public class SimpleFileInfo
    {
        public string Name;
        public string Extension;

        public string Fullname
        {
            get
            {
                return ToString();
            }
        }

        public override string ToString()
        {
            return string.Format("{0}{1}", this.Name, this.Extension);
        }
    }
}
