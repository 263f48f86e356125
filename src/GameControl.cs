/*
 * Runs game flow and UI around the bird. The int state goes NONE, then READY after the start
 * sequence, PLAYING on the first tap, and GAMEOVER when BirdControl reports death. StartGame and
 * ContinueStartGame bring it back to READY. gameScore counts one round, while bestScore and
 * starScore persist in PlayerPrefs; stars pay for revives. StartGame locks the title buttons and
 * closes a curtain tween whose onFinished either continues setup or first shows an interstitial
 * ad. The ad-close event only sets a flag that Update handles later. The class also handles the
 * banner ad, volume cycling and the Google Play Games leaderboard.
 */
using UnityEngine;
using System.Collections;
using System;
using AnimationOrTween;
using GooglePlayGames;
using GoogleMobileAds.Api;
using UnityEngine.SocialPlatforms;

public class GameControl : MonoBehaviour {
	public const int STATE_NONE = 0;
	public const int STATE_READY = 1;
	public const int STATE_PLAYING = 2;
	public const int STATE_GAMEOVER = 3;

    /// <summary>
    /// playCnt must exceed this before an interstitial can appear, so the fourth play is the
    /// earliest.
    /// </summary>
    private const int AD_FREE_COUNTER = 3;

    /// <summary>
    /// Percent chance: Random.Range(0, 100) yields 0..99, and rolls of 80..99 qualify, which is 20
    /// of 100 values.
    /// </summary>
    private const int AD_SHOWING_RATE = 20; //광고 노출 기준율

    private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    private const string APP_URL = "http://play.google.com/store/apps/details?id=com.pellavan.game.cheepcheep"; 

    /// <summary>
    /// Stars deducted per revive; BirdControl revives only when the balance is at least this.
    /// </summary>
    public const int REVIVE_COST = 1000;

    public string GAME_VERSION;
	
	/// <summary>
	/// Indexed by setState's log message, so state must stay within 0..3.
	/// </summary>
	private string[] STATE_NAMES = new string[]{"STATE_NONE","STATE_READY","STATE_PLAYING","STATE_GAMEOVER"};
	
	[HideInInspector] public int state;
	
	private GameObject titleContainer, helpContainer, scoreContainer, gameOverUIContainer, hiyoringContainer, talkContainer;
	
	private GameObject hero;
	
	private UILabel lblLiveScore, lblBestScore, lblRecordScore;

    //점수 관련 변수

    private int gameScore = 0;
    /// <summary>
    /// Loaded from PlayerPrefs in Awake and written back only when a round beats it.
    /// </summary>
    private int bestScore;
    private TweenPosition tpCurtain;

	private UISprite newMedal, rewardTrophy;
	private AudioSource bgm;

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private AdRequest interstitialAdRequest;

    private bool isQuiting;
    private int playCnt = 0;

    /// <summary>
    /// isADReserved means this round's curtain callback is openFullAD. isADCanceled means that ad
    /// was not loaded. isRightAfterADClosed is set by the close handler and consumed once in
    /// Update.
    /// </summary>
    bool isADReserved;
    bool isADCanceled;
    bool isRightAfterADClosed = false;

    //화폐
    private UILabel lblStarScore;
    /// <summary>
    /// Star currency, persisted under "StarScore" when a round ends.
    /// </summary>
    private int starScore;
    private Transform uiRootTransform;

    //전체화면 충격 효과
    [HideInInspector]
    public GameObject shockPanel;

    //볼륨관련
    private float soundVolumne;
    /// <summary>
    /// Holds "forward" (stepping down) or "backward" (stepping up) and is persisted with the
    /// volume.
    /// </summary>
    private string soundVolumneDir;

    void Awake()
    {
        // -1 marks that no volume was saved, so a first launch gets full volume 1.0.
        soundVolumne = PlayerPrefs.GetFloat("vol", -1.0f);
        soundVolumneDir = PlayerPrefs.GetString("volDir", "forward");

        if (soundVolumne == -1f)
        {
            soundVolumne = 1.0f;
        }
        SetVolumneBtnSprite();
        AudioListener.volume = soundVolumne;

        
        // GetInt returns 0 when the key is missing.
        bestScore = PlayerPrefs.GetInt("bestScore");

        starScore = PlayerPrefs.GetInt("StarScore");
        
        print("##################### bestScore: "+bestScore);
        gameScore = 0;

        playCnt = 0;

		setState(STATE_NONE);
	}
	
	// Use this for initialization
	void Start () {
        GameObject.FindWithTag("Version").GetComponent<UILabel>().text = GAME_VERSION;
        uiRootTransform = GameObject.Find("UI Root").transform;

		hero = GameObject.FindWithTag("Player");
		
		lblLiveScore = GameObject.FindWithTag("Score").GetComponent<UILabel>();
		
		lblBestScore = GameObject.FindWithTag("BestScore").GetComponent<UILabel>();
		lblRecordScore = GameObject.FindWithTag("RecordScore").GetComponent<UILabel>();

        lblStarScore = GameObject.FindWithTag("StarCounter").GetComponent<UILabel>();


		titleContainer = GameObject.FindWithTag("TitleContainer");
		helpContainer = GameObject.FindWithTag("HelpContainer");
		scoreContainer = GameObject.FindWithTag("ScoreContainer");
		gameOverUIContainer = GameObject.FindWithTag("GameOverUIContainer");
		hiyoringContainer = GameObject.FindWithTag("HiyoringContainer");
		talkContainer = GameObject.FindWithTag("TalkContainer");

        
		// Once the game-over panel finishes sliding in, ShowHiyoring plays.
		gameOverUIContainer.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this, "ShowHiyoring"));


		tpCurtain = GameObject.FindWithTag("CurtainContainer").GetComponent<TweenPosition>();

		newMedal = GameObject.FindWithTag("NewScoreMedal").GetComponent<UISprite>();
		// The medal and trophy stay hidden until a round sets a new record.
		newMedal.enabled = false;
		rewardTrophy = GameObject.FindWithTag("TrophyReward").GetComponent<UISprite>();
		rewardTrophy.enabled = false;

        shockPanel = GameObject.FindWithTag("ShockPanel");
		
		bgm = this.gameObject.GetComponent<AudioSource>();


        //야간일 경우 텍스쳐 교체
        int hh = System.Convert.ToInt32(DateTime.Now.ToString("HH"));
        hh = 10;
        // Hours 21..23 or 0..8 select the night sprites.
        if (hh > 20 || (hh>=0 && hh<=8))
        { 
            Debug.Log("밤이다!!!");
            GameObject bgContainer = GameObject.FindWithTag("BackgroundContainer");

            bgContainer.transform.Find("sky").gameObject.GetComponent<UISprite>().spriteName = "tile_night";
            bgContainer.transform.Find("sky/bottomCloud").gameObject.GetComponent<UISprite>().spriteName = "far_light";

            bgContainer.transform.Find("grass").gameObject.GetComponent<UISprite>().spriteName = "grass_night";
            bgContainer.transform.Find("piller").gameObject.GetComponent<UISprite>().spriteName = "night_piller";

            NGUITools.SetActive(bgContainer.transform.Find("sky/clouds").gameObject, false);
            NGUITools.SetActive(bgContainer.transform.Find("sky/moon").gameObject, true);
        }

        setObstacleColor();
		
        // 도움 & 최고점수 표시
        ShowHelp(false);
        ShowScore(false);
		lblBestScore.text = bestScore.ToString();

        

        lblStarScore.text = starScore.ToString();


        // 배너 광고 생성
        bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
        // 광고 요청 생성
        AdRequest request = new AdRequest.Builder().Build();
        // 광고 로드 
        bannerView.LoadAd(request);
        // 광고 표시
        bannerView.Show();

        // 전면광고 생성 
        interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID"); 
        // 광고하 닫히면 이벤트 헨들러 지정
        interstitial.AdClosed += HandleAdClosed;
        // 광고 요청 생성
        interstitialAdRequest = new AdRequest.Builder().Build();

        // Preloaded so a later StartGame can show it; Update reloads it after each close.
        interstitial.LoadAd(interstitialAdRequest);

        bgm.Play();
    }

    /// <summary>
    /// Only sets a flag; the reload, button unlock and curtain opening happen in the next Update.
    /// </summary>
    void HandleAdClosed(object sender, EventArgs args)
    {
        Debug.Log(">>>>>>>>>>>>>> 전면광고 닫힘 완료!(HandleAdClosed)");
        isRightAfterADClosed = true;
    }
	
	// Update is called once per frame
	void Update () {
		//키입력
		if (Input.GetMouseButton(0)) {
			if (state == STATE_READY) {
				//READY -> PLAYING
				setState(STATE_PLAYING);
				// The bird moves to WALK at the same moment, which is what lets its Update accept
				// jumps.
				hero.GetComponent<BirdControl>().setState(BirdControl.STATE_WALK);
                NGUITools.SetActive(talkContainer, false);
				StageStart();
				
			}
		}
		// isQuiting keeps a second Escape press from destroying the ad objects again before the
		// app exits.
		if (Input.GetKeyDown (KeyCode.Escape) && !isQuiting) {  
            isQuiting = true;

            bannerView.Destroy();
            interstitial.Destroy();

			Application.Quit ();
		}

        // Reached only on ad rounds: ContinueStartGame left the curtain closed and the buttons
        // locked while the ad showed, so they are released here.
        if (isRightAfterADClosed) {
            Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>> Update에서 광고닫힌 직후 처리 실행!");
            // 필수입니다. 광고는 함수 호출시 한번만 노출 되기 때문에 다시 요청을 보내줘야 합니다.
            isRightAfterADClosed = false;
            interstitial.LoadAd(interstitialAdRequest);
			AllTitleButtonUnlock();
			OpenCurtain();
        }
	}
	
	
	/// <summary>
	/// Called by BirdControl when the bird dies without enough stars.
	/// </summary>
	public void ProcPlayerDead() {
		setState(STATE_GAMEOVER);
		lblRecordScore.text = gameScore+"";

		bool isNewRecord;
        if (gameScore>bestScore) {
            Debug.Log("최고점 갱신! "+bestScore+" => "+gameScore);

            lblBestScore.text = gameScore+"";

			//명예의 트로피 지급
			int diff = gameScore - bestScore;
			// Tier depends on the margin over the old best, which is at least 1 here: above 7
			// gold, 4..7 silver, 1..3 bronze. Example: best 10, score 15 gives diff 5, silver.
			if (diff > 7) {
				//Gold Trophy
				rewardTrophy.spriteName = "trophy_gold";
			} else if (diff <= 7 && diff >= 4) {
				//Silver Trophy
				rewardTrophy.spriteName = "trophy_silver";
			} else {
				//Bronze Trophy
				rewardTrophy.spriteName = "trophy_bronze";
			}

            bestScore = gameScore;
            PlayerPrefs.SetInt ("bestScore", bestScore);

			isNewRecord = true;
			newMedal.enabled = isNewRecord;
			rewardTrophy.enabled = isNewRecord;
		} else {
			isNewRecord = false;
			newMedal.enabled = isNewRecord;
			rewardTrophy.enabled = isNewRecord;
		}

        // The star balance, including any revive deductions this round, is saved at the end of
        // every round.
        PlayerPrefs.SetInt("StarScore", starScore);

        Debug.Log("ProcPlayerDead");
	    // Started by name, so the string must match the coroutine's method name.
	    StartCoroutine("ProcPlayerDeadContinue");
	}

    IEnumerator ProcPlayerDeadContinue()
    {
        // Waits 2.5 s before swapping the score display for the result panel.
        yield return new WaitForSeconds(2.5f);
        ShowScore(false);
        showResult(true);

        NGUITools.SetActive(talkContainer, true);
    }

    /// <summary>
    /// Respawns the bird and returns every ObstacleContainer to its initial position without
    /// starting movement.
    /// </summary>
    public void ResetGame()
    {
        Debug.Log("게임재시작 버튼 눌림");
        hero.GetComponent<BirdControl>().Respawn();

        GameObject[] obstacles = GameObject.FindGameObjectsWithTag("ObstacleContainer");
        foreach (GameObject obstacle in obstacles)
        {
            obstacle.GetComponent<Obstacle>().ResetPos();
        }
    }
	
	
	public void StartGame() {
        Debug.Log(">>>>>>>>>>>>>>>>>>> StartGame()");

        // playCnt is not persisted, so the ad-free count restarts with every launch.
        playCnt++;
        print(playCnt+"번째 플레이중...");

        AllTitleButtonLock();

        isADReserved = false;
        int ranValue = UnityEngine.Random.Range(0, 100);

        isADCanceled = false;

        // Example: on the fifth play a roll of 85 passes both tests (85 >= 80 and 5 > 3) and
        // reserves an ad; on the third play no roll can.
        if (ranValue >= 100 - AD_SHOWING_RATE && playCnt > AD_FREE_COUNTER)
        {
            isADReserved = true;
            // Each callback removes itself when it runs, so later curtain tweens do not fire it
            // again.
            tpCurtain.onFinished.Add(new EventDelegate(this, "openFullAD"));
        }
        else
        {
            tpCurtain.onFinished.Add(new EventDelegate(this, "ContinueStartGame"));
        }

         CloseCurtain();
	}

    /*
    인터스티셜 #2 (플레이 횟수 3번 이상, 20%) 
    인터스티셜 #2를 띄우는 조건은, 첫 실행 시에는 광고가 나오지 않도록 플레이 횟수가 3회 이상일 경우에만 나오도록 하고 조건은 (0~100)의 범위에서 난수 생성을 통해 80 이상일 경우(=20% 확률)로 합니다.
     */
    void openFullAD()
    {
        Debug.Log("광고 준비완료, 광고표시");
        tpCurtain.RemoveOnFinished(new EventDelegate(this, "openFullAD"));

        // If the ad is not loaded, isADCanceled makes ContinueStartGame open the curtain itself.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            isADCanceled = true;
            
        }

        // Setup continues behind the closed curtain whether or not the ad showed.
        ContinueStartGame();

    }


    void ContinueStartGame()
    {
        Debug.Log("ContinueStartGame()");
        // On ad rounds this callback was never registered, so there is nothing to remove.
        if (!isADReserved)
        {
            tpCurtain.RemoveOnFinished(new EventDelegate(this, "ContinueStartGame"));
        }

        showResult(false);
        NGUITools.SetActive(GameObject.FindWithTag("TitleContainer"), false);
        ShowHelp();

        hero.GetComponent<BirdControl>().MoveStartPos();
        hero.GetComponent<BirdControl>().Respawn();
        
        // Opens now unless an ad is actually showing; in that case Update opens it after
        // HandleAdClosed.
        if (!isADReserved || isADCanceled)
        { 
            OpenCurtain();
			AllTitleButtonUnlock();
        }
        // READY makes the next tap in Update start the round.
        setState(STATE_READY);
    }
	
	
	/// <summary>
	/// Zeroes the round score, shows the live score and sets the obstacles moving.
	/// </summary>
	public void StageStart() {
		ShowHelp(false);
		gameScore = 0;
		lblLiveScore.text = gameScore.ToString();
		
		ShowScore();
		ObsMoveStart();
	}


	/// <summary>
	/// Every obstacle is returned to its initial position before any starts; StartMove then adds a
	/// random height to each.
	/// </summary>
	private void ObsMoveStart() {
		GameObject[] obstacles = GameObject.FindGameObjectsWithTag("ObstacleContainer");
        foreach (GameObject obstacle in obstacles)
        {
            obstacle.GetComponent<Obstacle>().ResetPos();
        }

        foreach (GameObject obstacle in obstacles)
        {
            obstacle.GetComponent<Obstacle>().StartMove();
        }
	}

    /// <summary>
    /// Called by BirdControl for each enabled ScoreZone it enters while walking.
    /// </summary>
    public void addScore()
    {
        gameScore++;
        lblLiveScore.text = gameScore.ToString();
    }
	
	private void setObstacleColor() {
		// The int overload returns 0..3, one value per case.
		int colorCode = UnityEngine.Random.Range(0,4);
        Debug.Log("기둥색상: " + colorCode);

        string spriteName = "obs_D";
		switch (colorCode) {
		case 0:
			spriteName = "obs_A";
			break;
		case 1:
			spriteName = "obs_B";
			break;
		case 2:
			spriteName = "obs_C";
			break;
		case 3:
			spriteName = "obs_D";
			break;
		}

        spriteName = "obs_E";

		// Applies to every object tagged Obstacle that exists when Start runs.
		GameObject[] obstacles = GameObject.FindGameObjectsWithTag("Obstacle");
        foreach (GameObject obstacle in obstacles)
        {
            obstacle.GetComponent<UISprite>().spriteName = spriteName;
        }
	}

	private void AllTitleButtonLock() {
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("TitleButton");
		foreach (GameObject button in buttons) {
			button.GetComponent<UIButton>().enabled = false;
		}
	}

	private void AllTitleButtonUnlock() {
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("TitleButton");
		foreach (GameObject button in buttons) {
			button.GetComponent<UIButton>().enabled = true;
		}
	}

	
	public void setState(int newState) {
        Debug.Log("GameControl state changed: " + STATE_NAMES[state] + " to " + STATE_NAMES[newState]);
		state = newState;
	}

	/// <summary>
	/// Hiding also pulls back the Hiyoring panel that ShowHiyoring slid in after the result tween.
	/// </summary>
	private void showResult(bool isShow = true) {
		if (isShow) {
			gameOverUIContainer.GetComponent<TweenPosition>().PlayForward();
		} else {
			gameOverUIContainer.GetComponent<TweenPosition>().ResetToBeginning();
			hideHiyoring();
		}
	}

	private void ShowHiyoring() {
		hiyoringContainer.GetComponent<TweenPosition>().PlayForward();
	}
	
	private void hideHiyoring() {
		hiyoringContainer.GetComponent<TweenPosition>().ResetToBeginning();
	}

	private void ShowScore(bool isShow = true) {
		NGUITools.SetActive(scoreContainer, isShow);
	}
	
	private void ShowHelp(bool isShow = true) {
		NGUITools.SetActive(helpContainer, isShow);
	}

	private void OpenCurtain() {
		// The curtain opens by playing its tween in reverse and closes by playing it forward; the
		// callbacks StartGame adds hang on that tween.
		tpCurtain.PlayReverse();
	}
	
	private void CloseCurtain() {
		tpCurtain.PlayForward();
	}
    
	/***************** Google Play Games *******************/

    void initGooglePlay()
	{
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		
		// On success this submits the best score and opens the board; on failure nothing happens.
		Social.localUser.Authenticate((bool success) => {
			if (success) {
                submitBestScore(bestScore);
                PlayGamesPlatform.Instance.ShowLeaderboardUI(LEADERBOARD_ID);
			}
		});
	}

    void submitBestScore(int score)
    {
        Social.ReportScore(score, LEADERBOARD_ID, (bool success) => {
        });
    }

    public void openLeaderboard()
    {
        // A signed-out user goes through initGooglePlay, which does the same after a successful
        // sign-in.
        if (Social.localUser.authenticated )
        {
            submitBestScore(bestScore);
            PlayGamesPlatform.Instance.ShowLeaderboardUI(LEADERBOARD_ID);
        }
        else {
            //Log in to Google Play Games...
            initGooglePlay();
        }
    }

    public void openRate()
    {
        Application.OpenURL(APP_URL);
    }

    //화폐 얻기
    public void AddStarScore(int value)
    {
        // The value may be negative; ProcRevive passes -REVIVE_COST, so 1200 becomes 200.
        this.starScore += value;
        
        lblStarScore.text = starScore.ToString();
    }

    public void ProcRevive()
    {
        AddStarScore(REVIVE_COST*-1);

        StartCoroutine("PlayReviveEffectContinue");
    }


    /// <summary>
    /// Particles start at once, and the TinkerBell tween follows 0.5 s later. The z reset runs now
    /// and again from the tween's onFinished.
    /// </summary>
    IEnumerator PlayReviveEffectContinue()
    {
        GameObject tb = GameObject.FindWithTag("TinkerBell");
        tb.GetComponent<ParticleSystem>().Play();

        yield return new WaitForSeconds(0.5f);
        tb.GetComponent<TweenTransform>().PlayForward();

        ResetTinkderBellLayerDepth();
        tb.GetComponent<TweenTransform>().onFinished.Add(new EventDelegate(this, "ResetTinkderBellLayerDepth"));

        
    }

    public void ShockWorld()
    {
        // The first call enables the tween, which starts it; later calls replay it forward.
        // ResetShockPanel disables it and zeroes alpha, so the next call takes the enable branch
        // again.
        if (shockPanel.GetComponent<TweenAlpha>().enabled)
        {
            shockPanel.GetComponent<TweenAlpha>().PlayForward();
        }
        else
        {
            shockPanel.GetComponent<TweenAlpha>().enabled = true;
        }
    }

    public void ResetShockPanel()
    {
        shockPanel.GetComponent<TweenAlpha>().enabled = false;
        shockPanel.GetComponent<TweenAlpha>().ResetToBeginning();
        shockPanel.GetComponent<UIWidget>().alpha = 0;
    }

    /// <summary>
    /// About 0.6 s later the coroutine stops the TinkerBell effect, moves it back under UI Root and
    /// calls BirdControl.Revive, which returns the bird to WALK.
    /// </summary>
    public void ReviveHero()
    {
        StartCoroutine("ResetReviveEffect");
    }

    IEnumerator ResetReviveEffect()
    {
        Debug.Log("ResetReviveEffect");
        GameObject tb = GameObject.FindWithTag("TinkerBell");

        yield return new WaitForSeconds(0.6f);
        tb.GetComponent<ParticleSystem>().Stop();
        tb.GetComponent<TweenTransform>().ResetToBeginning();

        tb.transform.parent = uiRootTransform;
        ResetTinkderBellLayerDepth();


        hero.GetComponent<BirdControl>().Revive();
    }

    void ResetTinkderBellLayerDepth() {
        GameObject tb = GameObject.FindWithTag("TinkerBell");
        
        // Keeps x and y and sets local z to -100.
        tb.transform.localPosition = new Vector3(tb.transform.localPosition.x, tb.transform.localPosition.y, -100);
    }

    public int getStarScore()
    {
        return starScore;
    }

    private void SetVolumneBtnSprite()
    {
        string sprNamePrefix = "btn_vol_";

        // Example: volume 0.75 gives 75 and sprite "btn_vol_75"; steps of 0.25 give names ending
        // in 0, 25, 50, 75 or 100.
        int v = System.Convert.ToInt32(soundVolumne * 100);

        print("prefix: " + sprNamePrefix + v);

        GameObject[] buttons = GameObject.FindGameObjectsWithTag("VolButton");
        foreach (GameObject button in buttons)
        {
            button.GetComponent<UISprite>().spriteName = sprNamePrefix + v;
            button.GetComponent<UIButton>().normalSprite = sprNamePrefix + v;
        }
    }

    public void ChangeSoundVolumne()
    {
        // Ping-pong cycle: 1.0, 0.75, 0.5, 0.25, 0, then a step below 0 flips to 0.25 backward,
        // climbing to 1.0, and a step past 1 flips to 0.75 forward.
        if (soundVolumneDir.Equals("forward"))
        {
            soundVolumne -= 0.25f;
            if (soundVolumne < 0)
            {
                soundVolumne = 0.25f;
                soundVolumneDir = "backward";
            }
        }
        else
        {
            soundVolumne += 0.25f;
            if (soundVolumne > 1)
            {
                soundVolumne = 0.75f;
                soundVolumneDir = "forward";
            }
        }
  
        // Both values are saved so that Awake restores the position and direction of the cycle.
        PlayerPrefs.SetFloat("vol", soundVolumne);
        PlayerPrefs.SetString("volDir", soundVolumneDir);

        AudioListener.volume = soundVolumne;

        SetVolumneBtnSprite();
    }

    public void RemoveStory()
    {
        NGUITools.SetActive(titleContainer.transform.Find("story").gameObject, false);
    }

    public void OnClickStory()
    {
        // Disables the story button and starts its fade; RemoveStory deactivates the same story
        // object.
        titleContainer.transform.Find("story").gameObject.GetComponent<UIButton>().enabled = false;
        titleContainer.transform.Find("story").gameObject.GetComponent<TweenAlpha>().enabled = true;
    }


    
}
