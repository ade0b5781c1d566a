/*
 * Drives the account panel. On start it checks the network, fetches the user's BP count, referral
 * code and money balance from the server in sequence, and wires the withdraw, play and copy
 * buttons. A withdrawal builds one string from the payment address and the BP count, and sends it
 * only when the fetched balance is at least 5. A short balance shows a notice and re-runs Start
 * after four seconds, and a successful request zeroes the balances shown on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.Advertisements;

public class panel : MonoBehaviour
{
    /// <summary>
    /// The money balance parsed from the server in verial; parace compares it with the minimum of
    /// 5.
    /// </summary>
    float para;
    public Text widt, breaks, bpp, param ,useradi, hata;
    public Button breakbut,wi;
    public string bpem, refem, mail,bppp;
    public Image er1,er2;
    public InputField payp, papa,serial;
    public Text paylas;
    public Button cop;
    // Start is called before the first frame update
    void Start()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("internetyok");
            SceneManager.LoadScene(4);
        }
        StartCoroutine(verial());
   
        er1.gameObject.SetActive(false);
        er2.gameObject.SetActive(false);
        string dil = PlayerPrefs.GetString("dil");
        if (dil == "tr")
        {
            widt.text = "Para Çek";
            breaks.text = "Kasa Patlat";
            hata.text = "Minimum Çekim Tutarı 5 $";
        }
        else
        {
            widt.text = "Withdraw";
        }
        hata.gameObject.SetActive(false);
        wi.onClick.AddListener(parace);
        breakbut.onClick.AddListener(basla);
        cop.onClick.AddListener(copy);

    }
    void copy()
    {
        
        // TextEditor serves as a clipboard helper: selecting all of its text and copying puts
        // paylas.text on the system clipboard.
        TextEditor te = new TextEditor();
        te.text = paylas.text;
        te.SelectAll();
        te.Copy();
    }
    void parace()
    {
        // When both address fields are empty, the two error images are shown and nothing is sent;
        // they stay visible until Start hides them.
        if (payp.text == string.Empty && papa.text == string.Empty)
        {
            er1.gameObject.SetActive(true);
            er2.gameObject.SetActive(true);
        }
        else
        {
            // payp wins when both fields are filled. Example: payp "a@b" and bpp "120" give
            // "zza@bzz120zz".
            if(payp.text == string.Empty)
            {
                mail = "zz" + papa.text + "zz" + bpp.text + "zz";
            }
            else
            {
                mail = "zz" + payp.text + "zz" + bpp.text + "zz";
            }
            // para is set by verial, so a click before that request finishes sees 0 and is
            // refused.
            if (para >= 5)
            {
                StartCoroutine(cekimtalebi());
            }
            else
            {

                string dil = PlayerPrefs.GetString("dil");
                if (dil == "tr")
                {
                    widt.text = "Minimum 5 $ Olmalı!";
                }
                else
                {
                    widt.text = "Min Amount 5$";
                }
                StartCoroutine(duzelt());
            }
        }
        
    }
    IEnumerator duzelt()
    {
        yield return new WaitForSeconds(4);
        // Start adds the listeners again, so removing them first keeps each click from firing its
        // handler more than once. Re-running Start also restores the labels and fetches the
        // balances again.
        wi.onClick.RemoveAllListeners();
        breakbut.onClick.RemoveAllListeners();
        cop.onClick.RemoveAllListeners();
        Start();
    }
    void basla()
    {
        // The ad starts only if one is loaded, and the scene change follows at once without
        // waiting for it.
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
        SceneManager.LoadScene(3);
    }
    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator cekimtalebi()
    {
        string k = PlayerPrefs.GetString("usernamex");
        useradi.text = k;
        string linkc = "http://www.solvatra.example/kasa/cekimyap.php?user=" + WWW.EscapeURL(k) + "&mail=" + WWW.EscapeURL(mail);
        WWW itemsData = new WWW(linkc);
        yield return (itemsData);
        // On a request error the coroutine stops and no local value changes.
        if (!string.IsNullOrEmpty(itemsData.error))
        {
            yield break;
        }
        hata.gameObject.SetActive(true);
        // Zeroing para as well means another withdraw press fails the minimum check until verial
        // fetches a new balance.
        PlayerPrefs.SetString("bpsayi", "0");
        bpp.text ="0";
        param.text = "0";
        para = 0;
        string dil = PlayerPrefs.GetString("dil");
        if (dil == "tr")
        {
            hata.text = "48 Saat İçinde Ödenecektir";
        }
        else
        {
            hata.text = "Payment will be made within 48 hours";
        }
    }

    /// <summary>
    /// Runs three requests one after another, each finishing before the next starts, for the BP
    /// count, the referral code and the money balance.
    /// </summary>
    IEnumerator verial()
    {
        string k = PlayerPrefs.GetString("usernamex");
        
        useradi.text = k;
        string linkc = "http://www.solvatra.example/kasa/verial.php?user=" + WWW.EscapeURL(k) + "&tip=bp";
        WWW itemsData = new WWW(linkc);
        yield return (itemsData);
        
        bpem = itemsData.text;

        string linkref = "http://www.solvatra.example/kasa/verial.php?user=" + WWW.EscapeURL(k) + "&tip=refcode";
        WWW refData = new WWW(linkref);
        yield return (refData);
        serial.text = refData.text;


        string linkpara = "http://www.solvatra.example/kasa/verial.php?user=" + WWW.EscapeURL(k) + "&tip=para";
        WWW paraData = new WWW(linkpara);
        yield return (paraData);
        param.text = paraData.text;
        // Parsed with the invariant culture, so "7.5" reads as 7.5 whatever the device locale. If
        // parsing fails, TryParse sets para to 0, which blocks withdrawals.
        float.TryParse(paraData.text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out para);


        PlayerPrefs.SetString("refsayi", refem);
        // Caches the fetched BP count under "bpsayi", the same key cekimtalebi sets to "0" after a
        // withdrawal.
        PlayerPrefs.SetString("bpsayi", bpem);
        bpp.text = bpem;
        Debug.Log(bpem);

        
    }
}
