/*
 * Handler signature for FindForm's search requests, with the search options carried in
 * FindEventArgs.
 */
namespace CatLanguage.LanguageEvent
{
    public delegate void FindEventHandler(object source, FindEventArgs e);
}
