// Stand-in for Telerik UI for Blazor, written from this project's callers: shows a tooltip for the elements a selector names.
export function attach(dotnet, selector, showOn, position) {
    const showEvent = showOn === 'click' ? 'click' : 'mouseover';
    let current = null;
    const hide = () => { if (current) { current = null; dotnet.invokeMethodAsync('Hide'); } };
    const show = e => {
        const target = e.target.closest ? e.target.closest(selector) : null;
        if (!target) { if (showOn === 'click') hide(); return; }
        if (target === current) return;
        current = target;
        // The tooltip shows the title, so the browser's own title tip is kept out of the way.
        if (target.hasAttribute('title')) { target.dataset.tooltipTitle = target.getAttribute('title'); target.removeAttribute('title'); }
        const r = target.getBoundingClientRect();
        const at = { top: [r.left + r.width / 2, r.top], left: [r.left, r.top + r.height / 2], right: [r.right, r.top + r.height / 2] }[position] || [r.left + r.width / 2, r.bottom];
        dotnet.invokeMethodAsync('Show', target.dataset.tooltipTitle || '', at[0], at[1]);
    };
    const leave = e => { if (current && !(e.relatedTarget && current.contains(e.relatedTarget))) hide(); };
    document.addEventListener(showEvent, show);
    if (showOn !== 'click') document.addEventListener('mouseout', leave);
    return { dispose() { document.removeEventListener(showEvent, show); document.removeEventListener('mouseout', leave); } };
}
