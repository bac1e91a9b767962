/*
 * Data contract for one client session: the guid string is parsed on first read and cached, with
 * Guid.Empty meaning not yet parsed.
 */
using System;
using System.Runtime.Serialization;

namespace ILOG.Rules.Web.Dtx.WebForms {
    [DataContract] internal class Session {
        [DataMember] public String guid;
        [DataMember] public bool readOnly;
        private Guid _guid;
        public Guid Guid {
            get {
                if (_guid.Equals(Guid.Empty)) {
                    _guid = new Guid(guid);
                }
                return _guid;
            }
        }
    }
}
