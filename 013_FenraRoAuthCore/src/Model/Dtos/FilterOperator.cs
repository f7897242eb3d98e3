/*
 * Chooses whether filter conditions combine with And (0) or Or (1).
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public enum FilterOperator
{
    And = 0,
    Or = 1
}
