using UnityEngine;

public class TEX {
	/// <summary>
	/// Tests expect a game's back to be this exact instance.
	/// </summary>
	public static Texture2D tBlack = Texture2D.blackTexture;
}
