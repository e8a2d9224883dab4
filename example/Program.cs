/*
 * Hosts the example page as interactive server-rendered Razor components, with the storage and
 * loader services registered per scope for each circuit, for users and the end-to-end tests to
 * drive.
 */
using LorvaTo.BrowserStorage;
using LorvaTo.Loader;
using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);
// The library's files and the framework's are served from where the build left them.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddScoped<PrivevioBrowserStorageService>();
builder.Services.AddScoped<PrivevioLoaderService>();

var app = builder.Build();
// A request for /lib/a/b.js is answered from node_modules/a/b.js under the content root.
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules")),
    RequestPath = "/lib"
});
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<Example.App>().AddInteractiveServerRenderMode();
app.Run();
