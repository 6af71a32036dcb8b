using UnityEngine;

/// <summary>
/// The loading scene: loads the level that the menu selected.
/// </summary>
public class LoadingController : MonoBehaviour
{
		void Start ()
		{
				Application.LoadLevel (MenuController.selectedLevel);
		}
}
