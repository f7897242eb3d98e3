// Stand-in for Sotsera.Blazor.Toaster, written from this project's callers.
using Microsoft.Extensions.DependencyInjection;
using Sotsera.Blazor.Toaster.Core.Models;
using Sotsera.Blazor.Toaster.Services;

namespace Sotsera.Blazor.Toaster
{
    public interface IToaster
    {
        void Success(string message, string title = null, object options = null);
        void Error(string message, string title = null, object options = null);
        void Info(string message, string title = null, object options = null);
        void Warning(string message, string title = null, object options = null);
    }
}

namespace Sotsera.Blazor.Toaster.Core.Models
{
    public class ToasterConfiguration
    {
        /// <summary>Where the toasts stand, e.g. "toast-bottom-left".</summary>
        public string PositionClass { get; set; } = "toast-top-right";
        public bool PreventDuplicates { get; set; }
        public bool NewestOnTop { get; set; }
    }
}

namespace Sotsera.Blazor.Toaster.Services
{
    /// <summary>Keeps the messages that ToastContainer shows; each goes away after a few seconds.</summary>
    public class Toaster : IToaster
    {
        private static readonly TimeSpan Shown = TimeSpan.FromSeconds(5);
        private readonly List<(string Type, string Title, string Message)> toasts = new();

        public Toaster(ToasterConfiguration configuration) => Configuration = configuration;

        public ToasterConfiguration Configuration { get; }
        public IReadOnlyList<(string Type, string Title, string Message)> Toasts => toasts;
        public event Action Changed;

        /// <summary>
        /// All four methods drop the options argument, so per-toast settings have no effect here,
        /// unlike the library, where it configures that one toast.
        /// </summary>
        public void Success(string message, string title = null, object options = null) => Add("success", title, message);
        public void Error(string message, string title = null, object options = null) => Add("error", title, message);
        public void Info(string message, string title = null, object options = null) => Add("info", title, message);
        public void Warning(string message, string title = null, object options = null) => Add("warning", title, message);

        public void Remove((string Type, string Title, string Message) toast)
        {
            if (toasts.Remove(toast)) Changed?.Invoke();
        }

        private void Add(string type, string title, string message)
        {
            var toast = (type, title, message);
            if (Configuration.PreventDuplicates && toasts.Contains(toast)) return;
            toasts.Insert(Configuration.NewestOnTop ? 0 : toasts.Count, toast);
            Changed?.Invoke();
            // Every toast goes away after a fixed five seconds, while the library takes the
            // visible time from its settings.
            _ = Task.Delay(Shown).ContinueWith(_ => Remove(toast), TaskScheduler.Default);
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class ToasterServiceCollectionExtensions
    {
        public static IServiceCollection AddToaster(this IServiceCollection services, Action<ToasterConfiguration> configure = null)
        {
            var configuration = new ToasterConfiguration();
            configure?.Invoke(configuration);
            services.AddSingleton(configuration);
            services.AddSingleton<Toaster>();
            services.AddSingleton<Sotsera.Blazor.Toaster.IToaster>(sp => sp.GetRequiredService<Toaster>());
            return services;
        }
    }
}
