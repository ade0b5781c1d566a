// The screens' jobs: language, no internet, the register screen's login button, the safe game.
using System.Text.RegularExpressions;
using Xunit;

public class ekranlar : oyuntest
{
    [Fact]
    public void dil_dugmeleri_etiketleri_ceviriyor_ve_secimi_sakliyor()
    {
        // Each language button relabels the current screen and stores its choice under "dil";
        // register screen ids have no suffix and login screen ids end in "l".
        click("tr");
        Assert.Equal("Referans|Referans Kodu|Kullanıcı Adı|Şifre|Kullanıcı Adı:|Dil|Şifre|Kayıt Ol|Giriş", texts("refe", "refe1", "username1", "password1", "username", "Language", "password", "register", "logtext"));
        Assert.Equal("tr", oyun.prefs["dil"]);
        click("en");
        Assert.Equal("Reference|Reference Code|Username|Password|Username|Language|Password|Register|Login", texts("refe", "refe1", "username1", "password1", "username", "Language", "password", "register", "logtext"));
        // Turkish is chosen on the register screen, so the login screen must already open in
        // Turkish.
        click("tr", "logbut");
        Assert.Equal("Kullanıcı Adı|Şifre|Kullanıcı Adı:|Dil|Şifre|Giriş Yap", texts("username1l", "password1l", "usernamel", "Languagel", "passwordl", "registerl"));
        click("enl");
        Assert.Equal("Username|Password|Username|Language|Password|Login", texts("username1l", "password1l", "usernamel", "Languagel", "passwordl", "registerl"));
        Assert.Equal("en", oyun.prefs["dil"]);
    }

    [Fact]
    public void turkce_secilince_panel_oyun_ve_baglanti_ekrani_turkce()
    {
        click("tr");
        girisyap("ali");
        Assert.Equal("Para Çek|Kasa Patlat|Minimum Çekim Tutarı 5 $", texts("widt", "breaks", "hata"));
        click("breakbut");
        Assert.Equal("Kasadaki Para:|Şifre Deneme Hakkı", texts("kasadaki", "trial"));
        // Losing the connection during the game and settling opens the connection screen, whose
        // labels also follow the stored language.
        oyun.online = false;
        oyun.settle();
        Assert.Equal("Bağlantı Hatası|Tekrar Dene", texts("error", "buto"));
    }

    [Fact]
    public void internet_yokken_her_ekran_baglanti_ekranina_gidiyor()
    {
        oyun.online = false;
        click("logbut");
        // While offline, the login button and the retry button "btt" both leave the game on the
        // connection screen (4); retry returns to register (0) only once online.
        Assert.Equal(4, oyun.index);
        click("btt");
        Assert.Equal(4, oyun.index);
        oyun.online = true;
        click("btt");
        Assert.Equal(0, oyun.index);
        register("ali", "sifre");
        type("userinputl", "ali");
        type("passwordinputl", "sifre");
        // oyun.click does not settle, so the connection drops while the login is still pending.
        oyun.click("registeril");
        oyun.online = false;
        oyun.settle();
        Assert.Equal(4, oyun.index);
        oyun.online = true;
        click("btt");
        login("ali", "sifre");
        click("breakbut");
        Assert.Equal(3, oyun.index);
        oyun.online = false;
        oyun.settle();
        Assert.Equal(4, oyun.index);
    }

    [Fact]
    public void kayit_ekranindaki_giris_dugmesi_giris_ekranini_aciyor()
    {
        click("logbut");
        Assert.Equal(1, oyun.index);
    }

    [Fact]
    public void kasa_oyunu_rakamlar_kontrol_denemeler_bloke_ve_reklam()
    {
        girisyap("ali");
        click("breakbut");
        string code = kod();
        // Only the first digit is right, so after checking num1 is marked right and num2 and num4
        // are marked wrong.
        string wrong = code.Substring(0, 1) + yanlis(code).Substring(1);
        click("btn" + wrong[0]);
        Assert.Equal(wrong.Substring(0, 1) + "***", texts("num1", "num2", "num3", "num4").Replace("|", ""));
        Assert.False(shown("num1kır") || shown("num1yes"));
        click("btn" + wrong[1], "btn" + wrong[2]);
        Assert.False(shown("baks"));
        click("btn" + wrong[3]);
        Assert.True(shown("baks"));
        // "baks" appears only after the fourth digit, and checking the guess leaves 5 of the 6
        // tries.
        click("baks");
        Assert.True(shown("num1yes") && !shown("num1kır") && shown("num2kır") && shown("num4kır"));
        Assert.Equal("5", text("denemes"));
        cikti.GetStringBuilder().Clear();
        for (int block = 1; block <= 3; block++)
        {
            // Six wrong guesses block the password, show the code being guessed and refill the
            // tries to 6; the first block already spent one guess above, so it starts at 2.
            for (int i = block == 1 ? 2 : 1; i <= 6; i++)
            {
                code = kod();
                gir(yanlis(code));
            }
            Assert.Equal("Password Blocked. Create New Password|Previous Password:" + code, texts("oncek", "bilgi"));
            Assert.Equal("6", text("denemes"));
            // The output, cleared before the loop, accumulates across blocks, so counts of 0, 0, 1
            // mean the video ad plays only at the third block.
            Assert.Equal(block == 3 ? 1 : 0, Regex.Matches(cikti.ToString(), "ad: video").Count);
        }
        click("geridon");
        Assert.Equal(2, oyun.index);
    }
}
