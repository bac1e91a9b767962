/*
 * Data contract for one editor request: deserialization fills the string fields, and the
 * properties parse those fields on first read and cache the result.
 */
using System;
using ILOG.Rules.Dtx.RuleTeamServer;
using System.Runtime.Serialization;

namespace ILOG.Rules.Web.Dtx.WebForms {
    [DataContract] internal class Request {
        [DataMember] public string commandType;
        [DataMember] public string commandArgument;
        [DataMember] public string currentSelection;
        [DataMember] public string guid;
        [DataMember] public string sessionGuid;
        private DTGridDescriptor _selection;
        private CommandEnum _command;
        private Guid _guid;
        private Guid _sessionGuid;
        public DTGridDescriptor Selection {
            get {
                // The selection "-1" yields a fresh empty descriptor on every read; any other
                // string is parsed once and then cached.
                if (currentSelection == "-1") {
                    _selection = new DTGridDescriptor();
                }
                if (_selection == null) {
                    _selection =
                      DTGridDescriptorUtilities.GetDescriptorFromString(currentSelection);
                }
                return _selection;
            }
        }
        public CommandEnum CommandType {
            get {
                // Zero serves as the not-yet-parsed marker; Enum.Parse accepts a member name or a
                // numeric string such as "5" and throws if neither matches.
                if (_command == 0) {
                    _command =
                      (CommandEnum)Enum.Parse(typeof(CommandEnum), commandType);
                }
                return _command;
            }
        }
        public Guid SessionGuid {
            get {
                // Guid.Empty marks the value as not yet parsed, here and in Guid below; a
                // malformed string makes the Guid constructor throw.
                if (_sessionGuid.Equals(Guid.Empty)) {
                    _sessionGuid = new Guid(sessionGuid);
                }
                return _sessionGuid;
            }
        }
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
