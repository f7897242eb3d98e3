/*
 * Defines two shapes keyed on EidikiFormaYpologismou. The base record has three Allow flags and a
 * date range whose end is optional. The get request has a required ImerominiaEos, a
 * StoicheioProtypoId, and optional ProtypoMisthodosiasId, EidosSymvasisId and ErgazomenosId.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class ProtypoEidikisFormasAnalysisBaseDto : EntityDto<int>
{
	public EidikiFormaYpologismou EidikiFormaYpologismou { get; set; }
    public bool AllowAddNewLine { get; set; }
    public bool AllowEditPoso { get; set; }
    public bool AllowEditPosotita { get; set; }
	public DateTime ImerominiaApo { get; set; }
	public DateTime? ImerominiaEos { get; set; }
}

public class ProtypoEidikisFormasAnalysisGetRequest
{
	public EidikiFormaYpologismou formaYpologismou { get; set; }
	public int StoicheioProtypoId { get; set; }
	public DateTime ImerominiaApo { get; set; }
	public DateTime ImerominiaEos { get; set; }
	public int? ProtypoMisthodosiasId { get; set; }
	public int? EidosSymvasisId { get; set; }
	public int? ErgazomenosId { get; set; }

}
