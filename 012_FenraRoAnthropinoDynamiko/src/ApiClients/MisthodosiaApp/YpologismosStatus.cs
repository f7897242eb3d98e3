namespace FenraRo.AnthropinoDynamiko.ApiClients.MisthodosiaApp
{
    /// <summary>
    /// Statuses of a payroll run as the payroll API's client names them; the APD file offers the
    /// runs in these statuses for selection.
    /// </summary>
    public enum YpologismosStatus
    {
        Metaforesimi,
        Mi_Epikyri_Aprasdivoristos_Chronos_Misthodosias
    }
}
