namespace ZaltaRex.Devices
{
    /// <summary>
    /// Implementation of a Control Board (CB) for an Eclipse system.
    /// </summary>
    public class ControlBoard : EclipseBoard
    {
        #region Fields

        /// <summary>
        /// The text for <see cref="EclipseBoard.Name"/> property.
        /// </summary>
        protected const string Name = "Control Board";

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the <see cref="ControlBoardDataLogMode"/> instance.
        /// </summary>
        /// <value>
        /// A <see cref="ControlBoardDataLogMode"/> object.
        /// </value>
        public ControlBoardDataLogMode DataLogMode { get; protected set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlBoard"/> class.
        /// </summary>
        public ControlBoard()
            : base(Name)
        {
            this.DataLogMode = new ControlBoardDataLogMode(this.SerialPort);
        }

        #endregion Constructors
    }
}
