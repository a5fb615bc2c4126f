namespace JustMockDemos.D_FillingInBlanks
{
    /// <summary>
    /// Returns whether the credentials are valid.
    /// Returns bool here, unlike the int-returning service used elsewhere.
    /// </summary>
    public interface IUserValidationService
    {
        bool ValidateUser(string userName, string password);
    }
}
