/*
 * Copies this renderer's sorting layer and order to every descendant, recursing depth first; each
 * descendant needs a renderer because child.renderer is used directly.
 */
using UnityEngine;

public class Sort : MonoBehaviour
{
	#region METHODS

	void Start ()
	{
		if (transform.childCount > 0)
			SetChildrenLayers (transform, renderer.sortingLayerName, renderer.sortingOrder);
	}

	void SetChildrenLayers (Transform parent, string layerName, int order)
	{
		foreach (Transform child in parent)
		{
			child.renderer.sortingLayerName = layerName;
			child.renderer.sortingOrder = order;
			if (child.childCount > 0)
				SetChildrenLayers (child, layerName, order);
		}
	}

	#endregion
}
