// Stand-in for the Unity engine's Resources: loads a TextAsset or a blank prefab from the Resources folder beside the
// program (src/Resources); null where no file is there.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class Resources
{
	public static T Load<T> (string path) where T : Object
	{
		string file = Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault ();
		if (file == null) {
			return null;
		}
		Object asset = typeof (T) == typeof (TextAsset) ? new TextAsset { text = File.ReadAllText (file) } : new GameObject (path);
		asset.name = path;
		return (T)asset;
	}
}

public class TextAsset : Object
{
	public string text;
}
