/*
 * Plain data holder for one account's login details.
 */
namespace PublicData.Player
{
    public class AccountInfo
    {
        public string Account;
        public int AccountType;
        public int Id;
        public int LoginTick;
        public string Name;
        public string Password;
    }
}
