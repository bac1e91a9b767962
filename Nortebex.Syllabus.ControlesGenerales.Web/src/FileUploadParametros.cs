using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Datos para la carga ajax de archivos de una solicitud: límites de tamaño y número, lo ya
    /// cargado, la unidad de medida del tamaño, los tipos de contenido permitidos y los nombres de
    /// los archivos cargados.
    /// </summary>
    [Serializable]
    public class FileUploadParametros
    {
        public FileUploadParametros(long sizeMaxAllowed, long sizeUsed, int maxFilesAllowed, int filesUploaded,
            int threshold, int filesUploading, List<object> contentTypes, List<string> fileNames)
        {
            SizeMaxAllowed = sizeMaxAllowed;
            SizeUsed = sizeUsed;
            MaxFilesAllowed = maxFilesAllowed;
            FilesUploaded = filesUploaded;
            Threshold = threshold;
            FilesUploading = filesUploading;
            ContentTypes = contentTypes;
            FileNames = fileNames;
        }

        public long SizeMaxAllowed { get; private set; }

        public long SizeUsed { get; private set; }

        public int MaxFilesAllowed { get; private set; }

        public int FilesUploaded { get; private set; }

        public int Threshold { get; private set; }

        public int FilesUploading { get; private set; }

        public List<object> ContentTypes { get; private set; }

        public List<string> FileNames { get; private set; }
    }
}
