/*
 * Declares two service contracts for behavior tests: user validation returning an integer code and
 * logging invalid access with a timestamp, and loading a cart of item names by user id.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;

namespace JustMockDemos.E_TestingBehavior
{
    public interface IUserValidationService
    {
        int ValidateUser(string userName, string password);
        void LogInvalidAccessAttempt(string userName, DateTime dateTime);
    }

    public interface IShoppingCartService
    {
        IList<string> LoadCart(int userID);
    }
}
