/*
 * Declares an empty component whose render method adds nothing to the render tree.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp
{
    public class _Imports : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }
    }
}
