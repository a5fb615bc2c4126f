/*
 * Defines an account with boolean withdraw and deposit calls and a settable balance.
 */
namespace JustMockDemos.J_Exceptions
{
    public interface IAccount
    {
        bool Withdraw(decimal transferAmount);
        bool Deposit(decimal transferAmount);
        decimal Balance { get; set; }
    }
}
