using UnityEngine;
using Awesomium.Core;
using Awesomium.Unity;
using Ionic.Zip;
using Ionic.Zlib;

namespace GameClass {
    /// <summary>
    /// Holds one "game" config line and its loaded pictures.
    /// </summary>
    public class GameConfig {
        public string gamename;
        public string startfile;
        public string webdir;
        public string fullname;
        public Texture2D icon;
        public Texture2D back;

        /// <summary>
        /// LoadConfig leaves the version and status fields at these defaults; Main sets them when it checks for updates.
        /// </summary>
        public string game_version = "0";
        public string game_printversion = "v0";
        public int game_status;
        public string game_newversion = "N/A";

        public bool game_lock;
        public bool game_check;
        public string game_copyright = string.Empty;

        /// <summary>
        /// Logs only the name, start file and web folder.
        /// </summary>
        public void Dump() {
            Debug.Log("gamename: " + gamename);
            Debug.Log("startfile: " + startfile);
            Debug.Log("webdir: " + webdir);
        }
    }
}
