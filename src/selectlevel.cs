using UnityEngine;

/// <summary>
/// Level-select screen of the world scenes, and holder of the level data: a tap on an open level's
/// button picks that level and loads the truck selection. Level 1 is always open, level n once
/// LevelsUnlocked reaches n.
/// </summary>
public class selectlevel : MonoBehaviour {

	public static int[] maxgoods = {2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9};
	public static int[] mingoods = {1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 5, 6, 6, 7, 7};
	public static int[] kkmaxtimearr = {120, 120, 125, 125, 130, 135, 140, 145, 150, 150, 155, 160, 170, 175, 180};

	public static int kkcurrentlevel;
	public static string kklevelname;
	public static int goodscount;
	public static int kkmaxtime;
	public static int upgrad_page_cnt;

	private GUITexture[] levels = new GUITexture[maxgoods.Length];

	public static void setGUIScale () {
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1280f, Screen.height / 800f, 1));
	}

	void Start () {
		// A world scene holds only its own level buttons; the others stay null.
		for (int n = 1; n <= levels.Length; n++) {
			GameObject level = GameObject.Find ("level" + n);
			if (level) {
				levels [n - 1] = level.guiTexture;
			}
		}
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
	}

	void MovementControl (Vector2 position) {
		for (int n = 1; n <= levels.Length; n++) {
			if (levels [n - 1] && levels [n - 1].GetScreenRect ().Contains (position)
			    && (n == 1 || n <= PlayerPrefs.GetInt (gameEnum.LevelsUnlocked))) {
				kkcurrentlevel = n;
				kklevelname = "LEVEL" + n;
				goodscount = maxgoods [n - 1];
				kkmaxtime = kkmaxtimearr [n - 1];
				upgrad_page_cnt++;
				Application.LoadLevel ("TruckSelection");
				return;
			}
		}
	}
}
