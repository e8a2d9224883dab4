/*
 * Base for services that call a JavaScript module. The constructor checks the runtime and the file
 * name. GetModule imports the module on its first call through the JS "import" function and caches
 * the reference. DisposeAsync releases the reference only if the module was ever loaded.
 */
using System;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace LorvaTo.BaseClasses
{
    public abstract class JSService : IAsyncDisposable
    {
        internal JSService(IJSRuntime js, string jsFileName)
        {
            if (js is null)
                throw new ArgumentNullException(nameof(js));

            if (string.IsNullOrWhiteSpace(jsFileName))
                throw new ArgumentException($"\"{nameof(jsFileName)}\" cannot be null, empty or white space.");

            JS = js;            
            JSFileName = jsFileName;            
        }


        protected readonly IJSRuntime JS;
        private IJSObjectReference ModuleReference = null;        
        private readonly string JSFileName;
        

        public async Task<IJSObjectReference> GetModule()
        {
            // Later calls reuse the cached reference instead of importing again.
            if (ModuleReference is null)
                ModuleReference = await JS.InvokeAsync<IJSObjectReference>("import",
                    $"/_content/Privevio.WebApps.Blazor/js/{JSFileName}");

            return ModuleReference;
        }


        public ValueTask DisposeAsync()
        {
            // Nothing was imported, so a completed default ValueTask is returned.
            if (ModuleReference is null)
                return default;

            return ModuleReference.DisposeAsync();
        }
    }
}
