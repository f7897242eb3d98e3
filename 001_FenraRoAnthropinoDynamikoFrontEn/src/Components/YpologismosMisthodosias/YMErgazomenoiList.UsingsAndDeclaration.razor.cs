//TMPX using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosia;
//TMPX using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.Dashboard;
//TMPX using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ypoloipa.ApodeixeisApodoxon;
//TMPX using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ypoloipa.DilwseisApodoxon;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
//TMPX using FenraRo.AnthropinoDynamiko.FrontEnd.Resources.Kostologisi;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
//TMPX using FenraRo.AnthropinoDynamiko.FrontEnd.Validators.Paroxes;
//TMPX using FenraRo.AnthropinoDynamiko.FrontEnd.Validators.YpologismosMisthodosias;
//TMPX using FenraRo.AnthropinoDynamiko.FrontEnd.Validators.YpologismosMisthodosias.MisthodosiaErgazomenou;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
//TMPX using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.Ypoloipa;
//TMPX using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic.YpologismosMisthodosias;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

public partial class YMErgazomenoiList<T> : BaseList<T>, IAsyncDisposable where T : YpologismosMisthodosiasErgazomenosListDto
{
}
