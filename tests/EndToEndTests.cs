/*
 * Drives the example page in Chromium through the shared ExampleApp fixture and checks what a user
 * sees. It covers tooltips appearing and being torn down, storage items surviving a reload and
 * removal, and the loader overlay. Each test opens a fresh browser context. Storage is also read
 * straight from localStorage and sessionStorage to confirm the exact text the service wrote.
 */
using Microsoft.Playwright;
using Xunit;
using static Microsoft.Playwright.Assertions;

namespace LorvaTo.Tests
{
    /// <summary>
    /// Each job tried on the example page in Chromium, as a user would.
    /// </summary>
    [Collection("example")]
    public class EndToEndTests
    {
        private readonly ExampleApp App;

        public EndToEndTests(ExampleApp app)
        {
            App = app;
        }

        [Fact]
        public async Task TooltipsShowTheirTextAndAreDestroyedWithoutError()
        {
            var page = await App.OpenPage();
            var errors = new List<string>();
            // Console errors are collected from the start, so an empty list at the end shows the
            // tooltips were destroyed without error.
            page.Console += (_, message) => { if (message.Type == "error") errors.Add(message.Text); };

            await page.HoverAsync("#single-tip button");
            // Hovering the single tooltip's button should show a tooltip placed on the right,
            // judged by Bootstrap's bs-tooltip-right class.
            await Expect(page.Locator(".tooltip.bs-tooltip-right")).ToHaveTextAsync("Shown on the right");

            await page.HoverAsync("text=Group, HTML");
            // The group tooltip renders HTML, so its text arrives as a b element rather than as
            // literal tags.
            await Expect(page.Locator(".tooltip-inner b")).ToHaveTextAsync("Bold");

            // The first click removes #click-tip and with it its tooltip, and the second brings it
            // back, so the click trigger is tried on a freshly initialised tooltip.
            await page.ClickAsync("#toggle-tip");
            await Expect(page.Locator("#click-tip")).ToHaveCountAsync(0);
            await page.ClickAsync("#toggle-tip");
            await page.ClickAsync("#click-tip button");
            await Expect(page.Locator(".tooltip", new() { HasText = "Opened by a click" })).ToBeVisibleAsync();
            Assert.Empty(errors);
        }

        [Fact]
        public async Task StorageItemsAreAddedReadRemovedAndCleared()
        {
            var page = await App.OpenPage();
            // Call fills both fields before it picks the store and presses the button, and the
            // value defaults to empty for buttons that ignore it.
            async Task Call(string button, string key, string type, string value = "")
            {
                await page.FillAsync("#storage-key", key);
                await page.FillAsync("#storage-value", value);
                await page.SelectOptionAsync("#storage-type", type);
                await page.ClickAsync(button);
            }
            async Task ExpectGet(string key, string type, string result)
            {
                await Call("#storage-get", key, type);
                await Expect(page.Locator("#storage-result")).ToHaveTextAsync(result);
            }

            await Call("#storage-add", "a", "Local", "one");
            await Call("#storage-add", "b", "Local", "two");
            await Call("#storage-add", "c", "Session", "three");
            await ExpectGet("c", "Session", "three");
            // Values are stored as JSON, so "one" is held with its quotes, and c went only to
            // session storage, so local storage gives null for it.
            Assert.Equal(new[] { "\"one\"", "\"two\"", null, "\"three\"" }, await page.EvaluateAsync<string[]>(
                "[localStorage.getItem('a'), localStorage.getItem('b'), localStorage.getItem('c'), sessionStorage.getItem('c')]"));
            // A key that exists only in the other store is reported as missing.
            await ExpectGet("c", "Local", "Nothing is stored under \"c\".");

            // Local storage survives a reload within the same context, so a and b must still be
            // readable afterwards.
            await page.ReloadAsync();
            await ExpectGet("a", "Local", "one");
            await ExpectGet("b", "Local", "two");

            await Call("#storage-remove", "a", "Local");
            await ExpectGet("a", "Local", "Nothing is stored under \"a\".");
            // Clearing needs no key, and clearing Session leaves the local item b in place, as the
            // check below shows alongside a sessionStorage length of "0".
            await Call("#storage-clear", "", "Session");
            await ExpectGet("c", "Session", "Nothing is stored under \"c\".");
            Assert.Equal(new[] { null, "\"two\"", "0" }, await page.EvaluateAsync<string[]>(
                "[localStorage.getItem('a'), localStorage.getItem('b'), sessionStorage.length.toString()]"));
        }

        [Fact]
        public async Task LoaderCoversThePageWhileTheWorkRuns()
        {
            var page = await App.OpenPage();
            var overlay = page.Locator("#privevio-loader-overlay");

            await page.ClickAsync("#loader-run");

            await Expect(overlay).ToBeVisibleAsync();
            await Expect(overlay).ToContainTextAsync("Working, please wait...");
            var box = await overlay.BoundingBoxAsync();
            // The overlay must sit at the origin and span the whole viewport.
            Assert.Equal((0f, 0f, page.ViewportSize.Width, page.ViewportSize.Height), (box.X, box.Y, box.Width, box.Height));
            // Waiting for the overlay to hide confirms that the work ended and the overlay was
            // hidden again.
            await Expect(overlay).ToBeHiddenAsync();
            // A click that still takes effect afterwards shows the hidden overlay no longer blocks
            // the page.
            await page.ClickAsync("#toggle-tip");
            await Expect(page.Locator("#click-tip")).ToHaveCountAsync(0);
        }
    }
}
