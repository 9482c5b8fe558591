/*
 * Signature for a callback that takes a sender and plain EventArgs.
 */
using System;

namespace CatLanguage.LanguageEvent
{
    public delegate void CallbackEventHandler(object source, EventArgs e);
}
