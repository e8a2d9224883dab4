/*
 * Stores, reads, removes and clears values in browser local or session storage through the
 * "browser-storage.js" module. Each method loads the module via GetModule and picks the session
 * function name when the type is Session, or the local one otherwise. Values travel as JSON
 * strings in both directions.
 */
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using LorvaTo.BaseClasses;

namespace LorvaTo.BrowserStorage
{
    public class PrivevioBrowserStorageService : JSService
    {
        public PrivevioBrowserStorageService(IJSRuntime js) : base(js, "browser-storage.js") { }


        public async Task Add(string key, object value, BrowserStorageType storageType)
        {
            IJSObjectReference module = await GetModule();

            string jsFunction = (storageType == BrowserStorageType.Session) ? "addSessionStorageItem" : "addLocalStorageItem";
            
            // Convert object to JSON string
            string objectAsJsonString = JsonSerializer.Serialize(value);

            // For example, the value 5 is stored as "5" and the string "a" as "\"a\"", which
            // Get<T> turns back with Deserialize.
            await module.InvokeVoidAsync(jsFunction, key, objectAsJsonString);
        }
        
        public async Task Remove(string key, BrowserStorageType storageType)
        {
            IJSObjectReference module = await GetModule();

            string jsFunction = (storageType == BrowserStorageType.Session) ? "removeSessionStorageItem" : "removeLocalStorageItem";

            await module.InvokeVoidAsync(jsFunction, key);
        }

        public async Task Clear(BrowserStorageType storageType)
        {
            IJSObjectReference module = await GetModule();

            string jsFunction = (storageType == BrowserStorageType.Session) ? "clearSessionStorage" : "clearLocalStorage";

            await module.InvokeVoidAsync(jsFunction);
        }
        
        public async Task<T> Get<T>(string key, BrowserStorageType storageType)
        {
            IJSObjectReference module = await GetModule();

            string jsFunction = (storageType == BrowserStorageType.Session) ? "getSessionStorageItem" : "getLocalStorageItem";

            var objectAsJsonString = await module.InvokeAsync<string>(jsFunction, key);

            // A null result gives default(T), such as 0 for int or null for a class, without
            // deserializing.
            if (objectAsJsonString is null)
                return default;

            return JsonSerializer.Deserialize<T>(objectAsJsonString);
        }
    }
}
