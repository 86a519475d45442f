/*
 * Unity helpers that return a renderer's shared material and immediately destroy every child of a
 * transform.
 */
namespace Framework {
	using UnityEngine;

	internal class UtilUnity {
		public static Material GetMaterial(Renderer render) {
			return render.sharedMaterial;
		}

		public static void RemoveAllChild(Transform parent) {
			while (parent.childCount > 0) {
				Object.DestroyImmediate(parent.GetChild(0).gameObject);
			}
		}
	}

}
