// A plain stand-in for the Standard Assets' SmoothFollow camera script: only what AutoMoveAndRotate sets.
using UnityEngine;

namespace UnityStandardAssets.Utility {
	public class SmoothFollow : MonoBehaviour {
		public Transform target;
		public float distance = 10f;
		public float height = 5f;

		// Keeps a fixed distance behind and height above the target.
		void LateUpdate () {
			if (!target) return;
			transform.position = target.position + new Vector3(0f, height, -distance);
		}
	}
}
