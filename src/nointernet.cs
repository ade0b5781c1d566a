using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// This screen is scene index 4, which the other screens load when offline. Retrying reloads scene
/// 0.
/// </summary>
public class nointernet : MonoBehaviour
{
    public Text error, buto;
    public Button btt;
    // Start is called before the first frame update
    void Start()
    {
        string dil = PlayerPrefs.GetString("dil");
        // Languages other than "tr" keep the labels set in the scene.
        if (dil == "tr")
        {
            error.text = "Bağlantı Hatası";
            buto.text = "Tekrar Dene";
        }
        btt.onClick.AddListener(yolla);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void yolla()
    {
        SceneManager.LoadScene(0);
    }
}
