/*
 * Base types for the context object passed as the second argument to context rules; the generic
 * form carries an original entity and a fresh GUID-string TransactionId per instance, which
 * callers may overwrite.
 */
namespace FenraRo.Finance.Core
{
    public abstract class RuleContext
    {
        protected RuleContext()
        {
        }
    }

    public abstract class RuleContext<T> : RuleContext
    {
        protected RuleContext(T originalEntity)
        {
            this.OriginalEntity = originalEntity;
        }
        protected RuleContext()
        {
        }

        public T OriginalEntity { get; set; }

        public string TransactionId { get; set; } = Guid.NewGuid().ToString();

    }
}
