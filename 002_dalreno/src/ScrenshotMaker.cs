using UnityEngine;
using System.IO;

/// <summary>
/// Saves the screen as a PNG in the data folder and hands it to the OS share sheet.
/// </summary>
public class ScrenshotMaker : MonoBehaviour
{
	public string fileName = "screenshot.png";

	public void TakeAScreenshot()
	{
		Texture2D shot = new Texture2D(Screen.width, Screen.height);
		string path = Path.Combine(Application.persistentDataPath, fileName);
		File.WriteAllBytes(path, shot.EncodeToPNG());
		Sharing.Share(path);
	}
}
