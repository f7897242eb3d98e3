namespace FenraRo.Finance.FrontEnd.Services;

/// <summary>
/// Settings of the front-end host: BackendUrl is the address of the back end that signs the user
/// in (the address the app was served from).
/// </summary>
public class BlazorAppOptions
{
    public Uri BackendUrl { get; set; }
}
