/// <summary>
/// The studio's utility namespace that tutorialScript.cs imports; nothing from it is used.
/// </summary>
namespace com.lannelor.mobile.utils
{
}
