/*
 * Runs a four-digit safe-cracking round. A secret of four random digits is drawn, the ten digit
 * buttons fill four display slots from left to right, and the check button compares the entry with
 * the secret. The handlers share three counters: click tracks the next free slot and is reset by
 * each check, deneme counts the attempts left, and reklam counts down to a video ad. A correct
 * entry sends the saved username to the server and draws a fresh secret once that request ends;
 * six wrong checks reveal the old secret and draw a new one. Every frame also refreshes the
 * attempts label and leaves the scene if the device has no network.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.Advertisements;

public class mekanizma : MonoBehaviour
{
    /// <summary>
    /// Plays the win sound (clips[2]) and the blocked-password sound (clips[1]) from bak.
    /// </summary>
    public AudioSource ses;
    /// <summary>
    /// Plays clips[0] on every digit press, so clips needs at least three entries across these two
    /// sources.
    /// </summary>
    public AudioSource sesx;
    public AudioClip[] clips;
    /// <summary>
    /// Per-slot feedback marks: a yes image shows that the slot's digit matched the secret and a
    /// kır image shows that it did not; the digit handlers hide all eight when a new entry begins.
    /// </summary>
    public Image num1yes, num2yes, num3yes, num4yes, num1kır, num2kır, num3kır, num4kır;
    /// <summary>
    /// Slot texts that hold the entered digits, or "*" for a masked slot; bak compares these
    /// strings directly with num1sayi..num4sayi.
    /// </summary>
    public Text num1, num2, num3, num4;
    /// <summary>
    /// The check button; it stays hidden until the fourth digit is entered and is hidden again by a
    /// win or a reset.
    /// </summary>
    public Button baks;
    public string sayimc;

    /// <summary>
    /// Number of slots still free, counting down from 4. At 4 the next press starts a new entry,
    /// and at 1 it fills the last slot. Presses after the fourth drive it to 0 and below, where no
    /// slot is written, until bak sets it back to 4.
    /// </summary>
    public int click;
    public Button btn0, btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9;
    /// <summary>
    /// Checks left before the secret is replaced; it starts at 6 and drops by one on every check.
    /// </summary>
    public int deneme;
    /// <summary>
    /// Secret digits stored as one-character strings "0" to "9", so they compare directly with the
    /// slot texts.
    /// </summary>
    public string num1sayi;
    public string num2sayi;
    public string num3sayi;
    public string num4sayi;

    public Text oncek, bilgi,kasadaki;
    public int refsayim;
    public Text denemes, trial;

    public Button copy;
    public Button geridon;
    /// <summary>
    /// Ad countdown: it starts at 30 and loses 10 on each blocked password, so the third block
    /// brings it to 0 and shows a video ad, after which it returns to 30.
    /// </summary>
    public int reklam;
    // Start is called before the first frame update
    void Start()
    {
        // The language is read from the "dil" key; only "tr" selects Turkish labels, and any other
        // value, including an unset key, keeps English.
        string dil = PlayerPrefs.GetString("dil");
        oncek.text = string.Empty;
        bilgi.text = string.Empty;
        if (dil == "tr")
        {
            kasadaki.text = "Kasadaki Para:";
            trial.text = "Şifre Deneme Hakkı";
        }
        else
        {
            kasadaki.text = "Money İn The Cash";
        }
        //Random
        System.Random rastgele = new System.Random();
        // Next(0, 10) returns 0 through 9 because the upper bound is excluded. Each digit is drawn
        // on its own, so digits may repeat, for example 3, 0, 3, 7.
        int num1i = rastgele.Next(0, 10);
        int num2i = rastgele.Next(0, 10);
        int num3i = rastgele.Next(0, 10);
        int num4i = rastgele.Next(0, 10);
        // Joining with an empty string turns each digit into its text form, so 7 becomes "7",
        // which matches what the digit buttons write.
        num1sayi = string.Empty + num1i;
        num2sayi = string.Empty + num2i;
        num3sayi = string.Empty + num3i;
        num4sayi = string.Empty + num4i;
        // The same starting values sıfırla sets, plus reklam, which sıfırla leaves alone so the ad
        // countdown carries across rounds.
        click = 4;
        deneme = 6;
        reklam = 30;
        //Button
        baks.gameObject.SetActive(false);
        baks.onClick.AddListener(bak);
        btn1.onClick.AddListener(buton1);
        btn2.onClick.AddListener(buton2);
        btn3.onClick.AddListener(buton3);
        btn4.onClick.AddListener(buton4);
        btn5.onClick.AddListener(buton5);
        btn6.onClick.AddListener(buton6);
        btn7.onClick.AddListener(buton7);
        btn8.onClick.AddListener(buton8);
        btn9.onClick.AddListener(buton9);
        btn0.onClick.AddListener(buton0);
        geridon.onClick.AddListener(gerim);

    }
    /// <summary>
    /// The back button handler; it loads the scene at build index 2.
    /// </summary>
    void gerim()
    {
        SceneManager.LoadScene(2);
    }
    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so the attempts label follows deneme after each check and each
        // reset.
        denemes.text = string.Empty + deneme;
        // This check runs every frame, so losing the connection mid-round loads scene index 4, and
        // the round state goes with this scene.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("internetyok");
            SceneManager.LoadScene(4);
        }
        // bak puts reklam back to 30 right after it reaches 0, so this branch runs only if reklam
        // is 0 when a frame starts. It shows the ad only when one is loaded and restarts the
        // countdown either way.
        if(reklam == 0)
        {
            if (Advertisement.IsReady("video"))
            {
                Advertisement.Show("video");
            }
            reklam = 30;
            Debug.Log(reklam);
        }
    }
    //sifirla
    void sıfırla()
    {
        //Random
        System.Random rastgele = new System.Random();
        // Draws a new secret and restores click and deneme for a fresh round. It is called after a
        // win once the server request finishes, and after a blocked password.
        int num1i = rastgele.Next(0, 10);
        int num2i = rastgele.Next(0, 10);
        int num3i = rastgele.Next(0, 10);
        int num4i = rastgele.Next(0, 10);
        num1sayi = string.Empty + num1i;
        num2sayi = string.Empty + num2i;
        num3sayi = string.Empty + num3i;
        num4sayi = string.Empty + num4i;
        // Hiding the check button means the next round needs a full four-digit entry before it can
        // be checked.
        baks.gameObject.SetActive(false);
        click = 4;
        deneme = 6;
    }
    //buton1
    void buton1()
    {
        // Every digit handler follows this pattern with its own digit. At click 4 it starts a new
        // entry by clearing the messages, masking slots 2 to 4 and hiding all marks; at clicks 3,
        // 2 and 1 it fills slots 2, 3 and 4. Example: pressing 5, 0, 7, 1 shows 5071, leaves click
        // at 0 and reveals the check button.
        sesx.PlayOneShot(clips[0]);
        if(click == 4)
        {
            // The previous win or blocked message is cleared only here, so it stays on screen
            // until the next entry begins.
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "1";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "1";
        }
        if (click == 2)
        {
            num3.text = "1";
        }
        if (click == 1)
        {
            num4.text = "1";
            // The button appears only once the fourth slot is filled, because bak compares all
            // four slots.
            baks.gameObject.SetActive(true);
        }
        // Decrementing after the checks means each press fills exactly one slot. A fifth press
        // finds click at 0, writes nothing and leaves it at -1.
        click--;
    }
    //buton2
    void buton2()
    {
        // Same as buton1 but with "2"; the extra click 0 branch only logs that all four slots are
        // full.
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "2";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "2";
        }
        if (click == 2)
        {
            num3.text = "2";
        }
        if (click == 1)
        {
            num4.text = "2";
            baks.gameObject.SetActive(true);
        }
        if (click == 0)
        {
            Debug.Log("4 hane doldu");
        }
        click--;
    }
    //buton3
    void buton3()
    {
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "3";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "3";
        }
        if (click == 2)
        {
            num3.text = "3";
        }
        if (click == 1)
        {
            num4.text = "3";
            baks.gameObject.SetActive(true);
        }
        click--;
    }
    //buton4
    void buton4()
    {
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "4";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "4";
        }
        if (click == 2)
        {
            num3.text = "4";
        }
        if (click == 1)
        {
            num4.text = "4";
            baks.gameObject.SetActive(true);
        }
        if (click == 0)
        {
            Debug.Log("4 hane doldu");
        }
        click--;
    }
    //buton5
    void buton5()
    {
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "5";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "5";
        }
        if (click == 2)
        {
            num3.text = "5";
        }
        if (click == 1)
        {
            num4.text = "5";
            baks.gameObject.SetActive(true);
        }
        if (click == 0)
        {
            Debug.Log("4 hane doldu");
        }
        click--;
    }
    //buton6
    void buton6()
    {
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "6";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "6";
        }
        if (click == 2)
        {
            num3.text = "6";
        }
        if (click == 1)
        {
            num4.text = "6";
            baks.gameObject.SetActive(true);
        }
        if (click == 0)
        {
            Debug.Log("4 hane doldu");
        }
        click--;
    }
    //buton7
    void buton7()
    {
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "7";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "7";
        }
        if (click == 2)
        {
            num3.text = "7";
        }
        if (click == 1)
        {
            num4.text = "7";
            baks.gameObject.SetActive(true);
        }
        if (click == 0)
        {
            Debug.Log("4 hane doldu");
        }
        click--;
    }
    //buton8
    void buton8()
    {
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "8";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "8";
        }
        if (click == 2)
        {
            num3.text = "8";
        }
        if (click == 1)
        {
            num4.text = "8";
            baks.gameObject.SetActive(true);
        }
        if (click == 0)
        {
            Debug.Log("4 hane doldu");
        }
        click--;
    }
    //buton9
    void buton9()
    {
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            oncek.text = string.Empty;
            bilgi.text = string.Empty;
            num1.text = "9";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);
        }
        if (click == 3)
        {
            num2.text = "9";
        }
        if (click == 2)
        {
            num3.text = "9";
        }
        if (click == 1)
        {
            num4.text = "9";
            baks.gameObject.SetActive(true);
        }
        if (click == 0)
        {
            Debug.Log("4 hane doldu");
        }
        click--;
    }
    //buton0
    void buton0()
    {
        // Same as the other digit handlers, except that the messages are cleared after the marks
        // are hidden; these steps do not depend on each other, so the screen ends up the same.
        sesx.PlayOneShot(clips[0]);
        if (click == 4)
        {
            num1.text = "0";
            num2.text = "*";
            num3.text = "*";
            num4.text = "*";
            num1yes.gameObject.SetActive(false);
            num2yes.gameObject.SetActive(false);
            num3yes.gameObject.SetActive(false);
            num4yes.gameObject.SetActive(false);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);

            oncek.text = string.Empty;
            bilgi.text = string.Empty;
        }
        if (click == 3)
        {
            num2.text = "0";
        }
        if (click == 2)
        {
            num3.text = "0";
        }
        if (click == 1)
        {
            num4.text = "0";
            baks.gameObject.SetActive(true);
        }
        if (click == 0)
        {
            Debug.Log("4 hane doldu");
        }
        click--;
    }
    /// <summary>
    /// Checks the entered code. It first sets click back to 4 so the next digit press starts a new
    /// entry. A match with more than one attempt left wins at once. deneme then drops on every
    /// check, and when it reaches 0 the entry is judged again as the last attempt. Finally each
    /// slot is marked right or wrong against the current secret.
    /// </summary>
    void bak()
    {
        click = 4;
        // deneme > 1 leaves the last attempt to the deneme == 0 branch below. With deneme at 1, a
        // correct entry skips this block, deneme becomes 0 and the second block reports the win,
        // so the win is shown only once.
        if (deneme > 1 && num1.text == num1sayi && num2.text == num2sayi && num3.text == num3sayi && num4.text == num4sayi)
        {
            ses.PlayOneShot(clips[2]);
            num1yes.gameObject.SetActive(true);
            num2yes.gameObject.SetActive(true);
            num3yes.gameObject.SetActive(true);
            num4yes.gameObject.SetActive(true);

            num1kır.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(false);

            string dil = PlayerPrefs.GetString("dil");
            if (dil == "tr")
            {
                oncek.text = "Evvet! Şifreyi Bulduk";
                bilgi.text = "Kazanılan Para: 200 BP";
            }
            else
            {
                oncek.text = "Yes! You Win";
                bilgi.text = "Earned Money : 200 BP";
            }
            // Hiding the check button stops this entry from being checked again before bpkoy
            // resets the round.
            baks.gameObject.SetActive(false);
            // The request runs as a coroutine, so the marks below are set in this same call while
            // the reset waits for the server.
            StartCoroutine(bpkoy());
        }
        // This runs on every check, win or not; a win here leaves deneme one lower until bpkoy
        // resets it to 6. Starting from 6, six wrong checks take it through 5, 4, 3, 2, 1 to 0.
        deneme--;
        if(deneme == 0)
        {
            if (num1.text == num1sayi && num2.text == num2sayi && num3.text == num3sayi && num4.text == num4sayi)
            {
                ses.PlayOneShot(clips[2]);
                num1yes.gameObject.SetActive(true);
                num2yes.gameObject.SetActive(true);
                num3yes.gameObject.SetActive(true);
                num4yes.gameObject.SetActive(true);

                num1kır.gameObject.SetActive(false);
                num2kır.gameObject.SetActive(false);
                num3kır.gameObject.SetActive(false);
                num4kır.gameObject.SetActive(false);

                string dil = PlayerPrefs.GetString("dil");
                if (dil == "tr")
                {
                    oncek.text = "Evvet! Şifreyi Bulduk";
                    bilgi.text = "Kazanılan Para: 200 BP";
                }
                else
                {
                    oncek.text = "Yes! You Win";
                    bilgi.text = "Earned Money : 200 BP";
                }
                // Unlike the first win block, this one leaves the check button visible; sıfırla
                // hides it once bpkoy's request finishes.
                StartCoroutine(bpkoy());
            }
            else
            {
                // Out of attempts with a wrong entry: the slots are masked, the old secret is
                // shown and a new secret is drawn.
                ses.PlayOneShot(clips[1]);
                num1.text = "*";
                num2.text = "*";
                num3.text = "*";
                num4.text = "*";
                string dil = PlayerPrefs.GetString("dil");
                if(dil == "tr")
                {
                    oncek.text = "Şifre Bloke Olup Yenilendi!";
                    // The four digit strings joined give the old code; for example "3", "0", "3",
                    // "7" shows 3037.
                    bilgi.text = "Önceki Şifre:" + num1sayi + num2sayi + num3sayi + num4sayi;
                }
                else
                {
                    oncek.text = "Password Blocked. Create New Password";
                    bilgi.text = "Previous Password:" + num1sayi + num2sayi + num3sayi + num4sayi;
                }
                // Each block costs 10, so starting from 30 the third block reaches 0 here. The ad
                // is shown if one is loaded, and the countdown restarts at 30 whether or not it
                // was shown.
                reklam = reklam - 10;
                if (reklam == 0)
                {
                    if (Advertisement.IsReady("video"))
                    {
                        Advertisement.Show("video");
                    }
                    reklam = 30;
                }
                Debug.Log("kasa şifresi değişti");
                // This draws the new secret before the marks below run, so they compare the masked
                // "*" slots with the new digits. "*" never equals a digit, so all four kır marks
                // show.
                sıfırla();
            }
           
        }

        // Per-slot feedback for every check, wins included. Only exact positions count, so a right
        // digit in the wrong slot is marked wrong. Example: with secret 3037, the entry 3073 marks
        // slots 1 and 2 right and slots 3 and 4 wrong.
        if(num1sayi == num1.text)
        {
            num1yes.gameObject.SetActive(true);
            num1kır.gameObject.SetActive(false);
        }
        else
        {
            num1yes.gameObject.SetActive(false);
            num1kır.gameObject.SetActive(true);
        }
        if(num2sayi == num2.text)
        {
            num2yes.gameObject.SetActive(true);
            num2kır.gameObject.SetActive(false);
        }
        else
        {
            num2yes.gameObject.SetActive(false);
            num2kır.gameObject.SetActive(true);
        }
        if(num3sayi == num3.text)
        {
            num3yes.gameObject.SetActive(true);
            num3kır.gameObject.SetActive(false);
        }
        else
        {
            num3yes.gameObject.SetActive(false);
            num3kır.gameObject.SetActive(true);
        }
        if(num4sayi == num4.text)
        {
            num4yes.gameObject.SetActive(true);
            num4kır.gameObject.SetActive(false);
        }
        else
        {
            num4yes.gameObject.SetActive(false);
            num4kır.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Reports a win. It reads the saved username, passes it as the user query parameter and waits
    /// for the request to finish. Neither the response nor any error is read, and sıfirla runs
    /// either way, so a new secret is drawn only after the request ends.
    /// </summary>
    IEnumerator bpkoy()
    {
        string k = PlayerPrefs.GetString("usernamex");
        Debug.Log(k);
        // EscapeURL stops characters such as spaces or & in the username from breaking the query
        // string.
        string linkc = "http://www.solvatra.example/kasa/bpguncelle.php?user=" + WWW.EscapeURL(k);
        WWW itemsData = new WWW(linkc);
        yield return (itemsData);
        sıfırla();
    }
}
