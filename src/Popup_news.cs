/*
 * Shows a news popup with three tappable banners in one of two layouts, picked by
 * Baby_Script.is_old_gen. open_popup shows the layout and, until all three pictures have once
 * loaded, starts getnews_strings, which downloads a line list and either puts fixed offline
 * banners in the slots or hands the text to saveDataLines. That method parses the lines and may
 * start a chain in which loadNewsPic_0, _1 and _2 each fetch one picture and start the next. The
 * shared loading flag gates both that chain and the OK button, while Update reads touches only
 * once enable_buttons is set. Many of the other methods use the GUITexture fields that Start
 * caches.
 */
using System;
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;
using Random = UnityEngine.Random;

[Serializable]
public class Popup_news : MonoBehaviour
{
	public Baby Baby_Script;

	private Array ALL_NEWS;

	/// <summary>
	/// Holds the downloaded lines, one per news entry, that getNewsArray splits; it is replaced on
	/// each successful download.
	/// </summary>
	private Array dataArray;

	private int news_count;

	public GameObject headline_ipad;

	public GameObject headline_iphone;

	public GameObject news_pic_1;

	private GUITexture news_pic_1_gui;

	public GameObject news_pic_2;

	private GUITexture news_pic_2_gui;

	public GameObject news_pic_3;

	private GUITexture news_pic_3_gui;

	public GameObject news_pic_1_iphone;

	private GUITexture news_pic_1_gui_iphone;

	public GameObject news_pic_2_iphone;

	private GUITexture news_pic_2_gui_iphone;

	public GameObject news_pic_3_iphone;

	private GUITexture news_pic_3_gui_iphone;

	public GameObject background_ipad;

	public GameObject background_iphone;

	public GameObject butt_ok_ipad;

	private GUITexture butt_ok_ipad_gui;

	public GameObject butt_ok_iphone;

	private GUITexture butt_ok_iphone_gui;

	public Texture dummy_gui_iphone;

	public Texture dummy_gui_ipad;

	/// <summary>
	/// True while the list or the picture chain is loading, which blocks the OK button; a picture
	/// coroutine that finds it false after its download drops the picture and stops the chain.
	/// </summary>
	private bool loading;

	private bool pic_1_loaded;

	private bool pic_2_loaded;

	private bool pic_3_loaded;

	/// <summary>
	/// Becomes true only when the third picture arrives after the first two; from then on
	/// open_popup skips the download and reuses the textures already in place.
	/// </summary>
	private bool all_pics_are_loaded;

	private GUITexture back_ipad_gui;

	public Texture banner_1_offline_gui_iphone;

	public Texture banner_2_offline_gui_iphone;

	public Texture banner_3_offline_gui_iphone;

	public Texture banner_1_offline_gui_ipad;

	public Texture banner_2_offline_gui_ipad;

	public Texture banner_3_offline_gui_ipad;

	/// <summary>
	/// Set by getnews_strings; while true, a banner tap opens a fixed link for that slot instead of
	/// the link field from the list.
	/// </summary>
	private bool no_internet;

	/// <summary>
	/// Gate for all touch handling in Update; set by open_popup after its delay and cleared by
	/// close_popup.
	/// </summary>
	private bool enable_buttons;

	public GameObject PopupNews;

	/// <summary>
	/// Field 0 of each news line, in line order; only index 0 is read, as the flag that starts the
	/// picture chain.
	/// </summary>
	public Array online_offline_array;

	public Popup_news()
	{
		ALL_NEWS = new Array();
		dataArray = new Array();
	}

	/// <summary>
	/// Caches the GUITexture components used for hit tests and texture swaps, then hides every
	/// popup object so nothing shows before open_popup.
	/// </summary>
	public virtual void Start()
	{
		news_pic_1_gui = news_pic_1.GetComponent<GUITexture>();
		news_pic_2_gui = news_pic_2.GetComponent<GUITexture>();
		news_pic_3_gui = news_pic_3.GetComponent<GUITexture>();
		news_pic_1_gui_iphone = news_pic_1_iphone.GetComponent<GUITexture>();
		news_pic_2_gui_iphone = news_pic_2_iphone.GetComponent<GUITexture>();
		news_pic_3_gui_iphone = news_pic_3_iphone.GetComponent<GUITexture>();
		butt_ok_ipad_gui = butt_ok_ipad.GetComponent<GUITexture>();
		butt_ok_iphone_gui = butt_ok_iphone.GetComponent<GUITexture>();
		back_ipad_gui = background_ipad.GetComponent<GUITexture>();
		allGraficsUnvisible();
	}

	/// <summary>
	/// Must run as a coroutine. Both paths wait 0.2 s before enabling the buttons, so touches in
	/// that window are ignored; the download path starts getnews_strings without waiting for it, so
	/// the slots show their current textures until pictures arrive.
	/// </summary>
	public virtual IEnumerator open_popup()
	{
		if (all_pics_are_loaded)
		{
			yield return new WaitForSeconds(0.2f);
			enable_buttons = true;
			setupGrafics();
		}
		else
		{
			StartCoroutine_Auto(getnews_strings());
			setupGrafics();
			yield return new WaitForSeconds(0.2f);
			enable_buttons = true;
			Baby_Script.show_touch_info = false;
		}
	}

	/// <summary>
	/// Hides the popup and stops touch handling but leaves any running download or picture chain
	/// going.
	/// </summary>
	public virtual void close_popup()
	{
		allGraficsUnvisible();
		enable_buttons = false;
	}

	/// <summary>
	/// Puts the placeholder texture back in all six slots, the ipad one in the large set and the
	/// iphone one in the small set.
	/// </summary>
	public virtual void resetTextures()
	{
		news_pic_1_gui.texture = dummy_gui_ipad;
		news_pic_2_gui.texture = dummy_gui_ipad;
		news_pic_3_gui.texture = dummy_gui_ipad;
		news_pic_1_gui_iphone.texture = dummy_gui_iphone;
		news_pic_2_gui_iphone.texture = dummy_gui_iphone;
		news_pic_3_gui_iphone.texture = dummy_gui_iphone;
	}

	/// <summary>
	/// Only touches in the Began phase count. Old-gen devices test only the iphone set and then
	/// continue, others only the ipad set. Each hit test is checked on its own, so one touch can
	/// trigger both OK and a banner if their areas overlap.
	/// </summary>
	public virtual void Update()
	{
		if (enable_buttons)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				if (touches[i].phase != TouchPhase.Began)
				{
					continue;
				}
				if (Baby_Script.is_old_gen)
				{
					if (butt_ok_iphone_gui.HitTest(touches[i].position) && !loading)
					{
						close_popup();
					}
					if (news_pic_1_gui_iphone.HitTest(touches[i].position))
					{
						if (no_internet)
						{
							openLink("http://itunes.apple.com/us/app/baby-ninja-lite/id396420358?mt=8");
							// The break ends the whole touch loop for this frame, so later touches
							// are not handled after an offline link opens.
							break;
						}
						Array newsArray = getNewsArray(0);
						// A link field of "no_link" makes the tap do nothing; any other value
						// still goes through openLink's URL check.
						if ((string)newsArray[2] != "no_link")
						{
							openLink((string)newsArray[2]);
						}
					}
					if (news_pic_2_gui_iphone.HitTest(touches[i].position))
					{
						if (no_internet)
						{
							openLink("http://itunes.apple.com/app/baby-ninja/id412386001?mt=12&ls=1");
							break;
						}
						Array newsArray = getNewsArray(1);
						if ((string)newsArray[2] != "no_link")
						{
							openLink((string)newsArray[2]);
						}
					}
					if (news_pic_3_gui_iphone.HitTest(touches[i].position))
					{
						if (no_internet)
						{
							openLink("http://itunes.apple.com/us/app/baby-ninja-jump/id410472089?mt=8");
							break;
						}
						Array newsArray = getNewsArray(2);
						if ((string)newsArray[2] != "no_link")
						{
							openLink((string)newsArray[2]);
						}
					}
				}
				if (Baby_Script.is_old_gen)
				{
					continue;
				}
				if (butt_ok_ipad_gui.HitTest(touches[i].position) && !loading)
				{
					close_popup();
				}
				if (news_pic_1_gui.HitTest(touches[i].position))
				{
					if (no_internet)
					{
						openLink("http://itunes.apple.com/us/app/baby-ninja-lite/id396420358?mt=8");
						break;
					}
					Array newsArray = getNewsArray(0);
					if ((string)newsArray[2] != "no_link")
					{
						openLink((string)newsArray[2]);
					}
				}
				if (news_pic_2_gui.HitTest(touches[i].position))
				{
					if (no_internet)
					{
						openLink("http://itunes.apple.com/app/baby-ninja/id412386001?mt=12&ls=1");
						break;
					}
					Array newsArray = getNewsArray(1);
					if ((string)newsArray[2] != "no_link")
					{
						openLink((string)newsArray[2]);
					}
				}
				if (news_pic_3_gui.HitTest(touches[i].position))
				{
					if (no_internet)
					{
						openLink("http://itunes.apple.com/us/app/baby-ninja-jump/id410472089?mt=8");
						break;
					}
					Array newsArray = getNewsArray(2);
					if ((string)newsArray[2] != "no_link")
					{
						openLink((string)newsArray[2]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Opens the string only if it parses as an absolute http or https URL; anything else, such as
	/// an empty field, is silently ignored.
	/// </summary>
	public virtual void openLink(string url_string)
	{
		if (!IsWebUrl(url_string))
		{
			return;
		}
		Application.OpenURL(url_string);
	}

	private static bool IsWebUrl(string url_string)
	{
		Uri uri;
		return Uri.TryCreate(url_string, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
	}

	/// <summary>
	/// Deactivates all twelve popup objects of both layouts; used on Start and on close.
	/// </summary>
	public virtual void allGraficsUnvisible()
	{
		headline_ipad.active = false;
		headline_iphone.active = false;
		background_ipad.active = false;
		background_iphone.active = false;
		butt_ok_ipad.active = false;
		butt_ok_iphone.active = false;
		news_pic_1.active = false;
		news_pic_2.active = false;
		news_pic_3.active = false;
		news_pic_1_iphone.active = false;
		news_pic_2_iphone.active = false;
		news_pic_3_iphone.active = false;
	}

	/// <summary>
	/// Activates one layout by is_old_gen and hides the other, then sizes the ipad background and
	/// places the popup: new-gen non-ipad devices get an 837 by 520 inset with the popup at x
	/// -0.03, all others 837 by 600 at x 0. The OK button goes to x 0.45 either way.
	/// </summary>
	public virtual void setupGrafics()
	{
		if (Baby_Script.is_old_gen)
		{
			background_ipad.active = false;
			background_iphone.active = true;
			butt_ok_ipad.active = false;
			butt_ok_iphone.active = true;
			headline_ipad.active = false;
			headline_iphone.active = true;
			news_pic_1.active = false;
			news_pic_2.active = false;
			news_pic_3.active = false;
			news_pic_1_iphone.active = true;
			news_pic_2_iphone.active = true;
			news_pic_3_iphone.active = true;
		}
		if (!Baby_Script.is_old_gen)
		{
			background_ipad.active = true;
			background_iphone.active = false;
			butt_ok_ipad.active = true;
			butt_ok_iphone.active = false;
			headline_ipad.active = true;
			headline_iphone.active = false;
			news_pic_1.active = true;
			news_pic_2.active = true;
			news_pic_3.active = true;
			news_pic_1_iphone.active = false;
			news_pic_2_iphone.active = false;
			news_pic_3_iphone.active = false;
		}
		if (Baby_Script.is_new_gen && !Baby_Script.is_new_gen_ipad)
		{
			back_ipad_gui.pixelInset = new Rect(0f, 0f, 837f, 520f);
			Vector3 popup_position = PopupNews.transform.position;
			popup_position.x = -0.03f;
			PopupNews.transform.position = popup_position;
			Vector3 ok_position = butt_ok_ipad.transform.position;
			ok_position.x = 0.45f;
			butt_ok_ipad.transform.position = ok_position;
		}
		else
		{
			back_ipad_gui.pixelInset = new Rect(0f, 0f, 837f, 600f);
			Vector3 popup_position = PopupNews.transform.position;
			popup_position.x = 0f;
			PopupNews.transform.position = popup_position;
			Vector3 ok_position = butt_ok_ipad.transform.position;
			ok_position.x = 0.45f;
			butt_ok_ipad.transform.position = ok_position;
		}
	}

	public virtual IEnumerator getnews_strings()
	{
		WWW www = null;
		// Random.Range with int bounds gives a whole number from 0 to 999, added as a query value
		// so repeated requests use differing URLs.
		float random_tmp = Random.Range(0, 1000);
		if (Baby_Script.is_old_gen)
		{
			www = new WWW("http://news.example/inc/news_for_bn_dance_iphone.txt?tmp=" + random_tmp);
		}
		if (!Baby_Script.is_old_gen)
		{
			www = new WWW("http://news.example/inc/news_for_bn_dance_ipad.txt?tmp=" + random_tmp);
		}
		// Set before the wait so the OK button ignores taps while the list downloads.
		loading = true;
		yield return www;
		// The list is in or has failed; only the banner chain that saveDataLines starts loads on.
		loading = false;
		// Any error, an unfinished request or a reply longer than 1000 characters counts as no
		// internet.
		no_internet = www.error != null || !www.isDone || www.text.Length > 1000;
		if (no_internet)
		{
			Debug.Log(www.error);
			// Offline, or with no usable list, the fixed banners take the slots, and a tap on one
			// opens its store link.
			news_pic_1_gui.texture = banner_1_offline_gui_ipad;
			news_pic_2_gui.texture = banner_2_offline_gui_ipad;
			news_pic_3_gui.texture = banner_3_offline_gui_ipad;
			news_pic_1_gui_iphone.texture = banner_1_offline_gui_iphone;
			news_pic_2_gui_iphone.texture = banner_2_offline_gui_iphone;
			news_pic_3_gui_iphone.texture = banner_3_offline_gui_iphone;
			yield break;
		}
		if (!www.isDone)
		{
			yield break;
		}
		// Responses over 1000 characters are dropped.
		if (www.text.Length > 1000)
		{
			yield break;
		}
		saveDataLines(www.text);
	}

	/// <summary>
	/// Each non-empty downloaded line becomes one news entry, and its first field is kept in
	/// online_offline_array. Only a first entry flagged "1" starts the picture chain; otherwise the
	/// first banner is hidden and no pictures load.
	/// </summary>
	public virtual void saveDataLines(string mixed_data)
	{
		if (dataArray.length == 0)
		{
			dataArray.Clear();
		}
		char separator = '\n';
		// Splits on '\n' only, so with '\r\n' line ends each line keeps a trailing '\r' in its
		// last field.
		string[] data = mixed_data.Split(new char[1] { separator }, StringSplitOptions.RemoveEmptyEntries);
		dataArray = new Array();
		online_offline_array = new Array();
		// Empty lines, such as after a final line break, are dropped. getNewsArray runs on each
		// line right after it is added, so each must have three ';' fields or parsing stops here.
		for (int i = 0; i < data.Length; i++)
		{
			dataArray.Add(data[i]);
			Array newsArray = getNewsArray(i);
			online_offline_array.Add(newsArray[0]);
		}
		news_count = data.Length;
		// Only the first entry's flag is tested; once the chain starts, the second and third
		// pictures load whatever their own flags say.
		if ((string)online_offline_array[0] == "1")
		{
			loading = true;
			StartCoroutine_Auto(loadNewsPic_0(getNewsArray(0)));
		}
		else
		{
			// Only slot 1 is hidden here; slots 2 and 3 stay visible with whatever textures they
			// hold.
			if (!Baby_Script.is_old_gen)
			{
				news_pic_1.active = false;
			}
			if (Baby_Script.is_old_gen)
			{
				news_pic_1_iphone.active = false;
			}
		}
	}

	/// <summary>
	/// Downloads field 1 of the entry as an image into slot 1 of the current layout, marks it
	/// loaded and starts the next slot. If loading was cleared meanwhile, nothing is set and the
	/// chain ends.
	/// </summary>
	public virtual IEnumerator loadNewsPic_0(Array newsArray)
	{
		WWW www = new WWW((string)newsArray[1]);
		yield return www;
		if (www.isDone && loading)
		{
			if (!Baby_Script.is_old_gen)
			{
				news_pic_1.active = true;
				news_pic_1_gui.texture = www.texture;
			}
			if (Baby_Script.is_old_gen)
			{
				news_pic_1_iphone.active = true;
				news_pic_1_gui_iphone.texture = www.texture;
			}
			pic_1_loaded = true;
			StartCoroutine_Auto(loadNewsPic_1(getNewsArray(1)));
		}
	}

	/// <summary>
	/// Same steps as loadNewsPic_0 for slot 2, then starts slot 3.
	/// </summary>
	public virtual IEnumerator loadNewsPic_1(Array newsArray)
	{
		WWW www = new WWW((string)newsArray[1]);
		yield return www;
		if (www.isDone && loading)
		{
			if (!Baby_Script.is_old_gen)
			{
				news_pic_2.active = true;
				news_pic_2_gui.texture = www.texture;
			}
			if (Baby_Script.is_old_gen)
			{
				news_pic_2_iphone.active = true;
				news_pic_2_gui_iphone.texture = www.texture;
			}
			pic_2_loaded = true;
			StartCoroutine_Auto(loadNewsPic_2(getNewsArray(2)));
		}
	}

	/// <summary>
	/// Same steps as the earlier links for slot 3, and ends the chain.
	/// </summary>
	public virtual IEnumerator loadNewsPic_2(Array newsArray)
	{
		WWW www = new WWW((string)newsArray[1]);
		yield return www;
		if (www.isDone && loading)
		{
			if (!Baby_Script.is_old_gen)
			{
				news_pic_3.active = true;
				news_pic_3_gui.texture = www.texture;
			}
			if (Baby_Script.is_old_gen)
			{
				news_pic_3_iphone.active = true;
				news_pic_3_gui_iphone.texture = www.texture;
			}
			pic_3_loaded = true;
			// In the chain, only the third banner clears loading. Until then the OK button ignores
			// taps, so the popup cannot close mid-chain.
			loading = false;
			if (pic_1_loaded && pic_2_loaded && pic_3_loaded)
			{
				all_pics_are_loaded = true;
			}
		}
	}

	/// <summary>
	/// Splits news line id on ';' into three fields. Field 0 becomes the index-0 entry, read
	/// elsewhere as the online flag "1"; fields 1 and 2 follow as the picture URL and the link.
	/// Throws if id is past the downloaded line count or the line has fewer than three fields.
	/// </summary>
	public virtual Array getNewsArray(int id)
	{
		Array array = new Array();
		string[] fields = ((string)dataArray[id]).Split(';');
		array.Add(fields[0], fields[1], fields[2]);
		return array;
	}

	public virtual void Main()
	{
	}
}
