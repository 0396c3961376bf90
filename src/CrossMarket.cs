/*
 * Shows a rotating cross-promotion in the top-left corner: a texture button with a caption that
 * opens its paired link when clicked. Awake sets the static instance, and Start sizes the rects
 * and calls ShowAd after two seconds. The static show flag gates all drawing.
 */
using UnityEngine;

public class CrossMarket : MonoBehaviour {
    private static CrossMarket instance = null;
    public static CrossMarket Instance
    {
        get { return instance; }
    }

    public Texture[] tex;
    public string[] links;
    public int num;
    Rect jumpcarshooter, socershoot, text;
    public Texture currTex;
    string link;
    private static bool show;
    public GUIStyle crossMarketStyle;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start () {
        float sw = Screen.width;
        float sh = Screen.height;
        jumpcarshooter= new Rect(sw * 0, sh * 0, sw * 0.15f, sw * 0.15f);
        text = new Rect(sw * 0, sh * 0 + sw * 0.14f, sw * 0.15f, sw * 0.04f);
        Invoke("ShowAd",2);
    }
    public void ShowAd()
    {
        num = PlayerPrefs.GetInt("crossmarketNum", 0);
        // For example, a stored 5 with three textures gives index 2 and saves 3, so the next call
        // shows index 0. links must be at least as long as tex.
        num = num % tex.Length;
        currTex = tex[num];
        link =links[num];
        num++;
        PlayerPrefs.SetInt("crossmarketNum", num);
        show = true;
    }
    public static void Hide()
    {
        show = false;
    }
    // Update is called once per frame
    void Update () {
	    
	}
    void OnGUI()
    {
        if (show)
        {
            if (GUI.Button(jumpcarshooter, currTex,crossMarketStyle))
            {
                Application.OpenURL(link);
                ShowAd();
            }

            GUI.Label(text, "Get it Now", crossMarketStyle);
        }
    }
}
