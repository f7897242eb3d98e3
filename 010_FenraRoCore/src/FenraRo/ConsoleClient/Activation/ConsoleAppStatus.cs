/*
 * Activation states; Active is 0, so an unset value reads as Active.
 */
namespace FenraRo.ConsoleClient.Activation
{
    public enum ConsoleAppStatus
    {
        Active = 0,
        Undefined = 1,

        Expired = 2,
        NotIncluded = 3,
    }

}
