// Stand-in for the Unity player and the launcher's scene: builds its GameObjects and runs their frames.
using System.Threading;
using UnityEngine;

public static class Player {
	static void Main(string[] args){
		GameObject main=new GameObject("Main");
		main.AddComponent<WEB>();
		Main launcher=main.AddComponent<Main>();
		if (args.Length > 0) launcher.launcher_web=args[0];
		GameObject dll=new GameObject("usedll");
		dll.AddComponent<usedll>();
		while (true){
			main.Frame();
			dll.Frame();
			Thread.Sleep(20);
		}
	}
}
