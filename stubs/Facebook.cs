// Stand-in for the Facebook SDK's namespace, which UpgradeController_BM names and does not use.
namespace Facebook.Unity
{
}
