/*
 * Chooses whether a transfer covers all entries or selected ones.
 */
namespace CatManager.DataLogForm.DataLogFormData
{
    public enum TransferMode
    {
        All,
        Selected
    }

}
