/*
 * An extension method that destroys every child of a transform and returns that transform so calls
 * can be chained.
 */
using UnityEngine;

public static class TransformEx {
	public static Transform DestroyChildren(this Transform transform) {
		foreach (Transform child in transform) {
			Object.Destroy(child.gameObject);
		}

		return transform;
	}
}
