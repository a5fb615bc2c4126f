namespace JustMockDemos.D_FillingInBlanks
{
    /// <summary>
    /// Returns whether the credentials are valid.
    /// </summary>
    public partial interface IUserValidationService
    {
        bool ValidateUser(string userName, string password);
    }
}
