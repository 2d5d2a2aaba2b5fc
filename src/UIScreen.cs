using UnityEngine;

/// <summary>
/// Base of the UIToolkit screens that quimanage holds by GameObject name. Showing or hiding a screen
/// turns its GameObject on or off, which runs the screen's OnEnable or OnDisable.
/// </summary>
public class UIScreen : MonoBehaviour
{
	public void SetVisibilty(bool isVisble)
	{
		gameObject.SetActiveRecursively(isVisble);
	}
}
