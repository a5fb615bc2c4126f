using System;

namespace JustMockDemos.J_Exceptions
{
    public class AccountTransaction
    {
        IAccount _fromAccount;
        IAccount _toAccount;

        public AccountTransaction(IAccount fromAccount, IAccount toAccount)
        {
            _fromAccount = fromAccount;
            _toAccount = toAccount;
        }

        public bool TransferFunds(decimal amount)
        {
            try
            {
                // Withdraw runs first, so if it throws or fails, Deposit on the destination is
                // never called.
                if (!_fromAccount.Withdraw(amount))
                {
                    return false;
                }
                _toAccount.Deposit(amount);
            }
            catch (Exception)
            {

                // The rethrow keeps the original exception and stack, so callers see what Withdraw
                // or Deposit threw.
                throw;
            }
            return true;
        }
    }
}
