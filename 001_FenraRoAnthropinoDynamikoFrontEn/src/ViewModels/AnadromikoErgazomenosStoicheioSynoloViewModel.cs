/*
 * Pairs an AnadromikoErgazomenosStoicheioSynoloDetailDto with UI state: whether its amount is in
 * edit mode and a separate starting amount.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.ViewModels;

public class AnadromikoErgazomenosStoicheioSynoloViewModel
{
	public bool IsEditModePoso { get; set; }
	public decimal ArchikoPoso { get; set; }

	public AnadromikoErgazomenosStoicheioSynoloDetailDto Synolo { get; set; }
}
