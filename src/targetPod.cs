using UnityEngine;

public class TargetPod : MonoBehaviour {
	public GameObject arrowTarget;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-aimed every frame so the marker keeps facing a moving target.
		transform.LookAt(arrowTarget.transform);
	}
}
