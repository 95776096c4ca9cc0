using UnityEngine;

public class autofalse : MonoBehaviour {

    public GameObject obj;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        // This is scheduled again every frame. The first call fires 1.5 s after the object is
        // enabled and hides it.
        Invoke("textShow", 1.5f);
	}
    void textShow()
    {
        gameObject.SetActive(false);
    }
}
