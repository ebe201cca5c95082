/*
 * Copies this component's enabled state onto the Canvas, GraphicRaycaster and CanvasScaler on the
 * same GameObject, so disabling it hides the UI and stops its clicks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Canvashandler : MonoBehaviour {
	void OnEnable () {
		GetComponent<Canvas>().enabled = true;
		GetComponent<GraphicRaycaster>().enabled = true;
		GetComponent<CanvasScaler>().enabled = true;
	}
	void OnDisable () {
		GetComponent<Canvas>().enabled = false;
		GetComponent<GraphicRaycaster>().enabled = false;
		GetComponent<CanvasScaler>().enabled = false;
	}
}
