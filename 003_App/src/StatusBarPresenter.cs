/*
 * Keeps two labels of a ToolStrip showing the current state of Program.Services. The constructor
 * takes two items by index from the strip, renders the current state once, and subscribes
 * OnStateChanged to state changes. It removes that subscription when the strip is disposed, so
 * until then every state change rewrites both labels through UpdateStatusStrip.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Fenrorix.Util;
using Fenrorix;

namespace App
{
    internal class StatusBarPresenter
    {
        private ToolStrip toolStrip;
        private ToolStripStatusLabel valueLabel;
        private ToolStripStatusLabel countLabel;

        public StatusBarPresenter(ToolStrip toolStrip)
        {
            valueLabel = ((ToolStripStatusLabel)ToolStripItemCollectionItem.Invoke(ToolStripItems.Invoke(toolStrip), ConstantTable.GetConstant(14500)));
            countLabel = ((ToolStripStatusLabel)ToolStripItemCollectionItem.Invoke(ToolStripItems.Invoke(toolStrip), ConstantTable.GetConstant(14504)));

            var state = FenrorixServicesState.Invoke(Program.Services);
            // Renders now so the labels show the current state before any change event arrives.
            UpdateStatusStrip(state);

            AddFenrorixServicesStateChangedHandler.Invoke(Program.Services, new EventHandler<EventArgs<FenrorixState>>(OnStateChanged));

            // Without this, Program.Services would keep calling into this presenter and its labels
            // after the strip is gone.
            AddToolStripDisposedHandler.Invoke(toolStrip, delegate
            {
                RemoveFenrorixServicesStateChangedHandler.Invoke(Program.Services, new EventHandler<EventArgs<FenrorixState>>(OnStateChanged));
            });
        }

        private void UpdateStatusStrip(FenrorixState state)
        {
            SetToolStripItemText.Invoke(valueLabel, FormatValue(state));

            int count = FenrorixStateConversionsRemaining.Invoke(state);
            // At or below one constant, a fixed text replaces the number. The second argument is a
            // suffix that is used unless the count equals another constant.
            SetToolStripItemText.Invoke(countLabel, StringFormatTwoArguments.Call(ResourceStrings.GetString(46727), ((count <= ConstantTable.GetConstant(14492)) ? ResourceStrings.GetString(7644) : Int32ToString.Call(ref count)),
                ((count != ConstantTable.GetConstant(14496)) ? ResourceStrings.GetString(46792) : "")));
        }

        private static string FormatValue(FenrorixState state)
        {
            if (FenrorixStateIsAuthenticated.Invoke(state))
                return (StringConcat.Call(FenrorixStateToString.Invoke(state), ResourceStrings.GetString(46795)));
            else return ResourceStrings.GetString(46818);
        }

        private void OnStateChanged(object sender, EventArgs<FenrorixState> e)
        {
            UpdateStatusStrip(EventArgsOfFenrorixStateValue.Invoke(e));
        }
    }
}
