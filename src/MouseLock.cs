using UnityEngine;

/// <summary>
/// Keeps the cursor locked while enabled and frees it once disabled.
/// </summary>
public class MouseLock : MonoBehaviour
{
	public virtual void Update()
	{
		Screen.lockCursor = true;
	}

	public virtual void OnDisable()
	{
		Screen.lockCursor = false;
	}
}
