// Browser functions that the app's components call through JS interop.
window.taldevelBlazor = {
    changePageTitle: function (title) {
        var header = document.getElementById("egPageTitle");
        if (header) header.textContent = title;
        document.title = title && title.trim() ? title + " - Οικονομική Διαχείριση" : "Οικονομική Διαχείριση";
    }
};

function readStored(storage, key, defaultValue) {
    var value = storage.getItem(key);
    return value === null || value === "" || isNaN(Number(value)) ? defaultValue : Number(value);
}

window.getFromLocalStorage = function (key, defaultValue) { return readStored(localStorage, key, defaultValue); };
window.getFromSessionStorage = function (key, defaultValue) { return readStored(sessionStorage, key, defaultValue); };
window.setToLocalStorage = function (key, value) { localStorage.setItem(key, value); return true; };
window.setToSessionStorage = function (key, value) { sessionStorage.setItem(key, value); return true; };

// Opens and closes the sidebar groups (the menu toggles carry the class menu-toggle).
window.onSideBarLoading = function () {
    document.querySelectorAll("#layout-menu .menu-toggle").forEach(function (toggle) {
        if (toggle.dataset.bound) return;
        toggle.dataset.bound = "1";
        toggle.addEventListener("click", function () { toggle.parentElement.classList.toggle("open"); });
    });
};

// A new id on every call, for elements that need one.
var uniqueIdCounter = 0;
window.generateUniqueId = function () { return "eg-" + Date.now() + "-" + (++uniqueIdCounter); };

window.clearCache = function () {
    localStorage.clear();
    sessionStorage.clear();
    location.reload();
};

// Saves a file (its bytes as base64 text) as a download under the name given.
window.saveAsFile = function (fileName, base64) {
    var link = document.createElement("a");
    link.href = "data:application/octet-stream;base64," + base64;
    link.download = fileName;
    document.body.appendChild(link);
    link.click();
    link.remove();
};
