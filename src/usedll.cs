using UnityEngine;

public class usedll : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float f=TestCSharpLibrary.TestCSharpLibrary.SharpMultiply(3,5);
		Debug.Log(f);
		
		using (System.IO.StreamWriter writer = new System.IO.StreamWriter("debugdll.txt",true)) 
		{
			writer.WriteLine(f);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
