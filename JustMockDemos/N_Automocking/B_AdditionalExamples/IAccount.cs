/*
 * Deposit and Withdraw take decimal amounts and return a bool, while Balance is a read-write
 * decimal.
 */
namespace JustMockDemos.N_Automocking.B_AdditionalExamples {
    public interface IAccount {
        bool Deposit(decimal amount);
        bool Withdraw(decimal amount);
        decimal Balance { get; set; }
    }
}
