/*
 * Creates or updates an article of a given EidosArthrou from a context of any type; both variants
 * return an ArthroTransactionResult task.
 */
using FenraRo.Finance.GenikhLogistikh.Core.Enums;
using FenraRo.Finance.GenikhLogistikh.Core.Models;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public interface IArthraCreator
    {
        Task<ArthroTransactionResult> CreateOrUpdateAsync<T>(EidosArthrou eidos, T context);

        Task<ArthroTransactionResult> CreateOrUpdateFireAndForgetAsync<T>(EidosArthrou eidos, T context);
    }
}
