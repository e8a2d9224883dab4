/*
 * Wraps child content in a div that carries Bootstrap tooltip data attributes, and has a
 * JavaScript module turn that div into a tooltip. OnInitialized checks the required parameters,
 * builds the trigger string and creates the service. BuildRenderTree writes the div,
 * OnAfterRenderAsync initialises the tooltip on the first render once the element is in the DOM,
 * and DisposeAsync destroys the tooltip and releases the module. When IdIsForGroup is set, the Id
 * is used as a class rather than an HTML id, and the same flag goes to the service so both sides
 * find the element the same way.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Rendering;

namespace LorvaTo.BootstrapTooltip
{
    public class PrivevioBootstrapTooltip : ComponentBase, IAsyncDisposable
    {
        [Inject]
        IJSRuntime JS { get; set; }

        private PrivevioBootstrapTooltipService Service;

        private string TriggerString;


        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public string WrapperClasses { get; set; }

        [Parameter]
        public string Id { get; set; }

        [Parameter]
        public bool IdIsForGroup { get; set; }

        [Parameter]
        public string Text { get; set; }

        [Parameter]
        public bool RenderHtml { get; set; }

        [Parameter]
        public TooltipPlacement Placement { get; set; }
        
        [Parameter]
        public TooltipTrigger Trigger { get; set; } = TooltipTrigger.Hover;


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");

            // If Id is for a group, the HTML id should be removed from the HTML element,
            // so that the ID does not appear in the browser. Instead, the class is relied upon
            // which the browser JS finds using jQuery
            builder.AddAttribute(1, "id", (IdIsForGroup) ? string.Empty : this.Id);
            
            builder.AddAttribute(2, "class", this.GetClassString());
            builder.AddAttribute(3, "data-toggle", "tooltip");
            builder.AddAttribute(4, "data-placement", GetTooltipPositionString());
            // Uses the value cached in OnInitialized, so it is not recomputed on later renders.
            builder.AddAttribute(5, "data-trigger", TriggerString);
            builder.AddAttribute(6, "title", this.Text);
            builder.AddContent(7, this.ChildContent);

            builder.CloseElement();
        }

        protected override void OnInitialized()
        {
            // Id is required even for groups, because it becomes the class that the JS lookup
            // relies on.
            if (string.IsNullOrWhiteSpace(Id))
                throw new Exception("Could not render Tooltip component. The component requires an HTML ID or Class.");

            if (ChildContent is null)
                throw new Exception("The Tooltip component is a wrapper; it must be provided with HTML or Razor content.");

            if (string.IsNullOrWhiteSpace(Text))
                throw new Exception("The Tooltip component requires text.");

            SetTooltipTriggerString();
            Service = new PrivevioBootstrapTooltipService(JS);
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
                await Service.InitialiseTooltip(this.Id, this.IdIsForGroup, this.RenderHtml);
        }

        /// <summary>
        /// For a group the Id becomes a class, e.g. Id "tips" with WrapperClasses "mt-2" gives
        /// "privevio-bootstrap-tooltip tips mt-2".
        /// </summary>
        private string GetClassString()
        {
            string tooltipClasses;

            if (string.IsNullOrWhiteSpace(WrapperClasses))
                tooltipClasses = (IdIsForGroup) ? this.Id : string.Empty;
            else
                tooltipClasses = (IdIsForGroup) ? this.Id + " " + WrapperClasses : WrapperClasses;

            return "privevio-bootstrap-tooltip" + ((string.IsNullOrWhiteSpace(tooltipClasses)) ? string.Empty : " " + tooltipClasses);
        }

        private string GetTooltipPositionString()
        {
            // Placement defaults to Top as the enum's zero value, and the discard arm also yields
            // "top" for any undefined cast value.
            return this.Placement switch
            {
                TooltipPlacement.Top => "top",
                TooltipPlacement.Bottom => "bottom",
                TooltipPlacement.Left => "left",
                TooltipPlacement.Right => "right",
                _ => "top"
            };
        }

        private void SetTooltipTriggerString()
        {
            var triggerStrings = new List<string>();

            // Enum.GetValues returns values in ascending order, so Hover | Focus gives "hover
            // focus". A Trigger of zero matches no flag and gives an empty string.
            foreach (TooltipTrigger enumValue in Enum.GetValues(typeof(TooltipTrigger)))
            {
                if (Trigger.HasFlag(enumValue))
                    triggerStrings.Add(enumValue.ToString().ToLower());
            }

            TriggerString = string.Join(' ', triggerStrings);
        }

        public async ValueTask DisposeAsync()
        {
            // The tooltip is destroyed before the module is disposed, since DestroyTooltip needs
            // the module to make its call.
            await Service.DestroyTooltip(Id, IdIsForGroup);
            await Service.DisposeAsync();
        }
    }
}
