/*
 * Checks that TransferFunds lets an exception from Withdraw reach the caller.
 */
using System;
using NUnit.Framework;
using Telerik.JustMock;
using Telerik.JustMock.Expectations;
using Telerik.JustMock.Expectations.Abstraction;
using Telerik.JustMock.Helpers;

namespace JustMockDemos.J_Exceptions
{
    [TestFixture]
    public class AccountTests
    {
        [TestFixtureSetUp]
        public void FixtureSetup()
        {
            Assert.That(Mock.IsProfilerEnabled, Is.False);
        }

        [Test]
        public void ShouldConfirmBalanceBeforeTransferingFunds()
        {
            var transferAmount = 100m;
            var guy1 = Mock.Create<IAccount>();
            var guy2 = Mock.Create<IAccount>();
            // Withdraw on the source throws, so TransferFunds rethrows before it ever calls
            // Deposit on guy2.
            Mock.Arrange(() => guy1.Withdraw(transferAmount)).Throws<ArgumentException>();

            var sut = new AccountTransaction(guy1, guy2);

            Assert.Throws<ArgumentException>
                (() => sut.TransferFunds(transferAmount));

        }
    }
}
