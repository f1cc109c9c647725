/*
 * Shows or hides one warning icon for each kind of event. The closed and thieves icons switch
 * directly. The mites, mold and fire icons each track the objects that have reported the problem
 * and stay visible while the matching list is not empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventNotificationUI : MonoBehaviour
{
	public GameObject closed;
	public GameObject mold;
	public GameObject mites;
	public GameObject thieves;
	public GameObject fire; 

	List <WeedScript>  miteList;
	List <WeedScript>  moldList;
	List<EdibleScript> edibleList;

	/// <summary>
	/// The lists are only created here, so Enable calls that come before Start find them null.
	/// </summary>
	void Start()
	{
		miteList   = new List <WeedScript>();
		moldList   = new List <WeedScript>();
		edibleList = new List<EdibleScript>();

		closed.SetActive (false);
		mites.SetActive(false);
		mold.SetActive(false);
		thieves.SetActive(false);
		fire.SetActive(false);
	}

	public void EnableClosed(bool enable)
	{
		closed.SetActive(enable);
	}

	public void EnableThieves(bool enable)
	{
		thieves.SetActive(enable);
	}

	/// <summary>
	/// List.Remove drops a single entry, so a plant added twice must be removed twice before the
	/// icon turns off. Removing a plant that isn't in the list changes nothing.
	/// </summary>
	public void EnableMites(WeedScript ws, bool enable)
	{
		if(enable)
			miteList.Add(ws);
		else
			miteList.Remove(ws);

		mites.SetActive(miteList.Count > 0);
	}

	public void EnableMold(WeedScript ws, bool enable)
	{
		if(enable)
			moldList.Add(ws);
		else
			moldList.Remove(ws);

		mold.SetActive(moldList.Count > 0);
	}

	public void EnableFire(EdibleScript es, bool enable)
	{
		if (enable)
		{
			// The alarm plays on every enable call, even when the fire icon is already showing.
			DarkTonic.MasterAudio.MasterAudio.PlaySound("firealarm");
			edibleList.Add(es);
		}
		else
		{
			edibleList.Remove(es);
		}
		fire.SetActive(edibleList.Count > 0);
	}
}
