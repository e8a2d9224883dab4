/*
 * Uses bUnit's fake JS runtime to check what the storage service sends to the browser-storage.js
 * module and what it makes of the replies. Values go out as JSON text to the function for the
 * chosen store, and stored JSON comes back as the requested type.
 */
using Bunit;
using LorvaTo.BrowserStorage;
using Xunit;

namespace LorvaTo.Tests
{
    /// <summary>
    /// What PrivevioBrowserStorageService decides before and after the browser-storage.js calls.
    /// </summary>
    public class BrowserStorageTests : BunitContext
    {
        private readonly BunitJSModuleInterop Module;
        private readonly PrivevioBrowserStorageService Storage;

        public BrowserStorageTests()
        {
            // In loose mode, calls without a setup succeed with a default result, and the Add
            // tests rely on this because they set nothing up.
            JSInterop.Mode = JSRuntimeMode.Loose;
            // The module is set up at the path the service imports, so that its calls are recorded
            // on Module.
            Module = JSInterop.SetupModule("/_content/Privevio.WebApps.Blazor/js/browser-storage.js");
            Storage = new PrivevioBrowserStorageService(JSInterop.JSRuntime);
        }

        [Theory]
        [InlineData(BrowserStorageType.Session, "addSessionStorageItem")]
        [InlineData(BrowserStorageType.Local, "addLocalStorageItem")]
        [InlineData((BrowserStorageType)7, "addLocalStorageItem")]
        public async Task AddPassesJsonTextToTheChosenStore(BrowserStorageType storageType, string jsFunction)
        {
            await Storage.Add("point", new Point { X = 1, Label = "a" }, storageType);

            // The stored text is the object's JSON, with property names as declared and in
            // declaration order: X, then Label.
            Assert.Equal(new object[] { "point", "{\"X\":1,\"Label\":\"a\"}" }, Module.VerifyInvoke(jsFunction).Arguments);
        }

        [Fact]
        public async Task GetGivesDefaultForAMissingKeyAndTheTypeForAStoredOne()
        {
            // Each setup matches on the key, so two calls to the same function get different
            // answers, and a null result stands for a key the browser does not hold.
            Module.Setup<string>("getSessionStorageItem", call => "missing".Equals(call.Arguments[0])).SetResult(null);
            Module.Setup<string>("getSessionStorageItem", call => "point".Equals(call.Arguments[0])).SetResult("{\"X\":2,\"Label\":\"b\"}");

            // A missing key yields default(Point), which is null for this class, rather than an
            // error.
            Assert.Null(await Storage.Get<Point>("missing", BrowserStorageType.Session));
            var point = await Storage.Get<Point>("point", BrowserStorageType.Session);

            Assert.Equal((2, "b"), (point.X, point.Label));
        }

        public class Point
        {
            public int X { get; set; }
            public string Label { get; set; }
        }
    }
}
