// Shows and hides the overlay that PrivevioLoader renders hidden.
const overlay = () => document.getElementById("privevio-loader-overlay");

export function showLoader() {
    overlay().removeAttribute("hidden");
}

export function hideLoader() {
    overlay().setAttribute("hidden", "");
}
