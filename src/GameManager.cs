/*
 * Holds game-wide settings and progress flags in one lazily created object kept in a static field,
 * so values survive scene loads. Scripts read and write its public fields through Instance, as
 * LoadImage does with texture, link and boolyesno.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Plain class, not a MonoBehaviour, so it belongs to no scene object and is not destroyed when a
/// scene unloads.
/// </summary>
public class GameManager {
    private static GameManager instance = null;
    /// <summary>
    /// These defaults apply once, when the single instance is first created; later changes persist
    /// until the process ends.
    /// </summary>
    public int Select_Packet = 1;
    public int CoinMaking = 0 ,CoinWrap =0, CoinStamping =0 , CoinPack =0, Boxing = 0;
    public bool CoinStamp = true;
    public Vector3 v_LastPosition = new Vector3(0.0f,0.0f,0.0f);
    public Vector3 v_CurrentPosition = new Vector3(0.0f,0.0f,0.0f);
    
	public int i_TruckNo = 1;
	public int i_TruckColorNo = 3;
	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;
    public Texture2D texture;
	public string link;
	public string boolyesno;
    public string s_DialogObjectName = string.Empty;
    public bool b_FirstTimeGame = false , b_IsFirstTime = false;

    public bool b_ratingDialogShown = false;

    public bool b_OneDirtDone = false, b_TwoDirtDone = false,b_ThreeDirtDone = false,b_FourDirtDone = false;
    public bool b_FiveDirtDone = false, b_SixDirtDone = false , b_DirstCompleted = false;

    public bool b_SecondTyreDone = false , b_ThirdTyreDone = false, b_FirstTyreDone = false ,b_AllTyreDone = false;

	public bool b_SoapFirstPos = false ,b_SoapCompleted = false  , b_SoapUpdateStopper = false;

    public bool b_WaterShowerDone = false , b_WaterShowerFirst = false ,b_WaterCompleted = false;

    public bool b_TowelDone = false , b_TowelCompleted = false;

    public bool b_ShinerDone = false , b_ShinerCompleted = false;

    public bool b_CrackFirstDone = false , b_CrackSecondDone = false , b_AllCrackDone = false;

	public bool b_ExitDialogEnable = false ,b_BtnEnabled = false;
	public int i_SelectedSticker = 0 , i_SelectedAddon = 0 , i_SelectedLight = 0 , i_SelectedSmiley = 0 , i_SelectedBg =0;
	public float f_StickerX=0,f_StickerY=0,f_SmileyX=0,f_SmileyY=0,f_AddonX=0,f_AddonY=0;
	public float f_SoapDummyValue = 0.0f , f_ShowerDummyValue = 0.0f;

    public bool isCarrotEnabled = false;

    public GameObject HandObject = null;




    /// <summary>
    /// Private so that Instance is the only way to obtain the object.
    /// </summary>
    private GameManager()
    {
    }
    public static GameManager Instance
    {
        get
        {
            // Created on first access; every later call returns the same object.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }


}
