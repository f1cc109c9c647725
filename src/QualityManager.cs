/*
 * Swaps the scene's exterior between HD and SD prefabs loaded from Resources under the scene's
 * name, sets the matching Unity quality level and saves it in PlayerPrefs.
 */
using UnityEngine;

public class QualityManager : MonoBehaviour
{
	GameObject currentObject;
    public Color ambientLight;
		
	void Awake () 
	{
        SetQuality(CurrentQuality);
		
	}

    public void SetQuality(int q)
    {
	    if (currentObject != null)
	    {
		    // DestroyImmediate removes the old exterior before the new one is created and before
		    // unused assets are unloaded.
		    DestroyImmediate(currentObject);
	    }
		
	    // Any value other than 2, including -1 when none is saved, takes the SD path.
	    if (q == 2)
	    {
		    GameObject HD =(GameObject) Resources.Load(Application.loadedLevelName + "/ExteriorHD", typeof(GameObject));
            currentObject = (GameObject)Instantiate(HD);

		    QualitySettings.SetQualityLevel(2);
		
		    PlayerPrefs.SetInt("Quality", 2);
	    }
	    else
	    {
		    GameObject SD =(GameObject) Resources.Load(Application.loadedLevelName + "/ExteriorSD", typeof(GameObject));
            currentObject = (GameObject)Instantiate(SD);

            RenderSettings.ambientLight = ambientLight;
		
		    QualitySettings.SetQualityLevel(0);
		    PlayerPrefs.SetInt("Quality", 0);
	    }
		
	    Resources.UnloadUnusedAssets();
    }

    public int CurrentQuality
	{
		get
		{
			return PlayerPrefs.GetInt("Quality", -1);
		}
	}
}
