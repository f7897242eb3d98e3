/*
 * Report and action entries for a modal toolbar, in collections that notify on add and remove.
 */
using System.Collections.ObjectModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class ModalToolbarItems
{
    public ObservableCollection<ReportMenuItem> ReportItems { get; set; } = new();
    public ObservableCollection<ActionMenuItem> ActionItems { get; set; } = new();
}
