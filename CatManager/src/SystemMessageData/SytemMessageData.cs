/*
 * Routes status text to the system message log file and, once a handler is registered, to that
 * handler along with a colour chosen by message kind. A single lazily created instance holds the
 * handler. SetMessageEvent must be called before Text or Divider for the handler to be raised;
 * until then, lines go only to the log. Text and Divider both look up red, green and blue values
 * for the kind from CatRegistry, build a Color, write the line to SystemMessageLog and then raise
 * the handler, catching and logging any exception instead of passing it on.
 */
namespace CatManager.SystemMessageData
{
    using System;
    using System.Drawing;

    public class SytemMessageData
    {
        private static SytemMessageData mInstance;
        /// <summary>
        /// False until SetMessageEvent runs; it guards the handler call so an unset handler is not
        /// invoked.
        /// </summary>
        private bool mbMessageCallback;
        private CatManager.CatEvent.MessageTextEventHandler mMessageEvent;

        public enum Message
        {
            Information,
            Warning,
            Error
        }

        private SytemMessageData()
        {
            this.mbMessageCallback = false;
        }

        /// <summary>
        /// Creates the instance on first access and returns that same instance afterwards.
        /// </summary>
        public static SytemMessageData Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new SytemMessageData();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Replaces any earlier handler rather than adding to it; the given handler is wrapped in a
        /// new delegate of the same type.
        /// </summary>
        public void SetMessageEvent(CatManager.CatEvent.MessageTextEventHandler messageEvent)
        {
            try
            {
                this.mbMessageCallback = true;
                this.mMessageEvent = new CatManager.CatEvent.MessageTextEventHandler(messageEvent);
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("SytemMessageData.SetMessageEvent", ex);
            }
        }

        public void Text(string szText, Message message)
        {
            try
            {
                string nRED = string.Empty;
                string nGREEN = string.Empty;
                string nBLUE = string.Empty;
                switch (message)
                {
                    case Message.Information:
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadInformationColourRed(ref nRED);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadInformationColourGreen(ref nGREEN);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadInformationColourBlue(ref nBLUE);
                        break;

                    case Message.Warning:
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadWarningColourRed(ref nRED);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadWarningColourGreen(ref nGREEN);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadWarningColourBlue(ref nBLUE);
                        break;

                    case Message.Error:
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadErrorColourRed(ref nRED);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadErrorColourGreen(ref nGREEN);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadErrorColourBlue(ref nBLUE);
                        break;
                }
                // Registry values arrive as strings and are converted to int. If one is not a
                // number, or FromArgb rejects a value outside 0 to 255, the exception is caught
                // below and neither the log nor the handler receives the text, because both come
                // after this step. Example: "0", "128", "255" give a colour with red 0, green 128
                // and blue 255.
                int r = Convert.ToInt32(nRED);
                int g = Convert.ToInt32(nGREEN);
                int b = Convert.ToInt32(nBLUE);
                Color color = Color.FromArgb(r, g, b);

                // Write To System Message Log
                CatManager.SystemMessageLog.SystemMessageLog.Instance.Write(szText);

                // The handler runs synchronously on the caller's thread after the log write, so a
                // slow handler delays the caller, and an exception it throws ends up in the catch
                // below.
                if (this.mbMessageCallback)
                {
                    CatManager.CatEvent.MessageTextEventArgs e = new CatManager.CatEvent.MessageTextEventArgs(szText, color);
                    this.mMessageEvent(this, e);
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("SytemMessageData.Text", ex);
            }
        }

        /// <summary>
        /// Follows the same steps as Text but emits a fixed line of dots as a separator, coloured
        /// by the given message kind.
        /// </summary>
        public void Divider(Message message)
        {
            try
            {
                string nRED = string.Empty;
                string nGREEN = string.Empty;
                string nBLUE = string.Empty;
                switch (message)
                {
                    case Message.Information:
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadInformationColourRed(ref nRED);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadInformationColourGreen(ref nGREEN);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadInformationColourBlue(ref nBLUE);
                        break;

                    case Message.Warning:
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadWarningColourRed(ref nRED);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadWarningColourGreen(ref nGREEN);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadWarningColourBlue(ref nBLUE);
                        break;

                    case Message.Error:
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadErrorColourRed(ref nRED);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadErrorColourGreen(ref nGREEN);
                        CatCommon.CatRegistry.CatRegistry.Instance.GetMessagePadErrorColourBlue(ref nBLUE);
                        break;
                }
                int r = Convert.ToInt32(nRED);
                int g = Convert.ToInt32(nGREEN);
                int b = Convert.ToInt32(nBLUE);
                Color color = Color.FromArgb(r, g, b);
                // This line is written to the log file as well, so the log shows the same
                // separators that the handler receives.
                string szMESSAGE = "..........................................................................";

                // Write To System Message Log
                CatManager.SystemMessageLog.SystemMessageLog.Instance.Write(szMESSAGE);

                if (this.mbMessageCallback)
                {
                    CatManager.CatEvent.MessageTextEventArgs e = new CatManager.CatEvent.MessageTextEventArgs(szMESSAGE, color);
                    this.mMessageEvent(this, e);
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("SytemMessageData.Text", ex);
            }
        }
    }
}
