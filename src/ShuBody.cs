using UnityEngine;

/// <summary>
/// Shu's body, whose face animations play through its Animation component.
/// </summary>
public class ShuBody : MonoBehaviour
{
	public void Blink()
	{
		animation.Play("Blink");
	}

	public void FaceHide()
	{
		animation.Play("FaceHide");
	}
}
