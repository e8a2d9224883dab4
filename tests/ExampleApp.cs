using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Microsoft.Playwright;
using Xunit;

namespace LorvaTo.Tests
{
    /// <summary>
    /// Starts the example app on a free loopback port and opens it in Debian's Chromium for the
    /// end-to-end tests; stops both when they are done.
    /// </summary>
    public class ExampleApp : IAsyncLifetime
    {
        private Process App;
        private IPlaywright Playwright;
        private IBrowser Browser;
        private string Url;

        public async Task InitializeAsync()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();

            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Privevio.WebApps.Blazor.slnx")))
                root = Path.GetDirectoryName(root);

            var listening = new TaskCompletionSource();
            App = new Process { StartInfo = new ProcessStartInfo("dotnet", $"run --no-build --project example --urls {Url}")
            {
                WorkingDirectory = root,
                RedirectStandardOutput = true
            } };
            App.OutputDataReceived += (_, line) =>
            {
                if (line.Data?.Contains("Now listening on") == true)
                    listening.TrySetResult();
            };
            App.Start();
            App.BeginOutputReadLine();
            await listening.Task.WaitAsync(TimeSpan.FromMinutes(1));

            Playwright = await Microsoft.Playwright.Playwright.CreateAsync();
            Browser = await Playwright.Chromium.LaunchAsync(new() { ExecutablePath = "/usr/bin/chromium" });
        }

        /// <summary>
        /// A new browser context each time, so that no test sees another's storage; the page is
        /// returned once its interactive part is rendered.
        /// </summary>
        public async Task<IPage> OpenPage()
        {
            var page = await (await Browser.NewContextAsync()).NewPageAsync();
            await page.GotoAsync(Url);
            await page.Locator("#loader-run").WaitForAsync();
            return page;
        }

        public async Task DisposeAsync()
        {
            await Browser.DisposeAsync();
            Playwright.Dispose();
            App.Kill(entireProcessTree: true);
            await App.WaitForExitAsync();
        }
    }

    [CollectionDefinition("example")]
    public class ExampleAppCollection : ICollectionFixture<ExampleApp>
    {
    }
}
