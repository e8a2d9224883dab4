using System.Threading.Tasks;
using Microsoft.JSInterop;
using LorvaTo.BaseClasses;

namespace LorvaTo.Loader
{
    /// <summary>
    /// Wraps the "loader.js" module; the overlay it shows and hides is the element rendered by
    /// PrivevioLoader, so that component must be on the page.
    /// </summary>
    public class PrivevioLoaderService : JSService
    {
        private const string hideLoaderFunctionName = "hideLoader";
        private const string showLoaderFunctionName = "showLoader";


        public PrivevioLoaderService(IJSRuntime js)
            : base(js, "loader.js")
        {
        }
        

        /// <summary>
        /// Each call awaits the module import on first use, so the first show may take longer than
        /// later ones.
        /// </summary>
        public async Task ShowLoader()
        {
            IJSObjectReference module = await GetModule();

            await module.InvokeVoidAsync(showLoaderFunctionName);

            // Pause, vital to give loader a chance to appear before
            // later actions may cause SignalR to hang
            await Task.Delay(1);
        }

        public async Task HideLoader()
        {
            IJSObjectReference module = await GetModule();

            await module.InvokeVoidAsync(hideLoaderFunctionName);

            // Pause, vital to give loader a chance to disappear before
            // later actions may cause SignalR to hang
            await Task.Delay(1);
        }
    }

    /// <summary>
    /// Immutable colour value; ToString gives a CSS rgb() string, e.g. new RGB(0, 0, 0) gives
    /// "rgb(0, 0, 0)".
    /// </summary>
    public struct RGB
    {
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }

        public RGB(byte red, byte green, byte blue)
        {
            this.Red = red;
            this.Green = green;
            this.Blue = blue;
        }

        public override string ToString()
        {
            return $"rgb({Red}, {Green}, {Blue})";
        }
    }
}
