/*
 * Renders PrivevioBootstrapTooltip with bUnit and checks three things: the wrapper markup, the
 * initialiseTooltip and destroyTooltip interop calls made over its lifetime, and the exceptions
 * for a missing id, content or text. RenderGroupTooltip supplies the one group configuration that
 * the first two tests share.
 */
using Bunit;
using LorvaTo.BootstrapTooltip;
using Xunit;

namespace LorvaTo.Tests
{
    /// <summary>
    /// The markup PrivevioBootstrapTooltip gives the Bootstrap script, and the JS calls it makes.
    /// </summary>
    public class TooltipTests : BunitContext
    {
        public TooltipTests()
        {
            // Loose mode lets the interop calls succeed without any setup while still recording
            // them for VerifyInvoke.
            JSInterop.Mode = JSRuntimeMode.Loose;
        }

        private IRenderedComponent<PrivevioBootstrapTooltip> RenderGroupTooltip()
        {
            return Render<PrivevioBootstrapTooltip>(parameters => parameters
                .Add(p => p.Id, "tips")
                .Add(p => p.IdIsForGroup, true)
                .Add(p => p.WrapperClasses, "mt-2")
                .Add(p => p.Text, "<b>Tip</b>")
                .Add(p => p.RenderHtml, true)
                .Add(p => p.Trigger, TooltipTrigger.Hover | TooltipTrigger.Click)
                .AddChildContent("<button>Go</button>"));
        }

        [Fact]
        public void GroupMarkupCarriesTheIdAsAClassAndEveryTrigger()
        {
            var div = RenderGroupTooltip().Find("div");

            // For a group, the Id is added as a class, after the fixed class and before
            // WrapperClasses.
            Assert.Equal("privevio-bootstrap-tooltip tips mt-2", div.GetAttribute("class"));
            // Each flag set in Trigger appears as a space-separated word, Hover before Click.
            Assert.Equal("hover click", div.GetAttribute("data-trigger"));
            // Placement was not set, so the test expects top.
            Assert.Equal("top", div.GetAttribute("data-placement"));
        }

        [Fact]
        public async Task InitialisesAfterRenderAndDestroysOnDispose()
        {
            RenderGroupTooltip();

            // Disposing the components runs the tooltip's disposal, and that disposal is what
            // makes the destroy call.
            await DisposeComponentsAsync();

            // initialiseTooltip receives the id, whether the id names a group, and whether HTML is
            // rendered, while destroyTooltip receives only the first two.
            Assert.Equal(new object[] { "tips", true, true }, JSInterop.VerifyInvoke("initialiseTooltip").Arguments);
            Assert.Equal(new object[] { "tips", true }, JSInterop.VerifyInvoke("destroyTooltip").Arguments);
        }

        /// <summary>
        /// Each case removes one requirement, a null Id, null ChildContent or whitespace-only Text,
        /// and the fragment checked names the missing part.
        /// </summary>
        [Theory]
        [InlineData(null, "Go", "Tip", "requires an HTML ID or Class")]
        [InlineData("tip", null, "Tip", "must be provided with HTML or Razor content")]
        [InlineData("tip", "Go", " ", "requires text")]
        public void RefusesATooltipWithoutIdContentOrText(string id, string content, string text, string message)
        {
            var error = Assert.Throws<Exception>(() => Render<PrivevioBootstrapTooltip>(parameters => parameters
                .Add(p => p.Id, id)
                .Add(p => p.Text, text)
                .Add(p => p.ChildContent, content is null ? null : builder => builder.AddContent(0, content))));

            Assert.Contains(message, error.Message);
        }
    }
}
