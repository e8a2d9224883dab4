/*
 * Renders a loading overlay div, tinted with a half-transparent background colour and holding an
 * optional image and message, followed by the child content. OnInitialized rejects a loader with
 * neither an image nor a message, since the overlay would then be empty.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace LorvaTo.Loader
{
    /// <summary>
    /// Renders the overlay hidden at start; PrivevioLoaderService reveals it, so ChildContent stays
    /// rendered and usable beneath it.
    /// </summary>
    public class PrivevioLoader : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public RGB BackgroundColor { get; set; } = new RGB(173, 173, 173);

        [Parameter]
        public string ImagePath { get; set; }

        [Parameter]
        public string ActionMessage { get; set; }

        [Parameter]
        public RGB ActionMessageColor { get; set; } = new RGB(0, 0, 0);


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", "privevio-loader-overlay");
            // The default colour (173, 173, 173) gives "background-color: rgba(173, 173, 173,
            // 0.5)".
            builder.AddAttribute(2, "style", "background-color: " + BuildBackgroundColorString());
            // A name-only attribute, so the div starts hidden in the browser.
            builder.AddAttribute(3, "hidden");
            builder.AddAttribute(4, "b-ce056a1ni3");
            // Sequence numbers are fixed per source position, including inside these optional
            // blocks, so Blazor's diff can match elements across renders when ImagePath or
            // ActionMessage change.
            if (!string.IsNullOrWhiteSpace(ImagePath))
            {
                builder.OpenElement(5, "img");
                builder.AddAttribute(6, "src", ImagePath);
                builder.AddAttribute(7, "id", "privevio-loader-image");
                builder.AddAttribute(8, "b-ce056a1ni3");
                builder.CloseElement();
            }
            if (!string.IsNullOrWhiteSpace(ActionMessage))
            {
                builder.OpenElement(9, "p");
                builder.AddAttribute(10, "id", "privevio-loader-message");
                // Uses RGB.ToString, so the default black gives "color: rgb(0, 0, 0)" with no
                // alpha.
                builder.AddAttribute(11, "style", "color: " + ActionMessageColor.ToString());
                builder.AddAttribute(12, "b-ce056a1ni3");
                builder.AddContent(13, ActionMessage);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(14, "\r\n\r\n");
            // Child content sits outside the overlay div, so it renders whether the overlay is
            // shown or hidden.
            builder.AddContent(15, ChildContent);
        }

        protected override void OnInitialized()
        {
            if (string.IsNullOrWhiteSpace(ImagePath) &&
                string.IsNullOrWhiteSpace(ActionMessage))
                throw new Exception("The Loader component does not have content. Please supply an image and/or message");
        }

        private string BuildBackgroundColorString()
        {
            // Only the RGB channels come from the parameter; alpha is always 0.5.
            return string.Format("rgba({0}, {1}, {2}, 0.5)", BackgroundColor.Red, BackgroundColor.Green, BackgroundColor.Blue);
        }
    }
}
