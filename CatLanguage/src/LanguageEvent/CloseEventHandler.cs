/*
 * Signature of the close notification FindForm raises before closing itself.
 */
using System;

namespace CatLanguage.LanguageEvent
{
    public delegate void CloseEventHandler(object source, EventArgs e);
}
