using UnityEngine;

/// <summary>
/// Hides System.Console here, so tests spell System.Console out.
/// </summary>
public class Console {
	public static void Log(string s){
		Debug.Log(s);
	}
}
