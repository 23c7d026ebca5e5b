/*
 * Mirrors the camera image by scaling its projection, inverting culling only while this camera
 * renders.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class InvertCamera : MonoBehaviour {

	private Camera cameraObj;
	public Vector3 cameraScale = new Vector3(-1.0f, 1.0f, 1.0f);

	// Use this for initialization
	void Start () {
		cameraObj = GetComponent<Camera>();
	}
	
	void OnPreCull () {
		// Reset first so the scale is applied once per frame, not compounded.
		cameraObj.ResetWorldToCameraMatrix();
		cameraObj.ResetProjectionMatrix();
		cameraObj.projectionMatrix = cameraObj.projectionMatrix * Matrix4x4.Scale(cameraScale);
	}
	
	void OnPreRender () {
		GL.invertCulling = true;
	}
	
	void OnPostRender () {
		GL.invertCulling = false;
	}

}
