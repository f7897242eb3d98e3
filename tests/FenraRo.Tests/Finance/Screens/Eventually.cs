namespace FenraRo.Tests.Finance;

public static class FinanceContextExtensions
{
    /// <summary>
    /// Reads until the answer passes the check (a page saves in the background), for at most ten
    /// seconds; returns the last answer.
    /// </summary>
    public static async Task<T> Eventually<T>(this FinanceContext ctx, Func<Task<T>> read, Func<T, bool> done)
    {
        var answer = await read();
        for (var i = 0; i < 100 && !done(answer); i++)
        {
            await Task.Delay(100);
            answer = await read();
        }
        return answer;
    }
}
