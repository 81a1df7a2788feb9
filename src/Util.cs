/*
 * Reads the Windows registry for the command that opens http links and returns a lowercased,
 * quote-free executable path, or an empty string when nothing usable is found.
 */
using UnityEngine;
using System;
using Microsoft.Win32;

public class Util : MonoBehaviour {

	public static string GetBrowserPath()
	{
		string result = string.Empty;
		RegistryKey local_key = null;
		try
		{
			local_key = Registry.ClassesRoot.OpenSubKey( "HTTP\\shell\\open\\command", false );
			
			if ( local_key == null )
			{
				local_key = Registry.CurrentUser.OpenSubKey( @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http", false );
			}
			
			if ( local_key != null )
			{
				result = local_key.GetValue( null ).ToString().ToLower().Replace( "\"", string.Empty );
				
				if (!result.EndsWith("exe") && result.Contains(".exe"))
				{
					// Keeps text up to the last .exe, so "c:\app\web.exe" -url %1 becomes
					// c:\app\web.exe.
					result = result.Substring( 0, result.LastIndexOf( ".exe" ) + 4 );
				}
				
				local_key.Close();
			}
		}
		catch
		{
			// A missing default value makes ToString throw, which also lands here.
			if ( local_key != null ) local_key.Close();
			return string.Empty;
		}
		return result;
	}
	
}
