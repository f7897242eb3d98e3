/*
 * Declares asynchronous rendering of a named Razor view, with a model of any type, into a string.
 */
using System.Security.Claims;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.Interfaces
{
    public interface IRazorViewToStringRenderer
    {
        Task<string> RenderViewToStringAsync<TModel>(string viewName, TModel model);
    }
    
    
}
