namespace ZaltaRex.Devices
{
    using System;

    /// <summary>
    /// Provides data for the event that occurs when the last semicolon character of a GEN3 output is received.
    /// </summary>
    public class NewLineReceivedEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// A collection of string characters received from the Power Manager board.
        /// </summary>
        public readonly String[] Text;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NewLineReceivedEventArgs"/> class.
        /// </summary>
        /// <param name="text">
        /// A collection of strings.
        /// </param>
        public NewLineReceivedEventArgs(String[] text)
        {
            this.Text = text;
        }

        #endregion Constructors
    }
}
