/*
 * Receives pointer press and release events through the EventSystem; every method body is empty,
 * so presses have no effect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Checkbuttonevents : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	void Start () {
		
	}
	
	void Update () {
		
	}

	public void OnPointerUp(PointerEventData ped) {
	}

	public void OnPointerDown(PointerEventData ped) {
	}			
}
