namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

/// <summary>
/// Progress of an import from the registry of units and positions, sent step by step.
/// </summary>
public class ApografiProgressDto
{
    public bool Finished { get; set; }
    public bool HasStoppingError { get; set; }
    public string StoppingError { get; set; }
    public ApografiProgressStepDto MonadesProg { get; set; }
    public ApografiProgressStepDto MonadesIerarxiaProg { get; set; }
    public ApografiProgressStepDto TheseisProg { get; set; }
    public ApografiProgressStepDto ErgazomenoiProg { get; set; }
}
