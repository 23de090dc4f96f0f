/*
 * Drives one animated character, its two audio channels and its on-screen buttons from touches and
 * from a set of debug GUI buttons. Touches, debug buttons and other code raise public static flags
 * such as jump, next_dance or attack_axe, and Update acts on each flag once, starts the matching
 * animation and clears the flag. Dances come from five parallel static lists built in Start and
 * indexed by dance_counter. The first two touches on the character play a fight move that ends in
 * a transformation coroutine, and later touches step through the dances. OnGUI draws the hint
 * label, the sliders and a popup whose layout depends on a screen-width check made in Awake.
 */
using UnityEngine;
using System.Collections;
using System;


[Serializable]
public class Baby : MonoBehaviour {

  /// <summary>
  /// Assigned to GUI.skin at the start of every OnGUI, so the style names used by the labels, such
  /// as info_iphone or headline_ipad, must exist in this skin.
  /// </summary>
  public GUISkin mySkin;

  /// <summary>
  /// Holds the zoomIn and zoomOut clips that zoomIN and zoomOUT play.
  /// </summary>
  public Animation CameraAni;
  public GameObject NinjaTramsformEffect;
  public GameObject Logo;
  public GameObject Dance;
  public Popup_news Popup_News_Script;

  public GameObject butt_more_games;
  /// <summary>
  /// Filled in Awake from the matching button objects, and Update hit-tests each began touch
  /// against these four textures.
  /// </summary>
  private GUITexture  butt_more_games_gui;
  public GameObject butt_credits;
  private GUITexture  butt_credits_gui;
  public GameObject butt_zoom;
  private GUITexture  butt_zoom_gui;
  public GameObject butt_rate;
  private GUITexture  butt_rate_gui;

  /// <summary>
  /// While true, Update skips movement, flag handling and touches, but the transformation check at
  /// the end of Update still runs.
  /// </summary>
  public bool game_pause = false;

  public Discothek Discothek_Script;

  private CharacterController character;
  public Animation animationTarget;
  public Transform RightHand;
  public Transform LeftHand;

  //dance staf
  public static bool idle1 = false;
  /// <summary>
  /// Each static flag is a one-shot request that any code can set; the next unpaused Update that
  /// reads it starts the animation and sets it back to false.
  /// </summary>
  public static bool idle2 = false;
  public static bool boxing_idle = false;
  public static bool idle3_poop = false;
  public static bool walk = false;
  public static bool run = false;
  public static bool turn_left = false;
  public static bool turn_middle = false;
  public static bool turn_right = false;
  public static bool jump = false;
  public static bool kick = false;
  public static bool attack_throw = false;
  public static bool attack_axe = false;
  public static bool dead = false;
  public static bool treffer = false;
  public static bool combo_round_kick = false;
  public static bool attack_ninja = false;
  public static bool before_dance = false;
  public static bool next_dance = false;
  /// <summary>
  /// Index into the five dance lists. Start sets it to 0, and the next_dance block adds one before
  /// playing, so the first dance that plays is entry 1.
  /// </summary>
  public int dance_counter = -1;
  public static bool before_fight = false;
  public static bool next_fight = false;
  /// <summary>
  /// Index into all_fight_animations, also incremented before playing. firstTouchAni sets it to 2,
  /// so the move that plays is entry 3.
  /// </summary>
  private int fight_counter = -1;
  /// <summary>
  /// Holds the 0-or-1 result of Random.Range and is cast back to int to index axe_animations.
  /// </summary>
  private float random_ani_num;

  /// <summary>
  /// These lists are static, so every Baby shares them and Start appends to them.
  /// </summary>
  private static UnityScript.Lang.Array all_fight_animations = new UnityScript.Lang.Array();
  private static UnityScript.Lang.Array all_dance_animations = new UnityScript.Lang.Array();
  private static UnityScript.Lang.Array all_dance_animation_speed = new UnityScript.Lang.Array();
  private static UnityScript.Lang.Array all_dance_sounds = new UnityScript.Lang.Array();
  private static UnityScript.Lang.Array all_dance_sound_speeds = new UnityScript.Lang.Array();
  private static UnityScript.Lang.Array all_volumes = new UnityScript.Lang.Array();
  /// <summary>
  /// Update picks one of these two names at random for each axe attack.
  /// </summary>
  private static UnityScript.Lang.Array axe_animations = new UnityScript.Lang.Array(new object[]{"attack_axe_01", "attack_axe_02"});

  public GameObject baby_renderer;
  public Material baby_mat_norm;
  public Material baby_mat_ninja;
  public Transform KatanaSword_transform;
  public GameObject KatanaSword;
  public GameObject KatanaHull;

  public AudioClip s_disco_01;
  public AudioClip s_crying;
  public AudioClip s_bongo_percussions;
  public AudioClip s_bongo_percussions_02;
  public AudioClip s_salsa_01;
  public AudioClip s_salsa_02;
  public AudioClip s_salsa_03;
  public AudioClip s_salsa_04;
  public AudioClip s_funky_01;
  public AudioClip s_funky_02;
  public AudioClip s_house_01;
  public AudioClip s_house_02;
  public AudioClip s_planet_rock;
  public AudioClip s_planet_rock2;
  public AudioClip s_hot_stuff;
  public AudioClip s_hiphop_scratch;
  public AudioClip s_breakbeat;
  public AudioClip s_monroe;
  public AudioClip s_cancan;
  public AudioClip s_beat_01;
  public AudioClip s_dont_be_cruel;
  public AudioClip s_message;
  public AudioClip s_white_line;
  public AudioClip s_oriental;

  public AudioClip s_fight_sound_01;
  public AudioClip s_transform_ninja;
  public AudioClip s_baby_ninja;
  public AudioClip s_bonus;
  public AudioClip s_journey;
  public AudioClip s_bruce_lee;
  public AudioClip s_yeah;

  /// <summary>
  /// Both objects and sources are replaced in Start by freshly created ones, so any inspector value
  /// here is discarded.
  /// </summary>
  public GameObject go1;
  public AudioSource audio_source1;

  public GameObject go2;
  public AudioSource audio_source2;

  /// <summary>
  /// Awake sets is_old_gen. This class never assigns is_new_gen or is_new_gen_ipad; DoPopupWindow
  /// reads them with whatever value they hold.
  /// </summary>
  public bool is_old_gen = false;
  public bool is_new_gen = false;
  public bool is_new_gen_ipad = false;
  /// <summary>
  /// Inset in pixels of the popup window on each side. Awake picks distance_iphone3 (20) or
  /// distance_iphone4 (50).
  /// </summary>
  private int popup_border_distance = 0;
  private int distance_iphone3 = 20;
  private int distance_iphone4 = 50;
  private int distance_ipad = 100;

  //font settings
  public Font font_headline_ipad;
  public Material text_mat_headline_ipad;

  public Font font_subtext_ipad;
  public Material text_mat_subtext_ipad;

  public Font font_headline_old_gen;
  public Material text_mat_headline_old_gen;

  public Font font_subtext_old_gen;
  public Material text_mat_subtext_old_gen;

  /// <summary>
  /// Controls the hint label in OnGUI and is cleared by the first touch on the character.
  /// </summary>
  public bool show_touch_info = true;
  /// <summary>
  /// Set when an axe attack or round kick starts and cleared by waitForEndAnimation once that
  /// clip's wait has passed.
  /// </summary>
  private bool is_axing = false;
  private bool is_combo_round_kick = false;
  private bool attack_shoot = false;

  private string style_string = string.Empty;

  [System.NonSerialized]
  static int xcode_function_id = 0;

  [System.NonSerialized]
  static bool enable_xcode_function = false;

  /// <summary>
  /// When grounded, speed multiplies a zero vector, so there is no horizontal motion. A jump
  /// launches at jumpSpeed*0.7 = 12.6 units per second, gravity removes 40 per second each second,
  /// and no launch happens once y reaches max_jump_height (6).
  /// </summary>
  private float speed = 200f;
  private float jumpSpeed = 18f;
  private float gravity = 40f;
  private float max_jump_height = 6;
  private Vector3 moveDirection = Vector3.zero;
  /// <summary>
  /// Whatever state this holds gets its speed overwritten with vSliderValue_ani every unpaused
  /// frame.
  /// </summary>
  private AnimationState current_ani;
  private string current_ani_string;
  /// <summary>
  /// While false and grounded, Update plays the landing clip until it can blend it out.
  /// </summary>
  private bool is_landed = false;
  private float target_left = 270f;
  private float target_middle = 180f;
  private float target_right = 90f;
  /// <summary>
  /// touch_once stops a held finger from counting twice before it ends. first_touch stays true
  /// until the third touch on the character. do_transform arms the transformation check, and
  /// enable_baby_touch blocks character touches while the transformation runs.
  /// </summary>
  private bool touch_once = true;
  private bool first_touch = true;
  private bool do_transform = false;
  private bool enable_baby_touch = true;
  private int baby_touch_counter = 0;
  private bool is_zoomed = false;
  private bool showDebugButtons = false;
  private bool showSlider = false;
  /// <summary>
  /// Animation speed and music pitch applied every frame in Update. The optional sliders change
  /// them, and a new dance resets the animation value to that dance's table speed.
  /// </summary>
  public float vSliderValue_ani;
  public float vSliderValue_sound;
  public bool show_popup = false;
  /// <summary>
  /// Rebuilt in each OnGUI while show_popup is true, and passed through GUI.Window.
  /// </summary>
  private Rect windowRect;
  private string window_kind;
  private string headline_text;
  private string subtext_text;
  public string textfield_headline;
  public string textfield_subtext;

  /// <summary>
  /// Logs the event index and prints 1 or 2 for those two values; other indices only log.
  /// </summary>
  private static void callFromXcode(int eventIndex){
    print ("awesome callFromXcode" + eventIndex);

    switch (eventIndex){
          case 1:
            print("1");
            break;
          case 2:
            print("2");
            break;
        }
  }

  /// <summary>
  /// Must run before Update, because Update hit-tests through the cached GUITextures. A width above
  /// 480 counts as the newer generation: for example, a 480x320 screen gives is_old_gen true and a
  /// 20-pixel border, while 960x640 gives a 50-pixel border.
  /// </summary>
  public virtual void Awake(){
    ///////////////////////////////////////////
    butt_rate_gui = butt_rate.GetComponent(typeof(GUITexture)) as GUITexture;
    butt_zoom_gui = butt_zoom.GetComponent(typeof(GUITexture)) as GUITexture;
    butt_credits_gui = butt_credits.GetComponent(typeof(GUITexture)) as GUITexture;
    butt_more_games_gui = butt_more_games.GetComponent(typeof(GUITexture)) as GUITexture;

    // wir testen, läuft es auf ipad oder iphone und ob es ein iphone3 ist oder ein iphone 4
    if(Screen.width > 480)
      is_old_gen = false;
    else
      is_old_gen = true;
    
    if(is_old_gen)
      popup_border_distance = distance_iphone3;
    else
      popup_border_distance = distance_iphone4;
    ///////////////////////////////
  }

  // Use this for initialization
  public virtual void  Start (){

    // Start has to create audio_source2 before it calls playBackSound at the end, and it must set
    // current_ani before the first Update reads current_ani.speed.
    character = GetComponent(typeof(CharacterController)) as CharacterController;

    // audio_source1 carries one-shot effects through playEffectSound. audio_source2 carries the
    // looping music used by playBackSound, FadeAudio and the pitch slider.
    go1 = new GameObject("Audio Effect GameObject");
    audio_source1 = go1.AddComponent(typeof(AudioSource)) as AudioSource;
    
    go2 = new GameObject("Audio Music GameObject");
    audio_source2 = go2.AddComponent(typeof(AudioSource)) as AudioSource;
 
    
    // Loops go on layer 8 and one-shot actions on layer 9. In the legacy Animation system higher
    // layers take weight first, so a layer-9 clip plays over the layer-8 loop, and when a Once
    // clip ends the loop shows again.
    animationTarget["idle_01"].layer = 8;
    animationTarget["idle_01"].wrapMode = WrapMode.Loop;
    
    animationTarget["idle_02"].layer = 8;
    animationTarget["idle_02"].wrapMode = WrapMode.Loop;

    animationTarget["baby@boxing idle - loop"].layer = 8;
    animationTarget["baby@boxing idle - loop"].wrapMode = WrapMode.Loop;

    animationTarget["idle_03_poop"].layer = 9;
    animationTarget["idle_03_poop"].wrapMode = WrapMode.Once;

    // ClampForever holds the last frame, so these clips keep their weight until Update blends them
    // to zero.
    animationTarget["jump_stand"].layer = 9;
    animationTarget["jump_stand"].wrapMode = WrapMode.ClampForever;

    animationTarget["land_stand"].layer = 9;
    animationTarget["land_stand"].wrapMode = WrapMode.ClampForever;

    animationTarget["attack_throw2"].layer = 9;
    animationTarget["attack_throw2"].wrapMode = WrapMode.Once;

    // No layer is set for this clip, so it keeps its existing layer.
    animationTarget["attack_throw_jump"].wrapMode = WrapMode.Once;

    animationTarget["kick2"].layer = 9;
    animationTarget["kick2"].wrapMode = WrapMode.Once;

    animationTarget["attack_axe_01"].layer = 9;  
    animationTarget["attack_axe_02"].layer = 9;
    animationTarget["attack_axe_01"].wrapMode = WrapMode.Once;
    animationTarget["attack_axe_02"].wrapMode = WrapMode.Once;

    animationTarget["round_kick"].layer = 9;
    animationTarget["round_kick"].wrapMode = WrapMode.Once;

    // Layer 8 with ClampForever, so the death pose stays until another layer-8 clip is crossfaded
    // in.
    animationTarget["die_01"].layer = 8;
    animationTarget["die_01"].wrapMode = WrapMode.ClampForever;

    //fight animations ninja
    animationTarget["baby@a roundhouse kick to the side of an opponent - loop"].layer = 9;
    animationTarget["baby@a roundhouse kick to the side of an opponent - loop"].wrapMode = WrapMode.Once;

    animationTarget["baby@boxing leading hand jab - loop"].layer = 9;
    animationTarget["baby@boxing leading hand jab - loop"].wrapMode = WrapMode.Once;

    animationTarget["baby@butterfly kick advancing"].layer = 9;
    animationTarget["baby@butterfly kick advancing"].wrapMode = WrapMode.Once;

    animationTarget["baby@casting a spell with one hand - loop"].layer = 9;
    animationTarget["baby@casting a spell with one hand - loop"].wrapMode = WrapMode.Once;    

    animationTarget["baby@illegal headbutt with step - loop"].layer = 9;
    animationTarget["baby@illegal headbutt with step - loop"].wrapMode = WrapMode.Once;

    animationTarget["baby@showing frustration after a loss - loop"].layer = 9;
    animationTarget["baby@showing frustration after a loss - loop"].wrapMode = WrapMode.Once;

    // Add puts its first argument at index 0 and the array after it, giving six fight moves. Index
    // 3, the spell move, is the one the transformation check in Update waits on.
    all_fight_animations.Add("baby@a roundhouse kick to the side of an opponent - loop", new object[]{"baby@boxing leading hand jab - loop", "baby@butterfly kick advancing", "baby@casting a spell with one hand - loop","baby@illegal headbutt with step - loop", "baby@showing frustration after a loss - loop"});

    //dance animations ninja
    animationTarget["baby@dance swing charleston - loop"].layer = 8;
    animationTarget["baby@dance swing charleston - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@hip hop dancing really twirl - loop"].layer = 8;
    animationTarget["baby@hip hop dancing really twirl - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@hip hop dancing side to side - loop"].layer = 8;
    animationTarget["baby@hip hop dancing side to side - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@samba dance olodum variation two - loop"].layer = 8;
    animationTarget["baby@samba dance olodum variation two - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@belly dancing variation three - loop"].layer = 8;
    animationTarget["baby@belly dancing variation three - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@female hip hop arm wave dancing - loop"].layer = 8;
    animationTarget["baby@female hip hop arm wave dancing - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@female jazz dancing rockette kick - loop"].layer = 8;
    animationTarget["baby@female jazz dancing rockette kick - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@female samba pagode variation five- loop"].layer = 8;
    animationTarget["baby@female samba pagode variation five- loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@hip hop dance moonwalk - loop"].layer = 8;
    animationTarget["baby@hip hop dance moonwalk - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@hip hop dancing shimmy - loop"].layer = 8;
    animationTarget["baby@hip hop dancing shimmy - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@hip hop robot dance variation two - loop"].layer = 8;
    animationTarget["baby@hip hop robot dance variation two - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@house dance variation four - loop"].layer = 8;
    animationTarget["baby@house dance variation four - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@male salsa variation eight - loop"].layer = 8;
    animationTarget["baby@male salsa variation eight - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@salsa dance variation five - loop"].layer = 8;
    animationTarget["baby@salsa dance variation five - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@silly dancing the twist - loop"].layer = 8;
    animationTarget["baby@silly dancing the twist - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@slide hip hop dance variation one - loop"].layer = 8;
    animationTarget["baby@slide hip hop dance variation one - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@snake hip hop dance - loop"].layer = 8;
    animationTarget["baby@snake hip hop dance - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@swing dance charleston crazy legs - loop"].layer = 8;
    animationTarget["baby@swing dance charleston crazy legs - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@swing dance shim sham variation 1 - loop"].layer = 8;
    animationTarget["baby@swing dance shim sham variation 1 - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@swing dance shim sham variation 2 - loop"].layer = 8;
    animationTarget["baby@swing dance shim sham variation 2 - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@timid dancing - loop"].layer = 8;
    animationTarget["baby@timid dancing - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@variation two - loop"].layer = 8;
    animationTarget["baby@variation two - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@wave hip hop dance variation one - loop"].layer = 8;
    animationTarget["baby@wave hip hop dance variation one - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@wave hip hop dance variation two - loop"].layer = 8;
    animationTarget["baby@wave hip hop dance variation two - loop"].wrapMode = WrapMode.Loop;
    
    animationTarget["baby@boogaloo - loop"].layer = 8;
    animationTarget["baby@boogaloo - loop"].wrapMode = WrapMode.Loop;
    
    //dance InPunkas        
    all_dance_animations.Add("baby@dance swing charleston - loop", new object[]{"baby@hip hop dancing really twirl - loop", "baby@hip hop dancing side to side - loop",
                                                                             "baby@samba dance olodum variation two - loop", "baby@belly dancing variation three - loop",
                                                                             "baby@female hip hop arm wave dancing - loop", "baby@female jazz dancing rockette kick - loop",
                                                                             "baby@female samba pagode variation five- loop", "baby@hip hop dance moonwalk - loop",
                                                                             "baby@hip hop dancing shimmy - loop", "baby@hip hop robot dance variation two - loop",
                                                                             "baby@house dance variation four - loop", "baby@male salsa variation eight - loop",
                                                                             "baby@salsa dance variation five - loop", "baby@silly dancing the twist - loop",
                                                                             "baby@slide hip hop dance variation one - loop", "baby@snake hip hop dance - loop",
                                                                             "baby@swing dance charleston crazy legs - loop", "baby@swing dance shim sham variation 1 - loop",
                                                                             "baby@swing dance shim sham variation 2 - loop", "baby@timid dancing - loop",
                                                                             "baby@variation two - loop", "baby@wave hip hop dance variation one - loop",
                                                                             "baby@wave hip hop dance variation two - loop", "baby@boogaloo - loop"});
    
    // The dance Add calls build parallel lists of 25 entries each, so one dance_counter value
    // picks an animation, its speed, its music clip, that clip's pitch and its volume. Index 1,
    // for example, gives the twirl at speed 1.795455 with s_house_02 at volume 0.25. Changing one
    // list without the same position in all five shifts every later dance, including the 17 and 19
    // skips in Update.
    all_dance_animation_speed.Add(1.340909f, new object[]{1.795455f, 2.022727f, 1.454545f, 1.454545f, 2.113636f, 1.568182f, 1.454545f, 1.454545f,
                                                        1.681818f, 1, 1.568182f, 1, 1, 1.227273f, 1.909091f, 1, 4, 1.340909f, 1, 1.340909f,
                                                        1.113637f,  1.681818f, 2.477273f, 1.340909f});
       
    all_dance_sounds.Add(s_disco_01, new object[]{s_house_02, s_bongo_percussions_02, s_crying, s_salsa_01, s_beat_01, s_cancan, s_house_01, s_planet_rock, s_bongo_percussions,
                                               s_white_line, s_funky_01, s_salsa_02, s_salsa_03, s_dont_be_cruel, s_breakbeat,
                                               s_oriental, s_crying, s_salsa_04, s_crying, s_monroe, s_hot_stuff,
                                               s_planet_rock2, s_hiphop_scratch, s_funky_02});
    
    // Mixed boxed ints and floats, which is why Update reads every entry through Convert.ToSingle.
    all_dance_sound_speeds.Add(1, new object[]{1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
                                            1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
                                            1, 1, 1, 1});
                                               
    all_volumes.Add(1, new object[]{0.25f, 0.6f, 1, 1, 0.6f, 0.5f, 0.3f, 0.7f, 1, 0.6f, 0.5f, 1, 1, 0.7f, 0.7f, 0.5f, 1,0.5f, 1,1, 1, 0.5f, 0.5f, 1});
                                            
    // AddMixingTransform with recursive true limits each pose to the bones under that hand, and
    // layers 10 and 11 sit above the dance and fight layers, so the fist poses override only the
    // hands.
    animationTarget["pistol_RightHandPose"].wrapMode = WrapMode.Loop;
    animationTarget["pistol_RightHandPose"].layer = 10;
    animationTarget["pistol_RightHandPose"].AddMixingTransform(RightHand, true);

    animationTarget["slingshot_LeftHandPose"].wrapMode = WrapMode.Loop;
    animationTarget["slingshot_LeftHandPose"].layer = 11;
    animationTarget["slingshot_LeftHandPose"].AddMixingTransform(LeftHand, true);

    // And at the start, play the idle 01
    animationTarget.Play("idle_01");
    // Update writes current_ani.speed every frame, so current_ani must not be null before the
    // first Update.
    current_ani = animationTarget["idle_01"];

    vSliderValue_ani = 1;
    vSliderValue_sound = 1;

    // Starts with the sword and sheath hidden and both hand poses blended to zero weight.
    removeSword();
    
    dance_counter =   0;
    Discothek_Script.backgroundRotateOn();
    Discothek_Script.setBackgroundRotateSpeedStart();

    // Stopping both clips leaves the camera still until zoomIN plays one on demand.
    CameraAni["zoomIn"].wrapMode = WrapMode.Once;
    CameraAni["zoomOut"].wrapMode = WrapMode.Once;

    CameraAni.Stop("zoomIn");
    CameraAni.Stop("zoomOut");

    // Starts the looping background track at pitch and volume 1.
    playBackSound(s_journey, 1, 1);

    baby_touch_counter = 0;
  }
  
  // Update is called once per frame
  public virtual void Update()
  {

    if(!game_pause)
    {  

      //Apply gravity
      if (character.isGrounded) {
        // Resetting the velocity on every grounded frame stops gravity from piling up while the
        // character stands; TransformDirection and the speed factor of a zero vector still give
        // zero.
        moveDirection = new Vector3(0,0,0);

        //verschiebt das objekt an die richtige koordinate, obwohl das objekt auf dem kopf steht oder mit der seite nach oben
        moveDirection = transform.TransformDirection(moveDirection);
        
        //Multiply it by speed.
        moveDirection *= speed;

        // Drops jump_stand instantly and crossfades the landing clip at speed 1.6. Once it is 10%
        // through, it fades out over 0.1 s and the character counts as landed, because
        // ClampForever would otherwise keep it showing.
        if (!is_landed)
        {
          animationTarget.Blend("jump_stand", 0, 0);
          animationTarget["land_stand"].speed = 1.6f;
          animationTarget.CrossFade("land_stand", 0.2f);

          if(animationTarget["land_stand"].normalizedTime >= 0.1f)
          {
            animationTarget.Blend("land_stand", 0, 0.1f);
            is_landed = true;
          }
        }
      }

      // This runs after the grounded reset, so a launch on the ground sets y to 12.6 and gravity
      // then subtracts 40*deltaTime. The jump flag is cleared a few lines below, so the launch
      // applies for a single frame.
      if (jump)
        if( transform.position.y < max_jump_height){
          is_landed = false;
          moveDirection.y = jumpSpeed*0.7f;
        }

      //Makes the character fall
      moveDirection.y -= gravity * Time.deltaTime;

      //Move it in the world
      character.Move(moveDirection * Time.deltaTime);

      // Restarts jump_stand from its first frame at speed 0.8 so each jump shows the full clip.
      if(jump)
      {
        animationTarget["jump_stand"].normalizedTime = 0.0f;
        animationTarget["jump_stand"].speed = 0.8f;
        animationTarget.CrossFade("jump_stand", 0.2f);

        jump = false;
      }

      // Each of these blocks crossfades over 0.2 s, clears its flag so it fires once, and records
      // the state in current_ani so the slider speed applies to it.
      if(idle1)
      {
        animationTarget.CrossFade("idle_01", 0.2f);
        idle1 = false;
        current_ani = animationTarget["idle_01"];
      }

      if(idle2)
      {
        animationTarget.CrossFade("idle_02", 0.2f);
        idle2 = false;
        current_ani = animationTarget["idle_02"];
      }

      if(boxing_idle)
      {
        animationTarget["baby@boxing idle - loop"].speed = 1.0f;
        animationTarget.CrossFade("baby@boxing idle - loop", 0.2f);
        boxing_idle = false;
        current_ani = animationTarget["baby@boxing idle - loop"];
      }

      if(idle3_poop)
      {
        animationTarget.CrossFade("idle_03_poop", 0.2f);
        idle3_poop = false;
        current_ani = animationTarget["idle_03_poop"];
      }
    
      if(walk)
      {
        // Start does not configure walk_01, run_02 or run_03, so they keep the layer and wrap mode
        // of the asset.
        animationTarget.CrossFade("walk_01", 0.2f);
        walk = false;
        current_ani = animationTarget["walk_01"];
      }

      if(run)
      {
        animationTarget.CrossFade("run_02", 0.2f);
        run = false;
        current_ani = animationTarget["run_02"];
      }

      if(attack_ninja)
      {
        animationTarget.CrossFade("run_03", 0.2f);
        attack_ninja = false;
        current_ani = animationTarget["run_03"];
      }

      if(attack_axe)
      {
        // The int overload of Random.Range excludes its upper bound, so this yields 0 or 1.
        random_ani_num = UnityEngine.Random.Range(0,2);
        animationTarget[(string)axe_animations[ (int)random_ani_num ]].normalizedTime = 0.0f;
        animationTarget[(string)axe_animations[ (int)random_ani_num ]].speed = 2.0f;
        animationTarget.CrossFade((string)axe_animations[ (int)random_ani_num ], 0.1f);
        attack_axe = false;

        // Stays true until waitForEndAnimation has waited the chosen clip's length.
        is_axing = true;

        StartCoroutine(waitForEndAnimation((string)axe_animations[ (int)random_ani_num ]));
        
        current_ani = animationTarget[(string)axe_animations[ (int)random_ani_num ]];

      }

      // Throw and kick restart from frame 0 with a short 0.1 s crossfade so rapid presses replay
      // the move from the start.
      if(attack_throw)
      {
        animationTarget["attack_throw2"].normalizedTime = 0.0f;
        animationTarget["attack_throw2"].speed = 2.0f;
        animationTarget.CrossFade("attack_throw2", 0.1f);
        attack_throw = false;

        current_ani = animationTarget["attack_throw2"];
      }

      if(kick)
      {
        animationTarget["kick2"].normalizedTime = 0.0f;
        animationTarget["kick2"].speed = 2.0f;
        animationTarget.CrossFade("kick2", 0.1f);
        kick = false;

        current_ani = animationTarget["kick2"];
      }  

      // Uses a 0.02 s crossfade, and its busy flag is cleared 0.3 s before the clip length by
      // waitForEndAnimation.
      if(combo_round_kick)
      {
        animationTarget["round_kick"].normalizedTime = 0.0f;
        animationTarget["round_kick"].speed = 2.0f;
        animationTarget.CrossFade("round_kick", 0.02f);
        combo_round_kick = false;
        is_combo_round_kick = true;

        StartCoroutine(waitForEndAnimation("round_kick"));
        current_ani = animationTarget["round_kick"];
      }

      if(before_dance){
        // Steps back two because the next_dance block below adds one before it plays. Starting
        // from 5, that gives 3, then 4, so the routine before the current one plays. One more step
        // passes the skipped 17 or 19, and from routine 0 it wraps round to the last routine.
        dance_counter = dance_counter - 2;
        if(dance_counter == 16 || dance_counter == 18)
          dance_counter--;
        if(dance_counter < -1)
          dance_counter += all_dance_animations.length;
        next_dance = true;
        before_dance = false;
      }

      // The block only acts once first_touch is false; until then next_dance stays set and is
      // handled on the first frame after the third touch on the character.
      if(next_dance){
        if(!first_touch){
          // Blending both idles to zero at once keeps them from mixing with the dance on layer 8.
          animationTarget.Blend("idle_01", 0, 0);
          animationTarget.Blend("idle_02", 0, 0);
        
          dance_counter++;

          // Wraps the index back to 0 once it passes the last entry, so with 25 routines a counter
          // of 24 followed by another increment comes back to the first routine.
          if(dance_counter == all_dance_animations.length)
            dance_counter = 0;

          //überspringe fight animations
          if(dance_counter == 17)
            dance_counter++;
          // These checks run after the wrap. From 16 the counter goes to 17 and then 18, from 18
          // it goes to 19 and then 20, and 24 wraps to 0 without reaching either check.
          if(dance_counter == 19)
            dance_counter++;                   

          print("dance_counter= " + dance_counter);
          
          // Convert.ToSingle copes with the list's boxed ints as well as floats, where a direct
          // float cast of a boxed int would throw.
          animationTarget[(string)all_dance_animations[(int)dance_counter]].normalizedTime = 0.0f;
          animationTarget[(string)all_dance_animations[(int)dance_counter]].speed =  System.Convert.ToSingle(all_dance_animation_speed[(int)dance_counter]);
          animationTarget.CrossFade((string)all_dance_animations[(int)dance_counter], 0.1f);
                     
          next_dance = false;

          current_ani = animationTarget[(string)all_dance_animations[(int)dance_counter]];
          current_ani_string = (string)all_dance_animations[(int)dance_counter];

          // Replaces the music with this dance's clip. The pitch passed here is replaced by
          // vSliderValue_sound a few lines below on the same frame.
          playBackSound((AudioClip)all_dance_sounds[(int)dance_counter], System.Convert.ToSingle(all_dance_sound_speeds[(int)dance_counter]), System.Convert.ToSingle(all_volumes[(int)dance_counter]));

          // Setting the slider value to the table speed is what keeps the dance at that speed when
          // current_ani.speed is overwritten below.
          vSliderValue_ani = System.Convert.ToSingle(all_dance_animation_speed[(int)dance_counter]);

          Discothek_Script.setBackgroundRotateSpeed();
        }//end first_touch

      }//end next_dance

      if(before_fight){

        // Same back-by-two trick as for dances: the next_fight block adds one right after this.
        // From the first fight move it wraps round to the last.
        fight_counter =  fight_counter - 2;
        if(fight_counter < -1)
          fight_counter += all_fight_animations.length;
        next_fight = true;
        before_fight = false;
      }

      if(next_fight){
        
        // From its initial -1 this plays entry 0. The wrap at the list length (6) returns to entry
        // 0 after entry 5.
        fight_counter++;

        print("fight_counter= " + fight_counter);

        //fängt wieder von vorne an, wenn die letzte ani erreicht wird
        if(fight_counter == all_fight_animations.length)
          fight_counter = 0;

        print("fight_counter= " + fight_counter);

        animationTarget[(string)all_fight_animations[(int)fight_counter]].normalizedTime = 0.0f;
        // Speed 3 and a full one-second crossfade, though the speed is replaced by the slider
        // value below on the same frame.
        animationTarget[(string)all_fight_animations[(int)fight_counter]].speed = 3.0f;
        animationTarget.CrossFade((string)all_fight_animations[(int)fight_counter], 1.0f);
                
        next_fight = false;

        current_ani = animationTarget[(string)all_fight_animations[(int)fight_counter]];
      }
      
      // This applies to whichever state was chosen last and replaces the 2.0 and 3.0 speeds set
      // above. A kick right after Start therefore runs at speed 1, while a dance keeps its table
      // speed because vSliderValue_ani was just set to it.
      current_ani.speed = vSliderValue_ani;
      
      // Overrides the pitch given to playBackSound every frame, so music pitch always follows
      // vSliderValue_sound.
      audio_source2.pitch = vSliderValue_sound;

      // Crossfades to die_01 on every frame until the clip is 5% through, then clears the flag and
      // leaves the clamped pose playing.
      if(treffer)
      {
        animationTarget["die_01"].speed = 2.0f;
        animationTarget.CrossFade("die_01", 0.002f);

        //nach erreichen des letztenframes

        if(animationTarget["die_01"].normalizedTime >= 0.05f)
          treffer = false;

      }

      //code für die touch erkennung 
      foreach( Touch touch in Input.touches )
      {   
        // The four button tests are independent, so a touch over overlapping buttons triggers each
        // of them.
        if(touch.phase == TouchPhase.Began )
        {
         
         // Opens the hard-coded link through openLink.
         if(butt_rate_gui.HitTest(touch.position))
          openLink("https://play.google.com/store/apps/details?id=com.babyninja.babyninjadance");

         if(butt_zoom_gui.HitTest(touch.position))
          {
            print("butt_zoom_gui");
            // zoomIN toggles: it zooms in when not zoomed, otherwise it starts zoomOUT.
            StartCoroutine(zoomIN());
          }

         if(butt_credits_gui.HitTest(touch.position))
          showPopup("CREDITS");

         if(butt_more_games_gui.HitTest(touch.position))
          Popup_News_Script.StartCoroutine(Popup_News_Script.open_popup());
        }//end began


        // Character touches cast a ray from Input.mousePosition through the main camera and react
        // only to a collider named Baby, once per touch because touch_once stays false until a
        // touch ends.
        if(enable_baby_touch)
        {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);       
      
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {        
          if(hit.collider.name == "Baby" && touch_once)
          {
            // At dance index 24, the last routine, the touch counter resets. first_touch is false by
            // then, so the touch still starts the next dance.
            if(dance_counter == 24)
              baby_touch_counter = 0;
    
            // With no reset, the first touch makes this 1, the second 2 and the third 3, which
            // falls through to the dance branch.
            baby_touch_counter++;
    
            // Touches 1 and 2 each start the fight move and transformation and lock character
            // touches until transformBaby2NinjaEffekt re-enables them. Count 1 leads to the ninja
            // look, count 2 to the normal look.
            if(first_touch && baby_touch_counter <= 2 )
            {

              print("first_touch");
              touch_once = false;
              do_transform = true; 
              firstTouchAni();  
              show_touch_info = false;
              enable_baby_touch = false;

              // Returning leaves Update at once, skipping any remaining touches and the
              // transformation check for this frame.
              return;            
            }
            else
            {
              // first_touch never becomes true again, so from here every character touch requests
              // the next dance.
              first_touch = false;
              // Effect volume is passed as 2 here, and the same source's pitch is set to 1.
              playEffectSound(s_bonus, 1, 2);

              //fix lag!!!
              if(!audio_source1.isPlaying)
                playEffectSound(s_yeah, 1, 2);
              /////////////
              
              next_dance = true;

              touch_once = false;

              Discothek_Script.discoStart();

            }

            show_touch_info = false;

          }
        }
        }//end enable baby_touch        
        
        // Any ended touch re-arms touch_once, whether or not it hit the character.
        if(touch.phase == TouchPhase.Ended)          
          touch_once = true;
      
      }//end foreach

    }//end game pause

    // This sits outside the pause check. firstTouchAni sets fight_counter to 2 and next_fight
    // raises it to 3, the spell move, and once that clip is 60% through the transformation starts;
    // clearing do_transform keeps it to one start.
    if(do_transform && fight_counter == 3)
    {
      if(animationTarget[(string)all_fight_animations[(int)fight_counter]].normalizedTime >= 0.6f)
      {
        print("ani fertig");
        StartCoroutine(transformBaby2NinjaEffekt());
        do_transform = false;
      }
    }

  }//end update

  /// <summary>
  /// Requests the fight move at index 3 on the next Update and plays the accompanying effect sound.
  /// </summary>
  public virtual void firstTouchAni(){
    
    playEffectSound(s_bruce_lee, 1, 2);

    next_fight = true;
    fight_counter = 2; 
  }

  /// <summary>
  /// Sequence: effect on, 0.1 s, look swap chosen by baby_touch_counter, jump, 0.2 s, effect off,
  /// 0.5 s, boxing idle, 0.2 s, fight music, touch re-enabled, about one second in all. A count
  /// other than 1 or 2 leaves the look unchanged.
  /// </summary>
  public virtual IEnumerator  transformBaby2NinjaEffekt(){
    
    playEffectSound(s_transform_ninja, 1, 1);
    
    NinjaTramsformEffect.particleEmitter.emit = true;
    
    yield return  new WaitForSeconds (0.1f);

     if(baby_touch_counter == 1)
     {
       changeBabyTexture2ninja();
       setRightHandFaust();
       setLeftHandFaust();
       giveBabySword();
     }

     if(baby_touch_counter == 2)
     {
       changeBabyTexture2norm();
       removeSword();
     }

     jump = true;

    yield return  new WaitForSeconds (0.2f);
    
    NinjaTramsformEffect.particleEmitter.emit = false;

    yield return  new WaitForSeconds (0.5f);

    boxing_idle = true;

    yield return  new WaitForSeconds (0.2f);

    playBackSound(s_fight_sound_01, 1, 1);
    Discothek_Script.backgroundRotateOn();
    
    enable_baby_touch = true;


  }

  /// <summary>
  /// A tap while zoomIn is still playing finds is_zoomed still false and plays zoomIn again.
  /// </summary>
  public virtual IEnumerator zoomIN(){

    if(!is_zoomed){
      CameraAni["zoomIn"].speed = 1f;
      CameraAni.Play("zoomIn");

      Logo.active = false;

      // Speed is 1, so the clip length is the real duration before the state flips.
      yield return new WaitForSeconds(CameraAni["zoomIn"].length);
      
      is_zoomed = true;
    }
    else
      StartCoroutine(zoomOUT());

  }

  /// <summary>
  /// The logo reappears as soon as the zoom-out starts, while zoomIN hid it at the start of zooming
  /// in.
  /// </summary>
  public virtual IEnumerator zoomOUT(){

    CameraAni["zoomOut"].speed = 1f;
    CameraAni.Play("zoomOut");

    Logo.active = true;

    yield return new WaitForSeconds(CameraAni["zoomOut"].length);

    is_zoomed = false;
  }

  public virtual void openLink(string url_string){
    Application.OpenURL(url_string);
  }

  /// <summary>
  /// The set methods crossfade the hand pose layers to full weight, and the open methods blend them
  /// to zero weight at once.
  /// </summary>
  public virtual void setRightHandFaust(){
    animationTarget.CrossFade("pistol_RightHandPose");
  }

  public virtual void openRightHandFaust(){
    animationTarget.Blend("pistol_RightHandPose", 0, 0);
  }

  public virtual void setLeftHandFaust(){
    animationTarget.CrossFade("slingshot_LeftHandPose");
  }

  public virtual void openLeftHandFaust(){
    animationTarget.Blend("slingshot_LeftHandPose", 0, 0);
  }

  /// <summary>
  /// Swaps the whole material on baby_renderer; the normal and ninja looks differ only by material
  /// here.
  /// </summary>
  public virtual void changeBabyTexture2ninja(){
   baby_renderer.renderer.material = baby_mat_ninja;
  }

  public virtual void changeBabyTexture2norm(){
   baby_renderer.renderer.material = baby_mat_norm;
  }

  /// <summary>
  /// Hides sword and sheath and opens both hands; giveBabySword only shows the objects, so callers
  /// close the hands separately.
  /// </summary>
  public virtual void removeSword(){
    KatanaSword.active = false;
    KatanaHull.active = false;

    openRightHandFaust();
    openLeftHandFaust();
  }

  public virtual void giveBabySword(){
    KatanaSword.active = true;
    KatanaHull.active = true;
  }

  /// <summary>
  /// Gives the same look as the first transformation, without the effect or jump, and requests the
  /// boxing idle loop.
  /// </summary>
  public virtual void setupFightPosition(){
    boxing_idle = true;
    changeBabyTexture2ninja();
    setRightHandFaust();
    setLeftHandFaust();
    giveBabySword();
    playBackSound(s_fight_sound_01, 1, 1);
  }

  /// <summary>
  /// The dance request only takes effect once first_touch is false, as the next_dance block
  /// requires.
  /// </summary>
  public virtual void setupDancePosition(){
    changeBabyTexture2norm();
    openRightHandFaust();
    openLeftHandFaust();
    next_dance = true;
    removeSword();
  }

  /// <summary>
  /// The round kick waits its clip length minus 0.3 s and each axe clip waits its full length;
  /// every other name just waits and changes nothing.
  /// </summary>
  public virtual IEnumerator waitForEndAnimation(string ani_string){

    if(ani_string == ("round_kick"))
      yield return  new WaitForSeconds (animationTarget[ani_string].length - 0.3f);
    else
      yield return  new WaitForSeconds (animationTarget[ani_string].length);

    if(ani_string == ("round_kick"))
      is_combo_round_kick = false;

    if(ani_string == ("attack_axe_01") || ani_string == ("attack_axe_02") )
      is_axing = false;
  }

  /// <summary>
  /// Replaces whatever music is playing. Volume and pitch are set after Play, and Update overwrites
  /// the pitch again on its next frame.
  /// </summary>
  public virtual void playBackSound (AudioClip soundFile, float pitch_value, float volume){
    audio_source2.clip = soundFile;
    audio_source2.loop = true;
    audio_source2.Play();
    audio_source2.volume = volume;
    audio_source2.pitch = pitch_value;
  }

  /// <summary>
  /// PlayOneShot lets effects overlap on one source, and the volume and pitch set afterwards apply
  /// to everything playing on audio_source1.
  /// </summary>
  public virtual void playEffectSound (AudioClip audio_file, float pitch_value, float volume){
    audio_source1.PlayOneShot(audio_file);
    audio_source1.volume = volume;
    audio_source1.pitch = pitch_value;
  }

  /// <summary>
  /// i rises by deltaTime/timer each frame, so timer 2 gives 0.5 per second and the loop ends after
  /// about two seconds. Lerp clamps i above 1, so the final volume is exactly end.
  /// </summary>
  public virtual IEnumerator FadeAudio(float timer, Fade fadeType) {
      float start = fadeType == Fade.In ? 0.0f : 1.0f;
      float end = fadeType == Fade.In ? 1.0f : 0.0f;
      float i = 0.0f;
      float step = 1.0f / timer;
  
      while (i <= 1.0f)
      {
          i += step * Time.deltaTime;
          audio_source2.volume = Mathf.Lerp(start, end, i);
          yield return null;
      }
  }

  /// <summary>
  /// A missing skin only logs a message each OnGUI call, and drawing goes on with the current skin.
  /// </summary>
  public virtual void OnGUI(){

    if (mySkin)
      GUI.skin = mySkin;
    else
      Debug.Log("GUI Skin object is missing!");

    // VerticalSlider puts its first limit at the top, so dragging up raises animation speed toward
    // 10 and music pitch toward 2.
    if(showSlider){
      vSliderValue_ani = GUI.VerticalSlider(new Rect(150, 400, 20, 100), vSliderValue_ani, 10.0f, 0.0f);
      vSliderValue_sound = GUI.VerticalSlider(new Rect(800, 400, 20, 100), vSliderValue_sound, 2.0f, 0.0f);
    }

    // Two rows of 40x20 buttons sit 30 and 50 pixels above the bottom edge. The space key also
    // raises jump, but only while these buttons are shown.
    if(showDebugButtons)
    {
      if (GUI.Button(new Rect(0,Screen.height - 30,40,20), "idle1"))
      {
        print("idle");
        idle1 = true;
      }

      if (GUI.Button(new Rect(40,Screen.height - 30,40,20), "idle2"))
      {
        print("idle2");
        idle2 = true;
      }
    
      if (GUI.Button(new Rect(80,Screen.height - 30,40,20), "walk"))
      {
        print("walk");
        walk = true;
      }

      if (GUI.Button(new Rect(120,Screen.height - 30,40,20), "run"))
      {
        print("run");
        run = true;
      }

      if (GUI.Button(new Rect(160,Screen.height - 30,40,20), "dead"))      
      {
        print("die");
        dead = true;
      }

      if (GUI.Button(new Rect(200,Screen.height - 30,40,20), "left"))
      {
        print("left");
        turn_left = true;
      }

      if (GUI.Button(new Rect(240,Screen.height - 30,40,20), "right"))
      {
        print("right");
        turn_right = true;
      }

      if (GUI.Button(new Rect(280,Screen.height - 30,40,20), "poop"))      
      {
        print("idle3_poop");
        idle3_poop = true;
      }

      if (GUI.Button(new Rect(320,Screen.height - 30,40,20), "jump") || Input.GetKeyDown("space"))      
      {
        print("jump");
        jump = true;
      }

      if (GUI.Button(new Rect(360,Screen.height - 30,40,20), "kick"))      
      {
        print("kick");
        kick = true;
      }

      if (GUI.Button(new Rect(400,Screen.height - 30,40,20), "throw"))      
      {
        print("attack_throw");
        attack_throw = true;
      }

      if (GUI.Button(new Rect(440,Screen.height - 30,40,20), "axe"))      
      {
        print("attack_axe");
        attack_axe = true;
      }

      if (GUI.Button(new Rect(0,Screen.height - 50,40,20), "shoot"))      
      {
        print("attack_shoot");
        attack_shoot = true;
      }

      if (GUI.Button(new Rect(40,Screen.height - 50,40,20), "round"))
      {
        print("combo_round_kick");
        combo_round_kick = true;
      } 

      if (GUI.Button(new Rect(80,Screen.height - 50,40,20), "back dance"))
      {
        print("back dance");
        before_dance = true;
      }

      if (GUI.Button(new Rect(120,Screen.height - 50,40,20), "next dance"))
      {
        print("next dance");
        next_dance = true;
      }

      if (GUI.Button(new Rect(160,Screen.height - 50,40,20), "back fight"))
      {
        print("back fight");
        before_fight = true;
      }

      if (GUI.Button(new Rect(200,Screen.height - 50,40,20), "next fight"))
      {
        print("next fight");
        next_fight = true;
      }

      if (GUI.Button(new Rect(240,Screen.height - 50,40,20), "remove sword"))
      {
        print("remove sword");
        removeSword();
      }

      if (GUI.Button(new Rect(280,Screen.height - 50,40,20), "disco"))
      {
        print("disco");
        Discothek_Script.discoStart();
        setupDancePosition();
      }

      if (GUI.Button(new Rect(320,Screen.height - 50,40,20), "fight"))
      {
        print("fight");
        Discothek_Script.discoStop();
        Discothek_Script.discoFightArea();
        setupFightPosition();
      }

      if (GUI.Button(new Rect(360,Screen.height - 50,40,20), "credits"))
      {
        print("credits");
        showPopup("CREDITS");
      }

      if (GUI.Button(new Rect(400,Screen.height - 50,40,20), "more"))
      {
        print("MORE_GAMES");
        Popup_News_Script.StartCoroutine(Popup_News_Script.open_popup());
      }

      if (GUI.Button(new Rect(440,Screen.height - 50,40,20), "test"))
      {
        print("test");
      }

    }

    // For a 960x640 screen with a 50-pixel border, the window is (50, 50, 860, 540).
    if(show_popup){

      windowRect = new Rect( popup_border_distance,popup_border_distance,Screen.width-(popup_border_distance*2),Screen.height-(popup_border_distance*2));
      // Window 0 is drawn by DoPopupWindow, which works in coordinates relative to the window.
      windowRect = GUI.Window(0, windowRect, DoPopupWindow, "");
    }

    // The hint label is centred horizontally with width 280, and on the older screens it sits 10
    // pixels lower.
    int text_space = 0;
    
    if(is_old_gen){
      text_space = Screen.height/2+10;
      style_string = "info_iphone";
    }
    else{
      text_space = Screen.height/2;
      style_string = "info_ipad";
    }

    if(show_touch_info)
      GUI.Label(new Rect(Screen.width/2-140,text_space,280,300), "touch Baby Ninja to entertain you", style_string);
  }



  /// <summary>
  /// OnGUI shows the window from the next GUI pass onward until the close button clears show_popup.
  /// </summary>
  public virtual void showPopup(string kind_of){
    window_kind = kind_of;
    show_popup = true;
  }

  /// <summary>
  /// The generation checks run in order, so is_old_gen wins if several flags are true; if none is
  /// true, the styles stay null and all offsets stay 0.
  /// </summary>
  public virtual void DoPopupWindow(int windowID){

    int text_space = 0;
    string headline_style = null;
    string subtext_style = null;

    int font_pos = 0;
    int font_pos2 = 0;

    //fonts für den popup daten setzen
    if(is_new_gen_ipad){
      text_space = 200;
      headline_style = "headline_ipad";

      subtext_style = "subtext_ipad";

      font_pos = 40;
      font_pos2 = 100;
    
    }

    if(is_new_gen){
      text_space = 200;
      headline_style = "headline_ipad";

      subtext_style = "subtext_ipad";

      font_pos = 40;
      font_pos2 = 100;
    }

    if(is_old_gen){
      text_space = 90;
      headline_style = "headline_iphone";

      subtext_style = "subtext_iphone";

      font_pos = 20;
      font_pos2 = 50;
    }

    // Each kind sets its own headline and subtext, and any other kind keeps the text shown last.
    if(window_kind == "CREDITS"){
      headline_text = "CREDITS";
    
      subtext_text = "Concept, Design & Realisation by\n Example Studio - Jane Doe\nwww.examplestudio.example\n\nInformations and news visit us\nwww.examplegame.example\n\nCopyright 2011 by Example Studio\nAll rights reserved";
    }

    if(window_kind == "MORE_GAMES"){
      headline_text = "MORE GAMES";
     
      subtext_text = "Hier Subtext News";
    }

    // Subtracting the border centres the label inside the window: with width 960 and border 50, x
    // = 480-50-140 = 290, so the 280-wide label spans 290 to 570 around the window centre at 430.
    GUI.Label(new Rect(Screen.width/2-popup_border_distance-140,font_pos,280,300), headline_text, headline_style);
    GUI.Label(new Rect(Screen.width/2-popup_border_distance-140,font_pos2,280,300), subtext_text, subtext_style);
    
    //close button
    if (GUI.Button(new Rect(Screen.width/2-popup_border_distance-50,Screen.height/2-popup_border_distance+text_space,100,30),"close")){
      show_popup = false;
    } 

  }

} //end class Baby
