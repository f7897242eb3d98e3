/*
 * Method outcome codes; Success is an alias of Ok, so both equal 1.
 */
namespace FenraRo.Core.Models.Common
{
    public enum MethodStatusCode
    {
        Undefined = 0,
        Ok = 1,
        Success = Ok,
        Error = 2,
        Warning = 3,
        UndefinedError = 4

    }

}
