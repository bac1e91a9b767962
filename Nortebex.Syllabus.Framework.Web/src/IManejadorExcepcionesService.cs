/*
 * WCF contract with one GET operation, handle?titulo=…&mensaje=…, that takes a title and a message
 * from the query string and returns a string wrapped as JSON.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System;

namespace Nortebex.Syllabus.Framework.Web
{
     [ServiceContract]
    public interface IManejadorExcepcionesService
    {
        [OperationContract, WebInvoke(Method="GET",
        ResponseFormat = WebMessageFormat.Json, 
        BodyStyle = WebMessageBodyStyle.Wrapped,
        UriTemplate = "handle?titulo={titulo}&mensaje={mensaje}")]
        String Handle(String titulo, String mensaje);
    }
}
