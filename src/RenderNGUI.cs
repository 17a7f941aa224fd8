/*
 * Sets this renderer's material render queue at start, 4000 unless changed in the inspector.
 */
using UnityEngine;

public class RenderNGUI : MonoBehaviour {
	[SerializeField] private int _RenderQueue = 4000;

	void Start () {
		renderer.material.renderQueue = _RenderQueue;
	}
}
