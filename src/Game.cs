using System;
using System.IO;
using UnityEngine;
using GameClass;
using Ionic.Zip;
using Awesomium.Unity;

public class Game : MonoBehaviour {

    public static GameConfig[] game = new GameConfig[8];
    public static int gamecount = 0;

    /// <summary>
    /// The bundled "config" resource wins over config.txt. With neither, the method returns and
    /// gamecount keeps its earlier value.
    /// </summary>
    public static void LoadConfig() {
        string text = null;
        TextAsset asset = Resources.Load("config") as TextAsset;
        if (asset != null) {
            text = asset.text;
        }
        else {
            string fn = Main.gamedir + "/config.txt";
            if (!File.Exists(fn)) return;
            text = File.ReadAllText(fn);
        }
        string splitline = Environment.NewLine + "\n\r";
        // Each character is a separate separator, so "\r\n" leaves empty entries between lines;
        // the "game" check below skips them.
        string[] lines = text.Split(splitline.ToCharArray(), StringSplitOptions.None);
        Debug.Log("linescount: " + lines.Length);
        int gamepos = 0;

        for (int linepos = 0; linepos < lines.Length; linepos++) {
            string[] config = lines[linepos].Split('|');
            if (config[0] != "game") continue;
            // At most eight game lines fit the fixed array, and each needs at least six fields.
            game[gamepos] = new GameConfig();
            game[gamepos].gamename = config[1];
            game[gamepos].startfile = config[2];
            game[gamepos].fullname = config[3];
            game[gamepos].webdir = config[4];
            // Fields "A" and "B" give "A B".
            game[gamepos].game_copyright = config[3] + " " + config[5];
            game[gamepos].icon = LoadTexture(config[1] + "_icon", true);
            game[gamepos].back = LoadTexture(config[1] + "_back", true);
            game[gamepos].Dump();

            gamepos++;
        }
        gamecount = gamepos;
    }

    public static Texture2D LoadTexture(string texname, bool filter = false) {
        Texture2D texture = null;

        byte[] bt;
        string filename = "Res/" + texname + ".png";

        if (File.Exists(filename)) {
            bt = File.ReadAllBytes(filename);
            // LoadImage replaces the 2x2 size with the image's own.
            texture = new Texture2D(2, 2);
            texture.LoadImage(bt);
        } else {
            filename = "Res/" + texname + ".jpg";
            if (File.Exists(filename)) {
                bt = File.ReadAllBytes(filename);
                texture = new Texture2D(2, 2);
                texture.LoadImage(bt);
            }
        }

        if (texture == null) {
            texture = Resources.Load("res/" + texname) as Texture2D;
        }

        if (texture == null) {
            // The shared black picture is returned before any filter mode is set on it.
            return TEX.tBlack;
        }

        if (filter) {
            texture.filterMode = FilterMode.Bilinear;
        } else {
            texture.filterMode = FilterMode.Point;
        }
        return texture;
    }
}
