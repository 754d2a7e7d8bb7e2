using UnityEngine;

public class TxtEventBehavior : MonoBehaviour {

	/// <summary>
	/// Shows the message in the given colour and removes the shade after time seconds.
	/// </summary>
	public void ShowEvent(string msg, float time, Color color)
	{
		TextMesh txt = GetComponent<TextMesh>();
		txt.text = msg;
		txt.color = color;
		Destroy(this.gameObject, time);
	}
}
