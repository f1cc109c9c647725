/*
 * Pairs tip sprites with descriptions at matching indexes.
 */
using UnityEngine;

public class TipList : MonoBehaviour
{
	public Sprite[] tips;

	[TextArea]
	public string[] desc;
}
