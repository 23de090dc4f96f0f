using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
using Random = UnityEngine.Random;

/// <summary>
/// News popup with separate phone and tablet layouts. Banners load one after another from a
/// downloaded news list; offline, fixed store links replace the server links.
/// </summary>
[Serializable]
public class Popup_news : MonoBehaviour
{
	public Baby Baby_Script;

	private Array ALL_NEWS;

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

	private bool loading;

	private bool pic_1_loaded;

	private bool pic_2_loaded;

	private bool pic_3_loaded;

	private bool all_pics_are_loaded;

	private GUITexture back_ipad_gui;

	public Texture banner_1_offline_gui_iphone;

	public Texture banner_2_offline_gui_iphone;

	public Texture banner_3_offline_gui_iphone;

	public Texture banner_1_offline_gui_ipad;

	public Texture banner_2_offline_gui_ipad;

	public Texture banner_3_offline_gui_ipad;

	private bool no_internet;

	private bool enable_buttons;

	public GameObject PopupNews;

	public Array online_offline_array;

	public Popup_news()
	{
		ALL_NEWS = new Array();
		dataArray = new Array();
	}

	/// <summary>
	/// Caches the GUITexture components before hiding everything, so the popup starts closed.
	/// </summary>
	public virtual void Start()
	{
		news_pic_1_gui = (GUITexture)(object)news_pic_1.GetComponent<GUITexture>();
		news_pic_2_gui = (GUITexture)(object)news_pic_2.GetComponent<GUITexture>();
		news_pic_3_gui = (GUITexture)(object)news_pic_3.GetComponent<GUITexture>();
		news_pic_1_gui_iphone = (GUITexture)(object)news_pic_1_iphone.GetComponent<GUITexture>();
		news_pic_2_gui_iphone = (GUITexture)(object)news_pic_2_iphone.GetComponent<GUITexture>();
		news_pic_3_gui_iphone = (GUITexture)(object)news_pic_3_iphone.GetComponent<GUITexture>();
		butt_ok_ipad_gui = (GUITexture)(object)butt_ok_ipad.GetComponent<GUITexture>();
		butt_ok_iphone_gui = (GUITexture)(object)butt_ok_iphone.GetComponent<GUITexture>();
		back_ipad_gui = (GUITexture)(object)background_ipad.GetComponent<GUITexture>();
		allGraficsUnvisible();
	}

	/// <summary>
	/// On the first open, the download starts and the layout shows at once; buttons come alive 0.2
	/// s later, so the tap that opened the popup does not hit them.
	/// </summary>
	public virtual IEnumerator open_popup()
	{
		if (all_pics_are_loaded)
		{
			yield return (object)new WaitForSeconds(0.2f);
			enable_buttons = true;
			setupGrafics();
		}
		else
		{
			StartCoroutine_Auto(getnews_strings());
			setupGrafics();
			yield return (object)new WaitForSeconds(0.2f);
			enable_buttons = true;
			Baby_Script.show_touch_info = false;
		}
	}

	public virtual void close_popup()
	{
		allGraficsUnvisible();
		enable_buttons = false;
	}

	/// <summary>
	/// Puts the placeholder textures back on all six banner slots.
	/// </summary>
	public virtual void resetTextures()
	{
		((GUITexture)news_pic_1_gui).texture = (Texture)(object)dummy_gui_ipad;
		((GUITexture)news_pic_2_gui).texture = (Texture)(object)dummy_gui_ipad;
		((GUITexture)news_pic_3_gui).texture = (Texture)(object)dummy_gui_ipad;
		((GUITexture)news_pic_1_gui_iphone).texture = (Texture)(object)dummy_gui_iphone;
		((GUITexture)news_pic_2_gui_iphone).texture = (Texture)(object)dummy_gui_iphone;
		((GUITexture)news_pic_3_gui_iphone).texture = (Texture)(object)dummy_gui_iphone;
	}

	/// <summary>
	/// Reacts only to touches that just began. A banner tap opens its link from the news entry, or
	/// a fixed store link when no_internet is set.
	/// </summary>
	public virtual void Update()
	{
		bool item = true;
		if (enable_buttons)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				if (touches[i].phase != TouchPhase.Began)
				{
					continue;
				}
				// is_old_gen picks the phone layout; the tablet branch below runs only when it is
				// false.
				if (Baby_Script.is_old_gen == item)
				{
					if (((GUIElement)butt_ok_iphone_gui).HitTest((Vector3)touches[i].position) && !loading)
					{
						close_popup();
					}
					if (((GUIElement)news_pic_1_gui_iphone).HitTest((Vector3)touches[i].position))
					{
						if (no_internet)
						{
							openLink("http://itunes.apple.com/us/app/baby-ninja-lite/id396420358?mt=8");
							// break leaves the touch loop, so the rest of this frame's touches are
							// ignored.
							break;
						}
						Array newsArray = getNewsArray(0);
						// Field index 2 is the link; the literal "no_link" turns off tapping for
						// that banner.
						if (!RuntimeServices.EqualityOperator((object)newsArray[2], (object)"no_link"))
						{
							Popup_news popup_news = this;
							object obj = newsArray[2];
							if (!(obj is string))
							{
								obj = (object)RuntimeServices.Coerce(obj, typeof(string));
							}
							popup_news.openLink((string)obj);
						}
					}
					if (((GUIElement)news_pic_2_gui_iphone).HitTest((Vector3)touches[i].position))
					{
						if (no_internet)
						{
							openLink("http://itunes.apple.com/app/baby-ninja/id412386001?mt=12&ls=1");
							break;
						}
						Array newsArray2 = getNewsArray(1);
						if (!RuntimeServices.EqualityOperator((object)newsArray2[2], (object)"no_link"))
						{
							Popup_news popup_news2 = this;
							object obj2 = newsArray2[2];
							if (!(obj2 is string))
							{
								obj2 = (object)RuntimeServices.Coerce(obj2, typeof(string));
							}
							popup_news2.openLink((string)obj2);
						}
					}
					if (((GUIElement)news_pic_3_gui_iphone).HitTest((Vector3)touches[i].position))
					{
						if (no_internet)
						{
							openLink("http://itunes.apple.com/us/app/baby-ninja-jump/id410472089?mt=8");
							break;
						}
						Array newsArray3 = getNewsArray(2);
						if (!RuntimeServices.EqualityOperator((object)newsArray3[2], (object)"no_link"))
						{
							Popup_news popup_news3 = this;
							object obj3 = newsArray3[2];
							if (!(obj3 is string))
							{
								obj3 = (object)RuntimeServices.Coerce(obj3, typeof(string));
							}
							popup_news3.openLink((string)obj3);
						}
					}
				}
				if (Baby_Script.is_old_gen)
				{
					continue;
				}
				if (((GUIElement)butt_ok_ipad_gui).HitTest((Vector3)touches[i].position) && !loading)
				{
					close_popup();
				}
				if (((GUIElement)news_pic_1_gui).HitTest((Vector3)touches[i].position))
				{
					if (no_internet)
					{
						openLink("http://itunes.apple.com/us/app/baby-ninja-lite/id396420358?mt=8");
						break;
					}
					Array newsArray4 = getNewsArray(0);
					if (!RuntimeServices.EqualityOperator((object)newsArray4[2], (object)"no_link"))
					{
						Popup_news popup_news4 = this;
						object obj4 = newsArray4[2];
						if (!(obj4 is string))
						{
							obj4 = (object)RuntimeServices.Coerce(obj4, typeof(string));
						}
						popup_news4.openLink((string)obj4);
					}
				}
				if (((GUIElement)news_pic_2_gui).HitTest((Vector3)touches[i].position))
				{
					if (no_internet)
					{
						openLink("http://itunes.apple.com/app/baby-ninja/id412386001?mt=12&ls=1");
						break;
					}
					Array newsArray5 = getNewsArray(1);
					if (!RuntimeServices.EqualityOperator((object)newsArray5[2], (object)"no_link"))
					{
						Popup_news popup_news5 = this;
						object obj5 = newsArray5[2];
						if (!(obj5 is string))
						{
							obj5 = (object)RuntimeServices.Coerce(obj5, typeof(string));
						}
						popup_news5.openLink((string)obj5);
					}
				}
				if (((GUIElement)news_pic_3_gui).HitTest((Vector3)touches[i].position))
				{
					if (no_internet)
					{
						openLink("http://itunes.apple.com/us/app/baby-ninja-jump/id410472089?mt=8");
						break;
					}
					Array newsArray6 = getNewsArray(2);
					if (!RuntimeServices.EqualityOperator((object)newsArray6[2], (object)"no_link"))
					{
						Popup_news popup_news6 = this;
						object obj6 = newsArray6[2];
						if (!(obj6 is string))
						{
							obj6 = (object)RuntimeServices.Coerce(obj6, typeof(string));
						}
						popup_news6.openLink((string)obj6);
					}
				}
			}
		}
	}

	/// <summary>
	/// Only absolute http or https URLs are opened; anything else is silently ignored.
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
	/// Shows one device layout and hides the other. New-gen devices that are not tablet-class get a
	/// shorter background and the popup moved slightly left.
	/// </summary>
	public virtual void setupGrafics()
	{
		bool item = true;
		if (Baby_Script.is_old_gen == item)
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
		if (Baby_Script.is_new_gen == item && !Baby_Script.is_new_gen_ipad)
		{
			((GUITexture)back_ipad_gui).pixelInset = new Rect(0f, 0f, 837f, 520f);
			float x = -0.03f;
			Vector3 position = PopupNews.transform.position;
			// Transform.position returns a copy, so the changed vector has to be written back.
			float num = (position.x = x);
			Vector3 vector = (PopupNews.transform.position = position);
			float x2 = 0.45f;
			Vector3 position2 = butt_ok_ipad.transform.position;
			float num2 = (position2.x = x2);
			Vector3 vector2 = (butt_ok_ipad.transform.position = position2);
		}
		else
		{
			((GUITexture)back_ipad_gui).pixelInset = new Rect(0f, 0f, 837f, 600f);
			int x3 = 0;
			Vector3 position3 = PopupNews.transform.position;
			float num3 = (position3.x = (float)x3);
			Vector3 vector3 = (PopupNews.transform.position = position3);
			float x4 = 0.45f;
			Vector3 position4 = butt_ok_ipad.transform.position;
			float num4 = (position4.x = x4);
			Vector3 vector4 = (butt_ok_ipad.transform.position = position4);
		}
	}

	/// <summary>
	/// Fetches the news list for the current device class. The random query value lets a repeat
	/// request bypass cached copies.
	/// </summary>
	public virtual IEnumerator getnews_strings()
	{
		bool item = true;
		WWW www = null;
		// Random.Range with int bounds returns 0 to 999, then stored as a float.
		float random_tmp = Random.Range(0, 1000);
		if (Baby_Script.is_old_gen == item)
		{
			www = new WWW(RuntimeServices.op_Addition("http://news.example/inc/news_for_bn_dance_iphone.txt?tmp=", (object)random_tmp));
		}
		if (!Baby_Script.is_old_gen)
		{
			www = new WWW(RuntimeServices.op_Addition("http://news.example/inc/news_for_bn_dance_ipad.txt?tmp=", (object)random_tmp));
		}
		loading = true;
		yield return (object)www;
		// The list is in or has failed; only the banner chain that saveDataLines starts loads on.
		loading = false;
		no_internet = www.error != (string)null || !www.isDone || www.text.Length > 1000;
		if (no_internet)
		{
			Debug.Log((object)www.error);
			// Offline, or with no usable list, the fixed banners take the slots, and a tap on one
			// opens its store link.
			((GUITexture)news_pic_1_gui).texture = banner_1_offline_gui_ipad;
			((GUITexture)news_pic_2_gui).texture = banner_2_offline_gui_ipad;
			((GUITexture)news_pic_3_gui).texture = banner_3_offline_gui_ipad;
			((GUITexture)news_pic_1_gui_iphone).texture = banner_1_offline_gui_iphone;
			((GUITexture)news_pic_2_gui_iphone).texture = banner_2_offline_gui_iphone;
			((GUITexture)news_pic_3_gui_iphone).texture = banner_3_offline_gui_iphone;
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
		bool item = true;
		// Clearing an empty list does nothing, and dataArray is replaced a few lines below anyway.
		if (dataArray.length == 0)
		{
			((System.Collections.CollectionBase)dataArray).Clear();
		}
		// Splits only on '\n', so a '\r' from CRLF line endings stays at the end of each line's
		// last field.
		char separator = "\n"[0];
		string[] data = mixed_data.Split(new char[1] { separator }, StringSplitOptions.RemoveEmptyEntries);
		dataArray = new Array();
		online_offline_array = new Array();
		// Empty lines, such as after a final line break, are dropped. getNewsArray runs on every
		// other line right after it is added, so each must have three ';' fields or parsing stops here.
		for (int i = 0; i < data.Length; i++)
		{
			string obj = (object)data[i] as string;
			dataArray.Add((object)obj);
			Array newsArray = getNewsArray(i);
			online_offline_array.Add(newsArray[0]);
		}
		news_count = data.Length;
		if (RuntimeServices.EqualityOperator(online_offline_array[0], (object)"1"))
		{
			loading = true;
			Array newsArray2 = getNewsArray(0);
			StartCoroutine_Auto(loadNewsPic_0(newsArray2));
		}
		else
		{
			if (!Baby_Script.is_old_gen)
			{
				news_pic_1.active = false;
			}
			if (Baby_Script.is_old_gen == item)
			{
				news_pic_1_iphone.active = false;
			}
		}
	}

	/// <summary>
	/// First link of the banner chain. Only a finished download while loading is still true shows
	/// the picture and starts the next banner, so one failure stops every later banner.
	/// </summary>
	public virtual IEnumerator loadNewsPic_0(Array newsArray)
	{
		bool item = true;
		object pic_url = newsArray[1];
		object obj = pic_url;
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		WWW www = new WWW((string)obj);
		yield return (object)www;
		// Download errors are not checked, so a failed response can still set the banner texture.
		if (www.isDone && loading == item)
		{
			if (!Baby_Script.is_old_gen)
			{
				news_pic_1.active = true;
				((GUITexture)news_pic_1_gui).texture = www.texture;
			}
			if (Baby_Script.is_old_gen == item)
			{
				news_pic_1_iphone.active = true;
				((GUITexture)news_pic_1_gui_iphone).texture = www.texture;
			}
			pic_1_loaded = true;
			Array newsArray2 = getNewsArray(1);
			StartCoroutine_Auto(loadNewsPic_1(newsArray2));
		}
	}

	public virtual IEnumerator loadNewsPic_1(Array newsArray)
	{
		bool item = true;
		object pic_url = newsArray[1];
		object obj = pic_url;
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		WWW www = new WWW((string)obj);
		yield return (object)www;
		if (www.isDone && loading == item)
		{
			if (!Baby_Script.is_old_gen)
			{
				news_pic_2.active = true;
				((GUITexture)news_pic_2_gui).texture = www.texture;
			}
			if (Baby_Script.is_old_gen == item)
			{
				news_pic_2_iphone.active = true;
				((GUITexture)news_pic_2_gui_iphone).texture = www.texture;
			}
			pic_2_loaded = true;
			Array newsArray2 = getNewsArray(2);
			StartCoroutine_Auto(loadNewsPic_2(newsArray2));
		}
	}

	public virtual IEnumerator loadNewsPic_2(Array newsArray)
	{
		bool item = true;
		object pic_url = newsArray[1];
		object obj = pic_url;
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		WWW www = new WWW((string)obj);
		yield return (object)www;
		if (www.isDone && loading == item)
		{
			if (!Baby_Script.is_old_gen)
			{
				news_pic_3.active = true;
				((GUITexture)news_pic_3_gui).texture = www.texture;
			}
			if (Baby_Script.is_old_gen == item)
			{
				news_pic_3_iphone.active = true;
				((GUITexture)news_pic_3_gui_iphone).texture = www.texture;
			}
			pic_3_loaded = true;
			// In the chain, only the third banner clears loading. Until then the OK button ignores
			// taps, so the popup cannot close mid-chain.
			loading = false;
			// Once all three are set, open_popup skips any new download and reuses the textures
			// already shown.
			if (pic_1_loaded && pic_2_loaded && pic_3_loaded)
			{
				all_pics_are_loaded = true;
			}
		}
	}

	/// <summary>
	/// Splits news line id on ';' into three fields. Field 0 becomes the index-0 entry, read
	/// elsewhere as the online flag "1"; fields 1 and 2 follow as the picture URL and the link.
	/// Throws if id is past the downloaded line count or the line has fewer than three fields,
	/// including a trailing empty line after the last newline.
	/// </summary>
	public virtual Array getNewsArray(int id)
	{
		char item = ";".ToCharArray()[0];
		Array array = new Array();
		object obj = dataArray[id];
		if (!(obj is string))
		{
			obj = RuntimeServices.Coerce(obj, typeof(string));
		}
		string text = (string)obj;
		char[] separator = new char[1] { item };
		string[] array2 = text.Split(separator);
		string key = array2[0];
		string text2 = array2[1];
		string text3 = array2[2];
		array.Add((object)key, (object[])(object)new object[2] { text2, text3 });
		return array;
	}

	public virtual void Main()
	{
	}
}
