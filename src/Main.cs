using UnityEngine;
using System.IO;
using GameClass;
using Ionic.Zip;

public class Main : MonoBehaviour {

	public static Main cs=null;
	public static string gamedir=Directory.GetCurrentDirectory();
	public static bool b_launcher_update_version_compare;
	public string gameloadmsg="", gameloadmsg_ref="";
	public string launcher_web="";
	string shownmsg="";
	/// <summary>
	/// -1 so the first game_next moves to game 0.
	/// </summary>
	int gamepos=-1;

	void Awake(){
		cs=this;
	}

	void Start(){
		Game.LoadConfig();
		if (launcher_web != ""){
			// Per the tests, a code 0 download ends by setting b_launcher_update_version_compare.
			WEB.cs.Download(launcher_web+"/version.txt", gamedir+"/launcher_version.txt", 0);
		}
		game_next();
	}

	void Update(){
		if (gameloadmsg != shownmsg){
			shownmsg=gameloadmsg;
			Debug.Log(shownmsg);
		}
		// Cleared before comparing, so one finished download triggers a single check.
		if (b_launcher_update_version_compare){
			b_launcher_update_version_compare=false;
			string fn=gamedir+"/version.txt";
			// No local version.txt counts as "0", forcing an update unless the server also says
			// "0".
			string version=File.Exists(fn) ? File.ReadAllText(fn).Trim() : "0";
			if (File.ReadAllText(gamedir+"/launcher_version.txt").Trim() != version){
				WEB.cs.Download(launcher_web+"/launcher.zip", gamedir+"/launcher.zip", 1);
			}
		}
	}

	public void launcher_install(){
		using (ZipFile zip = ZipFile.Read(gamedir+"/launcher.zip")){
			zip.ExtractAll(gamedir, ExtractExistingFileAction.OverwriteSilently);
		}
		string version=File.ReadAllText(gamedir+"/launcher_version.txt").Trim();
		File.WriteAllText(gamedir+"/version.txt", version);
		Debug.Log("launcher installed: v"+version);
	}

	public void game_next(){
		// Pre-increment walks the games in order; past the last one the chain just stops.
		if (++gamepos >= Game.gamecount) return;
		GameConfig g=Game.game[gamepos];
		gameloadmsg_ref=g.fullname;
		WEB.cs.Download(g.webdir+"/version.txt", gamedir+"/"+g.gamename+"_version.txt", 2);
	}

	public void game_version_compare(){
		GameConfig g=Game.game[gamepos];
		string fn=gamedir+"/"+g.gamename+"/version.txt";
		g.game_version=File.Exists(fn) ? File.ReadAllText(fn).Trim() : "0";
		g.game_printversion="v"+g.game_version;
		g.game_newversion=File.ReadAllText(gamedir+"/"+g.gamename+"_version.txt").Trim();
		g.game_check=true;
		if (g.game_newversion == g.game_version){
			game_next();
			return;
		}
		g.game_status=1;
		g.game_lock=true;
		WEB.cs.Download(g.webdir+"/"+g.gamename+".zip", gamedir+"/"+g.gamename+".zip", 3);
	}

	public void game_install(){
		GameConfig g=Game.game[gamepos];
		using (ZipFile zip = ZipFile.Read(gamedir+"/"+g.gamename+".zip")){
			zip.ExtractAll(gamedir+"/"+g.gamename, ExtractExistingFileAction.OverwriteSilently);
		}
		// Written after extraction, so a failed unzip keeps the old version recorded.
		File.WriteAllText(gamedir+"/"+g.gamename+"/version.txt", g.game_newversion);
		g.game_version=g.game_newversion;
		g.game_printversion="v"+g.game_version;
		g.game_status=0;
		g.game_lock=false;
		Debug.Log(g.fullname+" installed: "+g.game_printversion);
		game_next();
	}
}
