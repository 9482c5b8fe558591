/*
 * Names three web service connection actions: connect, delete, refresh.
 */
namespace CatManager.ConnectionManager
{
    internal enum WebServiceConnectionMode
    {
        CONNECT,
        DELETE,
        REFRESH
    }
}
