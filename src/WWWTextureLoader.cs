/*
 * Downloads an image from a URL and reports the result through OnLoad. Create makes a new
 * GameObject carrying the loader, then LoadTexture stores the URL and starts the download
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class WWWTextureLoader : MonoBehaviour {
		private string _url;
		/// <summary>
		/// The empty delegate means invoking OnLoad never throws when there are no subscribers.
		/// </summary>
		public event System.Action<Texture2D> OnLoad = delegate {};

		public static WWWTextureLoader Create() {		
				GameObject go =  new GameObject("WWWTextureLoader");
				return go.AddComponent<WWWTextureLoader>();
		}

		public void LoadTexture(string url) {
				_url = url;
				StartCoroutine(LoadCoroutin());
		}

		IEnumerator LoadCoroutin () {			
				WWW www = new WWW(_url);
				yield return www;
					// When the download fails, subscribers receive null instead of a texture.
					if(www.error == null) {
							OnLoad(www.texture);
					} else {
							OnLoad(null);
					}
		}
}
