// Stand-in for Unity's engine (UnityEngine): a downloaded package of assets.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Objects found by name. Bundles are engine files, not built here: a driver registers one for a
	/// URL with Register, and WWW.LoadFromCacheOrDownload of that URL hands it out.
	/// </summary>
	public sealed class AssetBundle : Object {

		private static readonly Dictionary<string, AssetBundle> registered = new Dictionary<string, AssetBundle>();

		private readonly List<Object> contents = new List<Object>();

		private AssetBundle() {
		}

		/// <summary>
		/// For Host/tests: a bundle holding objects (found by their names) for url. GameObjects put in it
		/// leave the scene and become assets, like registered prefabs.
		/// </summary>
		public static AssetBundle Register(string url, params Object[] objects) {
			AssetBundle bundle = new AssetBundle();
			bundle.name = url;
			foreach (Object asset in objects) {
				Engine.MakeAsset(asset);
				bundle.contents.Add(asset);
			}
			registered[url] = bundle;
			return bundle;
		}

		internal static AssetBundle Registered(string url) {
			AssetBundle bundle;
			return registered.TryGetValue(url, out bundle) ? bundle : null;
		}

		internal static void Reset() {
			registered.Clear();
		}

		/// <summary>
		/// The object with that name and of that type, or null.
		/// </summary>
		public Object Load(string name, Type type) {
			foreach (Object asset in contents) {
				if (asset && asset.name == name && type.IsInstanceOfType(asset))
					return asset;
			}
			return null;
		}
	}
}
