/*
 * Collapses, expands, closes or shows one editor panel, chosen by the command type and affected
 * zone given at construction. The zone is always taken as affects XOR UIEnum.ToolBar, and only
 * PreConditions, RuleView, ProblemList and PropertyGrid are accepted; any other result throws
 * ArgumentOutOfRangeException. Collapse and expand write the matching collapse flag on the
 * DTContext and keep the previous flag in the instance, so Undo must run on the same instance
 * after Execute. Close and show write the matching visibility flag and also queue a
 * ZoneModelUpdateResponse for the client; their undo sets the opposite visibility rather than a
 * saved one.
 */
using System;
using System.Web.UI;
using ILOG.Rules.Web.Dtx.WebForms.Architecture;
using ILOG.Rules.Dtx;
namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting {
    class PanelCommand : WebDTCommand {
        #region Properties

        /// <summary>
        /// Only the four panel commands are handled; Execute and Undo throw
        /// ArgumentOutOfRangeException for any other CommandEnum value.
        /// </summary>
        private readonly CommandEnum commandType;
        private readonly UIEnum _affects;
        /// <summary>
        /// Holds the collapse flag as it was before the last collapse or expand; close and show
        /// never touch it.
        /// </summary>
        bool oldValue;

        public override bool CanUndo {
            get {
                return true;
            }
        }

        #endregion
        #region Constructor

        public PanelCommand(CommandEnum command, UIEnum affects) {
            commandType = command;
            _affects = affects;
        }

        #endregion
        #region Methods

        public override bool Execute(DTContext dtContext, Page page) {
            switch (commandType) {
                case CommandEnum.CollapsePanel:
                    oldValue = DoCollapse(_affects, dtContext, true);
                    break;

                case CommandEnum.ExpandPanel:
                    oldValue = DoCollapse(_affects, dtContext, false);
                    break;

                // Both commands share one call; visibility is true only for ShowPanel, so
                // ClosePanel hides the zone.
                case CommandEnum.ClosePanel:
                case CommandEnum.ShowPanel:
                    SetPanelVisibility(_affects, dtContext, commandType == CommandEnum.ShowPanel);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return true;
        }

        /// <summary>
        /// Collapse and expand restore the saved flag. Close and show do not save anything, so
        /// undoing ShowPanel always hides the panel, even if it was already visible before Execute.
        /// </summary>
        public override void Undo(DTContext dtContext, Page page) {
            switch (commandType) {
                case CommandEnum.CollapsePanel:
                case CommandEnum.ExpandPanel:
                    UndoCollapse(_affects, dtContext, oldValue);
                    break;

                case CommandEnum.ClosePanel:
                    SetPanelVisibility(_affects, dtContext, true);
                    break;

                case CommandEnum.ShowPanel:
                    SetPanelVisibility(_affects, dtContext, false);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Reports true; Execute writes collapse or visibility flags on the context.
        /// </summary>
        public override bool ChangeContext {
            get {
                return true;
            }
        }

        /// <summary>
        /// Returns the flag's previous value, then writes the new one. Example: PropertyGrid is
        /// expanded (false) and CollapsePanel runs; the call returns false and sets true, and Undo
        /// later writes false back through UndoCollapse.
        /// </summary>
        private static bool DoCollapse(UIEnum affects, DTContext dtContext, bool value) {
            bool result;
            switch (((affects ^ UIEnum.ToolBar))) {
                case UIEnum.PreConditions:
                    result = dtContext.IsPreConditionsCollapse;
                    dtContext.IsPreConditionsCollapse = value;
                    break;

                case UIEnum.RuleView:
                    result = dtContext.IsRuleViewCollapse;
                    dtContext.IsRuleViewCollapse = value;
                    break;

                case UIEnum.ProblemList:
                    result = dtContext.IsProblemListCollapse;
                    dtContext.IsProblemListCollapse = value;
                    break;

                case UIEnum.PropertyGrid:
                    result = dtContext.IsPropertiesCollapse;
                    dtContext.IsPropertiesCollapse = value;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return result;
        }

        /// <summary>
        /// Mirrors DoCollapse for the same four zones, writing the saved value back without
        /// returning anything.
        /// </summary>
        private static void UndoCollapse(UIEnum affects, DTContext dtContext, bool value) {
            switch (((affects ^ UIEnum.ToolBar))) {
                case UIEnum.PreConditions:
                    dtContext.IsPreConditionsCollapse = value;
                    break;

                case UIEnum.RuleView:
                    dtContext.IsRuleViewCollapse = value;
                    break;

                case UIEnum.ProblemList:
                    dtContext.IsProblemListCollapse = value;
                    break;

                case UIEnum.PropertyGrid:
                    dtContext.IsPropertiesCollapse = value;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The response is queued before the zone is checked, so it is already in
        /// dtContext.Response when an unsupported zone throws.
        /// </summary>
        private static void SetPanelVisibility(UIEnum affects, DTContext dtContext, bool value) {
            UIEnum zone = affects ^ UIEnum.ToolBar;
            ZoneModelUpdateResponse response = new ZoneModelUpdateResponse();
            response.Zone = zone;
            response.Visible = value;
            dtContext.Response.Add(response);

            switch (((zone))) {
                case UIEnum.PreConditions:
                    dtContext.PreconditionsVisible = value;
                    break;

                case UIEnum.RuleView:
                    dtContext.RuleViewVisible = value;
                    break;

                case UIEnum.ProblemList:
                    dtContext.ProblemListVisible = value;
                    break;

                case UIEnum.PropertyGrid:
                    dtContext.PropertyGridVisible = value;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion
    }
}
