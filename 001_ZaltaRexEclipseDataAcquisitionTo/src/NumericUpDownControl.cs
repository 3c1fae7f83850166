/*
 * A NumericUpDown that raises UpButtonClick or DownButtonClick each time its up or down step runs.
 * The event fires before the base class changes the value, so handlers still see the old Value.
 */
using System;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    public class NumericUpDownControl : NumericUpDown
    {
        public event EventHandler UpButtonClick;

        public event EventHandler DownButtonClick;

        public override void DownButton()
        {
            this.OnDownButtonClick(new EventArgs());
            base.DownButton();
        }

        /// <summary>
        /// Handlers run first. base.UpButton then adds Increment, capped at Maximum.
        /// </summary>
        public override void UpButton()
        {
            this.OnUpButtonClick(new EventArgs());
            base.UpButton();
        }

        protected virtual void OnUpButtonClick(EventArgs e)
        {
            if (this.UpButtonClick == null)
                return;
            this.UpButtonClick((object) this, e);
        }

        protected virtual void OnDownButtonClick(EventArgs e)
        {
            if (this.DownButtonClick == null)
                return;
            this.DownButtonClick((object) this, e);
        }
    }
}
