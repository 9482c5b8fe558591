namespace CatCommon.UsbInterface
{
    /// <summary>
    /// The result of a USB exchange: the code (0 = success) and a message telling what happened.
    /// </summary>
    public class UsbError
    {
        #region Private Members
        private readonly int mnCode;
        private readonly string mszMessage;
        #endregion

        #region Constructor
        public UsbError(int nCode, string szMessage)
        {
            mnCode = nCode;
            mszMessage = szMessage;
        }
        #endregion

        #region Properties
        public int Code
        {
            get { return mnCode; }
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return mszMessage ?? string.Empty;
        }
        #endregion
    }
}
