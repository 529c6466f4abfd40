/*
 * Drives one run of a side-scrolling driving game from the player object. Update turns the current
 * Power into a forward ConstantForce2D, limits the body's tilt and shows the distance, which is
 * world x divided by 3, in metres. FixedUpdate runs the wind and rain cycles and the 15-second
 * rocket, magnet and shield timers, drains energy and ends the run. Road pieces are chained under
 * the "Roads" object by CreateNewPart, which hits on "Mar" markers call again, so the road grows
 * as the player drives. Touch handlers read taps as jumps, downward swipes as passenger pickups
 * and upward swipes as drop-offs, sharing CarrierMode, PassengerType, PassNumber and HousesFlag
 * with the trigger callbacks and the road builder.
 */
using AssemblyCSharp;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CurvedWorld;
using VacuumShaders.CurvedWorld;
using UnityEngine.SceneManagement;
using CurvedWorld.Example;


/// <summary>
/// Component on the player car; the Inspector fields hold the prefabs, UI references and tuning
/// values read below.
/// </summary>
public class GamePlay : MonoBehaviour
{

    /// <summary>
    /// Sound root, found by the name "S&amp;M" in Start. Its children are used by index: 0 menu
    /// clicks, 1 object sounds, 2 holds the two weather sound players, 3 game music, 4 AkinSounds,
    /// 5 OtherCharacterSounds. Every sound call relies on Start having found it.
    /// </summary>
    private GameObject SoundAndMusic;

    /// <summary>
    /// Road piece prefabs, picked at random by CreateNewPart with Random.Range(0, Length), so a
    /// pool needs at least one prefab whenever it is drawn from. RoadRain is used while RainMode is
    /// on.
    /// </summary>
    public Transform[] RoadNormal;
    public Transform[] RoadRain;
    public Transform[] RoadPassenger;
    /// <summary>
    /// House pieces for passenger types "1", "2" and "3"; one is placed as the first piece after a
    /// pickup so a drop-off zone follows.
    /// </summary>
    public Transform HousesPrefab1;
    public Transform HousesPrefab2;
    public Transform HousesPrefab3;
    /// <summary>
    /// Newest road piece; each next piece is set 81.78 local units to its right under "Roads".
    /// </summary>
    public Transform LastCreatedObject;
    private bool CreatorFlag;
    public float Speed;

    public WheelJoint2D[] ComponentList;
    public GameObject Paralax1;
    public Renderer Builds;
    public Renderer Sky;
    public Renderer Clouds;
    public Text ScoreText;
    public Text CoinText;

    private GameObject MainCam;
    public Image EnergyBar;

    /// <summary>
    /// True from a jump until the body touches an EdgeCollider2D, which blocks a second jump in the
    /// air. Being static, it keeps its value across scene loads, so Start clears it.
    /// </summary>
    public static bool IsBouncing = false;

    /// <summary>
    /// Forward force applied along local x in Update while EnergyPower is above 10. FixedUpdate
    /// eases it toward TargetPower: 60 during a rocket, StandardSpeed otherwise.
    /// </summary>
    public float Power;
    public float TargetPower;
    /// <summary>
    /// Shown energy, eased toward TargetEnergyPower on each physics step; the bar is full at 50,
    /// since its fill is EnergyPower / 50.
    /// </summary>
    public float EnergyPower;
    /// <summary>
    /// Energy the run is heading toward. It drains 1/3 per second outside rocket mode, loses 5 per
    /// hit or lost passenger, gains up to a cap of 50 per delivery and is clamped at 0. At 0 the
    /// car loses drive, and the run ends once it stops.
    /// </summary>
    public float TargetEnergyPower;
    public bool PowerChangeFlag;

    /// <summary>
    /// True while a passenger is on board. It switches CreateNewPart to house, rain and normal
    /// pieces, switches the trigger callbacks to drop-off checks and makes an upward swipe a
    /// drop-off.
    /// </summary>
    public bool CarrierMode;
    public float PassengerRange;
    /// <summary>
    /// One-character passenger type, "1" to "3". It picks the house prefab, the drop-off zone (a
    /// name starting with the same digit), the clone left behind and the character sprite.
    /// </summary>
    private string PassengerType = string.Empty;
    public GameObject Passenger;
    /// <summary>
    /// Distance in world units, rewritten from the player's x in every Update, plus 326 in the
    /// Tutorial scene. Metres are this value divided by 3, truncated.
    /// </summary>
    public float FirstPositionX;

    public Button PowerButton;

    /// <summary>
    /// False right after a pickup, so the next CreateNewPart places the house for PassengerType; it
    /// is then true until the next pickup.
    /// </summary>
    public bool HousesFlag;
    /// <summary>
    /// Allows one distance board. It is cleared when a board is made and set again 0.5 seconds
    /// later by BoardShowDelay, so a board isn't made on every physics step spent at the same 100 m
    /// mark.
    /// </summary>
    public bool BoardFlag = true;

    private float TouchYDelta;
    private float TouchForJump;

    public GameObject PassMarker;

    public GoogleAnalyticsV3 googleAnalytics;
    public string LevelName;

    /// <summary>
    /// Set to the passenger type while the player is inside the matching drop-off zone, and back to
    /// 0 on leaving it or on pickup. An upward swipe counts as a delivery only when this is not 0.
    /// </summary>
    int PassNumber;

    //UI Panels
    public Text MaxScore;


    /// <summary>
    /// Energy bar object, found by name in Start; its Animator receives the Crash and Buff triggers
    /// and the Alert bool.
    /// </summary>
    private GameObject EneryBarUI;

    private bool TutorialFlag = true;
    /// <summary>
    /// Tutorial stage: 1 is the jump prompt, 2 after the jump, 3 the pickup prompt, 4 after a
    /// pickup or once the tutorial is finished, 5 the drop-off prompt. The markers in
    /// OnTriggerEnter2D raise it, and the touch handlers move it on.
    /// </summary>
    private int TutorialIndex = 0;

    public GameObject TutorialObject;

    /// <summary>
    /// Screen y of the touch when the press began; it is the reference point for the 40-pixel swipe
    /// threshold.
    /// </summary>
    private float TouchPos_Jump;
    /// <summary>
    /// Gesture state of the current press: 1 after the press, 2 after an upward swipe, 3 after a
    /// downward swipe. A tap jumps only while this is still 1, so a swipe doesn't also jump.
    /// </summary>
    private int EventIndex;

    /// <summary>
    /// Passenger in reach, from OnTriggerStay2D or the Tutorial22 marker, that a downward swipe
    /// picks up. After a pickup it still points at the carried passenger until a drop-off or a loss
    /// clears it.
    /// </summary>
    private GameObject ThisPassenger;

    private bool SwipeDownFlag = false;

    /// <summary>
    /// Four versions of the character. ChangeCharacter shows one of them by its SpriteRenderer,
    /// while SetCharacterAnimation and ResetAnimationTriggers address all four animators alike.
    /// </summary>
    public GameObject Akin;
    public GameObject Akin_Basri;
    public GameObject Akin_Hayri;
    public GameObject Akin_Sevim;
    int CharacterIndex = 0;

    public GameObject PauseButton;
    public GameObject PausePanel;
    public GameObject GameOverPanel;

    /// <summary>
    /// Power-up state. Each timer is set to 15 seconds when its power starts and counts down in
    /// FixedUpdate, which clears the mode at 0; the filled images show timer / 15.
    /// </summary>
    public bool RocketMode;
    public float RocketTimer;
    public bool MagnetMode;
    public float MagnetTimer;
    public bool ShieldMode;
    public float ShieldTimer;

    /// <summary>
    /// Coins picked up this run and passengers delivered; each delivery is worth 100 in the
    /// end-of-run subtotal.
    /// </summary>
    private int CoinScore;
    private int HelpScore;

    //Powers UI
    public Button RocketButton;
    public Button MagnetButton;
    public Button ShieldButton;

    //Power Counts
    private int PurchasedShield;
    /// <summary>
    /// Local copies of the purchased power counts, reloaded from PlayerPrefs by
    /// CheckPurchasedPowers.
    /// </summary>
    private int PurchasedMagnet;
    private int PurchasedRocket;

    //Power Images UI
    public GameObject RocketImage;
    public GameObject ShieldImage;
    public GameObject MagnetImage;

    //Power Images Clicked UI
    public Image RocketFilledImage;
    public Image ShieldFilledImage;
    public Image MagnetFilledImage;

    /// <summary>
    /// Set when a magnet starts so that, once the magnet timer ends, FixedUpdate switches off the
    /// Magnetic components on the road a single time.
    /// </summary>
    private bool MagnetCheckFlag;

    /// <summary>
    /// Rain state; RainTimer counts down to the next switch between rain and dry.
    /// </summary>
    public bool RainMode;
    public float RainTimer;

    /// <summary>
    /// Wind state: 0 is calm, and 1 or -1 is a gust that adds or subtracts 5 from StandardSpeed;
    /// the change is undone when the gust ends.
    /// </summary>
    public int WindPosition;
    public float WindTimer;

    /// <summary>
    /// Base target for Power outside rocket mode; wind gusts shift it by 5.
    /// </summary>
    public float StandardSpeed;

    private bool MaxScoreFlag;

    /// <summary>
    /// Passenger prefabs left at the roadside when a passenger is dropped off or lost, placed at
    /// the player's x, y 0, z 5.
    /// </summary>
    public GameObject CloneBasri;
    public GameObject CloneHayri;
    public GameObject CloneSevim;

    /// <summary>
    /// End-of-run panel texts, filled in by FixedUpdate when the run ends.
    /// </summary>
    public Text GO_Coins;
    public Text GO_Distance;
    public Text GO_Helps;
    public Text GO_SubTotal;
    public Text GO_TotalCoin;
    public Text GO_HighScore;


    /// <summary>
    /// Runs before Start, so the power buttons are in place before the first frame.
    /// </summary>
    void Awake()
    {

        // The left-handed setting moves the three power buttons to the left side of the screen,
        // keeping their heights.
        if (PlayerPrefs.GetInt("LeftHand") == 1)
        {
            PowerButton.gameObject.transform.localPosition = new Vector3(-311, PowerButton.gameObject.transform.localPosition.y, 0);
            MagnetButton.gameObject.transform.localPosition = new Vector3(-238, MagnetButton.gameObject.transform.localPosition.y, 0);
            ShieldButton.gameObject.transform.localPosition = new Vector3(-163, ShieldButton.gameObject.transform.localPosition.y, 0);
        }
        else
        {
            PowerButton.gameObject.transform.localPosition = new Vector3(174, PowerButton.gameObject.transform.localPosition.y, 0);
            MagnetButton.gameObject.transform.localPosition = new Vector3(248, MagnetButton.gameObject.transform.localPosition.y, 0);
            ShieldButton.gameObject.transform.localPosition = new Vector3(322, ShieldButton.gameObject.transform.localPosition.y, 0);
        }



        // Requests 60 frames per second. Update's per-frame steps, such as the 0.5 force decay at
        // zero energy, run at that rate when it is met.
        Application.targetFrameRate = 60;

    }

    /// <summary>
    /// Places a distance sign 100 metres ahead of the metre value passed in, at world x = metres *
    /// 3. Example: CurrentPosX 200 puts a "300Mt" sign at x 900.
    /// </summary>
    private void CreateNewBoard(float CurrentPosX)
    {

        GameObject Board = Instantiate(Resources.Load<GameObject>("Distance"));
        if (Application.loadedLevelName == "Tutorial")
        {
            // In the Tutorial, distance has 326 units (about 108 metres) added, so 108 is taken
            // off here to bring the sign near its labelled distance.
            Board.transform.position = new Vector3(((CurrentPosX - 108 + 100) * 3f), Board.transform.position.y, Board.transform.position.z);
            Board.transform.GetChild(1).GetComponent<TextMesh>().text = CurrentPosX + 100 + "Mt";
        }
        else
        {
            Board.transform.position = new Vector3(((CurrentPosX + 100) * 3f), Board.transform.position.y, Board.transform.position.z);
            Board.transform.GetChild(1).GetComponent<TextMesh>().text = CurrentPosX + 100 + "Mt";
        }

        // The caller has cleared BoardFlag; this coroutine sets it again after half a second.
        StartCoroutine(BoardShowDelay());

    }

    /// <summary>
    /// Toggles pause. Only a time scale of exactly 1 pauses; any other scale, including the 0.1
    /// slow motion from Escape, resumes at 1. Pausing also pauses both weather sound players and
    /// the music, and swaps the HUD for the pause panel.
    /// </summary>
    public void PausePlay()
    {

        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
            SoundAndMusic.transform.GetChild(2).GetChild(0).gameObject.GetComponent<WeaterSounds>().PauseSound(true);
            SoundAndMusic.transform.GetChild(2).GetChild(1).gameObject.GetComponent<WeaterSounds>().PauseSound(true);
            SoundAndMusic.transform.GetChild(3).GetComponent<GameMusics>().PauseSound(true);
            PausePanel.SetActive(true);
            PauseButton.transform.parent.gameObject.SetActive(false);
            EnergyBar.transform.parent.parent.gameObject.SetActive(false);
            RocketButton.gameObject.SetActive(false);
            MagnetButton.gameObject.SetActive(false);
            ShieldButton.gameObject.SetActive(false);
        }
        else
        {
            Time.timeScale = 1;
            SoundAndMusic.transform.GetChild(2).GetChild(0).gameObject.GetComponent<WeaterSounds>().PauseSound(false);
            SoundAndMusic.transform.GetChild(2).GetChild(1).gameObject.GetComponent<WeaterSounds>().PauseSound(false);
            SoundAndMusic.transform.GetChild(3).GetComponent<GameMusics>().PauseSound(false);
            PausePanel.SetActive(false);
            PauseButton.transform.parent.gameObject.SetActive(true);
            EnergyBar.transform.parent.parent.gameObject.SetActive(true);
            RocketButton.gameObject.SetActive(true);
            MagnetButton.gameObject.SetActive(true);
            ShieldButton.gameObject.SetActive(true);
        }
        // The click plays in both branches.
        SoundAndMusic.transform.GetChild(0).gameObject.GetComponent<MenuSounds>().PlaySound(0);

    }

    /// <summary>
    /// Spends one rocket. The count is saved before CheckPurchasedPowers because that method
    /// reloads the counts from PlayerPrefs and would otherwise bring back the old number.
    /// </summary>
    public void ButtonRocket()
    {
        //Rocket için bazı fonksiyonlar derhal çağrılıyor
        PurchasedRocket--;
        PlayerPrefs.SetInt("PurchasedRocket",PurchasedRocket);
        UseRocket();
        CheckPurchasedPowers();


    }

    /// <summary>
    /// Same order as ButtonRocket: decrement, save, start the magnet, then refresh the buttons.
    /// </summary>
    public void ButtonMagnet()
    {
        PurchasedMagnet--;
        PlayerPrefs.SetInt("PurchasedMagnet", PurchasedMagnet);
        UseMagnet();        
        CheckPurchasedPowers();
    }

    /// <summary>
    /// Same order as ButtonRocket, for the shield.
    /// </summary>
    public void ButtonShield()
    {
        PurchasedShield--;
        PlayerPrefs.SetInt("PurchasedShield", PurchasedShield);
        UseShield(); 
        CheckPurchasedPowers();
    }

    /// <summary>
    /// Reloads the three power counts and updates each button: child 1 is a badge whose child 0
    /// text shows the count. A button is made clickable only when its count is above 0 and its
    /// timer is at 0. With a count but a running timer it is left as it is, since FixedUpdate keeps
    /// it locked while the timer runs. FixedUpdate calls this on every physics step in which a
    /// power is idle.
    /// </summary>
    public void CheckPurchasedPowers()
    {

        PurchasedShield = PlayerPrefs.GetInt("PurchasedShield");
        PurchasedMagnet = PlayerPrefs.GetInt("PurchasedMagnet");
        PurchasedRocket = PlayerPrefs.GetInt("PurchasedRocket");

        if (PurchasedShield > 0)
        {
            ShieldButton.transform.GetChild(1).gameObject.SetActive(true);
            ShieldButton.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = PurchasedShield.ToString();
            if (ShieldTimer <= 0)
            {
                ShieldButton.interactable = true;
            }
        }
        else
        {
            ShieldButton.transform.GetChild(1).gameObject.SetActive(false);
            ShieldButton.interactable = false;
        }

        if (PurchasedMagnet > 0)
        {
            MagnetButton.transform.GetChild(1).gameObject.SetActive(true);
            MagnetButton.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = PurchasedMagnet.ToString();
            if (MagnetTimer <= 0)
            {
                MagnetButton.interactable = true;
            }
        }
        else
        {
            MagnetButton.interactable = false;
            MagnetButton.transform.GetChild(1).gameObject.SetActive(false);
        }

        if (PurchasedRocket > 0)
        {
            RocketButton.transform.GetChild(1).gameObject.SetActive(true);
            RocketButton.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = PurchasedRocket.ToString();
            if (RocketTimer <= 0)
            {
                RocketButton.interactable = true;
            }
        }
        else
        {
            RocketButton.interactable = false;
            RocketButton.transform.GetChild(1).gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// TutorialMode is saved as 1 when the tutorial's last swipe is done; until then, playing again
    /// goes back to the Tutorial scene.
    /// </summary>
    public void PlayAgain()
    {
        SoundAndMusic.transform.GetChild(0).gameObject.GetComponent<MenuSounds>().PlaySound(0);
        if (PlayerPrefs.GetInt("TutorialMode") == 1)
        {
            Application.LoadLevel("Level");
        }
        else
        {
            Application.LoadLevel("Tutorial");
        }
    }

    public  void MainMenu()
    {
        SoundAndMusic.transform.GetChild(0).gameObject.GetComponent<MenuSounds>().PlaySound(0);
        Application.LoadLevel("Main Menu");
    }

    private void Carrier()
    {
    }

    /// <summary>
    /// Turns the Magnetic component on or off for the direct children of a road piece only; deeper
    /// descendants and children without the component are left alone.
    /// </summary>
    private void CheckMagnetic(GameObject RoadPart,bool IsEnable)
    {

        if (IsEnable)
        {
            for (int i = 0; i < RoadPart.transform.childCount; i++)
            {

                if (RoadPart.transform.GetChild(i).GetComponent<Magnetic>() != null)
                {
                    RoadPart.transform.GetChild(i).GetComponent<Magnetic>().enabled = true;
                }

            }
        }
        else
        {
            for (int i = 0; i < RoadPart.transform.childCount; i++)
            {

                if (RoadPart.transform.GetChild(i).GetComponent<Magnetic>() != null)
                {
                    RoadPart.transform.GetChild(i).GetComponent<Magnetic>().enabled = false;
                }

            }
        }


    }

    /// <summary>
    /// The 15 matches the divisor in FixedUpdate's fill amount, so the rocket image starts full.
    /// </summary>
    private void UseRocket()
    {
        
            RocketMode = true;
            RocketTimer = 15;
        

    }

    private void UseShield()
    {

        ShieldMode = true;
        ShieldTimer = 15;

    }

    /// <summary>
    /// Starts the magnet and switches on Magnetic for every road piece already under "Roads".
    /// Pieces made later get it at the end of CreateNewPart while the magnet lasts. An active
    /// object named "Roads" must exist.
    /// </summary>
    private void UseMagnet()
    {

        MagnetCheckFlag = true;
        MagnetMode = true;
        MagnetTimer = 15;
        Transform Roads = GameObject.Find("Roads").transform;
        for (int i = 0; i < Roads.childCount; i++)
        {

            CheckMagnetic(Roads.GetChild(i).gameObject, true);

        }

    }

    /// <summary>
    /// Shows one character variant: 1 is the default, 2 is for passenger type "1", 3 for "2" and 4
    /// for "3". Any other value changes nothing.
    /// </summary>
    private void ChangeCharacter(int CharIndex)
    {

        switch (CharIndex)
        {

            case 1:
                {

                    Akin.GetComponent<SpriteRenderer>().enabled = true;
                    Akin_Basri.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Hayri.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Sevim.GetComponent<SpriteRenderer>().enabled = false;

                    break;
                }

            case 2:
                {

                    Akin.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Basri.GetComponent<SpriteRenderer>().enabled = true;
                    Akin_Hayri.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Sevim.GetComponent<SpriteRenderer>().enabled = false;

                    break;
                }

            case 3:
                {

                    Akin.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Basri.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Hayri.GetComponent<SpriteRenderer>().enabled = true;
                    Akin_Sevim.GetComponent<SpriteRenderer>().enabled = false;

                    break;
                }

            case 4:
                {

                    Akin.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Basri.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Hayri.GetComponent<SpriteRenderer>().enabled = false;
                    Akin_Sevim.GetComponent<SpriteRenderer>().enabled = true;

                    break;
                }

        }

    }
    /// <summary>
    /// Fires the named trigger on all four animators; names other than Hit, JumpUp and JumpDown do
    /// nothing.
    /// </summary>
    private void SetCharacterAnimation(string AnimName)
    {

        switch (AnimName)
        {

            case "Hit":
                {

                    Akin.GetComponent<Animator>().SetTrigger("Hit");
                    Akin_Basri.GetComponent<Animator>().SetTrigger("Hit");
                    Akin_Hayri.GetComponent<Animator>().SetTrigger("Hit");
                    Akin_Sevim.GetComponent<Animator>().SetTrigger("Hit");
                    break;

                }

            case "JumpUp":
                {

                    Akin.GetComponent<Animator>().SetTrigger("JumpUp");
                    Akin_Basri.GetComponent<Animator>().SetTrigger("JumpUp");
                    Akin_Hayri.GetComponent<Animator>().SetTrigger("JumpUp");
                    Akin_Sevim.GetComponent<Animator>().SetTrigger("JumpUp");
                    break;

                }

            case "JumpDown":
                {

                    Akin.GetComponent<Animator>().SetTrigger("JumpDown");
                    Akin_Basri.GetComponent<Animator>().SetTrigger("JumpDown");
                    Akin_Hayri.GetComponent<Animator>().SetTrigger("JumpDown");
                    Akin_Sevim.GetComponent<Animator>().SetTrigger("JumpDown");
                    break;

                }



        }

    }

    /// <summary>
    /// Clears all three triggers on all four animators. It is called just before a jump, so a
    /// trigger set earlier and not yet used doesn't play after the jump.
    /// </summary>
    private void ResetAnimationTriggers()
    {

        Akin.GetComponent<Animator>().ResetTrigger("Hit");
        Akin_Basri.GetComponent<Animator>().ResetTrigger("Hit");
        Akin_Hayri.GetComponent<Animator>().ResetTrigger("Hit");
        Akin_Sevim.GetComponent<Animator>().ResetTrigger("Hit");

        Akin.GetComponent<Animator>().ResetTrigger("JumpUp");
        Akin_Basri.GetComponent<Animator>().ResetTrigger("JumpUp");
        Akin_Hayri.GetComponent<Animator>().ResetTrigger("JumpUp");
        Akin_Sevim.GetComponent<Animator>().ResetTrigger("JumpUp");

        Akin.GetComponent<Animator>().ResetTrigger("JumpDown");
        Akin_Basri.GetComponent<Animator>().ResetTrigger("JumpDown");
        Akin_Hayri.GetComponent<Animator>().ResetTrigger("JumpDown");
        Akin_Sevim.GetComponent<Animator>().ResetTrigger("JumpDown");


    }

    public void TutorialEvents(int Index)
    {

    }

    /// <summary>
    /// Waits half a second of scaled time, so it stalls while the game is paused, then lets the
    /// next distance board be made.
    /// </summary>
    IEnumerator BoardShowDelay()
    {

        yield return new WaitForSeconds(0.5f);
        BoardFlag = true;

    }

    /// <summary>
    /// Physics-step loop. In order, it handles pause-button visibility, distance boards, wind,
    /// rain, the three power timers, the end of the run and energy easing.
    /// </summary>
    void FixedUpdate()
    {

        // The pause button stays hidden for the whole tutorial and while the game is paused.
        if (TutorialFlag)
        {
            Debug.Log("Hi");
            PauseButton.SetActive(false);
        }
        else
        {

            if (Time.timeScale == 1)
            {
                PauseButton.SetActive(true);
            }


        }

        // At 0 m a sign for 100 m is made. After that, a sign is made each time the truncated
        // metre count is a nonzero multiple of 100 and the flag is set. Example: at x 900 (300 m),
        // a "400Mt" sign is placed at x 1200.
        if ((int)(FirstPositionX / 3f) == 0 && BoardFlag)
        {
            CreateNewBoard(0);
            BoardFlag = false;
        }
        else
        {
            if ((int)(FirstPositionX / 3f) != 0 && BoardFlag && (int)(FirstPositionX / 3f) % 100 == 0)
            {
                CreateNewBoard((int)(FirstPositionX / 3f));
                BoardFlag = false;
                // Update rewrites FirstPositionX from the player's x, so this increment lasts only
                // until the next Update.
                FirstPositionX++;
            }
        }

        CoinText.text = CoinScore.ToString();

        // Wind cycle: while calm, the timer counts down to the next gust; when a gust ends, its
        // change to StandardSpeed is undone.
        WindTimer -= Time.deltaTime;

        if (WindTimer <= 0)
        {
            // A gust has run out. Its speed change is undone, the wind effect stops, and it stays
            // calm for 20 to 39 whole seconds, since integer Random.Range excludes the maximum.
            if (WindPosition == 1 || WindPosition == -1)
            {

                if (WindPosition == 1)
                {
                    StandardSpeed -= 5f;
                }
                else
                {
                    StandardSpeed += 5f;
                }


                WindPosition = 0;
                //Rüzgar Kalkış componentli kapatılacak.
                GameObject.Find("Player").GetComponent<WeatherManager>().StopWind();
                WindTimer = UnityEngine.Random.Range(20, 40);
            }
            else
            {
                // Calm has run out: there is a 75% chance of a gust with WindPosition 1 (+5
                // speed), otherwise -1 (-5 speed). The gust lasts 4 to 6 seconds.
                if (UnityEngine.Random.Range(0, 100) < 75)
                {
                    if (WindPosition != 1)
                    {
                        WindPosition = 1;
                        StandardSpeed += 5f;
                        //Rüzgar referans alabilen component aktif edilecek.
                        GameObject.Find("Player").GetComponent<WeatherManager>().StartWind(true);
                        WindTimer = UnityEngine.Random.Range(4, 7);
                    }

                }
                else
                {
                    if (WindPosition != -1)
                    {
                        WindPosition = -1;
                        StandardSpeed -= 5f;
                        //Rüzgar referans alabilen component aktif edilecek.
                        GameObject.Find("Player").GetComponent<WeatherManager>().StartWind(false);
                        WindTimer = UnityEngine.Random.Range(4, 7);
                    }
                }
            }
        }

        // Rain cycle: when rain stops, it stays dry for 20 to 49 seconds; when rain starts, it
        // lasts 30 to 49 seconds.
        RainTimer -= Time.deltaTime;

        if (RainTimer <= 0)
        {

            if (RainMode == true)
            {
                //Yağmur kapanacak fonksiyon
                GameObject.Find("Player").GetComponent<WeatherManager>().StopRain();
                RainTimer = UnityEngine.Random.Range(20, 50);
                RainMode = false;
            }
            else
            {
             
                RainMode = true;
                //Yağmur başlayacak fonksiyon
                GameObject.Find("Player").GetComponent<WeatherManager>().StartRain();
                RainTimer = UnityEngine.Random.Range(30, 50);
            }
        }

        // While a rocket runs, Power is eased toward 60 and the button stays locked. Once it ends,
        // the target goes back to StandardSpeed and the timer is pinned at 0, so the fill reads
        // empty.
        if (RocketTimer > 0)
        {
            TargetPower = 60;
            RocketImage.SetActive(true);
            RocketTimer -= Time.deltaTime;
            RocketButton.interactable = false;

        }
        else
        {
            CheckPurchasedPowers();
            TargetPower = StandardSpeed;
            RocketImage.SetActive(false);
            RocketMode = false;
            RocketTimer = 0;

        }
        // Example: 7.5 seconds left gives a half-filled image.
        RocketFilledImage.fillAmount = RocketTimer / 15f;

        // The magnet runs down like the rocket; at expiry, MagnetCheckFlag makes the road sweep
        // below run a single time.
        if (MagnetTimer > 0)
        {
            MagnetTimer -= Time.deltaTime;
            MagnetButton.interactable = false;

        }
        else
        {


            //Yollarda Magnet olmayan Para objelerini çekmeyi kapat
            if (MagnetCheckFlag)
            {
                Transform Roads = GameObject.Find("Roads").transform;
                for (int i = 0; i < Roads.childCount; i++)
                {

                    CheckMagnetic(Roads.GetChild(i).gameObject, false);

                }

                MagnetCheckFlag = false;

            }

            CheckPurchasedPowers();
            MagnetMode = false;
            MagnetTimer = 0;
        }
        MagnetFilledImage.fillAmount = MagnetTimer / 15f;

        // A shield that absorbs a hit is ended early, because the collision handlers set
        // ShieldTimer to 0.
        if (ShieldTimer > 0)
        {
            ShieldImage.SetActive(true);
            ShieldTimer -= Time.deltaTime;
            ShieldButton.interactable = false;

        }
        else
        {
            CheckPurchasedPowers();
            ShieldImage.SetActive(false);
            ShieldMode = false;
            ShieldTimer = 0;

        }
        ShieldFilledImage.fillAmount = ShieldTimer / 15f;


        // End of run: the target energy is exactly 0 (it is clamped there below), and the
        // horizontal speed truncates to 0, meaning under 1 unit per second either way.
        if (TargetEnergyPower == 0)
        {
            if ((int)GetComponent<Rigidbody2D>().velocity.x == 0)
            {

                // The record is kept in metres; sound 6 marks a new record and sound 5 a normal
                // finish.
                if (PlayerPrefs.GetInt("MaxScore") < (int)(FirstPositionX / 3f))
                {
                    PlayerPrefs.SetInt("MaxScore", (int)(FirstPositionX / 3f));
                    Debug.Log("MaxScore");
                    SoundAndMusic.transform.GetChild(1).gameObject.GetComponent<ObjectSounds>().PlaySound(6);
                }
                else
                {
                    SoundAndMusic.transform.GetChild(1).gameObject.GetComponent<ObjectSounds>().PlaySound(5);
                }
                SoundAndMusic.transform.GetChild(3).GetComponent<GameMusics>().StopSound();
                GameObject.Find("Player").GetComponent<WeatherManager>().StopRain();
                GameObject.Find("Player").GetComponent<WeatherManager>().StopWind();
                // GameObject.Find returns null for inactive objects, so these checks cover a bar
                // or button that is already hidden.
                if (GameObject.Find("EnergyBar") != null)
                {
                    GameObject.Find("EnergyBar").SetActive(false);
                }
                if (GameObject.Find("PauseButton") != null)
                {
                    GameObject.Find("PauseButton").SetActive(false);
                }
                RocketButton.gameObject.SetActive(false);
                MagnetButton.gameObject.SetActive(false);
                ShieldButton.gameObject.SetActive(false);
                GO_Coins.text = CoinScore.ToString();
                GO_Distance.text = ((int)(FirstPositionX / 3f)).ToString() + " m";
                if (HelpScore > 0)
                {
                    GO_Helps.text = HelpScore.ToString() + " x 100";
                }
                else
                {
                    GO_Helps.text = HelpScore.ToString();
                }
                // Subtotal is coins, plus metres from the player's x, plus 100 per delivery.
                // Example: 40 coins, x 1500 (500 m) and 2 deliveries give 40 + 500 + 200 = 740.
                int subTotal = CoinScore + ((int)(transform.position.x / 3f)) + (HelpScore * 100);
                GO_SubTotal.text = subTotal.ToString();
                GO_HighScore.text = PlayerPrefs.GetInt("MaxScore").ToString() + " Metre";
                // Shows the coin total after this run; it is computed before the saved total below
                // is raised by the same subtotal.
                GO_TotalCoin.text = (PlayerPrefs.GetInt("Coins") + subTotal).ToString();
                // Each run adds only its own time, counted from the load of this level.
                PlayerPrefs.SetInt("TotalTime", (PlayerPrefs.GetInt("TotalTime") + (int)Time.timeSinceLevelLoad));
                PlayerPrefs.SetInt("HelpScore", (PlayerPrefs.GetInt("HelpScore") + HelpScore));
                PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") + subTotal));
                // With a time scale of 0, FixedUpdate stops being called, so this block and its
                // PlayerPrefs additions run once per run.
                Time.timeScale = 0;
                PauseButton.SetActive(false);
                GameOverPanel.SetActive(true);


            }

        }

        // Clamping at 0 lets the exact check above see 0 after a hit has pushed the target below
        // it.
        if (TargetEnergyPower < 0)
        {

            TargetEnergyPower = 0;

        }
        else
        {

            // The drain is 1/3 per second outside rocket mode, so a full 50 lasts 150 seconds
            // without deliveries.
            if (RocketTimer < 0 || !RocketMode)
            {
                TargetEnergyPower -= Time.deltaTime / 3f;
            }

            // Each step moves Power by 0.8 * deltaTime of the remaining gap. With a 0.02-second
            // step, that is 1.6% of the gap per step, so Power approaches its target smoothly.
            Power = Mathf.Lerp(Power, TargetPower, Time.deltaTime * 0.8f);

        }

        if (EnergyPower > TargetEnergyPower)
        {

            // The shown energy eases toward the target the same way in both directions, so hits
            // and gains slide on the bar.
            EnergyPower = Mathf.Lerp(EnergyPower, TargetEnergyPower, Time.deltaTime * 0.8f);

        }
        else
        {

            EnergyPower = Mathf.Lerp(EnergyPower, TargetEnergyPower, Time.deltaTime * 0.8f);

        }

    }

    public void GetPower()
    {

    }

    /// <summary>
    /// Adds the next road piece under "Roads", keeps at most four pieces, and gives a new piece
    /// magnetism while a magnet runs. Start calls it, and so does every hit on a "Mar" marker.
    /// </summary>
    private void CreateNewPart()
    {

        // First piece: a random normal piece at local x 81.78.
        if (LastCreatedObject == null)
        {

            CreatorFlag = true;
            int Index = UnityEngine.Random.Range(0, RoadNormal.Length);
            LastCreatedObject = Instantiate(RoadNormal[Index], Vector3.zero, Quaternion.identity);
            LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
            LastCreatedObject.localPosition = new Vector3(81.78f, 0, 0);

        }
        else
        {

            // While carrying, the house for the passenger's type comes first, followed by rain or
            // normal pieces.
            if (CarrierMode)
            {


                if (HousesFlag == false)
                {

                    // Each branch instantiates at a world position, then overrides it with a local
                    // position 81.78 to the right of the previous piece, keeping the pieces in
                    // line under the same parent.
                    Vector3 lastPosition = LastCreatedObject.localPosition;

                    
                    if (PassengerType == "1")
                    {

                        LastCreatedObject = Instantiate(HousesPrefab1, new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);

                    }
                    else if(PassengerType == "2")
                    {

                        LastCreatedObject = Instantiate(HousesPrefab2, new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);

                    }
                    else if (PassengerType == "3")
                    {

                        LastCreatedObject = Instantiate(HousesPrefab3, new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);

                    }


                    LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
                    LastCreatedObject.localPosition = new Vector3(lastPosition.x + 81.78f, lastPosition.y, lastPosition.z);
                    Debug.Log("HOUSES");
                    HousesFlag = true;


                }
                else
                {

                    if (RainMode)
                    {
                        int Index = UnityEngine.Random.Range(0, RoadRain.Length);
                        Vector3 lastPosition = LastCreatedObject.localPosition;
                        LastCreatedObject = Instantiate(RoadRain[Index], new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);
                        LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
                        LastCreatedObject.localPosition = new Vector3(lastPosition.x + 81.78f, lastPosition.y, lastPosition.z);
                        Debug.Log("RAIN");

                    }
                    else
                    {
                        int Index = UnityEngine.Random.Range(0, RoadNormal.Length);
                        Vector3 lastPosition = LastCreatedObject.localPosition;
                        LastCreatedObject = Instantiate(RoadNormal[Index], new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);
                        LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
                        LastCreatedObject.localPosition = new Vector3(lastPosition.x + 81.78f, lastPosition.y, lastPosition.z);
                        Debug.Log("NORMAL");

                    }

                }

            }
            else
            {//YOLCU TAKIP YOLLARI
                // Not carrying: 75% of the time a passenger piece is placed, unless one is already
                // on the road.
                bool PassengerPieceFlag = true;


                float PassengerPieceRandomValue = UnityEngine.Random.Range(0f, 100f);

                if (PassengerPieceRandomValue < 75)
                {
                    // Looks from the third child onward; a child whose name starts with "P" counts
                    // as a passenger piece already present.
                    for (int i = 2; i < GameObject.Find("Roads").transform.childCount; i++)
                    {

                        if (GameObject.Find("Roads").transform.GetChild(i).name.Substring(0, 1) == "P")
                        {

                            PassengerPieceFlag = false;
                            break;

                        }

                    }
                    Debug.Log("Create New Pass : " + PassengerPieceFlag);

                    if (PassengerPieceFlag)
                    {


                        int Index = UnityEngine.Random.Range(0, RoadPassenger.Length);
                        Vector3 lastPosition = LastCreatedObject.localPosition;
                        // Placed at the origin first, then moved into line by its local position.
                        LastCreatedObject = Instantiate(RoadPassenger[Index], Vector3.zero, Quaternion.identity);
                        LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
                        LastCreatedObject.localPosition = new Vector3(lastPosition.x + 81.78f, lastPosition.y, lastPosition.z);


                    }
                    else
                    {

                        if (RainMode)
                        {
                            int Index = UnityEngine.Random.Range(0, RoadRain.Length);
                            Vector3 lastPosition = LastCreatedObject.localPosition;
                            LastCreatedObject = Instantiate(RoadRain[Index], new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);
                            LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
                            LastCreatedObject.localPosition = new Vector3(lastPosition.x + 81.78f, lastPosition.y, lastPosition.z);
                            Debug.Log("RAIN");

                        }
                        else
                        {
                            int Index = UnityEngine.Random.Range(0, RoadNormal.Length);
                            Vector3 lastPosition = LastCreatedObject.localPosition;
                            LastCreatedObject = Instantiate(RoadNormal[Index], new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);
                            LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
                            LastCreatedObject.localPosition = new Vector3(lastPosition.x + 81.78f, lastPosition.y, lastPosition.z);
                            Debug.Log("NORMAL");

                        }
                    }
                }
                else
                {

                    if (RainMode)
                    {
                        int Index = UnityEngine.Random.Range(0, RoadRain.Length);
                        Vector3 lastPosition = LastCreatedObject.localPosition;
                        LastCreatedObject = Instantiate(RoadRain[Index], new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);
                        LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
                        LastCreatedObject.localPosition = new Vector3(lastPosition.x + 81.78f, lastPosition.y, lastPosition.z);
                        Debug.Log("RAIN");

                    }
                    else
                    {
                        int Index = UnityEngine.Random.Range(0, RoadNormal.Length);
                        Vector3 lastPosition = LastCreatedObject.localPosition;
                        LastCreatedObject = Instantiate(RoadNormal[Index], new Vector3(LastCreatedObject.transform.position.x + 134.49f, LastCreatedObject.transform.position.y - 23.69f, 0), Quaternion.identity);
                        LastCreatedObject.SetParent(GameObject.Find("Roads").transform);
                        LastCreatedObject.localPosition = new Vector3(lastPosition.x + 81.78f, lastPosition.y, lastPosition.z);
                        Debug.Log("NORMAL");

                    }
                }

                Debug.Log("CARRIER");

            }

            // With more than four pieces, the oldest (the first child) is destroyed, so only a few
            // pieces exist at once.
            if (GameObject.Find("Roads").transform.childCount > 4)
            {
                Destroy(GameObject.Find("Roads").transform.GetChild(0).gameObject);
            }



        }

        // The magnet started before this piece existed, so the piece's Magnetic children are
        // switched on here.
        if (MagnetMode == true)
        {

            if (MagnetTimer > 0)
            {

                CheckMagnetic(LastCreatedObject.gameObject, true);

            }

        }
    }

    private void ChangePower()
    {

    }

    IEnumerator TutorialEvent1()
    {

        yield return new WaitForSeconds(3);
        TutorialIndex = 1;
        TutorialEvents(1);

    }



    /// <summary>
    /// Turns the parallax on 1.7 seconds into the level, in scaled time.
    /// </summary>
    IEnumerator ParalaxDelay()
    {

        yield return new WaitForSeconds(1.7f);
        GameObject.Find("ParalaxManager").GetComponent<EZParallax>().enabled = true;

    }

    /// <summary>
    /// Sets up a run. It resets state that persists across scene loads (the time scale and the
    /// static IsBouncing) and builds the first road piece.
    /// </summary>
    void Start()
    {

        // Analytics is optional: the screen is logged only when an object named "GAv3" exists.
        if (GameObject.Find("GAv3") != null)
        {


            googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
            googleAnalytics.LogScreen(LevelName);


        }

        BoardFlag = true;
        MaxScoreFlag = false;

        // Outside the tutorial, a record board is placed at the saved record distance, at x =
        // metres * 3.
        if ( Application.loadedLevelName == "Tutorial")
        {
            TutorialFlag = true;
        }
        else
       {
            TutorialFlag = false;
            GameObject Board = Instantiate(Resources.Load<GameObject>("MaxScore"));
            Board.transform.position = new Vector3(((PlayerPrefs.GetInt("MaxScore")) * 3f), Board.transform.position.y, Board.transform.position.z);
            Board.transform.GetChild(1).GetComponent<TextMesh>().text = PlayerPrefs.GetInt("MaxScore").ToString();
        }

        // Found here, before any of the sound calls in the pause, collision and touch handlers can
        // run.
        SoundAndMusic = GameObject.Find("S&M");

        StartCoroutine(ParalaxDelay());

        //Weather
        WindPosition = 0;
        // First rain comes in 30 to 49 seconds, and the first gust check in 15 to 39.
        RainTimer = UnityEngine.Random.Range(30, 50);
        WindTimer = UnityEngine.Random.Range(15, 40);


        MagnetCheckFlag = false;
        CheckPurchasedPowers();

        // The time scale persists across scene loads, and the game-over and pause code leave it at
        // 0.
        Time.timeScale = 1;
        CoinScore = 0;
        HelpScore = 0;

        RocketMode = false;
        MagnetMode = false;
        ShieldMode = false;

        if(Application.loadedLevelName == "Tutorial")
        {


            TutorialFlag = true;

        }

        MaxScore.text = "Rekor: " + PlayerPrefs.GetInt("MaxScore").ToString();



        // Energy starts 10 above Power. Example: Power 40 in the Inspector gives 50, a full bar.
        EnergyPower = Power + 10f;
        TargetEnergyPower = EnergyPower;

        MainCam = GameObject.Find("Main Camera");



        EneryBarUI = GameObject.Find("EnergyBar");

        // Cleared because, being static, it keeps its value from a previous run.
        IsBouncing = false;
        CreatorFlag = true;
        // Builds the first road piece; later pieces come from "Mar" markers in OnTriggerEnter2D.
        CreateNewPart();

        ComponentList = GetComponents<WheelJoint2D>();

    }


    void OnCollisionExit2D(Collision2D other)
    {

    }

    /// <summary>
    /// A "Varil" obstacle costs energy unless a shield absorbs it, and touching an EdgeCollider2D
    /// ends a jump.
    /// </summary>
    void OnCollisionEnter2D(Collision2D other)
    {

        Debug.Log(other.gameObject.name.Substring(0, 1));

        if (other.gameObject.name == "Varil")
        {

            EneryBarUI.GetComponent<Animator>().SetTrigger("Crash");

            SoundAndMusic.transform.GetChild(1).gameObject.GetComponent<ObjectSounds>().PlaySound(1);

            // A shield absorbs a single hit and then ends at once.
            if (ShieldMode == true)
            {
                ShieldMode = false;
                ShieldTimer = 0;
            }
            else
            {
                TargetEnergyPower -= 5f;
                SetCharacterAnimation("Hit");
            }

            // Swaps the obstacle's visuals (child 1 on, child 0 off) and disables its circle
            // collider so it can't hit again.
            other.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            other.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            other.gameObject.transform.GetChild(0).gameObject.SetActive(false);

        }
        else
        {

            // Any contact with an EdgeCollider2D counts as landing; the landing sound plays only
            // when a jump was in progress.
            if (other.gameObject.GetComponent<EdgeCollider2D>() != null)
            {
                if (IsBouncing == true)
                {
                    SoundAndMusic.transform.GetChild(1).gameObject.GetComponent<ObjectSounds>().PlaySound(2);
                }
                IsBouncing = false;
                SetCharacterAnimation("JumpDown");

            }

        }

    }

    void OnCollisionStay2D(Collision2D other)
    {

    }

    /// <summary>
    /// Called on each physics step while a trigger overlaps. When carrying, a zone whose name
    /// starts with the passenger's digit marks the drop-off spot. When not carrying, an object
    /// whose name starts with "Pas" is offered for pickup.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {

        if (CarrierMode)
        {

            if (PassengerType == "1")
            {

                if (other.gameObject.name.Substring(0, 1) == "1")
                {

                    Debug.Log("Indir 1!");
                    if (TutorialFlag)
                    {

                        TutorialIndex = 3;
                        TutorialEvents(3);

                    }

                    // Inside the right zone, PassNumber lets an upward swipe count as a delivery.
                    PassNumber = 1;

                    // Q drops the passenger here as a keyboard path; energy gains 10 only while
                    // the shown energy is below 50.
                    if (Input.GetKeyDown(KeyCode.Q))
                    {

                        CarrierMode = false;

                        if (Passenger != null)
                        {
                            ChangeCharacter(1);
                            Passenger.transform.SetParent(null);
                        }

                        if (EnergyPower < 50)
                        {
                            TargetEnergyPower += 10;
                            EneryBarUI.GetComponent<Animator>().SetTrigger("Buff");
                        }

                    }

                }

            }
            else if (PassengerType == "2")
            {

                if (other.gameObject.name.Substring(0, 1) == "2")
                {

                    Debug.Log("Indir 2!");

                    PassNumber = 2;

                    if (Input.GetKeyDown(KeyCode.Q))
                    {

                        CarrierMode = false;

                        if (Passenger != null)
                        {
                            ChangeCharacter(1);
                            Passenger.transform.SetParent(null);
                        }

                        if (EnergyPower < 50)
                        {
                            TargetEnergyPower += 10;
                            EneryBarUI.GetComponent<Animator>().SetTrigger("Buff");
                        }

                    }

                }



            }

            else if (PassengerType == "3")
            {

                if (other.gameObject.name.Substring(0, 1) == "3")
                {

                    Debug.Log("Indir 3!");

                    PassNumber = 3;

                    if (Input.GetKeyDown(KeyCode.Q))
                    {

                        CarrierMode = false;

                        if (Passenger != null)
                        {
                            ChangeCharacter(1);
                            Passenger.transform.SetParent(null);
                        }

                        if (EnergyPower < 50)
                        {
                            TargetEnergyPower += 10;
                            EneryBarUI.GetComponent<Animator>().SetTrigger("Buff");
                        }

                    }

                }

            }

        }
        else
        {

            // Not carrying, so the drop-off marker is hidden.
            PassMarker.SetActive(false);

            // Only names longer than one character are compared by their first three letters.
            if (other.gameObject.name.Length > 1)
            {

                if (other.gameObject.name.Substring(0, 3) == "Pas")
                {
                    SwipeDownFlag = true;

                    if (TutorialFlag)
                    {

                        TutorialIndex = 2;
                        TutorialEvents(2);

                    }

                    ThisPassenger = other.gameObject;


                }

            }

        }

    }


    /// <summary>
    /// Leaving the matching drop-off zone while still carrying loses the passenger: a clone is left
    /// at the roadside, the character reverts and 5 energy is lost. A delivery clears CarrierMode
    /// first, so leaving the zone after one takes the other branch.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {

        if (CarrierMode)
        {


            if (PassengerType == "1")
            {

                if (other.gameObject.name.Substring(0, 1) == "1")
                {

                    CarrierMode = false;
                    PassNumber = 0;
                    ThisPassenger = null;
                    Debug.Log("BUG1");

                    if (Passenger != null)
                    {
                        ChangeCharacter(1);
                        GameObject CloneObject = Instantiate(CloneBasri);
                        CloneObject.transform.position = new Vector3(transform.position.x, 0, 5f);
                        CloneObject.SetActive(true);
                        Passenger.transform.SetParent(null);
                        Passenger = null;
                    }

                    TargetEnergyPower -= 5;
                    EneryBarUI.GetComponent<Animator>().SetTrigger("Crash");
                    PassMarker.SetActive(false);

                }

            }
            else if (PassengerType == "2")
            {

                if (other.gameObject.name.Substring(0, 1) == "2")
                {

                    CarrierMode = false;
                    PassNumber = 0;
                    ThisPassenger = null;
                    Debug.Log("BUG2");

                    if (Passenger != null)
                    {
                        ChangeCharacter(1);
                        GameObject CloneObject = Instantiate(CloneHayri);
                        CloneObject.transform.position = new Vector3(transform.position.x, 0, 5f);
                        CloneObject.SetActive(true);
                        Passenger.transform.SetParent(null);
                        Passenger = null;
                    }

                    TargetEnergyPower -= 5;
                    EneryBarUI.GetComponent<Animator>().SetTrigger("Crash");
                    PassMarker.SetActive(false);

                }

            }
            else if (PassengerType == "3")
            {

                if (other.gameObject.name.Substring(0, 1) == "3")
                {

                    CarrierMode = false;
                    PassNumber = 0;
                    ThisPassenger = null;
                    Debug.Log("BUG3");
                    if (Passenger != null)
                    {
                        ChangeCharacter(1);
                        GameObject CloneObject = Instantiate(CloneSevim);
                        CloneObject.transform.position = new Vector3(transform.position.x, 0, 5f);
                        CloneObject.SetActive(true);
                        Passenger.transform.SetParent(null);
                        Passenger = null;
                    }
                    TargetEnergyPower -= 5;
                    EneryBarUI.GetComponent<Animator>().SetTrigger("Crash");
                    PassMarker.SetActive(false);

                }

            }


        }
        else
        {
            // Not carrying: leaving a passenger's trigger withdraws the pickup offer.
            if (other.gameObject.name.Length > 1)
            {

                if (other.gameObject.name.Substring(0, 3) == "Pas")
                {

                    SwipeDownFlag = false;
                    ThisPassenger = null;
                }

            }


        }

    }

    /// <summary>
    /// Trigger entry. In the Tutorial scene it handles the tutorial markers; elsewhere, or once the
    /// tutorial is over, it handles obstacles, road markers, coins and power pickups.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        // While the tutorial runs, only the three markers are handled. Each one pauses the game,
        // shows a prompt through the tutorial Animator and removes the marker's collider so it
        // fires only once.
        if (Application.loadedLevelName == "Tutorial" && TutorialFlag)
        {

            if (other.gameObject.name == "Tutorial1")
            {

                TutorialIndex = 1;
                TutorialObject.SetActive(true);
                TutorialObject.GetComponent<Animator>().SetTrigger("1");
                Time.timeScale = 0;
                Destroy(other.gameObject.GetComponent<CircleCollider2D>());

            }
            else if (other.gameObject.name == "Tutorial22")
            {


                TutorialIndex = 3;
                TutorialObject.SetActive(true);
                TutorialObject.GetComponent<Animator>().SetTrigger("2");
                Time.timeScale = 0;
                // Tutorial22 offers the marker itself as the passenger for the pickup swipe.
                SwipeDownFlag = true;
                ThisPassenger = other.gameObject;
                Destroy(other.gameObject.GetComponent<CircleCollider2D>());

            }
            else if (other.gameObject.name == "Tutorial3")
            {

                TutorialIndex = 5;
                TutorialObject.SetActive(true);
                TutorialObject.GetComponent<Animator>().SetTrigger("3");
                Time.timeScale = 0;
                Destroy(other.gameObject.GetComponent<BoxCollider2D>());

            }

        }
        else
        {

            Debug.Log(other.name);
            // Names starting with "W" are obstacles. As with "Varil", a shield absorbs the hit,
            // otherwise 5 energy is lost, and a splash effect is spawned at the obstacle.
            if (other.gameObject.name.Substring(0, 1) == "W")
            {

                EneryBarUI.GetComponent<Animator>().SetTrigger("Crash");

                SoundAndMusic.transform.GetChild(1).gameObject.GetComponent<ObjectSounds>().PlaySound(7);

                if (ShieldMode == true)
                {
                    ShieldMode = false;
                    ShieldTimer = 0;
                }
                else
                {
                    TargetEnergyPower -= 5f;
                    SetCharacterAnimation("Hit");
                }

                other.gameObject.GetComponent<CircleCollider2D>().enabled = false;

                Instantiate(Resources.Load<GameObject>("Splash"), other.gameObject.transform.position, Quaternion.identity);

            }

            if (other.gameObject.name.Length > 1)
            {


                // A "Mar" marker on the road triggers the next piece; it is destroyed first so it
                // can't fire again.
                if (other.gameObject.name.Substring(0, 3) == "Mar")
                {

                    Destroy(other.gameObject);
                    CreateNewPart();

                }
                else if (other.gameObject.name.Length > 1)
                {
                    // Each coin adds 1 to CoinScore and is removed.
                    if (other.gameObject.name.Substring(0, 3) == "coi")
                    {

                        SoundAndMusic.transform.GetChild(1).gameObject.GetComponent<ObjectSounds>().PlaySound(0);
                        CoinScore++;
                        Destroy(other.gameObject);


                    }

                    else if (other.gameObject.name == "Rocket")
                    {

                        // A rocket pickup starts the rocket like UseRocket but leaves the
                        // purchased count untouched.
                        SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(0);
                        RocketMode = true;
                        RocketTimer = 15;
                        Destroy(other.gameObject);


                    }
                    else if (other.gameObject.name == "Magnet")
                    {

                        // A magnet pickup goes through UseMagnet, so the existing road pieces are
                        // magnetised too.
                        SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(5);
                        UseMagnet();
                        Destroy(other.gameObject);


                    }
                    else if (other.gameObject.name == "Shield")
                    {

                        // A shield pickup starts the 15-second shield without touching the
                        // purchased count.
                        SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(7);
                        SoundAndMusic.transform.GetChild(1).gameObject.GetComponent<ObjectSounds>().PlaySound(4);
                        ShieldMode = true;
                        ShieldTimer = 15;
                        Destroy(other.gameObject);


                    }

                }


            }

        }

    }

    /// <summary>
    /// Pointer-down handler: it arms the gesture (EventIndex 1) and records the touch's starting
    /// height. With no touch, the previous height is kept.
    /// </summary>
    public void JumpEvent_Enter()
    {

        EventIndex = 1;
        if (Input.touchCount > 0)
        {
            TouchPos_Jump = Input.GetTouch(0).position.y;
        }

    }

    /// <summary>
    /// Drag handler. Once the first touch has moved more than 40 pixels vertically from its start,
    /// a downward move is a pickup swipe and an upward one a drop-off swipe. Only the y coordinates
    /// enter the distance.
    /// </summary>
    public void JumpEvent_Drag()
    {

        if (EventIndex == 1)
        {

            if (Vector2.Distance(new Vector2(0, TouchPos_Jump), new Vector2(0, Input.GetTouch(0).position.y)) > 40)
            {


                if (TouchPos_Jump > Input.GetTouch(0).position.y)
                {

                    Debug.Log("Swipe Down");
                    // A pickup needs a passenger in reach.
                    if (SwipeDownFlag == true && ThisPassenger != null)
                    {


                        Debug.Log("YOLCU AL");
                        // Tutorial stage 3: the passenger type is fixed to "2", the game resumes
                        // and the stage moves to 4.
                        if (TutorialFlag && TutorialIndex == 3)
                        {

                            Time.timeScale = 1;

                            TutorialIndex = 4;

                            TutorialObject.SetActive(false);

                            PassNumber = 0;
                            PassengerType = "2";
                            Debug.Log("Pass>>> " + PassengerType);

                            if (PassengerType == "1")
                            {
                                ChangeCharacter(2);

                                if (UnityEngine.Random.Range(0, 100) < 50)
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(2);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(6);
                                }

                            }
                            else if (PassengerType == "2")
                            {
                                ChangeCharacter(3);

                                if (UnityEngine.Random.Range(0, 100) < 50)
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(15);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(16);
                                }

                            }
                            else if (PassengerType == "3")
                            {
                                ChangeCharacter(4);

                                if (UnityEngine.Random.Range(0, 100) < 50)
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(10);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(9);
                                }

                            }



                            // HousesFlag false makes the next piece the house for this type. The
                            // passenger is parented to the player, hidden, placed at its local
                            // origin and stripped of its collider, so it raises no more triggers.
                            HousesFlag = false;

                            CarrierMode = true;

                            PassengerRange = UnityEngine.Random.Range(15, 45);

                            Passenger = ThisPassenger.gameObject;

                            Destroy(ThisPassenger.gameObject.GetComponent<CircleCollider2D>());

                            ThisPassenger.gameObject.transform.SetParent(transform);

                            ThisPassenger.gameObject.SetActive(false);

                            ThisPassenger.transform.localEulerAngles = new Vector3(0, 0, 0);

                            ThisPassenger.transform.localPosition = Vector3.zero;

                            TouchYDelta = 0;


                        }
                        else if (!Passenger)
                        {

                            // Outside that tutorial stage, a pickup happens only when no passenger
                            // is on board. The type is the single character at index 9 of the
                            // passenger's object name, so that name needs at least ten characters.
                            PassNumber = 0;
                            PassengerType = ThisPassenger.gameObject.name.Substring(9, 1);
                            Debug.Log("Pass>>> " + PassengerType);

                            // Type "1" shows character 2, "2" character 3 and "3" character 4. One
                            // of two passenger lines and one of two driver lines are chosen at
                            // random.
                            if (PassengerType == "1")
                            {
                                ChangeCharacter(2);

                                if (UnityEngine.Random.Range(0, 100) < 50)
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(2);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(6);
                                }

                                if (UnityEngine.Random.Range(0, 100) > 50)
                                {
                                    SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(1);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(2);
                                }

                            }
                            else if (PassengerType == "2")
                            {

                                if (UnityEngine.Random.Range(0, 100) < 50)
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(15);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(16);
                                }

                                if (UnityEngine.Random.Range(0, 100) > 50)
                                {
                                    SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(1);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(2);
                                }

                                ChangeCharacter(3);
                            }
                            else if (PassengerType == "3")
                            {

                                if (UnityEngine.Random.Range(0, 100) < 50)
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(10);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(9);
                                }

                                if (UnityEngine.Random.Range(0, 100) > 50)
                                {
                                    SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(1);
                                }
                                else
                                {
                                    SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(2);
                                }

                                ChangeCharacter(4);
                            }



                            HousesFlag = false;

                            CarrierMode = true;

                            PassengerRange = UnityEngine.Random.Range(15, 45);

                            Passenger = ThisPassenger.gameObject;

                            Destroy(ThisPassenger.gameObject.GetComponent<CircleCollider2D>());

                            ThisPassenger.gameObject.transform.SetParent(transform);

                            ThisPassenger.gameObject.SetActive(false);

                            ThisPassenger.transform.localEulerAngles = new Vector3(0, 0, 0);

                            ThisPassenger.transform.localPosition = Vector3.zero;

                            TouchYDelta = 0;


                        }


                    }

                    // Set after any downward swipe, whether or not a pickup happened, so the
                    // release isn't taken as a tap.
                    EventIndex = 3;

                }
                else
                {

                    if (Vector2.Distance(new Vector2(0, TouchPos_Jump), new Vector2(0, Input.GetTouch(0).position.y)) > 40)
                    {

                        Debug.Log("Carrier Mode: " + CarrierMode);
                        // Set after any upward swipe, so the same press can't also jump.
                        EventIndex = 2;

                        if (CarrierMode)
                        {

                            Debug.Log("Swipe Up");
                            if (TutorialFlag == true)
                            {

                                // In the tutorial, only the drop-off prompt (stage 5) accepts the
                                // swipe. It completes the tutorial, saves TutorialMode 1 so
                                // playing again goes to the main level, and counts the delivery.
                                if (TutorialIndex == 5)
                                {

                                    CarrierMode = false;
                                    Time.timeScale = 1;
                                    TutorialFlag = false;
                                    TutorialObject.SetActive(false);
                                    PlayerPrefs.SetInt("TutorialMode", 1);
                                    TutorialIndex = 4;

                                    GameObject CloneObject = Instantiate(CloneHayri);
                                    CloneObject.transform.position = new Vector3(transform.position.x, 0, 5f);
                                    CloneObject.SetActive(true);
                                    ChangeCharacter(1);
                                    ThisPassenger = null;
                                    // The energy gain is capped at 50: below 40 it adds 10 (35
                                    // becomes 45), and from 40 up it is set to 50 (42 becomes 50).
                                    if (TargetEnergyPower < 40)
                                    {
                                        TargetEnergyPower += 10;
                                        EneryBarUI.GetComponent<Animator>().SetTrigger("Buff");
                                        HelpScore++;
                                    }
                                    else
                                    {
                                        TargetEnergyPower = 50;
                                        EneryBarUI.GetComponent<Animator>().SetTrigger("Buff");
                                        HelpScore++;
                                    }

                                    SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(18);
                                    StartCoroutine(SwipeUpDelay());

                                    Passenger.transform.SetParent(null);
                                    Passenger = null;




                                }



                            }
                            else
                            {


                                // Outside the tutorial, any upward swipe while carrying ends the
                                // carry, and the passenger clone appears at the roadside whatever
                                // the outcome.
                                CarrierMode = false;

                                if (ThisPassenger != null)
                                {


                                    if (PassengerType == "1")
                                    {
                                        GameObject CloneObject = Instantiate(CloneBasri);
                                        CloneObject.transform.position = new Vector3(transform.position.x, 0, 5f);
                                        CloneObject.SetActive(true);

                                        // A non-zero PassNumber means the swipe happened inside
                                        // the matching drop-off zone: a passenger line plays, and
                                        // SwipeUpDelay adds the driver's line a second later.
                                        if (PassNumber != 0)
                                        {
                                            if (UnityEngine.Random.Range(0, 100) < 100)
                                            {
                                                SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(4);
                                                StartCoroutine(SwipeUpDelay());
                                            }
                                            else
                                            {
                                                SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(4);
                                            }
                                        }

                                    }
                                    else if (PassengerType == "2")
                                    {
                                        GameObject CloneObject = Instantiate(CloneHayri);
                                        CloneObject.transform.position = new Vector3(transform.position.x, 0, 5f);
                                        CloneObject.SetActive(true);

                                        if (PassNumber != 0)
                                        {

                                            if (UnityEngine.Random.Range(0, 100) < 100)
                                            {
                                                SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(18);
                                                StartCoroutine(SwipeUpDelay());
                                            }
                                            else
                                            {
                                                SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(4);
                                            }

                                        }


                                    }
                                    else
                                    {
                                        GameObject CloneObject = Instantiate(CloneSevim);
                                        CloneObject.transform.position = new Vector3(transform.position.x, 0, 5f);
                                        CloneObject.SetActive(true);

                                        if (PassNumber != 0)
                                        {

                                            if (UnityEngine.Random.Range(0, 100) < 100)
                                            {
                                                SoundAndMusic.transform.GetChild(5).gameObject.GetComponent<OtherCharacterSounds>().PlaySound(13);
                                                StartCoroutine(SwipeUpDelay());
                                            }
                                            else
                                            {
                                                SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(4);
                                            }

                                        }


                                    }

                                    ChangeCharacter(1);
                                    ThisPassenger = null;
                                    // A delivery inside the zone with energy left earns a help
                                    // point and energy, capped at 50 as in the tutorial; a drop
                                    // anywhere else costs 5 energy.
                                    if (PassNumber != 0 && TargetEnergyPower > 0)
                                    {
                                        if (TargetEnergyPower < 40)
                                        {
                                            TargetEnergyPower += 10;
                                            EneryBarUI.GetComponent<Animator>().SetTrigger("Buff");
                                            HelpScore++;
                                        }
                                        else
                                        {
                                            TargetEnergyPower = 50;
                                            EneryBarUI.GetComponent<Animator>().SetTrigger("Buff");
                                            HelpScore++;
                                        }
                                    }
                                    else
                                    {
                                        EneryBarUI.GetComponent<Animator>().SetTrigger("Crash");
                                        TargetEnergyPower -= 5;
                                    }

                                    Passenger.transform.SetParent(null);
                                    Passenger = null;





                                }


                            }


                        }




                    }

                }

            }



        }

    }

    public void JumpEvent_Up()
    {



    }

    /// <summary>
    /// Tap handler. It jumps only if the press wasn't a swipe (EventIndex 1), the car isn't in the
    /// air, the game isn't paused and the forward force is at least 40. Taps are ignored before the
    /// first tutorial prompt.
    /// </summary>
    public void JumpEvent_Click()
    {

        if (TutorialFlag && TutorialIndex == 0)
        {



        }
        else
        {

            if (EventIndex == 1)
            {
                if (IsBouncing == false)
                {

                    // This tap dismisses the jump prompt (stage 1) and resumes the game, so the
                    // jump below can go ahead.
                    if (TutorialIndex == 1)
                    {

                        TutorialObject.SetActive(false);
                        Time.timeScale = 1;
                        TutorialIndex = 2;

                    }

                    if (Time.timeScale != 0)
                    {

                        ResetAnimationTriggers();

                        // A jump zeroes the spin and sets the upward speed to 20, keeping the
                        // horizontal speed.
                        if (GetComponent<ConstantForce2D>().relativeForce.x >= 40)
                        {
                            IsBouncing = true;
                            SoundAndMusic.transform.GetChild(1).gameObject.GetComponent<ObjectSounds>().PlaySound(2);
                            SetCharacterAnimation("JumpUp");
                            GetComponent<Rigidbody2D>().angularVelocity = 0;
                            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 20f);
                        }



                    }

                }
            }

        }

    }

    IEnumerator SwipeUpDelay()
    {

        yield return new WaitForSeconds(1);
        SoundAndMusic.transform.GetChild(4).gameObject.GetComponent<AkinSounds>().PlaySound(4);
    }

    /// <summary>
    /// Per-frame work: character parts, energy failure, the bar, the distance text, tilt limits,
    /// applying Power and the keyboard controls.
    /// </summary>
    void Update()
    {

        if (Passenger != null)
        {
            Debug.Log(Passenger.name);

        }


        // Body child 8 is hidden while the default character's animator is in the jump-up state;
        // only that animator is checked.
        if (!Akin.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Akin_JUMP_UP"))
        {
            GameObject.Find("Body").transform.GetChild(8).gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("Body").transform.GetChild(8).gameObject.SetActive(false);
        }

        // Out of energy: Body child 7 is shown, and the forward force drops by 0.5 a frame while
        // it is positive. Once the shown energy is 10 or less, the force is no longer reapplied
        // from Power below, so this decay brings the car to rest.
        if (TargetEnergyPower <= 0)
        {

            GameObject.Find("Body").transform.GetChild(7).gameObject.SetActive(true);


            if (GetComponent<ConstantForce2D>().relativeForce.x > 0)
            {
                GetComponent<ConstantForce2D>().relativeForce = new Vector2(GetComponent<ConstantForce2D>().relativeForce.x - 0.5f, 0);
            }
            


            

        }

        // The bar's alert runs at a target of 10 or less, the same level of 10 that gates the
        // drive below.
        if (TargetEnergyPower <= 10)
        {
            EneryBarUI.GetComponent<Animator>().SetBool("Alert", true);
        }
        else
        {
            EneryBarUI.GetComponent<Animator>().SetBool("Alert", false);
        }


        // Example: EnergyPower 25 gives a half-full bar.
        EnergyBar.fillAmount = EnergyPower / 50f;

        if (Application.loadedLevelName == "Tutorial")
        {

            // In the Tutorial, distance counts from x = -326.
            FirstPositionX = (transform.position.x + 326);
            ScoreText.text = string.Empty + (int)(FirstPositionX / 3f) + " m";
        }
        else
        {

            FirstPositionX = transform.position.x ;
            // Positions left of the origin read 0 m; otherwise, for example, x 750 reads 250 m.
            if (FirstPositionX <= 0)
            {
                ScoreText.text = "0 m";
            }
            else
            {
                ScoreText.text = string.Empty + (int)(FirstPositionX / 3f) + " m";
                Debug.Log((int)(transform.position.x / 3f));

            }
        }




        // Euler z is reported between 0 and 360, so values above 180 are tilts the other way. Both
        // branches limit the tilt to 40 degrees either side. Example: 300 becomes 320, and 50
        // becomes 40.
        if (transform.eulerAngles.z > 180)
        {


            transform.eulerAngles = new Vector3(0, 0, Mathf.Clamp(transform.eulerAngles.z, 320, 360));

        }
        else
        {
            transform.eulerAngles = new Vector3(0, 0, Mathf.Clamp(transform.eulerAngles.z, 0, 40));
        }


        // Drive is applied only while the shown energy is above 10.
        if (EnergyPower > 10)
        {
            GetComponent<ConstantForce2D>().relativeForce = new Vector2(Power, 0);

        }



        // The arrow keys nudge Power by 1 per second, though FixedUpdate keeps easing it back
        // toward TargetPower.
        if (Input.GetKey(KeyCode.RightArrow))
        {

            Power += Time.deltaTime;


        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            Power -= Time.deltaTime;

        }

        // Keyboard jump: the same checks as a tap, but with an upward speed of 10 and no animation
        // or sound.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!IsBouncing)
            {
                if (GetComponent<ConstantForce2D>().relativeForce.x >= 40)
                {
                    IsBouncing = true;
                    GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 10f);
                }
            }

        }

        // Escape switches between full speed and one-tenth speed; from a pause (scale 0) it
        // resumes at 1.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            if (Time.timeScale == 1)
            {
                Time.timeScale = 0.1f;
            }
            else
            {
                Time.timeScale = 1;
            }


        }

    }


}
