namespace JustMockDemos.D_FillingInBlanks
{
    /// <summary>
    /// Returns whether the credentials are valid.
    /// </summary>
    public interface IUserValidationService
    {
        bool ValidateUser(string userName, string password);
    }
}
