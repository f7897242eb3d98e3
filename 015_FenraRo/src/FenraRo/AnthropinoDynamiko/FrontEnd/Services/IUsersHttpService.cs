namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    /// <summary>
    /// The users calls that the sign-in state services make.
    /// </summary>
    public interface IUsersHttpService
    {
        Task SendUserSignalRConnectionId(string connectionId);
    }
}
