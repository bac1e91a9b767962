/*
 * Carries one file to upload, holding its name, content stream and content type as passed to
 * UploadFiles. ToString renders it as "a.pdf[application/pdf]".
 */
using System.IO;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    public class UploadFileInfo
    {
        public string Filename { get; set; }
        public Stream Content { get; set; }
        public string ContentType { get; set; }

        public UploadFileInfo(string filename, Stream content, string contentType)
        {
            Filename = filename;
            Content = content;
            ContentType = contentType;
        }

        public override string ToString()
        {
            return string.Format("{0}[{1}]", this.Filename, this.ContentType);
        }
    }
}
