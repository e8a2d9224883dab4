/*
 * Selects session or local browser storage for the storage service.
 */
namespace LorvaTo.BrowserStorage
{
    public enum BrowserStorageType
    {
        Local,
        Session
    }
}
