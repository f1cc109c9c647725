using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Saves the screen as a PNG in the data folder and hands it to the OS share sheet.
/// </summary>
public class ScrenshotMaker : MonoBehaviour
{
	public string fileName = "screenshot.png";

	public void TakeAScreenshot()
	{
		StartCoroutine(Capture());
	}

	IEnumerator Capture()
	{
		// The screen can be read only once the frame is drawn.
		yield return new WaitForEndOfFrame();
		Texture2D shot = new Texture2D(Screen.width, Screen.height);
		shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		shot.Apply();
		string path = Path.Combine(Application.persistentDataPath, fileName);
		File.WriteAllBytes(path, shot.EncodeToPNG());
		Sharing.Share(path);
	}
}
