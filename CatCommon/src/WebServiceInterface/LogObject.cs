/*
 * Wraps a description string that LogWorker passes to its background worker; the parameterless
 * constructor starts it as an empty string.
 */
namespace CatCommon.WebServiceInterface
{
    public class LogObject
    {
        private string mszDescription;

        public LogObject()
        {
            mszDescription = string.Empty;
        }

        public LogObject(string szDescription)
        {
            mszDescription = szDescription;
        }

        public string Description
        {
            get => mszDescription;
            set => mszDescription = value;
        }
    }
}
