// Bootstrap 4 tooltips, found with the consuming app's jQuery: by id, or by class for a group.
// Placement, trigger and text come from the data attributes PrivevioBootstrapTooltip renders.
function findTooltips(elementIdentifier, elementIdentifierIsClass) {
    return $((elementIdentifierIsClass ? "." : "#") + elementIdentifier);
}

export function initialiseTooltip(elementIdentifier, elementIdentifierIsClass, renderHtml) {
    findTooltips(elementIdentifier, elementIdentifierIsClass).tooltip({ html: renderHtml });
}

export function destroyTooltip(elementIdentifier, elementIdentifierIsClass) {
    findTooltips(elementIdentifier, elementIdentifierIsClass).tooltip("dispose");
}
