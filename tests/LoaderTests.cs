/*
 * Renders PrivevioLoader with bUnit and checks the markup it leaves for loader.js. That markup is
 * an overlay that starts hidden, with colours written as CSS and an image only when a path is
 * given, and the child content is kept. The tests also check the exception thrown when the loader
 * has nothing to show.
 */
using Bunit;
using LorvaTo.Loader;
using Xunit;

namespace LorvaTo.Tests
{
    /// <summary>
    /// The hidden overlay PrivevioLoader renders for loader.js to show, and its refusal.
    /// </summary>
    public class LoaderTests : BunitContext
    {
        [Fact]
        public void RendersAHiddenHalfOpaqueOverlayWithItsMessageAndOptionalImage()
        {
            var loader = Render<PrivevioLoader>(parameters => parameters
                .Add(p => p.BackgroundColor, new RGB(10, 20, 30))
                .Add(p => p.ActionMessage, "Saving")
                .Add(p => p.ActionMessageColor, new RGB(255, 0, 0))
                .AddChildContent("<main>Page</main>"));

            var overlay = loader.Find("#privevio-loader-overlay");
            Assert.True(overlay.HasAttribute("hidden"));
            // The background gets alpha 0.5, so RGB(10, 20, 30) becomes rgba(10, 20, 30, 0.5),
            // while the message colour stays an opaque rgb.
            Assert.Equal("background-color: rgba(10, 20, 30, 0.5)", overlay.GetAttribute("style"));
            Assert.Equal("color: rgb(255, 0, 0)", loader.Find("#privevio-loader-message").GetAttribute("style"));
            // No ImagePath was given, so no img element is rendered at all.
            Assert.Empty(loader.FindAll("img"));
            Assert.Equal("Page", loader.Find("main").TextContent);

            // Re-rendering with only ImagePath keeps the earlier parameters and adds the image.
            loader.Render(parameters => parameters.Add(p => p.ImagePath, "spinner.gif"));

            Assert.Equal("spinner.gif", loader.Find("#privevio-loader-image").GetAttribute("src"));
        }

        [Fact]
        public void RefusesALoaderWithNeitherImageNorMessage()
        {
            // The test expects a whitespace-only path to count as no image, and with no message
            // either, the render throws.
            var error = Assert.Throws<Exception>(() => Render<PrivevioLoader>(parameters => parameters
                .Add(p => p.ImagePath, " ")));

            Assert.Equal("The Loader component does not have content. Please supply an image and/or message", error.Message);
        }
    }
}
