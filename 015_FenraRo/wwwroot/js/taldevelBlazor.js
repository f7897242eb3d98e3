// Browser functions that the shared front end calls through JS interop as taldevelBlazor.*.
window.taldevelBlazor = window.taldevelBlazor || {};

// Saves bytes as a download. Called with one object { bytes, fileName, contentType }; the bytes
// come as a Uint8Array (or base64 text).
taldevelBlazor.saveAsFileFromByteArray = function (file) {
    var bytes = typeof file.bytes === "string"
        ? Uint8Array.from(atob(file.bytes), function (c) { return c.charCodeAt(0); })
        : file.bytes;
    var url = URL.createObjectURL(new Blob([bytes], { type: file.contentType }));
    var link = document.createElement("a");
    link.href = url;
    link.download = file.fileName;
    document.body.appendChild(link);
    link.click();
    link.remove();
    setTimeout(function () { URL.revokeObjectURL(url); }, 1000);
};

taldevelBlazor.CreateCookie = function (name, value, days) {
    var expires = new Date(Date.now() + days * 864e5).toUTCString();
    document.cookie = name + "=" + encodeURIComponent(value) + "; expires=" + expires + "; path=/";
};

taldevelBlazor.ReadCookie = function (name) {
    var found = document.cookie.split("; ").find(function (c) { return c.indexOf(name + "=") === 0; });
    return found ? decodeURIComponent(found.substring(name.length + 1)) : null;
};

// Posts the values as a form (one hidden field each), in a new tab when asked.
taldevelBlazor.createFormAndPost = function (formId, url, values, postInNewTab) {
    var form = document.createElement("form");
    form.id = formId;
    form.method = "post";
    form.action = url;
    if (postInNewTab) form.target = "_blank";
    Object.keys(values || {}).forEach(function (key) {
        if (values[key] === null || values[key] === undefined) return;
        var input = document.createElement("input");
        input.type = "hidden";
        input.name = key;
        input.value = values[key];
        form.appendChild(input);
    });
    document.body.appendChild(form);
    form.submit();
    form.remove();
};

taldevelBlazor.getDocumentDimentions = function () {
    return { width: document.documentElement.clientWidth, height: document.documentElement.clientHeight };
};

taldevelBlazor.replaceHistoryState = function (url) {
    history.replaceState(history.state, "", url);
};

// Asks once for permission to show system notifications; nothing happens where the browser has no
// Notification API or the user has already answered.
taldevelBlazor.requestNotificationsPermission = function () {
    if (!("Notification" in window) || Notification.permission !== "default") return;
    Notification.requestPermission();
};

// Shows a new in-app notification as a system notification ({ contentTitle, contentText }),
// when the user has allowed them.
taldevelBlazor.pushNotification = function (notification) {
    if (!("Notification" in window) || Notification.permission !== "granted") return;
    new Notification(notification.contentTitle || "", { body: notification.contentText || "" });
};

// Closes the open dropdown popups (Telerik's animation containers), as after a choice in a search box.
taldevelBlazor.hideAllTelerikAnimationContainers = function () {
    document.querySelectorAll(".k-animation-container").forEach(function (c) { c.style.display = "none"; });
    var active = document.activeElement;
    if (active && active.closest && active.closest(".k-combobox, .k-dropdown, .k-multiselect")) active.blur();
};

// Shows the action buttons of an org chart tree node (its "m-node-<id>" element) while the pointer is over it.
taldevelBlazor.onMouseOverTreeNode = function (node) {
    var actions = document.getElementById("m-node-" + node.getAttribute("data-nid"));
    if (actions) actions.classList.remove("d-none");
};

taldevelBlazor.onMouseLeaveTreeNode = function (node) {
    var actions = document.getElementById("m-node-" + node.getAttribute("data-nid"));
    if (actions) actions.classList.add("d-none");
};

// Saves a file given as base64 text under its name (the log files' download calls it).
window.saveAsFile = function (fileName, base64) {
    taldevelBlazor.saveAsFileFromByteArray({ bytes: base64, fileName: fileName, contentType: "application/octet-stream" });
};
