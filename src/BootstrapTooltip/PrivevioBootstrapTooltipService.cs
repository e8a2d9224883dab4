/*
 * Passes tooltip setup and teardown calls from the tooltip component to the "bootstrap-tooltip.js"
 * module. Each call first checks the element identifier and then loads the module through the base
 * class's GetModule. The flag saying whether the identifier is a class is passed on unchanged.
 */
using System;
using System.Threading.Tasks;
using Microsoft.JSInterop;
using LorvaTo.BaseClasses;

namespace LorvaTo.BootstrapTooltip
{
    internal class PrivevioBootstrapTooltipService : JSService
    {
        internal PrivevioBootstrapTooltipService(IJSRuntime js) : base(js, "bootstrap-tooltip.js")
        {
        }


        internal async Task InitialiseTooltip(string elementIdentifier, bool elementIdentifierIsClass, bool renderHtml)
        {
            ThrowIfElementIdentifierInvalid(elementIdentifier);

            // The module is imported on the first of these calls and reused after that.
            IJSObjectReference module = await GetModule();

            await module.InvokeVoidAsync("initialiseTooltip", elementIdentifier, 
                elementIdentifierIsClass, renderHtml);
        }
        
        internal async Task DestroyTooltip(string elementIdentifier, bool elementIdentifierIsClass)
        {
            ThrowIfElementIdentifierInvalid(elementIdentifier);

            IJSObjectReference module = await GetModule();

            await module.InvokeVoidAsync("destroyTooltip", elementIdentifier, 
                elementIdentifierIsClass);
        }

        private void ThrowIfElementIdentifierInvalid(string elementIdentifier)
        {
            // Rejects null, empty or whitespace identifiers with an ArgumentException before any
            // module is imported.
            if (string.IsNullOrWhiteSpace(elementIdentifier))
                throw new ArgumentException($"\"{nameof(elementIdentifier)}\" cannot be null, empty or white space.");
        }
    }
}
