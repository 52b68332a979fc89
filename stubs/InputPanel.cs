// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows CE soft keyboard.
// This machine has no soft keyboard: the panel only keeps its Enabled state and tells
// EnabledChanged when that state really changes, as the forms expect.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        bool enabled;

        public event EventHandler EnabledChanged;

        public InputPanel(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                enabled = value;
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }
    }
}
