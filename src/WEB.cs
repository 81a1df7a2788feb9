/*
 * Starts asynchronous file downloads with WebClient and sends each completion to a handler picked
 * by a numeric callback id. Each handler then moves Main's launcher or game update flow forward.
 * Progress events rewrite Main's loading message with a percentage. Awake stores the instance in a
 * static field so other code can reach it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net;

public class WEB : MonoBehaviour {
	
	public static WEB cs=null;
	void Awake(){
		cs=this;
	}
	
	public void Download(string url, string filename,int callbackid){
		Console.Log("Download " + url);
		
		WebClient client = new WebClient();
		client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgressChanged);	

		
		// Ids 0 to 3 each choose one completion handler. Any other id attaches none, so only the
		// dispose delegate runs when the download ends.
		if (callbackid == 0){
			client.DownloadFileCompleted+=new System.ComponentModel.AsyncCompletedEventHandler(LauncherVersionDownloadCompleted);
		} 
		else if (callbackid == 1){
			client.DownloadFileCompleted+=new System.ComponentModel.AsyncCompletedEventHandler(LauncherUpdateDownloadCompleted);
		}
		else if (callbackid == 2){
			client.DownloadFileCompleted+=new System.ComponentModel.AsyncCompletedEventHandler(GameVersionDownloadCompleted);
		}
		else if (callbackid == 3){
			client.DownloadFileCompleted+=new System.ComponentModel.AsyncCompletedEventHandler(GameUpdateDownloadCompleted);
		}
		// Subscribed after the handler, so the client is disposed only once the chosen handler has
		// run.
		client.DownloadFileCompleted+=delegate{ client.Dispose(); };
		
		
		client.DownloadFileAsync(new Uri(url), filename);	
			
	}
	
					
	
	void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
	{
		 // Builds the text from the saved base each time, so percentages don't pile up. A base of
		 // "Loading" at 40 gives "Loading 40%".
		 Main.cs.gameloadmsg=Main.cs.gameloadmsg_ref+" "+e.ProgressPercentage+"%";
	}
	

	void LauncherVersionDownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
	{
		
		Console.Log("completed (DownloadFileCompleted)");
		if(e.Error == null)
		{
			Main.b_launcher_update_version_compare=true;
			
		} else {
			Console.Log("(DownloadFileCompleted) e.Error: "+e.Error);
		}
	}	
	
	void LauncherUpdateDownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
	{
		
		Console.Log("completed (DownloadFileCompleted1)");
		
		if(e.Error == null)
		{
				Console.Log("file download ok");
			
					Main.cs.launcher_install();
			
			
		} else {
			Console.Log("file download error: "+e.Error);
		}
	}	
	
		void GameVersionDownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e){
		
		Console.Log("game version download completed (DownloadFileCompleted)");
		if(e.Error == null)
		{
			
			Main.cs.game_version_compare();
			
		} else {
			Console.Log("game version download error: "+e.Error);
			// A failed version fetch skips the comparison and goes straight to the next game step.
			Main.cs.game_next();
		}
	}
	
	void GameUpdateDownloadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e){
		
		Console.Log("game update download completed (DownloadFileCompleted)");
		if(e.Error == null)
		{
			
			Main.cs.game_install();
			
		} else {
			Console.Log("game update download error: "+e.Error);
			Main.cs.game_next();
		}
	}


	public void SetTimeOut(float sec){
		// The coroutine is started by name, and after the wait it only logs.
		StartCoroutine("TimeOut",sec);
	}
	IEnumerator TimeOut(float sec){
		yield return new WaitForSeconds(sec);
		Console.Log("timeout "+sec);
	}
	
}
