/*
 * Adds a standard EventHandler event to the partial user validation service interface.
 */
using System;

namespace JustMockDemos.K_Events
{
    public partial interface IUserValidationService
    {
        event EventHandler StandardEvent;
    }
}
