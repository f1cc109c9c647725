/*
 * Holds a public GameObject array and has no logic of its own.
 */
using UnityEngine;

public class DlcList:MonoBehaviour
{
	public GameObject[] items;
}
