/*
 * Drives the login screen. Start sends the player to scene 4 when offline, wires the buttons and
 * applies the language saved under "dil". loginl requires both a username and a password, builds
 * the login URL into linkl and starts login1l, which reads the reply. The reply var stores the
 * username and the registration flag that giris checks, then opens scene 2. Any other reply marks
 * both fields as wrong.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public  class loginn  : MonoBehaviour
{
    public Button enl;
    public string dilxl;
    public Button trl;
    public Text usernamel;
    public Text username1l;
    public Text Languagel;
    public Text registerl;
    public Text passwordl;
    public Text password1l;
    public Button registeril;
    public Image useriml;
    public Image passwordiml;
    public InputField userinputl;
    public InputField passwordinputl;
    public InputField refinputl;
    public int asamaul;
    public int asamapl;
    public int asamarl;
    public string linkl;
    public string link1l;
    public AudioSource klik;
    public AudioClip clz;
    // Start is called before the first frame update
    void Start()
    {
            // internet var
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("internetyok");
            SceneManager.LoadScene(4);
        }

        
        enl.onClick.AddListener(enclil);
        trl.onClick.AddListener(trclil);
        registeril.onClick.AddListener(loginl);
        dilxl = "en";

        // The "dil" key is shared with giris, so a language picked on either screen applies to
        // both.
        string lan = PlayerPrefs.GetString("dil");

        if (lan == "tr")
        {
            trclil();
        }
        else
        {
            enclil();
        }

        useriml.gameObject.SetActive(false);
        passwordiml.gameObject.SetActive(false);

        asamaul = 0;
        asamapl = 0;


    }

    // Update is called once per frame
    void Update()
    {
        
    }
 
    void enclil()
    {
        username1l.text = ("Username");
        password1l.text = ("Password");
        usernamel.text = ("Username");
        Languagel.text = ("Language");
        passwordl.text = ("Password");
        registerl.text = ("Login");
        dilxl = "en";
        PlayerPrefs.SetString("dil", "en");
    }
    void trclil()
    {
        dilxl = "tr";
        username1l.text = ("Kullanıcı Adı");
        password1l.text = ("Şifre");
        usernamel.text = ("Kullanıcı Adı:");
        Languagel.text = ("Dil");
        passwordl.text = ("Şifre");
        registerl.text = ("Giriş Yap");
        PlayerPrefs.SetString("dil", "tr");
    }

    void loginl()
    {
        klik.PlayOneShot(clz);
        // Each nonempty field scores 1. Only a sum of 2 sends a request, while an empty field
        // shows its marker image instead.
        if (userinputl.text == string.Empty)
        {
            useriml.gameObject.SetActive(true);
            asamaul = 0;
        }
        else
        {
            asamaul = 1;

        }

        if (passwordinputl.text == string.Empty)
        {

            passwordiml.gameObject.SetActive(true);
            asamapl = 0;
        }
        else
        {
            asamapl = 1;
        }

        if (asamaul + asamapl == 2)
        {
            // Both values are percent-encoded so that characters like & in a username or password
            // stay inside their own parameter.
            linkl = "http://www.gamesvc.example/kasa/login.php?user=" + WWW.EscapeURL(userinputl.text) + "&pass=" + WWW.EscapeURL(passwordinputl.text);
            StartCoroutine(login1l());
        }

    }

    IEnumerator login1l()
    {

        WWW itemsData = new WWW(linkl);
        yield return itemsData;
        string itemsdatastring = itemsData.text;
        Debug.Log(itemsdatastring);

        // Only the exact reply var counts as a successful login.
        if (itemsdatastring == "var")
        {
            PlayerPrefs.SetString("usernamex", userinputl.text);
            // Writing this flag makes giris skip straight to scene 1 on its next Start.
            PlayerPrefs.SetString("registeroke1234xxx", "regoke1234xxx");
            SceneManager.LoadScene(2);
            Debug.Log("giris basarili");
        }
        else
        {
            // Every other reply lands here, a failed request included, and the error messages
            // replace what the user typed.
            useriml.gameObject.SetActive(true);
            passwordiml.gameObject.SetActive(true);
            userinputl.text = "Error Username!";
            passwordinputl.text = "Or Password Error";
            Debug.Log("kullanıcıadı şifre hatalı");

        }
    }


}
