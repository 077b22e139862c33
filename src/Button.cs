/*
 * Routes clicks from every listed UI button to ClickEvent, which acts on the clicked object's
 * name: it feeds attack and skill input to the player, slides menu panels through the Tween array,
 * pages and saves the character choice, toggles sound settings, and sends ad, store and event
 * calls to the SDK. Awake caches component lookups and Start wires the listeners, restores
 * CharacterPage and registers banners and the SDK callback, so the handlers depend on both having
 * run. The Main flag decides whether the character panel pairs with Tween[0] or Tween[3].
 */
using UnityEngine;

public class Button : MonoBehaviour {
	
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";
	public  const string moreapps = "moreapps";
	public EvsarixController callback;
	public TimberAchievement Google;
	public Character Player;
	public GameObject FadeAni;
	public GameObject[] button;
	public UIPlayTween[] Tween;
	public ChangeCharacter Char;
	public int CharacterPage;
	public AudioSource ButtonSound;
	public AudioSource BGM;
	public SoundCheck sound;
	public int TotalChar; 
	public string[] Languages;
	public const string productPackage = "removead"; 

	private bool Main;
	private bool Playing;
	private Fade FPlay;
	private ButtonTextureAnimation Att;
	private ButtonTextureAnimation Ski;
	private ChangeCharacter Cha;

	// Use this for initialization
	void Awake ()
	{
			// Any stored RemoveAd key hides button[7]; the same key also suppresses the banner
			// report in Start.
			if(PlayerPrefs.HasKey("RemoveAd"))
			{
					button[7].SetActive(false);
			}
			Playing = false;
			FPlay = FadeAni.GetComponent<Fade>();
			// Elements 0 and 1 of button must carry ButtonTextureAnimation; the Attack and Skill
			// cases flash them through these cached references.
			Att = button[0].GetComponent<ButtonTextureAnimation>();
			Ski = button[1].GetComponent<ButtonTextureAnimation>();
			Cha = Player.GetComponent<ChangeCharacter>();
	}
	
	void Start () { 
		for(int i = 0; i < button.Length; i++)
		{
				// Handlers are chosen by GameObject name, so renaming a button in the scene drops
				// its clicks into the default case.
				UIEventListener.Get(button[i]).onClick += ClickEvent;
		}
		// A missing key is written as 0 here so the saved page and this field start in step.
		if(!PlayerPrefs.HasKey("CharacterPage"))
		{
				PlayerPrefs.SetInt("CharacterPage",0);
				CharacterPage = 0;
		}
		else
		{
				CharacterPage = PlayerPrefs.GetInt("CharacterPage");
		}
		
		Evsarix.Takeover.Takeovers.ShowBuiltinUI = true;
		Evsarix.BannerAd.BannerAds.RegisterBannerAd( Evsarix.BannerAd.BannerSize.Size728x90 );
		Evsarix.BannerAd.BannerAds.RegisterBannerAd( "banner", Evsarix.BannerAd.BannerSize.Size320x50 );
		callback = new EvsarixController();
		Evsarix.Evsarix.AddCallback(callback);
		if(!PlayerPrefs.HasKey("RemoveAd"))
		{
				Evsarix.AppEvent.AppEvents.Report("banner");
		}
	}
	
	// Update is called once per frame
	void Update () {
	   	
	}
	
	public void ClickEvent( GameObject g )
	{
		// Setting control to 1 makes the click sound play at the end; Login, Attack, Skill, BGM_B,
		// SFX_B and unknown names leave it 0 and stay silent.
		int control = 0;
		switch(g.name)
		{
				case "Login":
						Google.Log(0);
						break;
				case "Yes":
						control = 1;
						Application.Quit();
						break;
				case "No":
						control = 1;
						BackKey.instance.Cancel();
						break;
				case "Attack":
						Player.button_function(1);
						Att.StartAni();
						break;
				case "Skill":
						Player.button_function(2);
						Ski.StartAni();
						break;
				case "TouchToStart":
						control = 1;
						FadeAni.renderer.enabled = true;
						// Background music is started here only when FPlay.Round is above zero.
						if(FPlay.Round > 0) 
						{
							BGM.Play();
						}
						// Main records that the game screen was reached through TouchToStart;
						// Character and Select then swap panels with Tween[3] instead of Tween[0],
						// until Back2 clears it.
						Main = true;
						FPlay.control = 1;
						Tween[0].gameObject.SetActive(true);
						Tween[0].playDirection = AnimationOrTween.Direction.Forward;
						Tween[0].Play(true);
						Playing = true;
						break;
				case "Play":
						control = 1;
						FadeAni.renderer.enabled = true;
						if(FPlay.Round > 0) 
						{
							BGM.Play();
						}
						FPlay.control = 1;
						Tween[3].playDirection = AnimationOrTween.Direction.Reverse;
						Tween[3].Play(true);
						break;
				case "LeaderBoard":
						control = 1;
						Google.Log(1);
						control = 1;
						Social.ShowLeaderboardUI();
						break;
				case "Achievement":
						control = 1;
						Google.Log(2);
						control = 1;
						Social.ShowAchievementsUI();
						break;
				case "PrivacyPolicy":
						control = 1;
						Evsarix.AppEvent.AppEvents.Report("PrivacyPolicy_Android");
						break;
				case "MoreGames":
						control = 1;
						Evsarix.AppEvent.AppEvents.Report(moreapps);
						break;
				case "Character":
						control = 1;
						if(!Main)
						{
								// The character panel opens only while the TweenPosition on
								// Tween[2] is idle, and Option checks Tween[1] the same way, so
								// the two panels are not slid in together.
								if(!Tween[2].gameObject.GetComponent<TweenPosition>().enabled)
								{
									Tween[1].gameObject.SetActive(true);
									Tween[0].playDirection = AnimationOrTween.Direction.Forward;
									Tween[1].playDirection = AnimationOrTween.Direction.Forward;
									Tween[0].Play(true);
									Tween[1].Play(true);
								}
						}
						else
						{
								Tween[1].gameObject.SetActive(true);
								Tween[3].playDirection = AnimationOrTween.Direction.Reverse;
								Tween[1].playDirection = AnimationOrTween.Direction.Forward;
								Tween[3].Play(true);
								Tween[1].Play(true);								
						}
						break;
				case "Select_Left":
						control = 1;
						// Paging wraps around: with TotalChar 4, Select_Left from page 0 goes to 3
						// and Select_Right from page 3 goes back to 0.
						if(CharacterPage > 0)
						{
								CharacterPage--;
						}
						else
						{
								CharacterPage = TotalChar-1;
						}
						break;
				case "Select_Right":
						control = 1;
						if(CharacterPage < TotalChar-1)
						{
								CharacterPage++;
						}
						else
						{
								CharacterPage = 0;
						}
						break;
				case "Select":
						control = 1;
						// The page is saved before Cha.Change because Change reads the page from
						// PlayerPrefs, not from this field; swapping the order would show the
						// previously saved character.
						PlayerPrefs.SetInt("CharacterPage", CharacterPage);
						Debug.Log(PlayerPrefs.GetInt("CharacterPage"));
						Cha.Change();
						if(!Main)
						{
							Tween[0].gameObject.SetActive(true);
							Tween[0].playDirection = AnimationOrTween.Direction.Reverse;
							Tween[1].playDirection = AnimationOrTween.Direction.Reverse;
							Tween[0].Play(true);
							Tween[1].Play(true);
						}
						else
						{
							Tween[3].gameObject.SetActive(true);
							Tween[3].playDirection = AnimationOrTween.Direction.Forward;
							Tween[1].playDirection = AnimationOrTween.Direction.Reverse;
							Tween[3].Play(true);
							Tween[1].Play(true);
						}
						break;
				case "RemoveAd":
						control = 1;
						Evsarix.VirtualStore.VirtualStore.Purchase(productPackage);
						Evsarix.VirtualStore.VirtualStore.Restore();
		
						break;
				case "Option":
						control = 1;
						if(!Tween[1].gameObject.GetComponent<TweenPosition>().enabled)
						{
								Tween[2].gameObject.SetActive(true);
								Tween[0].playDirection = AnimationOrTween.Direction.Forward;
								Tween[2].playDirection = AnimationOrTween.Direction.Forward;
								Tween[0].Play(true);
								Tween[2].Play(true);
						}
						break;
				case "Back":
						control = 1;
						Tween[0].gameObject.SetActive(true);
						Tween[0].playDirection = AnimationOrTween.Direction.Reverse;
						Tween[2].playDirection = AnimationOrTween.Direction.Reverse;
						Tween[0].Play(true);
						Tween[2].Play(true);
						break;
				case "Back2":
						control = 1;
						Tween[0].gameObject.SetActive(true);
						Tween[3].playDirection = AnimationOrTween.Direction.Reverse;
						Tween[0].playDirection = AnimationOrTween.Direction.Reverse;
						Tween[3].Play(true);
						Tween[0].Play(true);
						Main = false;
						break;
				case "CustomerSupport":
						control = 1;
						Evsarix.AppEvent.AppEvents.Report("customersupport");
						break;
				case "BGM_B":
					
						// GetInt returns 0 for a missing key, so the first press with no saved
						// setting stores 1 and turns the music on.
						if(PlayerPrefs.GetInt("sound_bgm") == 1)
						{
							PlayerPrefs.SetInt("sound_bgm", 0);
							sound.Off(SoundName.BGM);
						}
						else
						{
							PlayerPrefs.SetInt("sound_bgm", 1);
							sound.On(SoundName.BGM);
						}
						break;
				case "SFX_B":
					
						// The effects toggle follows the same rule, keyed by "sfx".
						if(PlayerPrefs.GetInt("sfx") == 1)
						{
							PlayerPrefs.SetInt("sfx", 0);
							sound.Off(SoundName.ButtonSound);
						}
						else
						{
							PlayerPrefs.SetInt("sfx", 1);
							sound.On(SoundName.ButtonSound);
						}
						break;
				default:
						break;
		}
		if(control == 1){
			ButtonSound.Play();
		}
	}
	
	/// <summary>
	/// Reports whether the SDK has a takeover under the moreapps name, logging the same query
	/// first.
	/// </summary>
	public bool HasMoreapps(){
		Debug.Log(">>>>>> M3Wrapper: HasMoreapps");
 		Debug.Log(Evsarix.Takeover.Takeovers.HasTakeover(moreapps));
		return Evsarix.Takeover.Takeovers.HasTakeover(moreapps);
	}
	
	public void ShowMoreApps(){
		Evsarix.AppEvent.AppEvents.Report(moreapps);
	}
	
	public void ShowCustomerSupport(){
		Debug.Log(">>>> M4: ShowCustomerSupport()");
		Evsarix.AppEvent.AppEvents.Report("customersupport");
	}
	
	/// <summary>
	/// The featured event is reported only for players without the RemoveAd key.
	/// </summary>
	public void chat(){
		if(!PlayerPrefs.HasKey("RemoveAd"))
		{
				Evsarix.AppEvent.AppEvents.Report("featured");
		}
	}
	
	/// <summary>
	/// Each stage method only reports the event of the same name.
	/// </summary>
	public void stage3(){
		Evsarix.AppEvent.AppEvents.Report("stage3");
	}
	public void stage5(){
		Evsarix.AppEvent.AppEvents.Report("stage5");
	}
	
	public void stage10(){
		Evsarix.AppEvent.AppEvents.Report("stage10");
	}
}
