/*
 * Wraps a list of SubscriberEmailUpdateDto entries so they travel in one bulk request.
 */
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;



public class MassSubscribersEmailUpdateDto
{
    public List<SubscriberEmailUpdateDto> SubscribersEmails { get; set; }
}
