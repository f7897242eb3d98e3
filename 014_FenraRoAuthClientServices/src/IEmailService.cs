using FenraRo.Auth.Core.Model.Dtos;
using FenraRo.Core.Models;

namespace FenraRo.Auth.Client.Services;

public interface IEmailService
{
    MethodResult SendEmailByTin(SendEmailByTinDto sendEmailByTinDto);

    MethodResult SendBatchEmail(SendBatchEmailDto dto);

    Task<MethodResult> SendBatchEmailAsync(SendBatchEmailDto dto);
}
