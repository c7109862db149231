using UnityEngine;

/// <summary>
/// Holds the buttons whose colliders SpinController enables again when the dialog closes.
/// </summary>
public class UIManager : MonoBehaviour
{
	public GameObject[] Buttons;
}
