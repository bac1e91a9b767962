/*
 * Defines the serializable base for responses sent to the client: a short-backed action code that
 * subclasses set so the receiver can tell which response kind the payload is.
 */
using System.Runtime.Serialization;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    [DataContract]
    class BaseResponse
    {
        [DataMember]
        protected ClientEnum actiontype;

        public enum ClientEnum : short
        {
            InitDone = 1,
            InitModel = 2,
            UpdateModel = 3,
            InitZoneModel = 4,
            UpdateZoneModel = 5, 
            CacheLost = 6,
            Resume=7,
            ErrorDialog=8,
            RuleEditor=9
        }




    }
}
