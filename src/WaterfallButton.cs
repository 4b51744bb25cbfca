using UnityEngine;

public class WaterfallButton : MonoBehaviour {
	// Use this for initialization
	public GameObject water;
	public GameObject waterfall;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Needs a collider on this object; clicking it shows the waterfall.
	/// </summary>
	void OnMouseDown()
	{
		waterfall.SetActive(true);
	}
}
