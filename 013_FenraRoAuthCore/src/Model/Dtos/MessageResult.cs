/*
 * Extends MethodResult with one extra MessageId string.
 */
using FenraRo.Core.Models;

namespace FenraRo.Auth.Core.Model.Dtos;

public class MessageResult : MethodResult
{
    public string MessageId { get; set; }
}
