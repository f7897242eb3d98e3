using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core
{
    /// <summary>
    /// Options kept per user; each kind passes its own fixed Guid, which identifies its values in the store.
    /// </summary>
    public abstract class UserOptions : SynOptions
    {
        protected UserOptions(Guid optionsId)
        {
            OptionsId = optionsId;
        }

        [NotMapped]
        public Guid OptionsId { get; }
    }
}
