/*
 * Builds one inbox row per mission each time the object is enabled and destroys the rows on
 * disable. The first row is clicked at once so the view opens on it; with no missions the view is
 * given null. Each row is passed its position in the list.
 */
using UnityEngine;
using dalreno;

public class EmailInbox : MonoBehaviour {

	public GameObject emailItem;
	public EmailView emailView;
	public GameObject content;

	void OnEnable()
	{
		UpdateList();
	}

	void OnDisable()
	{
		content.transform.DestroyChildren ();
	}

	void UpdateList()
	{
		int j = 0;
		bool first = true;
		foreach(Mission m in Manager.Instance.MC.Missions)
		{

			GameObject rowObject = (GameObject)GameObject.Instantiate(emailItem);
			rowObject.transform.parent = content.transform;
			rowObject.transform.localScale = Vector3.one;
			rowObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
			EmailItem e = rowObject.GetComponent<EmailItem>();
			e.Init(m, emailView, j);
			if(first){
				first = false;
				e.OnClick();
			}
			j++;
		}
		if(first){
			emailView.Init(null);
		}
	}
}
