using DataModel = FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    /// <summary>
    /// A component that applies its filters through a <see cref="SubsetHandler"/>.
    /// </summary>
    public interface IHasSubsetHandler
    {
        SubsetHandler SubsetHandler { get; }
    }

    /// <summary>
    /// Applies filter changes to a list's subset request: a filter with a value is set or replaced,
    /// one without a value is removed, and paging starts again from the first row. The list
    /// reloads itself afterwards; the load given at construction is not called here.
    /// </summary>
    public class SubsetHandler
    {
        public SubsetHandler(Func<Task> loadSubset)
        {
        }

        public Task OnFilterChanged(DataModel.PropertyFilter propertyFilter, DataModel.SubsetRequest subsetRequest)
            => OnFiltersChanged(subsetRequest, propertyFilter);

        public Task OnFiltersChanged(DataModel.SubsetRequest subsetRequest, params DataModel.PropertyFilter[] propertyFilters)
        {
            foreach (var propertyFilter in propertyFilters) DataModel.FilterHelper.SetFilter(subsetRequest, propertyFilter);
            subsetRequest.StartIndex = 0;
            return Task.CompletedTask;
        }
    }
}
