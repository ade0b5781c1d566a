/*
 * Drives the registration screen. Start saves the device identifier, launches verial with it,
 * leaves for scene 4 when offline or for scene 1 when the stored registration flag is set, then
 * wires the buttons and applies the saved language. reg scores the three input fields, writes the
 * request URL into link and starts reg1, which sends it and on success stores the flag and opens
 * scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public  class giris  : MonoBehaviour
{
    public string securem;
    public Button en;
    public string dilx;
    public Button tr;
    public Text username;
    public Text username1;
    public Text Language;
    public Text register;
    public Text password;
    public Text password1;
    public Text refe;
    public Text refe1;
    public Button registeri;
    public Image userim;
    public Image passwordim;
    public InputField userinput;
    public InputField passwordinput;
    public InputField refinput;
    public int asamau;
    public int asamap;
    public int asamar;
    public string link;
    public string link1;
    public Button logbut;
    public Text logtext;
    public AudioSource clicked;
    public AudioClip cll;
    // Start is called before the first frame update
    void Start()
    {
        //cihaz id
        securem = SystemInfo.deviceUniqueIdentifier;
        // verial runs as a coroutine, so Start carries on at once and the reference field can only
        // be hidden later, once the reply arrives.
        StartCoroutine(verial());
        // internet var
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("internetyok");
            SceneManager.LoadScene(4);
        }

        link1 = PlayerPrefs.GetString("registeroke1234xxx");

        // reg1 below and loginn after a successful login both write this same key and value, so
        // once either succeeds this screen is skipped on later starts.
        if (link1 == "regoke1234xxx")
        {
            SceneManager.LoadScene(1);
        }
        en.onClick.AddListener(encli);
        tr.onClick.AddListener(trcli);
        registeri.onClick.AddListener(reg);
        logbut.onClick.AddListener(loge);
        dilx = "en";

        // Any stored value other than "tr", including a missing key on first run, falls back to
        // English.
        string lan = PlayerPrefs.GetString("dil");
        
        if (lan =="tr")
        {
            trcli();
        }
        else
        {
            encli();
        }

        userim.gameObject.SetActive(false);
        passwordim.gameObject.SetActive(false);

        asamau = 0;
        asamap = 0;
        asamar = 0;

    }

    // Update is called once per frame
    void Update()
    {
        
    }


    void loge()
    {
        clicked.PlayOneShot(cll);
        SceneManager.LoadScene(1);
    }
    void encli()
    {
        refe.text = ("Reference");
        refe1.text = ("Reference Code");
        username1.text = ("Username");
        password1.text = ("Password");
        username.text = ("Username");
        Language.text = ("Language");
        password.text = ("Password");
        register.text = ("Register");
        logtext.text = ("Login");
        dilx = "en";
        PlayerPrefs.SetString("dil", "en");
    }
    void trcli()
    {
        dilx = "tr";
        refe.text = ("Referans");
        refe1.text = ("Referans Kodu");
        username1.text = ("Kullanıcı Adı");
        password1.text = ("Şifre");
        username.text = ("Kullanıcı Adı:");
        Language.text = ("Dil");
        password.text = ("Şifre");
        register.text = ("Kayıt Ol");
        logtext.text = ("Giriş");
        PlayerPrefs.SetString("dil", "tr");
    }

    void reg()
    {
        clicked.PlayOneShot(cll);
        // Each filled field adds to a score: username 1, password 1, reference 2, so the sum shows
        // which fields are present. An empty username or password also shows its marker image.
        if (userinput.text == string.Empty)
        {
            userim.gameObject.SetActive(true);
            asamau = 0;
        }
        else
        {
            asamau = 1;

        }

        if (passwordinput.text == string.Empty)
        {
            passwordim.gameObject.SetActive(true);
            asamap = 0;
        }
        else
        {
            asamap = 1;
        }
        if (refinput.text == string.Empty)
        {
            asamar = 0;
        }
        else
        {
            asamar = 2;
        }
        // Only all three filled gives 4 (1 + 1 + 2). For example, an empty username with a
        // password and a reference gives 0 + 1 + 2 = 3, so neither branch sends a request.
        if (asamau + asamap+asamar == 4)
        {
            // EscapeURL percent-encodes each value so characters such as & or spaces in the input
            // cannot split the query string.
            link = "http://www.gamesvc.example/kasa/register.php?user=" + WWW.EscapeURL(userinput.text) + "&pass=" + WWW.EscapeURL(passwordinput.text) + "&ref=" + WWW.EscapeURL(refinput.text) + "&secu=" + WWW.EscapeURL(securem);
            StartCoroutine(reg1());
        }
        // This branch covers a username and password with no reference, and the literal yok is
        // sent as the reference. A sum of 2 with asamar 0 can never also match the sum-4 branch.
        if (asamau + asamap == 2 && asamar == 0)
        {
            
            link = "http://www.gamesvc.example/kasa/register.php?user=" + WWW.EscapeURL(userinput.text) + "&pass=" + WWW.EscapeURL(passwordinput.text) + "&ref=yok" + "&secu=" + WWW.EscapeURL(securem);
            StartCoroutine(reg1());
        }

    }

   // hilevci araştırmaa
    IEnumerator verial()
    {
        //referans kodu var mı yok mu kontrol
        string linkc = "http://www.gamesvc.example/kasa/verial.php?secur=" + securem + "&tip=secur";
        WWW itemsData = new WWW(linkc);
        yield return itemsData;
        // When the reply equals this device's identifier, the reference input and its label are
        // hidden.
        if (securem == itemsData.text)
        {
            refinput.gameObject.SetActive(false);
            refe.gameObject.SetActive(false);
        }


    }
    



    IEnumerator reg1()
    {

        WWW itemsData = new WWW(link);
        yield return itemsData;
        string itemsdatastring = itemsData.text;
        Debug.Log(itemsdatastring);

        // A reply of var means the username is taken, and the message is written into the username
        // input itself.
        if (itemsdatastring == "var")
        {
            userim.gameObject.SetActive(true);
            userinput.text = "Error Username!";
            Debug.Log("buuservar");
        }
        else if (string.IsNullOrEmpty(itemsData.error))
        {
            PlayerPrefs.SetString("registeroke1234xxx", "regoke1234xxx");
            Debug.Log("kayitbasarili");
            SceneManager.LoadScene(1);
        }
    }


}
