/*
 * Reads a document from a SharePoint library over HTTP into a local temporary file, hands its
 * stream to the OfficeDataSource base, and can later write a copy back. OpenDocument downloads the
 * file with credentials from the Syllabus.SharePoint.Usuario and Syllabus.SharePoint.Clave app
 * settings and records the local path in ViewState. Guardar, on the same or a later postback,
 * reads that path back, works out the remote name and extension from it, and uploads with PUT. The
 * four configuration properties and the temporary path all live in ViewState, so OpenDocument must
 * have run before Guardar.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Net;
using System.Security.Permissions;
using System.IO;
using System.Web;
using System.Web.UI;
using ILOG.Rules.Web.UI;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Desarrollo de control de lectura de ficheros del servidor de SharePoint.
    /// </summary>
    [
        DefaultProperty("NombreLibreriaDocumental"),
        ToolboxData("<{0}:FuenteDatosSharePoint runat='server'></{0}:FuenteDatosSharePoint>"),
        AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal),
        AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)
    ]
    public class FuenteDatosSharePoint : OfficeDataSource

    {
        /// <summary>
        /// Local path of the downloaded copy for the current request. CloseDocument clears only
        /// this field, not the ViewState entry.
        /// </summary>
        private string _nombreArchivoTemporal;
        /// <summary>
        /// Copy of DirectorioArchivos taken at the start of OpenDocument.
        /// </summary>
        private string _directorioArchivos;

        /// <summary>
        /// Uploads the stored temporary file to UrlSitio/NombreLibreriaDocumental. It throws if
        /// ViewState holds no temporary path, because FileInfo rejects null.
        /// </summary>
        public void Guardar()
        {
            try
            {
                int iNumeroCaracteresRestringidos = 30;
                _nombreArchivoTemporal = (string)ViewState["nombreArchivoTemporal"];
                string nombreArchivoTemporal = new System.IO.FileInfo(_nombreArchivoTemporal).Name;
                // Recovers the name by dropping the last 30 characters: reversing, skipping 30
                // characters and reversing back keeps the head. A 34-character name made of 'plan'
                // plus 30 more characters gives 'plan'. A name shorter than 30 characters makes
                // Substring throw.
                string nombreArchivo = Reverse2(Reverse2(nombreArchivoTemporal).Substring(iNumeroCaracteresRestringidos, nombreArchivoTemporal.Length - iNumeroCaracteresRestringidos));
                // Takes the last four characters, without a dot, as the extension, so a name
                // ending in '.docx' gives 'docx'.
                string extensionArchivo = Reverse2(Reverse2(nombreArchivoTemporal).Substring(0, 4));
                // The target URL has the form site/library/name.ext.
                WebRequest request = WebRequest.Create(string.Format("{0}/{1}/{2}.{3}", this.UrlSitio, this.NombreLibreriaDocumental, nombreArchivo, extensionArchivo));
                string usuario = ConfigurationManager.AppSettings["Syllabus.SharePoint.Usuario"];
                string password = ConfigurationManager.AppSettings["Syllabus.SharePoint.Clave"];
                request.Credentials = new NetworkCredential(usuario, password);
                request.Method = "PUT";
                // The upload streams the file in chunks of up to 1024 bytes.
                byte[] byteBuffer = new byte[1024];
                // Inserts "_copia" just before the ".ext" part of the name; a copy left by an
                // earlier save of the session is replaced.
                string sNuevoDocumento = _nombreArchivoTemporal.Insert(_nombreArchivoTemporal.Length - 5, "_copia");
                File.Copy(_nombreArchivoTemporal, sNuevoDocumento, true);
                // The request body is the '_copia' file, not the original. Each chunk read is
                // written out until Read returns 0 at end of file.
                using (Stream destinationStream = request.GetRequestStream())
                {
                    using (FileStream dataStream = File.Open(sNuevoDocumento, FileMode.Open, FileAccess.Read))
                    {
                        int bytesRead = dataStream.Read(byteBuffer, 0, byteBuffer.Length);
                        while (bytesRead > 0)
                        {
                            destinationStream.Write(byteBuffer, 0, bytesRead);
                            bytesRead = dataStream.Read(byteBuffer, 0, byteBuffer.Length);
                        }
                    }
                }
                // GetResponse sends the PUT and raises a WebException for an HTTP error status.
                // Closing the response releases the connection.
                WebResponse response = request.GetResponse();
                response.Close();
            }
            catch { throw; };
        }

        /// <summary>
        /// Attaches the handler to the base class's Saved event.
        /// </summary>
        public FuenteDatosSharePoint()
            : base()
        {
            Saved += FuenteDatosSharePoint_Saved;
        }

        public void FuenteDatosSharePoint_Saved(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Obtiene o establece el nombre de la Libreria Documental dentro a la que pertenece el documento
        /// </summary>
        [
            Category("Datos"),
            Bindable(true),
            DefaultValue("")
        ]
        public string NombreLibreriaDocumental
        {
            // Each setter stores the value in ViewState so it survives postbacks, resets the base
            // SelectedRuleElementID to Guid.Empty, and calls DataBind. Changing any of the four
            // properties therefore rebinds the control. Getters return null until a value is set.
            get { return (string)ViewState["nombreLibreriaDocumental"]; }
            set 
            {
                ViewState["nombreLibreriaDocumental"] = value;
                base.SelectedRuleElementID = Guid.Empty;
                DataBind();
            }
        }

        /// <summary>
        /// Obtiene o establece la URL del sitio de SharePoint al que pertenece el sitio web
        /// </summary>
        [
            Category("Data"),
            DefaultValue(""),
            Bindable(true)
        ]
        public string UrlSitio
        {
            get {return (string)ViewState["urlSitio"];}
            set 
            {
                ViewState["urlSitio"] = value;
                base.SelectedRuleElementID = Guid.Empty;
                DataBind();
            }
        }


        /// <summary>
        /// Obtiene o establece el nombre del documento seleccionado.
        /// </summary>
        [
            Category("Data"),
            DefaultValue(""),
            Bindable(true)
        ]
        public string NombreDocumento
        {
            get {return (string)ViewState["nombreDocumento"];}
            set 
            {
                ViewState["nombreDocumento"] = value;
                base.SelectedRuleElementID = Guid.Empty;
                DataBind();
            }
        }

        /// <summary>
        /// Obtiene o establece el directorio donde el archivo temporal será almacenado.
        /// </summary>
        [
            Category("Data"),
            DefaultValue(""),
            Bindable(true)
        ]
        public string DirectorioArchivos
        {
            get { return (string)ViewState["directorioArchivos"]; }
            set 
            {
                ViewState["directorioArchivos"] = value;
                base.SelectedRuleElementID = Guid.Empty;
                DataBind();
            }
        }

        /// <summary>
        /// Inicia la carga y apertura de documentos del servidor para que las reglas lo gestionen.
        /// </summary>
        protected override Stream OpenDocument()
        {
            // Uses the same app-setting credential pair as Guardar.
            WebClient cliente = new WebClient();
            string usuario = ConfigurationManager.AppSettings["Syllabus.SharePoint.Usuario"];
            string password = ConfigurationManager.AppSettings["Syllabus.SharePoint.Clave"];
            cliente.Credentials = new NetworkCredential(usuario, password);
            _directorioArchivos = DirectorioArchivos;
            // All four properties must be set; otherwise nothing is downloaded and null is
            // returned.
            if (_directorioArchivos != null &&
                NombreDocumento != null &&
                NombreLibreriaDocumental != null &&
                UrlSitio != null)
            {
                string nombreArchivoTemp;
                Guid guid = Guid.NewGuid();
                // Requires an active session, because its ID makes the local file name unique per
                // session.
                string sessionId = System.Web.HttpContext.Current.Session.SessionID;
                // The name is split at its last dot. For example, "plan.docx" gives "plan" and
                // "docx", and "plan.doc" gives "plan" and "doc".
                string sDatosDocumento = Path.GetFileNameWithoutExtension(NombreDocumento);
                string sExtensionDocumento = Path.GetExtension(NombreDocumento).TrimStart('.');
                // For 'plan.docx' and session ID S, this gives 'plan_S.docx'.
                string sNombreConvertido = string.Format("{0}_{1}.{2}", sDatosDocumento, sessionId, sExtensionDocumento);
                // Normalizes the directory to an absolute path that ends in exactly one separator.
                // This stops the StartsWith test below from matching a sibling such as C:\tmp2
                // when the base is C:\tmp.
                string directorioBase = Path.GetFullPath(_directorioArchivos).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                nombreArchivoTemp = Path.GetFullPath(Path.Combine(directorioBase, sNombreConvertido));
                // A combined path that resolves outside the directory makes the method return null
                // before any download.
                if (!nombreArchivoTemp.StartsWith(directorioBase, StringComparison.OrdinalIgnoreCase))
                    return null;
                // The remote URL uses NombreDocumento as given, while the local file uses the
                // session-tagged name. DownloadFile overwrites an existing local file of that
                // name.
                cliente.DownloadFile(string.Format("{0}/{1}/{2}", UrlSitio, NombreLibreriaDocumental, NombreDocumento), nombreArchivoTemp);

                _nombreArchivoTemporal = nombreArchivoTemp;
                // Keeps the path in ViewState because Guardar may run on a later request, when the
                // field is no longer set.
                ViewState["nombreArchivoTemporal"] = nombreArchivoTemp;
                FileStream result = null;
                if (nombreArchivoTemp == null)
                    return result;
                FileInfo file = new FileInfo(nombreArchivoTemp);
                // Opens a read-only local file for reading only and sets the base ReadOnly flag.
                // The base OpenDocument call is not made on this path.
                if (file.IsReadOnly)
                {
                    result = new FileStream(nombreArchivoTemp, FileMode.Open, FileAccess.Read, FileShare.Read);
                    ReadOnly = true;
                    return result;
                }
                base.OpenDocument();
                // Opens a writable file read-write, sharing read access with other openers.
                return new FileStream(nombreArchivoTemp, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            }
            return null;
        }

        /// <summary>
        /// Cierra el flujo asociado al archivo.
        /// </summary>
        protected override void CloseDocument(Stream flujo)
        {
            // Accepts a null stream, which matches OpenDocument's null returns.
            if (flujo != null)
            {
                flujo.Close();
            }

            if (!String.IsNullOrEmpty(_nombreArchivoTemporal))
            {
                try
                {
                    // Clears only the field. The ViewState path and the file on disk remain, so
                    // Guardar can still find the file after the document is closed.
                    _nombreArchivoTemporal = null;
                }
                catch { }
            }
        }
        /// <summary>
        /// Returns the characters in reverse order; for example, 'abc' gives 'cba'. An empty string
        /// gives an empty string, and null throws.
        /// </summary>
        public string Reverse2(string x)
        {
            char[] c = new char[x.Length];
            for (int i = x.Length - 1, j = 0; i >= 0; i--, j++)
            { c[j] = x[i]; }
            return new string(c);
        }
    }
}
