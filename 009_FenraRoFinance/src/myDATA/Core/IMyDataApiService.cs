/*
 * Declares asynchronous operations that either cancel a mark or submit one of five document
 * models, and each returns an awaited ResponseDoc; SendParastatikoDapanonAsync alone takes an
 * optional invoice type.
 */
using FenraRo.Finance.Revenue.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.Parastatika;
using MyData.Core.AadeModels;
using System.ServiceModel;

namespace FenraRo.Finance.myDATA.Core;


public interface IMyDataApiService
{
    Task<ResponseDoc> CancelMarkAsync(long mark);
    Task<ResponseDoc> SendDiagrafiAsync(Diagrafi diagrafi);
    Task<ResponseDoc> SendParastatikoDapanonAsync(Parastatiko p, InvoiceType? invType = null);
    Task<ResponseDoc> SendTriplotipoAsync(Triplotipo triplotipo);
    Task<ResponseDoc> SendApodeixhEsodonAsync(ApodeixhEsodon apodeixhEsodon);
}
