/*
 * Source kinds numbered 0 to 10; EidosArthrou members map to these through ArthroSourceAttribute.
 */
namespace FenraRo.Finance.GenikhLogistikh.Core.Enums;

public enum ArthroSource
{
    Default = 0,
    Triplotipo = 1,
    Diagrafi = 2,
    Grammatio = 3,
    ParastatikoDapanon = 4,
    MisthodotikiKatastasi = 5,
    ApodeixhDapanon = 6,
    DiplotipoEforias = 7,
    Pagio = 8,
    KinisiTrapLog = 9,
    PliroteaEpitagi = 10
}
