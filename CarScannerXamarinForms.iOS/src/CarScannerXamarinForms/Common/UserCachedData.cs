/*
 * One shared in-memory instance that holds whether ads may be shown in this session.
 */
namespace CarScannerXamarinForms.Common
{
    public class UserCachedData
    {
        public static UserCachedData SessionCache { get; } = new UserCachedData();

        public bool IsAdsDisplayable { get; set; }
    }
}
