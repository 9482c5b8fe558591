/*
 * Handler signature with a sender and plain EventArgs, carrying no extra data.
 */
using System;

namespace CatLanguage.LanguageEvent
{
    public delegate void CreateDataTableEventHandler(object source, EventArgs e);
}
