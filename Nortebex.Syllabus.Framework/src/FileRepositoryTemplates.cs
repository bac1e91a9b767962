/*
 * Reads a template's text from a file named after the template code, with the extension held in
 * ExtensionFileTemplate.
 */
using System;
using System.Configuration;
using System.IO;

namespace Nortebex.Syllabus.Framework
{
    public class FileRepositoryTemplates : IRepositoryTemplates
    {
        public String ExtensionFileTemplate = "tmp";

        public string GetContentTemplate(string codeTemplate)
        {
            var path = ConfigurationManager.AppSettings[NotifierSettingsCode.PATH_TEMPLATE_NOTIFIER];
            var domainBase = AppDomain.CurrentDomain.BaseDirectory;
            var relativePath = AppDomain.CurrentDomain.RelativeSearchPath;
            // For example, base C:\app\, relative path bin, setting Templates and code ALTA lead
            // to opening C:\app\bin\Templates/ALTA.tmp.
            var domainPath = relativePath == null ? domainBase : Path.Combine(domainBase, relativePath);
            var dirpath = Path.Combine(domainPath, path);

            var fileName = string.Format("{0}/{1}.{2}", dirpath, codeTemplate, ExtensionFileTemplate);
            // A missing file makes File.OpenText throw; the reader is closed once the text has
            // been read.
            using (TextReader tr = File.OpenText(fileName))
            {
                var contenido = tr.ReadToEnd();
                return contenido;
            }
        }
    }
}
