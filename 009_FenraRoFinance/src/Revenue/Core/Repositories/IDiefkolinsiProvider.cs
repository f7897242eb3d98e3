/*
 * Declares a pluggable provider for Diefkolinsi behaviour, identified by a Guid Key and linked
 * back to the factory that created it. Providers are initialised per Diefkolinsi and react to
 * eispraksi and dose-creation events.
 */
using FenraRo.Finance.Revenue.Core.Events;
using FenraRo.Finance.Revenue.Core.Models;

using System;

namespace FenraRo.Finance.Revenue.Core.Repositories;
public interface IDiefkolinsiProvider
{
    void OnEispraksi(Diefkolinsi diefk, OfeilethsDataset.XreoseisOfeilethRow dr, Diefkolinsi_EispraksiArgs args);
    IDiefkolinsiProviderFactory Factory { get; }
    Guid Key { get; }
    void OnDoseisCreating(Diefkolinsi diefk, EventArgs e);
    decimal? GetCurrentEpitokioEKT(Diefkolinsi diefk);
    void Init(Diefkolinsi diefk);
    decimal GetCurrentPosostoSimetoxisProsafksisis(Diefkolinsi diefk);
}
