/*
 * Shows an automocking container injecting two mocks of the same interface. BankTransation
 * withdraws from its first IAccount and then deposits into its second. The test arranges each call
 * on a different injected instance.
 */
using NUnit.Framework;
using NUnit.Should;
using Telerik.JustMock;
using Telerik.JustMock.Container;

namespace JustMockDemos.N_Automocking.B_AdditionalExamples
{
    [TestFixture]
    public class AccountTests
    {
        [TestFixtureSetUp]
        public void FixtureSetup()
        {
            Mock.IsProfilerEnabled.ShouldBeFalse();
        }

        [Test]
        public void ShouldTransferFunds()
        {
            // Arrange
            var amount = new decimal(100);
            var container = new MockingContainer<BankTransation>();
            // Take.First() applies this arrangement to the first IAccount the container supplies,
            // which the constructor stores as _fromAccount.
            container
                .Arrange<IAccount>(x => x.Withdraw(amount), Take.First())
                .Returns(true)
                .Occurs(1); // When setting specific orderings, must call Occurs function

            // Take.At(1) selects the zero-based second IAccount, the one stored as _toAccount.
            container
                .Arrange<IAccount>(x => x.Deposit(amount), Take.At(1))
                .Returns(true)
                .Occurs(1); // When setting specific orderings, must call Occurs function

            // Act
            container.Instance.TransferFunds(amount);

            // Assert
            container.AssertAll();
        }
    }

    public class BankTransation
    {
        private readonly IAccount _fromAccount;
        private readonly IAccount _toAccount;

        public BankTransation(IAccount fromAccount, IAccount toAccount)
        {
            _fromAccount = fromAccount;
            _toAccount = toAccount;
        }

        public void TransferFunds(decimal amount)
        {
            // The results of Withdraw and Deposit are not checked, so the deposit runs whatever
            // the withdrawal returns.
            _fromAccount.Withdraw(amount);
            _toAccount.Deposit(amount);
        }
    }
}
