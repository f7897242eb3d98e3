/*
 * Six filter input kinds numbered from 1, so 0 names none.
 */
namespace FenraRo.Finance.FrontEnd.ViewModels
{
    public enum FilterCriteriaTypeEnum
    {
        String = 1,
        Select = 2,
        MultiSelect = 3,
        Number = 4,
        Date = 5,
        Checkbox = 6
    }
}
