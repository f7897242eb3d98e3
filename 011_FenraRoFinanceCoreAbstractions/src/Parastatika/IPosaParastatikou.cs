/*
 * Amount fields for a document line, with a second interface that adds discount percent, discount
 * amount and the value before discount; neither interface states a formula linking the fields.
 */
namespace FenraRo.Finance.Core.Abstractions.Parastatika;

public interface IPosaParastatikou
{
    decimal Axia { get; set; }
    decimal Posotita { get; set; }
    decimal KathariAxia { get; set; }
    decimal FPA { get; set; }
    decimal AxiaFPA { get; set; }
    decimal SinolikiAxiaMeFPA { get; set; }
}

public interface IPosaParastatikouWithEktposi : IPosaParastatikou
{
    decimal EkptosiPososto { get; set; }
    decimal EkptosiPoso { get; set; }
    decimal AxiaProEkptosis { get; set; }
}
