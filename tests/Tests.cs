using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Ionic.Zip;
using Microsoft.Win32;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests {

	/// <summary>
	/// Static paths and game count persist between tests, so each gets a fresh temp directory.
	/// </summary>
	static void Folder(){
		string dir=Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir+"/Resources/res");
		Directory.CreateDirectory(dir+"/Res");
		Directory.SetCurrentDirectory(Main.gamedir=dir);
		Game.gamecount=0;
	}

	static void Web(string dir, string version, string zip){
		Directory.CreateDirectory(dir);
		File.WriteAllText(dir+"/version.txt", version);
		using (ZipFile z=new ZipFile()){
			// The entry holds the folder name, so an extracted file.txt shows which server it came
			// from.
			z.AddEntry("file.txt", dir);
			z.Save(dir+"/"+zip);
		}
	}

	static void Run(Func<bool> done, params GameObject[] scene){
		// Frames every 20 ms for up to 3 s; on timeout it returns quietly and the asserts report
		// it.
		for (DateTime end=DateTime.Now.AddSeconds(3); !done() && DateTime.Now < end; Thread.Sleep(20)){
			foreach (GameObject o in scene) o.Frame();
		}
	}

	static GameObject Launcher(string launcher_web){
		GameObject o=new GameObject("Main");
		o.AddComponent<WEB>();
		o.AddComponent<Main>().launcher_web=launcher_web;
		return o;
	}

	[Fact]
	public void GameList(){
		Folder();
		File.WriteAllText("config.txt", "game|one|one.exe|Game One|file:///w1|(c) Us\r\ngame|two|two.exe|Game Two|file:///w2|(c) Them\r\n");
		new Bitmap(3, 2).Save("Res/one_icon.png", ImageFormat.Png);
		Game.LoadConfig();
		Assert.Equal(2, Game.gamecount);
		GameClass.GameConfig g=Game.game[0];
		Assert.Equal(new[] { "one", "one.exe", "Game One", "file:///w1", "Game One (c) Us" }, new[] { g.gamename, g.startfile, g.fullname, g.webdir, g.game_copyright });
		Assert.Equal("two", Game.game[1].gamename);
		Assert.Equal(3, g.icon.width);
		Assert.Equal(FilterMode.Bilinear, g.icon.filterMode);
		Assert.Same(TEX.tBlack, g.back);

		// With both files present, the one under Resources is read.
		File.WriteAllText("Resources/config.txt", "game|three|3.exe|Three|file:///w3|x");
		Game.LoadConfig();
		Assert.Equal(1, Game.gamecount);

		Folder();
		// With no config file, the count is left as it was.
		Game.gamecount=5;
		Game.LoadConfig();
		Assert.Equal(5, Game.gamecount);
	}

	[Fact]
	public void LoadTexture(){
		Folder();
		new Bitmap(3, 2).Save("Res/a.png", ImageFormat.Png);
		new Bitmap(7, 2).Save("Res/a.jpg", ImageFormat.Jpeg);
		new Bitmap(9, 2).Save("Resources/res/a.png", ImageFormat.Png);
		Assert.Equal(3, Game.LoadTexture("a").width);
		File.Delete("Res/a.png");
		Assert.Equal(7, Game.LoadTexture("a").width);
		File.Delete("Res/a.jpg");
		Texture2D t=Game.LoadTexture("a");
		Assert.Equal(9, t.width);
		// The Resources fallback comes back with Point filtering.
		Assert.Equal(FilterMode.Point, t.filterMode);
	}

	[Fact]
	public void BrowserPath(){
		const string user=@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http";
		Registry.ClassesRoot.CreateSubKey(@"HTTP\shell\open\command").SetValue(null, "\"C:\\Program Files\\Web\\Browser.exe\" -url \"%1\"");
		Registry.CurrentUser.CreateSubKey(user).SetValue(null, "\"C:\\Other.exe\" %1");
		// Class key wins over the user association; result is lowercased, without quotes or
		// arguments.
		Assert.Equal(@"c:\program files\web\browser.exe", Util.GetBrowserPath());
		Registry.ClassesRoot.DeleteSubKeyTree("HTTP");
		Assert.Equal(@"c:\other.exe", Util.GetBrowserPath());
		Registry.CurrentUser.DeleteSubKeyTree(user);
		Assert.Equal("", Util.GetBrowserPath());
	}

	[Fact]
	public void Download(){
		Folder();
		Launcher("");
		Main.cs.gameloadmsg_ref="Game";
		Main.b_launcher_update_version_compare=false;
		File.WriteAllText("web.txt", "2");
		WEB.cs.Download(new Uri(Main.gamedir+"/none.txt").AbsoluteUri, "none.txt", 0);
		Thread.Sleep(300);
		Assert.False(Main.b_launcher_update_version_compare);
		WEB.cs.Download(new Uri(Main.gamedir+"/web.txt").AbsoluteUri, "v.txt", 0);
		// The progress text is gameloadmsg_ref followed by the percentage.
		Run(() => Main.b_launcher_update_version_compare && Main.cs.gameloadmsg == "Game 100%");
		Assert.True(Main.b_launcher_update_version_compare);
		Assert.Equal("Game 100%", Main.cs.gameloadmsg);
		Assert.Equal("2", File.ReadAllText("v.txt"));
	}

	[Fact]
	public void LauncherUpdate(){
		Folder();
		string web=new Uri(Main.gamedir+"/web").AbsoluteUri;
		Web("web", "2", "launcher.zip");
		Run(() => File.Exists("version.txt"), Launcher(web));
		Assert.Equal("2", File.ReadAllText("version.txt"));
		Assert.True(File.Exists("file.txt"));
		File.Delete("launcher.zip");
		// Versions now match, so no zip should appear within the 3 s window.
		Run(() => File.Exists("launcher.zip"), Launcher(web));
		Assert.False(File.Exists("launcher.zip"));
	}

	[Fact]
	public void GameUpdate(){
		Folder();
		Web("w1", "1", "one.zip");
		Web("w2", "2", "two.zip");
		// Local version for game one already matches w1, so only game two is downloaded.
		Web("one", "1", "x.zip");
		File.WriteAllText("config.txt", "game|one|1|One|"+new Uri(Main.gamedir+"/w1").AbsoluteUri+"|c\ngame|two|2|Two|"+new Uri(Main.gamedir+"/w2").AbsoluteUri+"|c");
		Run(() => File.Exists("two/version.txt"), Launcher(""));
		GameClass.GameConfig g=Game.game[1];
		Assert.Equal("w2", File.ReadAllText("two/file.txt"));
		Assert.Equal(new object[] { "2", "v2", 0, false, true }, new object[] { g.game_version, g.game_printversion, g.game_status, g.game_lock, g.game_check });
		Assert.False(File.Exists("one.zip"));
	}

	[Fact]
	public void TimeOut(){
		StringWriter log=new StringWriter();
		// The stub's Debug.Log writes to standard output, so this captures the log.
		System.Console.SetOut(log);
		GameObject o=new GameObject("Main");
		DateTime start=DateTime.Now;
		o.AddComponent<WEB>().SetTimeOut(0.2f);
		o.Frame();
		Assert.DoesNotContain("timeout", log.ToString());
		Run(() => log.ToString().Contains("timeout 0.2"), o);
		Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(0.2));
		Assert.Contains("timeout 0.2", log.ToString());
	}

	[Fact]
	public void Dll(){
		Folder();
		GameObject o=new GameObject("usedll");
		o.AddComponent<usedll>();
		o.Frame();
		Assert.Equal("15"+Environment.NewLine, File.ReadAllText("debugdll.txt"));
	}
}
